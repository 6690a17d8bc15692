/*
 * Shows one item's sales between two dates in a grid, with a total in the item's largest unit, and
 * can print that report. Load fills the company labels and sets both date pickers, whose
 * ValueChanged handlers copy the dates into from and to. btnGet stores the picked item id and
 * calls LoadItem, and later date changes call LoadItem again once an item id is set. LoadItem
 * reads the item row and then its sale rows through Item and Person, fills the grid and the total
 * label. Printing flattens those labels and grid cells into string arrays for Si2.PrintDocument.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Report window listing each sale of one item over a date range, with the total sold in the
    /// item's largest unit.
    /// </summary>
    public class FormReportPerItem : Form
    {
        #region Private Variables

        private IContainer components;
        private Datasource datasource;
        private Item item;
        private Person person;
        
        private Label lblDescription;
        
        private Button btnPrint;
        private Label lblCode;
        private DataGridView grdSales;
        private Utility u = new Utility();
        private Label lblVendor;
        private Label lblSold;

        private System.Drawing.Printing.PrintDocument prntDocument;
        /// <summary>
        /// Zero means no item has been picked yet, and the date handlers skip loading while it
        /// stays zero.
        /// </summary>
        private int itemId = 0;
        /// <summary>
        /// from and to mirror dtpFrom and dtpTo and are the range passed to LoadTransactionItem.
        /// </summary>
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();
        /// <summary>
        /// Reused for two result shapes. First it holds the item row, with code at index 2 and
        /// description at 3. Then it holds sale rows: date, price, quantity, cashier id and unit id
        /// at indexes 0 to 4.
        /// </summary>
        private DataTable t = new DataTable();
        private bool isGet = false;
        internal Label lblAddress;
        internal Label lblCompany;
        private DateTimePicker dtpTemp;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private Panel panel1;
        private Button btnGet;
        private DateTimePicker dtpTo;
        private DateTimePicker dtpFrom;
        private Label label2;
        private Label label1;
        private Button btnCancel;

        #endregion

        #region Constructor with Datasource parameter

        public FormReportPerItem(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            // LoadItem and the cashier lookup depend on these helpers sharing the form's
            // datasource.
            item = new Item(this.datasource);
            person = new Person(this.datasource);
        }

        #endregion
        #region Procedures

        /// <summary>
        /// Reloads the item header and sale rows for itemId between from and to, then recomputes
        /// the total label.
        /// </summary>
        private void LoadItem()
        {
            t = item.GetItem(itemId);
            // When no item row comes back, the grid and total keep their previous contents.
            if (t.Rows.Count == 0) return;

            string unit = string.Empty;
            // isGet is set only by btnGet, so the code and description labels refresh after a new
            // pick, not on date changes.
            if (isGet)
            {
                lblCode.Text = "Code: " + Convert.ToString(t.Rows[0][2]);
                lblDescription.Text = "Description: " + Convert.ToString(t.Rows[0][3]);
                lblVendor.Text = "Vendor: " + Convert.ToString(item.GetVendor(itemId));
                isGet = false;
            }

            t = item.LoadTransactionItem(itemId, from, to);
            // Clearing before the empty check keeps rows from an earlier item or range from
            // staying on screen.
            grdSales.Rows.Clear();
            lblSold.Text = "Number of Units Sold: 0";

            // With no sales in the range, the grid is left empty and the total stays at 0.
            if (t.Rows.Count == 0) return;
            int u1;
            // The largest unit id is fetched once per load and compared with each row's unit id
            // below.
            int u2 = item.GetMaxUnitId(itemId);
            double totalSold = 0;
            double soldQty = 0;
            string unitName;
            for (int x = 0; x < t.Rows.Count; x++)
            {
                grdSales.Rows.Add();
                // dtpTemp formats the sale date with its custom "MMM dd yyyy " format; the time of
                // day is appended after it.
                dtpTemp.Value = Convert.ToDateTime(t.Rows[x][0]);
                grdSales[0, x].Value = dtpTemp.Text + " " + Convert.ToDateTime(t.Rows[x][0]).ToLongTimeString();
                grdSales[1, x].Value = u.Comma(Convert.ToString(t.Rows[x][1]));
                u1 = Convert.ToInt32(t.Rows[x][4]);
                soldQty = Convert.ToDouble(t.Rows[x][2]);
                unit = item.GetUnitName(u1, true);

                // A plural suffix is added to the unit name only when the quantity is above 1.
                if (soldQty > 1)
                    unit += "(s)";
                
                grdSales[2, x].Value = Convert.ToString(soldQty) + " " + unit;
                // Column 3 shows the nickname looked up from the cashier id in the sale row.
                grdSales[3, x].Value = person.GetNickname(Convert.ToInt32(t.Rows[x][3]));

                // The total is kept in the item's largest unit. Sales already in that unit are
                // added as they are, and other units go through QtyConversion.
                if (u2 == u1)
                {
                    totalSold += soldQty;
                }
                else
                {
                    totalSold += QtyConversion(soldQty, u1, u2);
                }
            }

            // Rounding to three decimals trims floating-point drift from the summed conversions,
            // e.g. 2.0004999 becomes 2.
            totalSold = Math.Round(totalSold, 3);
            // The label always ends in "(s)", even when the rounded total is 1 or 0.
            unitName = item.GetUnitName(item.GetMaxUnitId(itemId));
            lblSold.Text = "Number of Units Sold: " + u.ToDouble(totalSold) + " " + unitName + "(s)"; 
        }

        #endregion

        #region Button and Control Events

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Nothing is printed when the grid has no rows.
            if (grdSales.Rows.Count == 0) return;

            // The printed header lists company, address, code and description, then Until before
            // From.
            string[] header = {lblCompany.Text, lblAddress.Text, lblCode.Text, lblDescription.Text, "Until: " + dtpTo.Text, "From: " + dtpFrom.Text};
            // Cells are flattened row by row, with the header texts as the first row. For example,
            // 3 sales over 4 columns gives 16 entries.
            string[] grid = new string[(grdSales.RowCount + 1) * grdSales.ColumnCount];

            int q = 0;
            for (int x = 0; x < grdSales.RowCount + 1; x++)
            {
                for (int y = 0; y < grdSales.ColumnCount; y++)
                {
                    if (x == 0)
                    {
                        grid[q] = grdSales.Columns[y].HeaderText;
                    }
                    else
                    {
                        // x - 1 because grid row 0 holds the column headers, so grid row 1 reads
                        // grdSales row 0.
                        grid[q] = Convert.ToString(grdSales[y, x - 1].Value);
                    }
                    q++;
                }
            }

            string[] footer = {lblSold.Text};
            Si2.PrintDocument p = new Si2.PrintDocument();
            // The column count tells PrntDocument how many consecutive entries of grid make up one
            // printed line.
            prntDocument = p.PrntDocument(header, grid, footer, grdSales.ColumnCount, 5);
            try
            {
                // A print failure is caught here and shown to the user, so it never leaves the
                // click handler.
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            FormItemListShort f = new FormItemListShort(datasource);
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();
            // itemId takes whatever the dialog reports, and isGet then makes LoadItem refresh the
            // code and description labels.
            itemId = f.selectedId;
            f.Dispose();
            isGet = true;
            LoadItem();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            // Keeps From no later than Until. Setting dtpFrom here raises its own ValueChanged, so
            // that handler also runs and reloads.
            if (dtpFrom.Value > dtpTo.Value)
                dtpFrom.Value = dtpTo.Value;

            // to is read after any change to dtpFrom, so both fields end up with the adjusted
            // pair.
            to = dtpTo.Value;

            // itemId stays 0 until an item is picked, so date changes before then load nothing.
            if (itemId > 0)
                LoadItem();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Keeps Until no earlier than From. Setting dtpTo raises its ValueChanged, which may
            // reload a second time.
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;

            from = dtpFrom.Value;

            if (itemId > 0)
                LoadItem();
        }

        private void FormReportPerItem_Load(object sender, EventArgs e)
        {
            Company c = new Company(datasource);

            string[] str = c.CompanyDetails();
            // Index 0 of the company details goes to the name label and index 1 to the address
            // label.
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);

            // Setting both pickers raises their ValueChanged handlers, which fill from and to. No
            // load happens because no item is picked yet.
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
        }

        /// <summary>
        /// Scales a quantity by the factor GetConversion returns for this item's two units. For
        /// example, with a factor of 0.5, a sale of 3 becomes 1.5 in the largest unit.
        /// </summary>
        private double QtyConversion(double qty,int delId,int grdUid)
        {
            return qty * item.GetConversion(itemId, delId, grdUid);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // btnCancel is also the form's CancelButton, so pressing Escape closes the form the
            // same way.
            Close();
        }

        #endregion
        #region Windows Form Designer generated code

        /// <summary>
        /// Frees the components container when the form is disposed, then lets the base Form
        /// dispose its controls.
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
        /// Builds and places every control and wires the click, ValueChanged and Load handlers.
        /// dtpTemp and btnCancel are added after grdSales and lie inside its bounds, so the grid is
        /// drawn over them. dtpTemp works only as a date formatter, and btnCancel is reached
        /// through Escape.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.lblAddress = new Label();
            this.lblCompany = new Label();
            this.lblDescription = new Label();
            this.btnPrint = new Button();
            this.lblCode = new Label();
            this.grdSales = new DataGridView();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.lblVendor = new Label();
            this.lblSold = new Label();
            this.prntDocument = new System.Drawing.Printing.PrintDocument();
            this.dtpTemp = new DateTimePicker();
            this.panel1 = new Panel();
            this.btnGet = new Button();
            this.dtpTo = new DateTimePicker();
            this.dtpFrom = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdSales)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.lblAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblAddress.Location = new Point(6, 92);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(509, 25);
            this.lblAddress.TabIndex = 24;
            this.lblAddress.Text = "Main Street, Sample City";
            this.lblAddress.TextAlign = ContentAlignment.MiddleCenter;

            this.lblCompany.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(1, 59);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(520, 38);
            this.lblCompany.TabIndex = 23;
            this.lblCompany.Text = "24/7 Convenience Store";
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;

            this.lblDescription.AutoSize = true;
            this.lblDescription.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblDescription.ForeColor = Color.SteelBlue;
            this.lblDescription.Location = new Point(6, 145);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(80, 14);
            this.lblDescription.TabIndex = 25;
            this.lblDescription.Text = "Description:";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(419, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);

            this.lblCode.AutoSize = true;
            this.lblCode.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCode.ForeColor = Color.SteelBlue;
            this.lblCode.Location = new Point(6, 122);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new Size(42, 14);
            this.lblCode.TabIndex = 29;
            this.lblCode.Text = "Code:";

            this.grdSales.AllowUserToAddRows = false;
            this.grdSales.AllowUserToDeleteRows = false;
            this.grdSales.AllowUserToResizeColumns = false;
            this.grdSales.AllowUserToResizeRows = false;
            this.grdSales.BackgroundColor = Color.White;
            this.grdSales.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grdSales.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdSales.ColumnHeadersHeight = 27;
            this.grdSales.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdSales.Columns.AddRange(new DataGridViewColumn[] { this.Column2, this.Column1, this.Column3, this.Column4 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdSales.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdSales.GridColor = Color.Gainsboro;
            this.grdSales.Location = new Point(0, 166);
            this.grdSales.MultiSelect = false;
            this.grdSales.Name = "grdSales";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.grdSales.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdSales.RowHeadersVisible = false;
            dataGridViewCellStyle4.ForeColor = Color.Black;
            dataGridViewCellStyle4.SelectionForeColor = Color.Black;
            this.grdSales.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.grdSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSales.Size = new Size(520, 352);
            this.grdSales.TabIndex = 1;

            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column2.FillWeight = 45.45454F;
            this.Column2.HeaderText = "Date Time";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.Column1.HeaderText = "Price";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 70;

            this.Column3.HeaderText = "Units";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 105;

            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column4.FillWeight = 154.5455F;
            this.Column4.HeaderText = "Cashier";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Width = 110;

            this.lblVendor.AutoSize = true;
            this.lblVendor.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblVendor.ForeColor = Color.SteelBlue;
            this.lblVendor.Location = new Point(293, 144);
            this.lblVendor.Name = "lblVendor";
            this.lblVendor.Size = new Size(55, 14);
            this.lblVendor.TabIndex = 31;
            this.lblVendor.Text = "Vendor:";
            this.lblVendor.Visible = false;

            this.lblSold.AutoSize = true;
            this.lblSold.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSold.ForeColor = Color.Red;
            this.lblSold.Location = new Point(18, 527);
            this.lblSold.Name = "lblSold";
            this.lblSold.Size = new Size(158, 16);
            this.lblSold.TabIndex = 32;
            this.lblSold.Text = "Number of Units Sold: 0";

            this.dtpTemp.CustomFormat = "MMM dd yyyy ";
            this.dtpTemp.Format = DateTimePickerFormat.Custom;
            this.dtpTemp.Location = new Point(28, 228);
            this.dtpTemp.Name = "dtpTemp";
            this.dtpTemp.Size = new Size(233, 22);
            this.dtpTemp.TabIndex = 33;

            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.btnGet);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(521, 56);
            this.panel1.TabIndex = 0;

            this.btnGet.BackColor = Color.SteelBlue;
            this.btnGet.ForeColor = Color.White;
            this.btnGet.Location = new Point(14, 14);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new Size(101, 28);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get Item";
            this.btnGet.UseVisualStyleBackColor = false;
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);

            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(411, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(100, 22);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(253, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(371, 20);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 14);
            this.label2.TabIndex = 21;
            this.label2.Text = "Until";

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(210, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(34, 14);
            this.label1.TabIndex = 20;
            this.label1.Text = "From";

            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(215, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabIndex = 40;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(521, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblSold);
            this.Controls.Add(this.lblVendor);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.grdSales);
            this.Controls.Add(this.dtpTemp);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportPerItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sales Per Item Report";
            this.Load += new System.EventHandler(this.FormReportPerItem_Load);
            ((ISupportInitialize)(this.grdSales)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
