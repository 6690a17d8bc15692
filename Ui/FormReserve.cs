/*
 * Holds a quantity of one of itemId's units with a reason, and releases holds. Load fills cboUnit
 * from LoadUnits and keeps unitIds in the same order. LoadHeld rebuilds grdHeld and keeps holdIds
 * in grid row order. Both buttons act through these index arrays and then call LoadHeld, so the
 * grid and the array stay matched.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Items on hold: holds a quantity of a unit of itemId with a reason, and releases a chosen
    /// hold. The caller sets itemId (0 when the main list is empty) before ShowDialog.
    /// </summary>
    public class FormReserve : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        int[] unitIds = new int[0];
        int[] holdIds = new int[0];
        /// <summary>
        /// Read only in FormReserve_Load, so it must be set before the form is shown.
        /// </summary>
        internal int itemId = 0;
        private Label lblItem;
        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cboUnit;
        private TextBox txtQty;
        private TextBox txtReason;
        private Button btnHold;
        private Button btnRelease;
        private DataGridView grdHeld;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colReason;
        private System.ComponentModel.IContainer components = null;

        public FormReserve(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormReserve_Load(object sender, EventArgs e)
        {
            lblItem.Text = u.UiString(item.GetItemCode(itemId) + " " + item.GetItemName(itemId));
            // Columns are 0 id, 1 item id, 2 unit name.
            DataTable t = item.LoadUnits(itemId);
            unitIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                unitIds[i] = Convert.ToInt32(t.Rows[i][0]);
                cboUnit.Items.Add(u.UiString(Convert.ToString(t.Rows[i][2])));
            }
            // Picks the first unit so Hold can proceed; with no units the index stays -1 and Hold
            // only focuses the combo.
            if (cboUnit.Items.Count > 0) cboUnit.SelectedIndex = 0;
            LoadHeld();
        }

        private void LoadHeld()
        {
            // Columns are 0 quantity, 1 unit id, 2 reason, 3 hold id.
            DataTable t = item.LoadOnHoldItems();
            grdHeld.Rows.Clear();
            holdIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdHeld.Rows.Add();
                holdIds[i] = Convert.ToInt32(t.Rows[i][3]);
                // The on-hold query takes no item id, so each row names its item through its own
                // unit id.
                int uid = Convert.ToInt32(t.Rows[i][1]);
                grdHeld[0, i].Value = u.UiString(item.GetCodeName(uid));
                // Quantity and unit name are joined into one cell, quantity first.
                grdHeld[1, i].Value = Convert.ToString(t.Rows[i][0]) + " " + u.UiString(item.GetUnitName(uid));
                grdHeld[2, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]));
            }
        }

        private void btnHold_Click(object sender, EventArgs e)
        {
            // Checks run in order, unit and then a quantity above zero; the first failure moves
            // focus to that control and nothing is saved.
            if (cboUnit.SelectedIndex < 0) cboUnit.Select();
            else if (u.ToDouble(txtQty.Text) <= 0) txtQty.Select();
            else
            {
                // The reason is saved trimmed, and the inputs are cleared only after the save call
                // returns.
                item.SetOnHoldItem(unitIds[cboUnit.SelectedIndex], u.ToDouble(txtQty.Text), txtReason.Text.Trim());
                txtQty.Text = string.Empty;
                txtReason.Text = string.Empty;
                LoadHeld();
            }
        }

        private void btnRelease_Click(object sender, EventArgs e)
        {
            // Nothing happens when no row is current, such as on an empty list.
            if (grdHeld.CurrentRow == null) return;
            item.DelOnHoldItem(holdIds[grdHeld.CurrentRow.Index]);
            LoadHeld();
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.cboUnit = new ComboBox();
            this.txtQty = new TextBox();
            this.txtReason = new TextBox();
            this.btnHold = new Button();
            this.btnRelease = new Button();
            this.grdHeld = new DataGridView();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colReason = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdHeld)).BeginInit();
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
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 45);
            this.label1.Name = "label1";
            this.label1.Text = "Quantity";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(200, 45);
            this.label2.Name = "label2";
            this.label2.Text = "Unit";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 73);
            this.label3.Name = "label3";
            this.label3.Text = "Reason";
            // 
            // txtQty
            // 
            this.txtQty.BorderStyle = BorderStyle.FixedSingle;
            this.txtQty.Location = new Point(70, 42);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new Size(110, 22);
            this.txtQty.TabIndex = 0;
            this.txtQty.TextAlign = HorizontalAlignment.Right;
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUnit.Location = new Point(240, 42);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new Size(130, 22);
            this.cboUnit.TabIndex = 1;
            // 
            // txtReason
            // 
            this.txtReason.BorderStyle = BorderStyle.FixedSingle;
            this.txtReason.Location = new Point(70, 70);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(300, 22);
            this.txtReason.TabIndex = 2;
            // 
            // btnHold
            // 
            this.btnHold.BackColor = Color.SteelBlue;
            this.btnHold.ForeColor = Color.White;
            this.btnHold.Location = new Point(380, 67);
            this.btnHold.Name = "btnHold";
            this.btnHold.Size = new Size(90, 28);
            this.btnHold.TabIndex = 3;
            this.btnHold.Text = "Hold";
            this.btnHold.UseVisualStyleBackColor = false;
            this.btnHold.Click += new EventHandler(this.btnHold_Click);
            // 
            // grdHeld
            // 
            this.grdHeld.AllowUserToAddRows = false;
            this.grdHeld.AllowUserToDeleteRows = false;
            this.grdHeld.AllowUserToResizeRows = false;
            this.grdHeld.BackgroundColor = Color.White;
            this.grdHeld.BorderStyle = BorderStyle.None;
            this.grdHeld.Columns.AddRange(new DataGridViewColumn[] {
            this.colItem,
            this.colQty,
            this.colReason});
            this.grdHeld.Location = new Point(0, 105);
            this.grdHeld.MultiSelect = false;
            this.grdHeld.Name = "grdHeld";
            this.grdHeld.ReadOnly = true;
            this.grdHeld.RowHeadersVisible = false;
            this.grdHeld.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdHeld.Size = new Size(480, 280);
            this.grdHeld.TabIndex = 4;
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";
            // 
            // colQty
            // 
            this.colQty.HeaderText = "On Hold";
            this.colQty.Name = "colQty";
            this.colQty.Width = 100;
            // 
            // colReason
            // 
            this.colReason.HeaderText = "Reason";
            this.colReason.Name = "colReason";
            this.colReason.Width = 150;
            // 
            // btnRelease
            // 
            this.btnRelease.BackColor = Color.SteelBlue;
            this.btnRelease.ForeColor = Color.White;
            this.btnRelease.Location = new Point(380, 393);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new Size(90, 28);
            this.btnRelease.TabIndex = 5;
            this.btnRelease.Text = "Release";
            this.btnRelease.UseVisualStyleBackColor = false;
            this.btnRelease.Click += new EventHandler(this.btnRelease_Click);
            // 
            // FormReserve
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 430);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.grdHeld);
            this.Controls.Add(this.btnHold);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.cboUnit);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblItem);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReserve";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Hold Item";
            this.Load += new EventHandler(this.FormReserve_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdHeld)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
