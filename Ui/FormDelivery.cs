/*
 * Lists the undelivered purchase orders, with vendor names looked up one order at a time, and
 * shows the lines of the order the user moves to. The delivered quantity and unit cost stay
 * editable in the line grid. Save copies the grid rows into four parallel arrays and passes them,
 * with empId and poId, to the delivery data object. Only when that save succeeds does it mark the
 * order delivered, set newEntry and close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Receives an undelivered purchase order: its lines with the delivered quantity (the ordered
    /// one to start) and unit cost (the unit's purchase price to start). newEntry is true after a
    /// delivery is saved.
    /// </summary>
    public class FormDelivery : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.PurchaseOrder purchaseOrder;
        Si2.Delivery delivery;
        Si2.Vendor vendor;
        Si2.Utility u = new Si2.Utility();
        internal int empId = 0;
        internal bool newEntry = false;
        /// <summary>
        /// Id of the order whose lines are in grdLines, 0 until the first load; LoadLines compares
        /// against it to avoid reloading the same order.
        /// </summary>
        int poId = 0;
        private Label lblOrders;
        private DataGridView grdOrders;
        private DataGridViewTextBoxColumn colPoId;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colVendor;
        private DataGridView grdLines;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colCost;
        private DataGridViewTextBoxColumn colItemId;
        private DataGridViewTextBoxColumn colUnitId;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormDelivery(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
            purchaseOrder = new Si2.PurchaseOrder(this.datasource);
            delivery = new Si2.Delivery(this.datasource);
            vendor = new Si2.Vendor(ref this.datasource);
        }

        private void FormDelivery_Load(object sender, EventArgs e)
        {
            // Columns are 0 id, 1 employee id, 2 vendor id, 3 order date, 4 delivered.
            DataTable t = purchaseOrder.GetUndelivered();
            foreach (DataRow r in t.Rows)
                grdOrders.Rows.Add(r[0], r[3], u.UiString(vendor.GetVendorName(Convert.ToInt32(r[2]))));
            // Loads the first order's lines straight away, and a later CellEnter on that row finds
            // the same poId and returns.
            if (grdOrders.Rows.Count > 0) LoadLines(0);
        }

        private void grdOrders_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            LoadLines(e.RowIndex);
        }

        private void LoadLines(int row)
        {
            int id = Convert.ToInt32(grdOrders[0, row].Value);
            // CellEnter fires for every cell entered, including moves within a single row, and
            // this check keeps those moves from clearing edited lines. Moving to a different order
            // still discards any unsaved edits.
            if (id == poId) return;
            poId = id;
            grdLines.Rows.Clear();
            // Columns are 0 code, 1 name, 2 quantity, 3 item id, 4 order id, 5 unit id.
            DataTable t = purchaseOrder.GetPOItems(poId);
            foreach (DataRow r in t.Rows)
            {
                int unitId = Convert.ToInt32(r[5]);
                // Values follow the column order: code, item, unit, delivered, unit cost, then the
                // hidden item id and unit id that btnSave_Click reads back by index.
                grdLines.Rows.Add(u.UiString(Convert.ToString(r[0])), u.UiString(Convert.ToString(r[1])),
                    u.UiString(item.GetUnitName(unitId)), r[2], u.Comma(item.GetItemCost(unitId).ToString()), r[3], unitId);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no lines there is nothing to deliver, so focus returns to the order list.
            if (grdLines.Rows.Count == 0)
            {
                grdOrders.Select();
                return;
            }
            int n = grdLines.Rows.Count;
            int[] itemIds = new int[n];
            double[] qtys = new double[n];
            int[] uids = new int[n];
            double[] costs = new double[n];
            // Array index i matches grid row i, so two lines give four arrays of length 2. Columns
            // 3 to 6 must stay in the order set in InitializeComponent.
            for (int i = 0; i < n; i++)
            {
                qtys[i] = u.ToDouble(grdLines[3, i].Value);
                costs[i] = u.ToDouble(grdLines[4, i].Value);
                itemIds[i] = Convert.ToInt32(grdLines[5, i].Value);
                uids[i] = Convert.ToInt32(grdLines[6, i].Value);
            }
            // On failure the order is not marked delivered and the form stays open with the lines
            // as entered. empId is passed as it stands, which is 0 unless the caller set it.
            if (!delivery.NewDelivery(empId, poId, itemIds, qtys, uids, costs, ""))
            {
                MessageBox.Show("Unable to save the delivery.", "Stock Inventory 2");
                return;
            }
            purchaseOrder.Delivered(poId);
            newEntry = true;
            Close();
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
            this.lblOrders = new Label();
            this.grdOrders = new DataGridView();
            this.colPoId = new DataGridViewTextBoxColumn();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colVendor = new DataGridViewTextBoxColumn();
            this.grdLines = new DataGridView();
            this.colCode = new DataGridViewTextBoxColumn();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colCost = new DataGridViewTextBoxColumn();
            this.colItemId = new DataGridViewTextBoxColumn();
            this.colUnitId = new DataGridViewTextBoxColumn();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOrders
            // 
            this.lblOrders.AutoSize = true;
            this.lblOrders.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblOrders.Location = new Point(8, 10);
            this.lblOrders.Name = "lblOrders";
            this.lblOrders.Text = "Undelivered Orders";
            // 
            // grdOrders
            // 
            this.grdOrders.AllowUserToAddRows = false;
            this.grdOrders.AllowUserToDeleteRows = false;
            this.grdOrders.AllowUserToResizeRows = false;
            this.grdOrders.BackgroundColor = Color.White;
            this.grdOrders.BorderStyle = BorderStyle.None;
            this.grdOrders.Columns.AddRange(new DataGridViewColumn[] {
            this.colPoId,
            this.colDate,
            this.colVendor});
            this.grdOrders.Location = new Point(0, 32);
            this.grdOrders.MultiSelect = false;
            this.grdOrders.Name = "grdOrders";
            this.grdOrders.ReadOnly = true;
            this.grdOrders.RowHeadersVisible = false;
            this.grdOrders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdOrders.Size = new Size(560, 150);
            this.grdOrders.TabIndex = 0;
            this.grdOrders.CellEnter += new DataGridViewCellEventHandler(this.grdOrders_CellEnter);
            // 
            // colPoId
            // 
            this.colPoId.HeaderText = "PO No.";
            this.colPoId.Name = "colPoId";
            this.colPoId.Width = 70;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 160;
            // 
            // colVendor
            // 
            this.colVendor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colVendor.HeaderText = "Vendor";
            this.colVendor.Name = "colVendor";
            // 
            // grdLines
            // 
            this.grdLines.AllowUserToAddRows = false;
            this.grdLines.AllowUserToDeleteRows = false;
            this.grdLines.AllowUserToResizeRows = false;
            this.grdLines.BackgroundColor = Color.White;
            this.grdLines.BorderStyle = BorderStyle.None;
            this.grdLines.Columns.AddRange(new DataGridViewColumn[] {
            this.colCode,
            this.colItem,
            this.colUnit,
            this.colQty,
            this.colCost,
            this.colItemId,
            this.colUnitId});
            this.grdLines.Location = new Point(0, 192);
            this.grdLines.MultiSelect = false;
            this.grdLines.Name = "grdLines";
            this.grdLines.RowHeadersVisible = false;
            this.grdLines.Size = new Size(560, 220);
            this.grdLines.TabIndex = 1;
            // 
            // colCode
            // 
            this.colCode.HeaderText = "Code";
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 90;
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            // 
            // colUnit
            // 
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.ReadOnly = true;
            this.colUnit.Width = 80;
            // 
            // colQty
            // 
            this.colQty.HeaderText = "Delivered";
            this.colQty.Name = "colQty";
            this.colQty.Width = 80;
            // 
            // colCost
            // 
            this.colCost.HeaderText = "Unit Cost";
            this.colCost.Name = "colCost";
            this.colCost.Width = 90;
            // 
            // colItemId
            // 
            this.colItemId.Name = "colItemId";
            this.colItemId.Visible = false;
            // 
            // colUnitId
            // 
            this.colUnitId.Name = "colUnitId";
            this.colUnitId.Visible = false;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(458, 420);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormDelivery
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(560, 458);
            this.Controls.Add(this.lblOrders);
            this.Controls.Add(this.grdOrders);
            this.Controls.Add(this.grdLines);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDelivery";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Delivery";
            this.Load += new EventHandler(this.FormDelivery_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdOrders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
