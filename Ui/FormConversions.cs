/*
 * Manages one item's units and the conversions between them, for the itemId the caller sets.
 * LoadUnits fills the units grid, keeps unitIds row-parallel to it and marks the largest and shown
 * units, then fills the conversions grid. Every successful change ends in Changed, which sets
 * unitChanged for the caller and reloads both grids. Making a unit the largest first rescales the
 * stored last count into it, and the change is refused when a non-zero count has no conversion.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// The units of itemId: add, rename, mark the largest one and the one the main list shows, and
    /// its conversions. unitChanged is true after any change. The caller sets itemId before
    /// ShowDialog.
    /// </summary>
    public class FormConversions : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// unitIds[i] is the id of units-grid row i; CurrentUnit relies on that pairing.
        /// </summary>
        int[] unitIds = new int[0];
        internal int itemId = 0;
        /// <summary>
        /// Never set back to false once a change is made.
        /// </summary>
        internal bool unitChanged = false;
        private Label lblItem;
        private DataGridView grdUnits;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colMark;
        private TextBox txtUnit;
        private Button btnAdd;
        private Button btnRename;
        private Button btnMax;
        private Button btnBase;
        private DataGridView grdConversions;
        private DataGridViewTextBoxColumn colFrom;
        private DataGridViewTextBoxColumn colTo;
        private Button btnConversion;
        private System.ComponentModel.IContainer components = null;

        public FormConversions(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormConversions_Load(object sender, EventArgs e)
        {
            lblItem.Text = u.UiString(item.GetItemCode(itemId) + " " + item.GetItemName(itemId));
            LoadUnits();
        }

        private void LoadUnits()
        {
            // Columns are 0 id, 1 item id, 2 unit name.
            DataTable t = item.LoadUnits(itemId);
            int maxUid = item.GetMaxUnitId(itemId);
            int baseUid = item.GetBaseUnitId(itemId);
            grdUnits.Rows.Clear();
            unitIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdUnits.Rows.Add();
                unitIds[i] = Convert.ToInt32(t.Rows[i][0]);
                grdUnits[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]));
                // A unit that is both largest and shown reads "Largest Shown"; one that is neither
                // gets an empty mark.
                grdUnits[1, i].Value = (unitIds[i] == maxUid ? "Largest " : "") + (unitIds[i] == baseUid ? "Shown" : "");
            }

            // Each row is unit from, number, unit to: (box, 12, piece) shows "1 box" and "12 pieces".
            DataTable d = item.GetConversions(itemId);
            grdConversions.Rows.Clear();
            for (int i = 0; i < d.Rows.Count; i++)
            {
                grdConversions.Rows.Add();
                grdConversions[0, i].Value = "1 " + u.UiString(item.GetUnitName(Convert.ToInt32(d.Rows[i][0]), true));
                // The plural is formed by appending "s" to the unit name, whatever the name.
                grdConversions[1, i].Value = Convert.ToString(d.Rows[i][1]) + " " +
                    u.UiString(item.GetUnitName(Convert.ToInt32(d.Rows[i][2]), true)) + "s";
            }
        }

        private int CurrentUnit()
        {
            // 0 means no current row; Rename, Largest Unit and Show in List all return early on
            // it.
            return grdUnits.CurrentRow == null ? 0 : unitIds[grdUnits.CurrentRow.Index];
        }

        private void Changed()
        {
            unitChanged = true;
            LoadUnits();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            string name = txtUnit.Text.Trim();
            // A blank name only moves focus; a positive UnitExist count shows a message and adds
            // nothing.
            if (name == string.Empty) txtUnit.Select();
            else if (item.UnitExist(name, itemId) > 0)
                MessageBox.Show("This unit already exists.", "Stock Inventory 2");
            else
            {
                item.ItemUnit(itemId, name);
                txtUnit.Text = string.Empty;
                Changed();
            }
        }

        private void btnRename_Click(object sender, EventArgs e)
        {
            string name = txtUnit.Text.Trim();
            // Unlike Add, Rename passes the current unit's id as a third argument to both
            // UnitExist and ItemUnit.
            if (CurrentUnit() == 0) return;
            if (name == string.Empty) txtUnit.Select();
            else if (item.UnitExist(name, itemId, CurrentUnit()) > 0)
                MessageBox.Show("This unit already exists.", "Stock Inventory 2");
            else
            {
                item.ItemUnit(itemId, name, CurrentUnit());
                txtUnit.Text = string.Empty;
                Changed();
            }
        }

        private void btnMax_Click(object sender, EventArgs e)
        {
            if (CurrentUnit() == 0) return;
            // The last count is kept in the largest unit (columns 0 unit id, 1 count, 2 count id),
            // so it is converted to the new one first.
            DataTable r = item.GetResetValues(itemId);
            if (r.Rows.Count > 0)
            {
                int maxUid = Convert.ToInt32(r.Rows[0][0]);
                double qty = Convert.ToDouble(r.Rows[0][1]);
                // When the stored count's unit is already the chosen one the factor is 1;
                // otherwise it comes from GetConversion, from the stored unit to the chosen one.
                // If that returns 12 for box to piece, a stored count of 3 is written back as 36
                // under piece.
                double factor = maxUid == CurrentUnit() ? 1 : item.GetConversion(itemId, maxUid, CurrentUnit());
                // Only a non-zero count is blocked by a missing conversion: a count of 0 is
                // written back as 0 either way.
                if (factor == 0 && qty != 0)
                {
                    MessageBox.Show("Please create a " + item.GetUnitName(maxUid) + " to " + item.GetUnitName(CurrentUnit()) +
                        " conversion. Or in reverse.", item.GetItemName(itemId));
                    return;
                }
                item.UpdateResetQty(itemId, qty * factor, Convert.ToInt32(r.Rows[0][2]), CurrentUnit());
            }
            // Also runs when GetResetValues returns no rows, so an item without a stored count
            // still gets its largest unit set.
            item.SetMaxUnit(itemId, CurrentUnit());
            Changed();
        }

        private void btnBase_Click(object sender, EventArgs e)
        {
            if (CurrentUnit() == 0) return;
            item.SetBaseUnit(itemId, CurrentUnit());
            Changed();
        }

        private void btnConversion_Click(object sender, EventArgs e)
        {
            FormUnitConverter f = new FormUnitConverter(datasource);
            f.itemId = itemId;
            f.ShowDialog();
            // A form shown with ShowDialog is not disposed on close, hence the explicit Dispose.
            // Changed runs whatever the converter did, so merely opening it sets unitChanged.
            f.Dispose();
            Changed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblItem = new Label();
            this.grdUnits = new DataGridView();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.colMark = new DataGridViewTextBoxColumn();
            this.txtUnit = new TextBox();
            this.btnAdd = new Button();
            this.btnRename = new Button();
            this.btnMax = new Button();
            this.btnBase = new Button();
            this.grdConversions = new DataGridView();
            this.colFrom = new DataGridViewTextBoxColumn();
            this.colTo = new DataGridViewTextBoxColumn();
            this.btnConversion = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdConversions)).BeginInit();
            this.SuspendLayout();
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblItem.ForeColor = Color.Red;
            this.lblItem.Location = new Point(8, 10);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = ".";
            // 
            // grdUnits
            // 
            this.grdUnits.AllowUserToAddRows = false;
            this.grdUnits.AllowUserToDeleteRows = false;
            this.grdUnits.AllowUserToResizeRows = false;
            this.grdUnits.BackgroundColor = Color.White;
            this.grdUnits.BorderStyle = BorderStyle.None;
            this.grdUnits.Columns.AddRange(new DataGridViewColumn[] {
            this.colUnit,
            this.colMark});
            this.grdUnits.Location = new Point(0, 40);
            this.grdUnits.MultiSelect = false;
            this.grdUnits.Name = "grdUnits";
            this.grdUnits.ReadOnly = true;
            this.grdUnits.RowHeadersVisible = false;
            this.grdUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdUnits.Size = new Size(300, 180);
            this.grdUnits.TabIndex = 0;
            // 
            // colUnit
            // 
            this.colUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            // 
            // colMark
            // 
            this.colMark.HeaderText = "";
            this.colMark.Name = "colMark";
            this.colMark.Width = 120;
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = BorderStyle.FixedSingle;
            this.txtUnit.Location = new Point(308, 40);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new Size(120, 22);
            this.txtUnit.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.SteelBlue;
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(308, 70);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(120, 28);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnRename
            // 
            this.btnRename.BackColor = Color.SteelBlue;
            this.btnRename.ForeColor = Color.White;
            this.btnRename.Location = new Point(308, 104);
            this.btnRename.Name = "btnRename";
            this.btnRename.Size = new Size(120, 28);
            this.btnRename.TabIndex = 3;
            this.btnRename.Text = "Rename";
            this.btnRename.UseVisualStyleBackColor = false;
            this.btnRename.Click += new EventHandler(this.btnRename_Click);
            // 
            // btnMax
            // 
            this.btnMax.BackColor = Color.SteelBlue;
            this.btnMax.ForeColor = Color.White;
            this.btnMax.Location = new Point(308, 138);
            this.btnMax.Name = "btnMax";
            this.btnMax.Size = new Size(120, 28);
            this.btnMax.TabIndex = 4;
            this.btnMax.Text = "Largest Unit";
            this.btnMax.UseVisualStyleBackColor = false;
            this.btnMax.Click += new EventHandler(this.btnMax_Click);
            // 
            // btnBase
            // 
            this.btnBase.BackColor = Color.SteelBlue;
            this.btnBase.ForeColor = Color.White;
            this.btnBase.Location = new Point(308, 172);
            this.btnBase.Name = "btnBase";
            this.btnBase.Size = new Size(120, 28);
            this.btnBase.TabIndex = 5;
            this.btnBase.Text = "Show in List";
            this.btnBase.UseVisualStyleBackColor = false;
            this.btnBase.Click += new EventHandler(this.btnBase_Click);
            // 
            // grdConversions
            // 
            this.grdConversions.AllowUserToAddRows = false;
            this.grdConversions.AllowUserToDeleteRows = false;
            this.grdConversions.AllowUserToResizeRows = false;
            this.grdConversions.BackgroundColor = Color.White;
            this.grdConversions.BorderStyle = BorderStyle.None;
            this.grdConversions.Columns.AddRange(new DataGridViewColumn[] {
            this.colFrom,
            this.colTo});
            this.grdConversions.Location = new Point(0, 228);
            this.grdConversions.Name = "grdConversions";
            this.grdConversions.ReadOnly = true;
            this.grdConversions.RowHeadersVisible = false;
            this.grdConversions.Size = new Size(300, 150);
            this.grdConversions.TabIndex = 6;
            // 
            // colFrom
            // 
            this.colFrom.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colFrom.HeaderText = "Unit";
            this.colFrom.Name = "colFrom";
            // 
            // colTo
            // 
            this.colTo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colTo.HeaderText = "Equal To";
            this.colTo.Name = "colTo";
            // 
            // btnConversion
            // 
            this.btnConversion.BackColor = Color.SteelBlue;
            this.btnConversion.ForeColor = Color.White;
            this.btnConversion.Location = new Point(308, 228);
            this.btnConversion.Name = "btnConversion";
            this.btnConversion.Size = new Size(120, 28);
            this.btnConversion.TabIndex = 7;
            this.btnConversion.Text = "Conversion";
            this.btnConversion.UseVisualStyleBackColor = false;
            this.btnConversion.Click += new EventHandler(this.btnConversion_Click);
            // 
            // FormConversions
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(436, 386);
            this.Controls.Add(this.btnConversion);
            this.Controls.Add(this.grdConversions);
            this.Controls.Add(this.btnBase);
            this.Controls.Add(this.btnMax);
            this.Controls.Add(this.btnRename);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.grdUnits);
            this.Controls.Add(this.lblItem);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConversions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Units and Conversions";
            this.Load += new EventHandler(this.FormConversions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdConversions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
