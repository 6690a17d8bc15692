/*
 * Shows one item's code, name, vendor and category, its units with their purchase and selling
 * prices, its quantity on hand and its history of counts. Load reads the units once into unitIds
 * and cboCountUnit, and LoadPrices builds the grdUnits rows in the same order. As a result, grid
 * row i, combo entry i and unitIds[i] always refer to the same unit. Quantities from counts,
 * deliveries and released inventory pass through ToUnit so they are summed in one unit. Setting a
 * price or a count writes through item and then reloads only the grid it changed.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// One item's details: its units with purchase and selling price, which can be set, and its
    /// quantity on hand, which a count with a reason sets, with the history of counts. The caller
    /// sets empId and itemId before ShowDialog.
    /// </summary>
    public class FormItemDetails : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Person person;
        Si2.Transaction transaction;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Shares its indexes with cboCountUnit.Items and the grdUnits rows. It stays empty until
        /// Load finds units.
        /// </summary>
        int[] unitIds = new int[0];
        internal int empId = 0;
        internal int itemId = 0;
        private Label lblCode;
        private Label lblName;
        private Label lblVendor;
        private Label lblCategory;
        private DataGridView grdUnits;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colPurchase;
        private DataGridViewTextBoxColumn colSelling;
        private Label label1;
        private Label label2;
        private TextBox txtPurchase;
        private TextBox txtSelling;
        private Button btnSetPrice;
        private Label lblQoh;
        private Label label3;
        private Label label4;
        private TextBox txtCount;
        private ComboBox cboCountUnit;
        private TextBox txtReason;
        private Button btnSetQty;
        private DataGridView grdHistory;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colPrevious;
        private DataGridViewTextBoxColumn colCount;
        private DataGridViewTextBoxColumn colBy;
        private DataGridViewTextBoxColumn colReason;
        private System.ComponentModel.IContainer components = null;

        public FormItemDetails(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
            person = new Si2.Person(this.datasource);
            transaction = new Si2.Transaction(this.datasource);
        }

        private void FormItemDetails_Load(object sender, EventArgs e)
        {
            // Item columns: 2 code, 3 name, 4 category id.
            DataTable t = item.GetItem(itemId);
            // With no item row, the labels keep their design text and unitIds stays empty. Set
            // Price then finds no current row, and Set Count stops at the unit check.
            if (t.Rows.Count == 0) return;
            lblCode.Text = "Code: " + u.UiString(Convert.ToString(t.Rows[0][2]));
            lblName.Text = "Name: " + u.UiString(Convert.ToString(t.Rows[0][3]));
            DataTable v = item.GetVendor(itemId);
            if (v.Rows.Count > 0) lblVendor.Text = "Vendor: " + u.UiString(Convert.ToString(v.Rows[0][1]));
            DataTable c = item.CategoryLoad(Convert.ToInt32(t.Rows[0][4]));
            if (c.Rows.Count > 0) lblCategory.Text = "Category: " + u.UiString(Convert.ToString(c.Rows[0][1]));

            // Columns are 0 id, 1 item id, 2 unit name.
            DataTable units = item.LoadUnits(itemId);
            unitIds = new int[units.Rows.Count];
            for (int i = 0; i < units.Rows.Count; i++)
            {
                unitIds[i] = Convert.ToInt32(units.Rows[i][0]);
                cboCountUnit.Items.Add(u.UiString(Convert.ToString(units.Rows[i][2])));
            }
            // Preselects the first unit so a count can be entered without picking one.
            if (cboCountUnit.Items.Count > 0) cboCountUnit.SelectedIndex = 0;
            LoadPrices();
            LoadCounts();
        }

        private void LoadPrices()
        {
            grdUnits.Rows.Clear();
            for (int i = 0; i < unitIds.Length; i++)
            {
                grdUnits.Rows.Add();
                // Takes the unit's display name from combo entry i instead of the table, which
                // depends on the shared index order.
                grdUnits[0, i].Value = cboCountUnit.Items[i];
                grdUnits[1, i].Value = u.Comma(item.GetItemCost(unitIds[i]).ToString());
                grdUnits[2, i].Value = u.Comma(item.GetItemPrice(unitIds[i]).ToString());
            }
        }

        private void LoadCounts()
        {
            // Quantity on hand is shown in the unit from GetBaseUnitId. btnSetQty saves the
            // previous quantity in that same unit.
            int uid = item.GetBaseUnitId(itemId);
            lblQoh.Text = "Quantity on hand: " + Qoh(uid) + " " + u.UiString(item.GetUnitName(uid));

            // Columns are 0 date, 1 previous quantity, 2 count, 3 employee, 4 reason, 5 count unit,
            // 6 previous quantity's unit.
            DataTable t = item.LoadSetInventory(itemId);
            grdHistory.Rows.Clear();
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdHistory.Rows.Add();
                grdHistory[0, i].Value = Convert.ToString(t.Rows[i][0]);
                // Columns 6 and 5 hold unit ids, and each row looks up its unit's name separately.
                grdHistory[1, i].Value = Convert.ToString(t.Rows[i][1]) + " " + u.UiString(item.GetUnitName(Convert.ToInt32(t.Rows[i][6])));
                grdHistory[2, i].Value = Convert.ToString(t.Rows[i][2]) + " " + u.UiString(item.GetUnitName(Convert.ToInt32(t.Rows[i][5])));
                grdHistory[3, i].Value = person.GetNickname(Convert.ToInt32(t.Rows[i][3]));
                grdHistory[4, i].Value = u.UiString(Convert.ToString(t.Rows[i][4]));
            }
        }

        /// <summary>
        /// Quantity on hand in unit uid as the main list computes it: the last count, plus
        /// deliveries, less sales since the count.
        /// </summary>
        private double Qoh(int uid)
        {
            // Row 0 of the count gives column 0 its date, column 1 its unit id and column 2 its
            // quantity. Example: a count of 2 in unit A, with a factor of 12 from A to uid, gives
            // 24. Adding deliveries of 10 and subtracting 5 released gives 29, which is then
            // rounded to 5 decimals.
            DataTable s = item.QohSet(itemId);
            // With no count on record, the result is 0, and deliveries and sales are not added.
            if (s.Rows.Count == 0) return 0;
            DateTime d = Convert.ToDateTime(s.Rows[0][0]);
            double qty = Convert.ToDouble(s.Rows[0][2]);
            // Only a positive counted quantity is converted. Zero or a negative value is used as
            // it stands.
            if (qty > 0) qty = ToUnit(qty, Convert.ToInt32(s.Rows[0][1]), uid);
            qty += Sum(item.GetDeliveries(itemId, d), uid) - Sum(transaction.ReleasedInventory(itemId, d), uid);
            return Math.Round(qty, 5);
        }

        private double Sum(DataTable t, int uid)
        {
            // Columns are 0 quantity, 1 unit id.
            double total = 0;
            foreach (DataRow dr in t.Rows)
                total += ToUnit(Convert.ToDouble(dr[0]), Convert.ToInt32(dr[1]), uid);
            return total;
        }

        private double ToUnit(double qty, int from, int to)
        {
            // The same unit skips the lookup. A factor of 0 makes the result 0, which btnSetQty
            // checks for.
            return from == to ? qty : qty * item.GetConversion(itemId, from, to);
        }

        private void grdUnits_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Fills the edit boxes with the row's displayed text as LoadPrices formatted it.
            txtPurchase.Text = Convert.ToString(grdUnits[1, e.RowIndex].Value);
            txtSelling.Text = Convert.ToString(grdUnits[2, e.RowIndex].Value);
        }

        private void btnSetPrice_Click(object sender, EventArgs e)
        {
            if (grdUnits.CurrentRow == null) return;
            // The selling price must be above 0. The purchase price is not checked.
            if (u.ToDouble(txtSelling.Text) <= 0)
            {
                txtSelling.Select();
                return;
            }
            // The row index is kept before LoadPrices clears the grid, so the same row can be made
            // current again afterwards.
            int i = grdUnits.CurrentRow.Index;
            item.SetPrice(itemId, u.ToDouble(txtPurchase.Text), unitIds[i], u.ToDouble(txtSelling.Text), empId,
                item.IsPriced(itemId, unitIds[i]));
            LoadPrices();
            grdUnits.CurrentCell = grdUnits[0, i];
        }

        private void btnSetQty_Click(object sender, EventArgs e)
        {
            double count;
            // The count must parse once Uncomma has run on it. Zero and negative counts pass this
            // check.
            if (!double.TryParse(u.Uncomma(txtCount.Text), out count)) { txtCount.Select(); return; }
            if (cboCountUnit.SelectedIndex < 0) { cboCountUnit.Select(); return; }
            if (txtReason.Text.Trim() == string.Empty) { txtReason.Select(); return; }

            int uid = unitIds[cboCountUnit.SelectedIndex];
            int maxUid = item.GetMaxUnitId(itemId);
            // The count is converted into the unit from GetMaxUnitId. Example: a count of 3 in a
            // unit with no conversion gives factor 0, so maxQty is 0 while the count is 3, and the
            // message appears. A count of 0 always passes.
            double maxQty = ToUnit(count, uid, maxUid);
            if (maxQty == 0 && count != 0)
            {
                MessageBox.Show("Please create a " + item.GetUnitName(uid) + " to " + item.GetUnitName(maxUid) +
                    " conversion. Or in reverse.", item.GetItemName(itemId));
                return;
            }
            int prevUid = item.GetBaseUnitId(itemId);
            // Qoh is evaluated as an argument before SetQuantity runs, so the saved previous
            // quantity is the one before this count. Reading it afterwards would pick up the new
            // count.
            item.SetQuantity(empId, itemId, Qoh(prevUid), count, txtReason.Text.Trim(), uid, prevUid, maxQty);
            txtCount.Text = string.Empty;
            txtReason.Text = string.Empty;
            // Refreshes the quantity label and the history. The price grid is left as it is.
            LoadCounts();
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
            this.lblCode = new Label();
            this.lblName = new Label();
            this.lblVendor = new Label();
            this.lblCategory = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.lblQoh = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtPurchase = new TextBox();
            this.txtSelling = new TextBox();
            this.txtCount = new TextBox();
            this.txtReason = new TextBox();
            this.cboCountUnit = new ComboBox();
            this.btnSetPrice = new Button();
            this.btnSetQty = new Button();
            this.grdUnits = new DataGridView();
            this.grdHistory = new DataGridView();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.colPurchase = new DataGridViewTextBoxColumn();
            this.colSelling = new DataGridViewTextBoxColumn();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colPrevious = new DataGridViewTextBoxColumn();
            this.colCount = new DataGridViewTextBoxColumn();
            this.colBy = new DataGridViewTextBoxColumn();
            this.colReason = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCode
            // 
            this.lblCode.AutoSize = true;
            this.lblCode.Location = new Point(8, 10);
            this.lblCode.Name = "lblCode";
            this.lblCode.Text = "Code:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new Point(8, 30);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Name:";
            // 
            // lblVendor
            // 
            this.lblVendor.AutoSize = true;
            this.lblVendor.Location = new Point(300, 10);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Text = "Vendor:";
            // 
            // lblCategory
            // 
            this.lblCategory.AutoSize = true;
            this.lblCategory.Location = new Point(300, 30);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Text = "Category:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(410, 60);
            this.label1.Name = "label1";
            this.label1.Text = "Purchase";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(410, 88);
            this.label2.Name = "label2";
            this.label2.Text = "Selling";
            // 
            // lblQoh
            // 
            this.lblQoh.AutoSize = true;
            this.lblQoh.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblQoh.Location = new Point(8, 198);
            this.lblQoh.Name = "lblQoh";
            this.lblQoh.Text = "Quantity on hand:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(8, 226);
            this.label3.Name = "label3";
            this.label3.Text = "Count";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(278, 226);
            this.label4.Name = "label4";
            this.label4.Text = "Reason";
            // 
            // txtPurchase
            // 
            this.txtPurchase.BorderStyle = BorderStyle.FixedSingle;
            this.txtPurchase.Location = new Point(480, 57);
            this.txtPurchase.Name = "txtPurchase";
            this.txtPurchase.Size = new Size(100, 22);
            this.txtPurchase.TabIndex = 1;
            // 
            // txtSelling
            // 
            this.txtSelling.BorderStyle = BorderStyle.FixedSingle;
            this.txtSelling.Location = new Point(480, 85);
            this.txtSelling.Name = "txtSelling";
            this.txtSelling.Size = new Size(100, 22);
            this.txtSelling.TabIndex = 2;
            // 
            // txtCount
            // 
            this.txtCount.BorderStyle = BorderStyle.FixedSingle;
            this.txtCount.Location = new Point(60, 223);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new Size(90, 22);
            this.txtCount.TabIndex = 4;
            // 
            // txtReason
            // 
            this.txtReason.BorderStyle = BorderStyle.FixedSingle;
            this.txtReason.Location = new Point(330, 223);
            this.txtReason.Name = "txtReason";
            this.txtReason.Size = new Size(150, 22);
            this.txtReason.TabIndex = 6;
            // 
            // cboCountUnit
            // 
            this.cboCountUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCountUnit.Location = new Point(158, 223);
            this.cboCountUnit.Name = "cboCountUnit";
            this.cboCountUnit.Size = new Size(110, 22);
            this.cboCountUnit.TabIndex = 5;
            // 
            // btnSetPrice
            // 
            this.btnSetPrice.BackColor = Color.SteelBlue;
            this.btnSetPrice.ForeColor = Color.White;
            this.btnSetPrice.Location = new Point(490, 115);
            this.btnSetPrice.Name = "btnSetPrice";
            this.btnSetPrice.Size = new Size(90, 28);
            this.btnSetPrice.TabIndex = 3;
            this.btnSetPrice.Text = "Set Price";
            this.btnSetPrice.UseVisualStyleBackColor = false;
            this.btnSetPrice.Click += new EventHandler(this.btnSetPrice_Click);
            // 
            // btnSetQty
            // 
            this.btnSetQty.BackColor = Color.SteelBlue;
            this.btnSetQty.ForeColor = Color.White;
            this.btnSetQty.Location = new Point(490, 220);
            this.btnSetQty.Name = "btnSetQty";
            this.btnSetQty.Size = new Size(90, 28);
            this.btnSetQty.TabIndex = 7;
            this.btnSetQty.Text = "Set Count";
            this.btnSetQty.UseVisualStyleBackColor = false;
            this.btnSetQty.Click += new EventHandler(this.btnSetQty_Click);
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
            this.colPurchase,
            this.colSelling});
            this.grdUnits.Location = new Point(0, 55);
            this.grdUnits.MultiSelect = false;
            this.grdUnits.Name = "grdUnits";
            this.grdUnits.ReadOnly = true;
            this.grdUnits.RowHeadersVisible = false;
            this.grdUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdUnits.Size = new Size(400, 130);
            this.grdUnits.TabIndex = 0;
            this.grdUnits.CellEnter += new DataGridViewCellEventHandler(this.grdUnits_CellEnter);
            // 
            // grdHistory
            // 
            this.grdHistory.AllowUserToAddRows = false;
            this.grdHistory.AllowUserToDeleteRows = false;
            this.grdHistory.AllowUserToResizeRows = false;
            this.grdHistory.BackgroundColor = Color.White;
            this.grdHistory.BorderStyle = BorderStyle.None;
            this.grdHistory.Columns.AddRange(new DataGridViewColumn[] {
            this.colDate,
            this.colPrevious,
            this.colCount,
            this.colBy,
            this.colReason});
            this.grdHistory.Location = new Point(0, 256);
            this.grdHistory.MultiSelect = false;
            this.grdHistory.Name = "grdHistory";
            this.grdHistory.ReadOnly = true;
            this.grdHistory.RowHeadersVisible = false;
            this.grdHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdHistory.Size = new Size(590, 160);
            this.grdHistory.TabIndex = 8;
            // 
            // colUnit
            // 
            this.colUnit.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            // 
            // colPurchase
            // 
            this.colPurchase.HeaderText = "Purchase";
            this.colPurchase.Name = "colPurchase";
            this.colPurchase.Width = 100;
            // 
            // colSelling
            // 
            this.colSelling.HeaderText = "Selling";
            this.colSelling.Name = "colSelling";
            this.colSelling.Width = 100;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 140;
            // 
            // colPrevious
            // 
            this.colPrevious.HeaderText = "Previous";
            this.colPrevious.Name = "colPrevious";
            this.colPrevious.Width = 90;
            // 
            // colCount
            // 
            this.colCount.HeaderText = "Count";
            this.colCount.Name = "colCount";
            this.colCount.Width = 90;
            // 
            // colBy
            // 
            this.colBy.HeaderText = "By";
            this.colBy.Name = "colBy";
            this.colBy.Width = 80;
            // 
            // colReason
            // 
            this.colReason.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colReason.HeaderText = "Reason";
            this.colReason.Name = "colReason";
            // 
            // FormItemDetails
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(590, 420);
            this.Controls.Add(this.grdHistory);
            this.Controls.Add(this.btnSetQty);
            this.Controls.Add(this.txtReason);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboCountUnit);
            this.Controls.Add(this.txtCount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblQoh);
            this.Controls.Add(this.btnSetPrice);
            this.Controls.Add(this.txtSelling);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPurchase);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grdUnits);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.lblVendor);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblCode);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Item Details";
            this.Load += new EventHandler(this.FormItemDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
