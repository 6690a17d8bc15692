/*
 * Collects stock lines for one transfer and saves them in one call. btnItem picks an item through
 * FormItemListShort and loads its units into both the units table and the combo in the same order,
 * so the combo's index selects the unit row. btnAdd checks the inputs, appends a line and resets
 * them. btnSave checks the remarks and the lines, then turns the grid into the parameters of the
 * delivery call or the transaction call, as the radio buttons choose. After a failed save the form
 * stays open with its lines.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// A stock transfer in (saved as a delivery without an order) or out (saved as a transaction
    /// without a customer), with remarks and lines of item, unit and quantity. The line grid
    /// keeps the column order: 0 item id, 1 item, 2 quantity, 3 unit id (4 is the unit name).
    /// </summary>
    public class FormStocksTransfer : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Delivery delivery;
        Si2.Transaction transaction;
        Si2.Utility u = new Si2.Utility();
        internal int empId = 0;
        /// <summary>
        /// A value of 0 means no item is picked, and btnAdd adds no line until it is set.
        /// </summary>
        int itemId = 0;
        /// <summary>
        /// Rows are in the same order as cboUnit's items, so cboUnit.SelectedIndex indexes
        /// units.Rows directly.
        /// </summary>
        DataTable units = null;
        private RadioButton rdoIn;
        private RadioButton rdoOut;
        private Label lblRemarks;
        private TextBox txtRemarks;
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

        public FormStocksTransfer(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
            delivery = new Si2.Delivery(this.datasource);
            transaction = new Si2.Transaction(this.datasource);
        }

        private void btnItem_Click(object sender, EventArgs e)
        {
            FormItemListShort f = new FormItemListShort(datasource);
            f.ShowDialog();
            f.Dispose();
            // A zero id means nothing was chosen, and the previous item, units and combo stay as
            // they were.
            if (f.selectedId == 0) return;
            itemId = f.selectedId;
            lblItem.Text = f.selectedItem;
            // Columns are 0 unit id, 1 item id, 2 unit name.
            units = item.LoadUnits(itemId);
            cboUnit.Items.Clear();
            foreach (DataRow r in units.Rows) cboUnit.Items.Add(u.UiString(Convert.ToString(r[2])));
            // The first unit is preselected. An item with no units leaves SelectedIndex at -1, and
            // Add then sends focus to the combo.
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
                grdLines.Rows.Add(itemId, lblItem.Text, u.ToDouble(txtQty.Text),
                    units.Rows[cboUnit.SelectedIndex][0], cboUnit.Text);
                // Resetting after each add forces a fresh item pick for the next line, and
                // clearing the combo leaves SelectedIndex at -1 until then.
                itemId = 0;
                lblItem.Text = ".";
                cboUnit.Items.Clear();
                txtQty.Text = string.Empty;
                btnItem.Select();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Remarks are required: NewDelivery finds a transfer's id only when they are given.
            if (txtRemarks.Text.Trim() == string.Empty)
            {
                txtRemarks.Select();
                return;
            }
            if (grdLines.Rows.Count == 0)
            {
                btnItem.Select();
                return;
            }
            int n = grdLines.Rows.Count;
            bool ok;
            if (rdoIn.Checked)
            {
                int[] itemIds = new int[n];
                double[] qtys = new double[n];
                int[] uids = new int[n];
                for (int i = 0; i < n; i++)
                {
                    itemIds[i] = Convert.ToInt32(grdLines[0, i].Value);
                    qtys[i] = Convert.ToDouble(grdLines[2, i].Value);
                    uids[i] = Convert.ToInt32(grdLines[3, i].Value);
                }
                // The lines go as three parallel arrays of length n, with an all-zero array of n
                // values as the sixth argument.
                ok = delivery.NewDelivery(empId, 0, itemIds, qtys, uids, new double[n], txtRemarks.Text.Trim());
            }
            else
            {
                // NewTransaction's item columns: 0 item id, 1 price, 2 quantity, 3 total,
                // 4 discount, 5 net, 6 unit id, 7 cost.
                DataTable lines = new DataTable();
                for (int c = 0; c < 8; c++) lines.Columns.Add();
                // Each grid line becomes one row with zeros in the money columns, e.g. item 12
                // with quantity 3 in unit 4 becomes 12, 0, 3, 0, 0, 0, 4, 0.
                foreach (DataGridViewRow r in grdLines.Rows)
                    lines.Rows.Add(r.Cells[0].Value, 0, r.Cells[2].Value, 0, 0, 0, r.Cells[3].Value, 0);
                ok = transaction.NewTransaction(empId, 0, 0, DateTime.Now, lines, 0, 0, 0, txtRemarks.Text.Trim());
            }
            if (ok) Close();
            else MessageBox.Show("Unable to save the stock transfer.", "Stock Inventory 2");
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
            this.rdoIn = new RadioButton();
            this.rdoOut = new RadioButton();
            this.lblRemarks = new Label();
            this.txtRemarks = new TextBox();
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
            // rdoIn
            // 
            this.rdoIn.AutoSize = true;
            this.rdoIn.Checked = true;
            this.rdoIn.Location = new Point(12, 12);
            this.rdoIn.Name = "rdoIn";
            this.rdoIn.TabIndex = 0;
            this.rdoIn.TabStop = true;
            this.rdoIn.Text = "Transfer In";
            // 
            // rdoOut
            // 
            this.rdoOut.AutoSize = true;
            this.rdoOut.Location = new Point(130, 12);
            this.rdoOut.Name = "rdoOut";
            this.rdoOut.TabIndex = 1;
            this.rdoOut.Text = "Transfer Out";
            // 
            // lblRemarks
            // 
            this.lblRemarks.AutoSize = true;
            this.lblRemarks.Location = new Point(12, 45);
            this.lblRemarks.Name = "lblRemarks";
            this.lblRemarks.Text = "Remarks";
            // 
            // txtRemarks
            // 
            this.txtRemarks.BorderStyle = BorderStyle.FixedSingle;
            this.txtRemarks.Location = new Point(80, 42);
            this.txtRemarks.Name = "txtRemarks";
            this.txtRemarks.Size = new Size(380, 22);
            this.txtRemarks.TabIndex = 2;
            // 
            // btnItem
            // 
            this.btnItem.BackColor = Color.SteelBlue;
            this.btnItem.ForeColor = Color.White;
            this.btnItem.Location = new Point(12, 74);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new Size(90, 28);
            this.btnItem.TabIndex = 3;
            this.btnItem.Text = "Item";
            this.btnItem.UseVisualStyleBackColor = false;
            this.btnItem.Click += new EventHandler(this.btnItem_Click);
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblItem.Location = new Point(112, 81);
            this.lblItem.Name = "lblItem";
            this.lblItem.Text = ".";
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new Point(12, 117);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "Unit";
            // 
            // cboUnit
            // 
            this.cboUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUnit.Location = new Point(50, 114);
            this.cboUnit.Name = "cboUnit";
            this.cboUnit.Size = new Size(130, 22);
            this.cboUnit.TabIndex = 4;
            // 
            // lblQty
            // 
            this.lblQty.AutoSize = true;
            this.lblQty.Location = new Point(195, 117);
            this.lblQty.Name = "lblQty";
            this.lblQty.Text = "Quantity";
            // 
            // txtQty
            // 
            this.txtQty.BorderStyle = BorderStyle.FixedSingle;
            this.txtQty.Location = new Point(260, 114);
            this.txtQty.Name = "txtQty";
            this.txtQty.Size = new Size(90, 22);
            this.txtQty.TabIndex = 5;
            this.txtQty.TextAlign = HorizontalAlignment.Right;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = Color.SteelBlue;
            this.btnAdd.ForeColor = Color.White;
            this.btnAdd.Location = new Point(370, 111);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(90, 28);
            this.btnAdd.TabIndex = 6;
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
            this.grdLines.Location = new Point(0, 150);
            this.grdLines.MultiSelect = false;
            this.grdLines.Name = "grdLines";
            this.grdLines.RowHeadersVisible = false;
            this.grdLines.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdLines.Size = new Size(474, 280);
            this.grdLines.TabIndex = 7;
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
            this.btnSave.Location = new Point(370, 438);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormStocksTransfer
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(474, 476);
            this.Controls.Add(this.rdoIn);
            this.Controls.Add(this.rdoOut);
            this.Controls.Add(this.lblRemarks);
            this.Controls.Add(this.txtRemarks);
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
            this.Name = "FormStocksTransfer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Stock Transfer";
            ((System.ComponentModel.ISupportInitialize)(this.grdLines)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
