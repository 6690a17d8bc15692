/*
 * Lists a vendor's items in a grid showing code, description and a computed quantity on hand, and
 * lets the user pick one. On load, LoadItems reads the items and, for each one, takes its last
 * quantity count in the item's base unit, adds deliveries and subtracts released sales since that
 * count's date. TotalDelivery and TotalSold gather those amounts, and QtyConversion rescales any
 * row kept in another unit. Grid row positions line up with the itemId array, so picking a row
 * with Enter or a double-click stores its id in selectedId and then closes the form. The New
 * button opens FormItem for the current vendorId and then rebuilds the list.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    public class FormVendorItemList : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Transaction transaction;
        Si2.Utility u = new Si2.Utility();
        DataTable t = null;
        /// <summary>
        /// Parallel to the grid rows: grid row i shows the item whose id is itemId[i]. It is
        /// rebuilt by each LoadItems call that finds rows.
        /// </summary>
        int[] itemId = null;
        /// <summary>
        /// The caller sets this before showing the form. The only shown use is handing it to
        /// FormItem when New is clicked.
        /// </summary>
        internal int vendorId = 0;
        /// <summary>
        /// Stays zero unless Enter or a double-click picks a row. The caller reads it after the
        /// form closes.
        /// </summary>
        internal int selectedId = 0;
        /// <summary>
        /// baseUnitId, qoh, qohSetDate and totalQuantity are scratch values that LoadItems
        /// overwrites for every row.
        /// </summary>
        int baseUnitId = 0;
        double qoh = 0;
        DateTime qohSetDate;
        double totalQuantity = 0;
        private DataGridView grdItems;
        private Label lblSelected;
        private Button btnNew;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.ComponentModel.IContainer components = null;
        public FormVendorItemList(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
            transaction = new Si2.Transaction(this.datasource);
        }
        private void FormItemList_Load(object sender, EventArgs e)
        {
            LoadItems();
        }
        private void LoadItems()
        {
            t = item.GetVendorItems();
            // An empty result returns early, so the grid, itemId and lblSelected keep whatever an
            // earlier load left in them.
            if (t.Rows.Count == 0) return;
            // The array is sized to the row count, so each grid index maps straight to an item id.
            itemId = new int[t.Rows.Count];
            string unitName = string.Empty;
            grdItems.Rows.Clear();
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdItems.Rows.Add();
                // Columns of t: 0 is the item id, 1 the code, 2 the description and 3 the base
                // unit id.
                itemId[i] = Convert.ToInt32(t.Rows[i][0]);
                grdItems[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                grdItems[1, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]));
                // Get qoh set for this item
                DataTable qoh_set = item.QohSet(itemId[i]);
                // Only the first row of qoh_set is read: column 0 is the count date, 1 the unit id
                // and 2 the quantity. The query must therefore return at least one row.
                int qohUnitId = Convert.ToInt32(qoh_set.Rows[0][1]);
                // convert qoh to item's base unit
                if (Convert.ToInt32(t.Rows[i][3]) <= 0) baseUnitId = qohUnitId; else baseUnitId= Convert.ToInt32(t.Rows[i][3]);
                qoh = Convert.ToDouble(qoh_set.Rows[0][2]); 
                // Conversion runs only when the units differ and the counted quantity is above
                // zero. A zero or negative count is used as it is.
                if (!(baseUnitId == qohUnitId) & qoh > 0)  qoh = QtyConversion(qoh, qohUnitId, baseUnitId);
                // Get the last day the qoh was set
                qohSetDate = Convert.ToDateTime(qoh_set.Rows[0][0]);
                qoh_set = null;
                // Get the total sales from the qoh date
                double totalSold = TotalSold(baseUnitId, itemId[i], qohSetDate);                               
                // Get deliveries from the qoh date
                double totalDeliveries = TotalDelivery(baseUnitId, itemId[i], qohSetDate);                
                // Every term is already in the base unit. Example: a count of 10 boxes at 12
                // pieces per box gives 120 pieces; then 120 + 24 delivered - 30 sold = 114 pieces.
                // A returned or exchanged sale is already left out of the sold quantity.
                totalQuantity = totalDeliveries + qoh - totalSold;
                // For a unit named Box this gives " Box(s)".
                unitName = " " + item.GetUnitName(baseUnitId, true) + "(s)";
                // Add it up all the total are converted to BaseUnit
                grdItems[2, i].Value = Math.Round(totalQuantity, 5).ToString() + unitName;                
            }
            t = null;
            // Rows exist at this point because of the early return, so the label shows the current
            // row's description from column 1.
            lblSelected.Text = Convert.ToString(grdItems[1, grdItems.CurrentRow.Index].Value);
        }
        private void grdItems_KeyDown(object sender, KeyEventArgs e)
        {
            // 13 is Enter and 27 is Escape. Enter stores the row's item id before closing, and does
            // nothing on an empty list; Escape leaves selectedId as it was.
            if (e.KeyValue == 13 & grdItems.CurrentRow != null)
            {
                selectedId = itemId[grdItems.CurrentRow.Index];
                Close();
            }
            // Escape closes the form from KeyDown, whichever row is current.
            if (e.KeyValue == 27) Close();
        }
        private void btnNew_KeyUp(object sender, KeyEventArgs e)
        {
            // This lets Escape close the form while the New button has focus.
            if (e.KeyValue == 27) Close();
        }
        private void grdItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps the red label in step with whichever row the user moves to.
            lblSelected.Text = u.UiString(Convert.ToString(grdItems[1, grdItems.CurrentRow.Index].Value));
        }
        private void grdItems_KeyUp(object sender, KeyEventArgs e)
        {
            char charpressed = ' ';
            // manage arrow key, function keys
            if (e.KeyValue > 111 & e.KeyValue < 124) return;
            try
            {
                // KeyData includes modifier bits, so a shifted key overflows the char range. The
                // catch below then ends the handler silently. An unmodified A key (65) gives 'A'.
                charpressed = Convert.ToChar(e.KeyData);
                if (Char.IsLetterOrDigit(charpressed) | (e.KeyValue > 95 & e.KeyValue < 106))
                {
                    // manage for numpad keys
                    if (Convert.ToString(e.KeyData).Contains("NumPad") )
                    {
                        // NumPad keys 96 to 105 do not convert to digits, so the digit is taken
                        // from the key name. For example, "NumPad5" with six characters removed
                        // leaves '5'.
                        charpressed = Convert.ToString(e.KeyData).Remove(0, 6).ToCharArray()[0];
                    }
                    for (int i = 0; i < grdItems.RowCount; i++)
                    {
                        // Letter keys arrive in upper case, so both cases of the character are
                        // tried. The first description that matches gets the current cell, and the
                        // column stays the same.
                        if (Convert.ToString(grdItems[1,i].Value).StartsWith(charpressed.ToString()) | Convert.ToString(grdItems[1,i].Value).StartsWith(charpressed.ToString().ToLower()))
                        {
                            // This is case sensitive 
                            grdItems.CurrentCell = grdItems[grdItems.CurrentCell.ColumnIndex, i];
                            return;
                        }
                    }
                }
            }
            catch
            {}
        }
        private void grdItems_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click picks a row the same way Enter does.
            selectedId = itemId[grdItems.CurrentRow.Index];
            Close();
        }
        private void btnNew_Click(object sender, EventArgs e)
        {
            // FormItem is shown modally, and the list is reloaded afterwards so a newly saved item
            // appears.
            FormItem frm = new FormItem(ref datasource);
            frm.vendorId = vendorId;
            frm.ShowDialog();
            frm.Dispose();
            LoadItems();
        }
        /// <summary>
        /// Sums the quantities from ReleasedInventory rows (column 0 is the quantity, column 1 the
        /// unit id), converting each row whose unit differs from maxUnit. For example, rows of 2
        /// boxes and 5 pieces, with pieces as the base and a factor of 12, give 24 + 5 = 29.
        /// </summary>
        private double TotalSold (int maxUnit, int itemId, DateTime qohSetDate)
        {
            double total = 0;
            DataTable t = null;
            int maxId = 0;
            int uid = 0;
            double convertedtotal = 0;
            double SoldQuantity = 0;
            double subTotal = 0;
            // 1. Get the total sales from the qoh date
            t = transaction.ReleasedInventory(itemId, qohSetDate);
            if (t.Rows.Count > 0)
            {
                maxId = maxUnit;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    uid = Convert.ToInt32(t.Rows[i][1]);
                    SoldQuantity  = Convert.ToDouble(t.Rows[i][0]);
                    // If the sales unit is not measure in the same unit get the max 
                    // unit and convert the sales unit to maxUnit Unit
                    if (maxId == uid)
                    {
                        // subTotal is reset at the end of every pass, so this adds only the
                        // current row's quantity.
                        subTotal = SoldQuantity + subTotal;
                        total += subTotal;
                    }
                    else
                    {
                        convertedtotal = QtyConversion(SoldQuantity, uid, maxId);
                        total += convertedtotal;
                    }
                    convertedtotal = 0.00;
                    subTotal = 0;
                }
            }
            return total;
        }
        /// <summary>
        /// Same summing as TotalSold, applied to the rows GetDeliveries returns since the count
        /// date.
        /// </summary>
        private double TotalDelivery(int maxUnitId, int itemId, DateTime qohSetDate)
        {
            double total = 0;
            double qtyBasis = 0;
            double subTotal = 0;
            double convertedTotal = 0;
            DataTable t = null;
            int maxId = 0;
            int uid = 0;
            t = item.GetDeliveries(itemId, qohSetDate);
            // Processout only is there is something to process
            if (t.Rows.Count > 0)
            {
                maxId = maxUnitId;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    uid = Convert.ToInt32(t.Rows[i][1]);
                    qtyBasis = Convert.ToDouble(t.Rows[i][0]);
                    // If purchases unit is the same as the max unit
                    // no need to convert 
                    if (maxId == uid)
                    {
                        subTotal = qtyBasis + subTotal;
                        total += subTotal;
                    }
                    else
                    {
                        // if purchase unit is not the same as the max unit,
                        // convert it to at max unit
                        convertedTotal = QtyConversion(qtyBasis, uid, maxId);
                        total += convertedTotal;
                    }
                    convertedTotal = 0.00;
                    subTotal = 0;
                }
            }
            return total;
        }
        /// <summary>
        /// Same summing as TotalSold, applied to the rows ReturnedInventory returns since date d.
        /// </summary>
        private double TotalReturnedInventory (int maxUnit, int itemId, DateTime d)
        {
            double total = 0;
            DataTable t = null;
            int maxId = 0;
            int uid = 0;
            double convertedtotal = 0;
            double SoldQuantity = 0;
            double subTotal = 0;
            // 1. Get the total returned inventory from the qoh date
            t = transaction.ReturnedInventory(itemId,d);
            if (t.Rows.Count > 0)
            {
                maxId = maxUnit;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    uid = Convert.ToInt32(t.Rows[i][1]);
                    SoldQuantity  = Convert.ToDouble(t.Rows[i][0]);
                    // If the returned unit is not measure in the same unit get the max 
                    // unit and convert the returned unit to maxUnit Unit
                    if (maxId == uid)
                    {
                        subTotal = SoldQuantity + subTotal;
                        total += subTotal;
                    }
                    else
                    {
                        convertedtotal = QtyConversion(SoldQuantity, uid, maxId);
                        total += convertedtotal;
                    }
                    convertedtotal = 0.00;
                    subTotal = 0;
                }
            }
            return total;
        }
        /// <summary>
        /// Converts qty from unit delId into unit grdUid by multiplying it by the stored factor.
        /// For example, a factor of 12 and a qty of 3 return 36. When no factor is found, a message
        /// names both units and the item, and 0 is returned, so that row adds nothing to the
        /// totals.
        /// </summary>
        private double QtyConversion(double qty, int delId, int grdUid)
        {
            double convertedQty = 0;
            // Get the itemId
            int itemId = item.GetItemId(grdUid);
            convertedQty = item.GetConversion(itemId, delId, grdUid);
            // IF convertedQty is zero then just show message that there is no conversion set
            if (convertedQty == 0)
            {
                string unitFrom = string.Empty;
                string grdUnit = string.Empty;
                string cItem = string.Empty;
                // Get Unit Name and Item Name
                unitFrom = item.GetUnitName(delId);
                grdUnit = item.GetUnitName(grdUid);
                cItem = item.GetItemName(itemId);
                MessageBox.Show("Please create a " + unitFrom + " to " + grdUnit + " conversion. Or in reverse.", cItem);
            }
            else
            {
                convertedQty = convertedQty * qty;
            }
            return convertedQty;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Columns are added in the order Code, Description, QOH, which matches the indexes 0, 1
        /// and 2 that the code writes to. The grid and button event handlers are wired here too.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.grdItems = new DataGridView();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.lblSelected = new Label();
            this.btnNew = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.SuspendLayout();
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.AllowUserToResizeColumns = false;
            this.grdItems.AllowUserToResizeRows = false;
            this.grdItems.BackgroundColor = Color.White;
            this.grdItems.BorderStyle = BorderStyle.None;
            this.grdItems.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.SteelBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grdItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdItems.ColumnHeadersHeight = 27;
            this.grdItems.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdItems.Columns.AddRange(new DataGridViewColumn[] {
            this.Column2,
            this.Column1,
            this.dataGridViewTextBoxColumn3});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdItems.GridColor = Color.WhiteSmoke;
            this.grdItems.Location = new Point(0, 53);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.ScrollBars = ScrollBars.Vertical;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new Size(448, 334);
            this.grdItems.StandardTab = true;
            this.grdItems.TabIndex = 0;
            this.grdItems.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdItems_CellContentDoubleClick);
            this.grdItems.CellEnter += new DataGridViewCellEventHandler(this.grdItems_CellEnter);
            this.grdItems.KeyDown += new KeyEventHandler(this.grdItems_KeyDown);
            this.grdItems.KeyUp += new KeyEventHandler(this.grdItems_KeyUp);
            // 
            // Column2
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column2.HeaderText = "Code";
            this.Column2.MinimumWidth = 90;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 90;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Description";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn3.HeaderText = "QOH";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 95;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn3.Width = 95;
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 12);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(16, 23);
            this.lblSelected.TabIndex = 4;
            this.lblSelected.Text = ".";
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(345, 393);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(90, 28);
            this.btnNew.TabIndex = 5;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            this.btnNew.KeyUp += new KeyEventHandler(this.btnNew_KeyUp);
            // 
            // FormVendorItemList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(447, 433);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdItems);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVendorItemList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Item List";
            this.Load += new EventHandler(this.FormItemList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
