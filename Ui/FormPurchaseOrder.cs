/*
 * Builds a purchase order one line at a time. A vendor must be picked first, the item list it
 * opens is limited to that vendor, and each picked item loads its units into the combo box. Add
 * copies the current item, quantity and unit into the grid and clears the pick. Save turns the
 * grid into a four-column table for Si2.PurchaseOrder.NewPO with empId, the vendor and the current
 * time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// A purchase order: a vendor, then lines of item, unit and quantity. The line grid keeps the
    /// column order NewPO reads: 0 item id, 1 item, 2 quantity, 3 unit id (4 is the unit name).
    /// </summary>
    public class FormPurchaseOrder : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.PurchaseOrder purchaseOrder;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Set by the caller before showing the form; sent unchanged to NewPO as the order's
        /// employee.
        /// </summary>
        internal int empId = 0;
        int vendorId = 0;
        int itemId = 0;
        /// <summary>
        /// Rows of the last LoadUnits call, in the same order as cboUnit's items, which lets Add
        /// map SelectedIndex to a unit id.
        /// </summary>
        DataTable units = null;
        private Button btnVendor;
        private Label lblVendor;
        private Button btnItem;
        private Label lblItem;
        private Label lblUnit;
        private ComboBox cboUnit;
        private Label lblQty;
        private TextBox txtQty;
        private Button btnAdd;
        private DataGridView grdLines;
        private DataGridViewTextBoxColumn colItemId;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colUnitId;
        private DataGridViewTextBoxColumn colUnit;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormPurchaseOrder(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
            purchaseOrder = new Si2.PurchaseOrder(this.datasource);
        }

        private void btnVendor_Click(object sender, EventArgs e)
        {
            FormVendorList f = new FormVendorList(datasource);
            f.ShowDialog();
            f.Dispose();
            // A selectedId of 0 is taken as no pick and keeps the previous vendor; picking another
            // vendor keeps lines already in the grid.
            if (f.selectedId == 0) return;
            vendorId = f.selectedId;
            lblVendor.Text = u.UiString(f.selectedItem);
            btnItem.Select();
        }

        private void btnItem_Click(object sender, EventArgs e)
        {
            if (vendorId == 0)
            {
                btnVendor.Select();
                return;
            }
            FormVendorItemList f = new FormVendorItemList(datasource);
            f.vendorId = vendorId;
            f.ShowDialog();
            f.Dispose();
            if (f.selectedId == 0) return;
            itemId = f.selectedId;
            lblItem.Text = u.UiString(item.GetItemCode(itemId) + " " + item.GetItemName(itemId));
            // Columns are 0 unit id, 1 item id, 2 unit name.
            units = item.LoadUnits(itemId);
            cboUnit.Items.Clear();
            foreach (DataRow r in units.Rows) cboUnit.Items.Add(u.UiString(Convert.ToString(r[2])));
            // An item with no units leaves SelectedIndex at -1, and Add then refuses the line.
            if (cboUnit.Items.Count > 0) cboUnit.SelectedIndex = 0;
            txtQty.Select();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (itemId == 0) btnItem.Select();
            else if (cboUnit.SelectedIndex < 0) cboUnit.Select();
            else if (u.ToDouble(txtQty.Text) <= 0) txtQty.Select();
            else
            {
                // Column 3 gets the id from row SelectedIndex of units, e.g. the second combo
                // entry gives units.Rows[1][0].
                grdLines.Rows.Add(itemId, lblItem.Text, u.ToDouble(txtQty.Text),
                    units.Rows[cboUnit.SelectedIndex][0], cboUnit.Text);
                // Clearing itemId and the units list forces a new item pick before the next Add.
                itemId = 0;
                lblItem.Text = ".";
                cboUnit.Items.Clear();
                txtQty.Text = string.Empty;
                btnItem.Select();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // No vendor or no line only moves the focus.
            if (vendorId == 0)
            {
                btnVendor.Select();
                return;
            }
            // AllowUserToAddRows is false, so Count holds only added lines and no blank row
            // counts.
            if (grdLines.Rows.Count == 0)
            {
                btnItem.Select();
                return;
            }
            DataTable lines = new DataTable();
            // Only grid columns 0 to 3 are copied; the unit name in column 4 stays behind.
            for (int c = 0; c < 4; c++) lines.Columns.Add();
            foreach (DataGridViewRow r in grdLines.Rows)
                lines.Rows.Add(r.Cells[0].Value, r.Cells[1].Value, r.Cells[2].Value, r.Cells[3].Value);
            if (purchaseOrder.NewPO(empId, vendorId, DateTime.Now, lines)) Close();
            else MessageBox.Show("Unable to save the purchase order.", "Stock Inventory 2");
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
            this.btnVendor = new Button();
            this.lblVendor = new Label();
            this.btnItem = new Button();
            this.lblItem = new Label();
            this.lblUnit = new Label();
            this.cboUnit = new ComboBox();
            this.lblQty = new Label();
            this.txtQty = new TextBox();
            this.btnAdd = new Button();
            this.grdLines = new DataGridView();
            this.colItemId = new DataGridViewTextBoxColumn();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colUnitId = new DataGridViewTextBoxColumn();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).BeginInit();
            this.SuspendLayout();
            // 
            // btnVendor
            // 
            this.btnVendor.BackColor = Color.SteelBlue;
            this.btnVendor.ForeColor = Color.White;
            this.btnVendor.Location = new Point(12, 12);
            this.btnVendor.Name = "btnVendor";
            this.btnVendor.Size = new Size(90, 28);
            this.btnVendor.TabIndex = 0;
            this.btnVendor.Text = "Vendor";
            this.btnVendor.UseVisualStyleBackColor = false;
            this.btnVendor.Click += new EventHandler(this.btnVendor_Click);
            // 
            // lblVendor
            // 
            this.lblVendor.AutoSize = true;
            this.lblVendor.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblVendor.Location = new Point(112, 19);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Text = ".";
            // 
            // btnItem
            // 
            this.btnItem.BackColor = Color.SteelBlue;
            this.btnItem.ForeColor = Color.White;
            this.btnItem.Location = new Point(12, 48);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new Size(90, 28);
            this.btnItem.TabIndex = 1;
            this.btnItem.Text = "Item";
            this.btnItem.UseVisualStyleBackColor = false;
            this.btnItem.Click += new EventHandler(this.btnItem_Click);
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblItem.Location = new Point(112, 55);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = ".";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new Point(12, 91);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "Unit";
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUnit.Location = new Point(50, 88);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new Size(130, 22);
            this.cboUnit.TabIndex = 2;
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new Point(195, 91);
            this.lblQty.Name = "lblQty";
            this.lblQty.Text = "Quantity";
            // 
            // txtQty
            // 
            this.txtQty.BorderStyle = BorderStyle.FixedSingle;
            this.txtQty.Location = new Point(260, 88);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new Size(90, 22);
            this.txtQty.TabIndex = 3;
            this.txtQty.TextAlign = HorizontalAlignment.Right;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.SteelBlue;
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(370, 85);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(90, 28);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // grdLines
            // 
            this.grdLines.AllowUserToAddRows = false;
            this.grdLines.AllowUserToResizeRows = false;
            this.grdLines.BackgroundColor = Color.White;
            this.grdLines.BorderStyle = BorderStyle.None;
            this.grdLines.Columns.AddRange(new DataGridViewColumn[] {
            this.colItemId,
            this.colItem,
            this.colQty,
            this.colUnitId,
            this.colUnit});
            this.grdLines.Location = new Point(0, 124);
            this.grdLines.MultiSelect = false;
            this.grdLines.Name = "grdLines";
            this.grdLines.RowHeadersVisible = false;
            this.grdLines.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdLines.Size = new Size(474, 280);
            this.grdLines.TabIndex = 5;
            // 
            // colItemId
            // 
            this.colItemId.Name = "colItemId";
            this.colItemId.Visible = false;
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            // 
            // colQty
            // 
            this.colQty.HeaderText = "Quantity";
            this.colQty.Name = "colQty";
            this.colQty.ReadOnly = true;
            this.colQty.Width = 90;
            // 
            // colUnitId
            // 
            this.colUnitId.Name = "colUnitId";
            this.colUnitId.Visible = false;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Width = 100;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(370, 412);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormPurchaseOrder
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(474, 450);
            this.Controls.Add(this.btnVendor);
            this.Controls.Add(this.lblVendor);
            this.Controls.Add(this.btnItem);
            this.Controls.Add(this.lblItem);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.cboUnit);
            this.Controls.Add(this.lblQty);
            this.Controls.Add(this.txtQty);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grdLines);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPurchaseOrder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Purchase Order";
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
