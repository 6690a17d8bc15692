/*
 * Shows every delivered line for one item or one vendor picked from a list dialog over a date
 * range, with the cost of each line and a total, and can print the result. The caption sets the
 * mode: IsVendor is read when the form loads to relabel the controls, when picking, and on every
 * reload. Picking sets selectedId and reloads. The two date pickers keep From no later than Until,
 * copy their values into the from and to fields, and reload once something is picked.
 * LoadPurchases fills the grid and the total label, and printing reads both back as text.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Report window listing the delivered lines of one item, or of one vendor when the caption
    /// says "Vendor", over a date range, with their total cost.
    /// </summary>
    public class FormReportPurchases : Form
    {
        private IContainer components = null;
        private Datasource datasource;
        private PurchaseOrder purchaseOrder;
        private Delivery delivery;
        private Item item;
        private Utility u = new Utility();
        /// <summary>
        /// Replaced by a new document on every print.
        /// </summary>
        private System.Drawing.Printing.PrintDocument prntDocument;
        /// <summary>
        /// Zero until a pick is made; the date handlers do not reload while it is zero.
        /// </summary>
        private int selectedId = 0;
        /// <summary>
        /// Holds DateTime's default until the pickers' ValueChanged handlers assign it;
        /// LoadPurchases reads these fields, not the pickers.
        /// </summary>
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();
        /// <summary>
        /// Set by the caller and printed in the fourth header line.
        /// </summary>
        internal string preparedBy = string.Empty;

        private Panel panel1;
        private Button btnGet;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label lblCompany;
        private Label lblAddress;
        private Label lblName;
        private DataGridView grdPurchases;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colCost;
        private Label lblTotal;
        private Button btnPrint;
        private Button btnCancel;

        public FormReportPurchases(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            // All three helpers share the one datasource passed in.
            purchaseOrder = new PurchaseOrder(this.datasource);
            delivery = new Delivery(this.datasource);
            item = new Item(this.datasource);
        }

        // The caller appends "By Item Report" or "By Vendor Report" to the caption.
        private bool IsVendor
        {
            get { return Text.Contains("Vendor"); }
        }

        /// <summary>
        /// Reloads the delivered lines of the chosen item or vendor, delivered from 'from' to the
        /// same time on the day after 'to'.
        /// </summary>
        private void LoadPurchases()
        {
            // Clearing first makes a reload replace the rows rather than add to them.
            grdPurchases.Rows.Clear();
            // Columns are 0 delivery date, 1 delivery id.
            DataTable t = IsVendor ? purchaseOrder.PurchasesByVendor(selectedId, from, to) : purchaseOrder.PurchasesByItem(selectedId, from, to);
            double total = 0;
            for (int x = 0; x < t.Rows.Count; x++)
            {
                // Columns are 0 item code (vendor id for an item), 1 name, 2 qty, 3 unit id, 4 cost.
                DataTable lines = delivery.LoadDeliveryItems(Convert.ToInt32(t.Rows[x][1]), IsVendor, selectedId);
                for (int y = 0; y < lines.Rows.Count; y++)
                {
                    DataRow r = lines.Rows[y];
                    // Line cost is quantity times unit cost, so 3 at 12.5 gives 37.5, which is
                    // added to the running total.
                    double amount = Convert.ToDouble(r[2]) * Convert.ToDouble(r[4]);
                    total += amount;
                    grdPurchases.Rows.Add(Convert.ToDateTime(t.Rows[x][0]).ToString("MMM dd yyyy HH:mm"), u.UiString(Convert.ToString(r[1])),
                        Convert.ToString(r[2]) + " " + u.UiString(item.GetUnitName(Convert.ToInt32(r[3]))), u.Comma(amount.ToString()));
                }
            }
            // With no deliveries the total stays at 0.
            lblTotal.Text = "Total Cost: " + u.Comma(total.ToString());
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Both dialogs expose selectedId and selectedItem, which are read after ShowDialog
            // returns and before Dispose.
            if (IsVendor)
            {
                FormVendorList f = new FormVendorList(datasource);
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
                selectedId = f.selectedId;
                lblName.Text = "Vendor: " + u.UiString(f.selectedItem);
                f.Dispose();
            }
            else
            {
                FormItemListShort f = new FormItemListShort(datasource);
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
                selectedId = f.selectedId;
                lblName.Text = "Item: " + u.UiString(f.selectedItem);
                f.Dispose();
            }
            // Reloads even when the dates have not changed, because only the pick changed.
            LoadPurchases();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Nothing is printed for an empty grid.
            if (grdPurchases.Rows.Count == 0) return;

            string[] header = { lblCompany.Text, lblAddress.Text, lblName.Text, "Prepared by: " + preparedBy, "Until: " + dtpTo.Text, "From: " + dtpFrom.Text };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdPurchases.RowCount + 1) * grdPurchases.ColumnCount];
            int q = 0;
            // Row 0 takes the headings and row x takes grid row x - 1, so 3 rows of 4 columns fill
            // 16 entries. RowCount counts data rows only, because AllowUserToAddRows is false.
            for (int x = 0; x < grdPurchases.RowCount + 1; x++)
                for (int y = 0; y < grdPurchases.ColumnCount; y++)
                    grid[q++] = x == 0 ? grdPurchases.Columns[y].HeaderText : Convert.ToString(grdPurchases[y, x - 1].Value);

            string[] footer = { lblTotal.Text };
            Si2.PrintDocument p = new Si2.PrintDocument();
            prntDocument = p.PrntDocument(header, grid, footer, grdPurchases.ColumnCount, 2);
            try
            {
                // Any failure from Print is shown with the full exception text and is not
                // rethrown.
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            // Moving Until before From drags From with it. That assignment runs
            // dtpFrom_ValueChanged, which stores from and may reload, before to is stored and this
            // handler reloads again.
            if (dtpFrom.Value > dtpTo.Value)
                dtpFrom.Value = dtpTo.Value;
            to = dtpTo.Value;
            if (selectedId > 0)
                LoadPurchases();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Setting dtpTo here runs dtpTo_ValueChanged first, which may reload with the old
            // from. For example, moving From to the 10th while Until is the 8th sets Until to the
            // 10th and reloads, then reloads again with both at the 10th.
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;
            from = dtpFrom.Value;
            if (selectedId > 0)
                LoadPurchases();
        }

        private void FormReportPurchases_Load(object sender, EventArgs e)
        {
            string[] str = new Company(datasource).CompanyDetails();
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);
            // The caption must already be set when Load runs, or the form stays in item mode.
            if (IsVendor)
            {
                btnGet.Text = "Get Vendor";
                lblName.Text = "Vendor:";
            }
            // Both pickers start at today, and these assignments raise the ValueChanged handlers
            // that fill from and to.
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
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

        /// <summary>
        /// Builds the controls and wires every handler. The grid is read-only with no add-row line,
        /// and because btnCancel is the CancelButton, Escape closes the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.btnGet = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.lblCompany = new Label();
            this.lblAddress = new Label();
            this.lblName = new Label();
            this.grdPurchases = new DataGridView();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colCost = new DataGridViewTextBoxColumn();
            this.lblTotal = new Label();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdPurchases)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.btnGet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(621, 56);
            this.panel1.TabIndex = 0;

            this.btnGet.ForeColor = Color.White;
            this.btnGet.Location = new Point(14, 14);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new Size(101, 28);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get Item";
            this.btnGet.Click += new EventHandler(this.btnGet_Click);

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(310, 20);
            this.label1.Name = "label1";
            this.label1.Text = "From";

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(353, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(471, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Until";

            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(511, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(100, 22);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new EventHandler(this.dtpTo_ValueChanged);

            this.lblCompany.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(1, 59);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(620, 38);
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;

            this.lblAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblAddress.Location = new Point(6, 97);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(609, 20);
            this.lblAddress.TextAlign = ContentAlignment.MiddleCenter;

            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblName.ForeColor = Color.SteelBlue;
            this.lblName.Location = new Point(6, 130);
            this.lblName.Name = "lblName";
            this.lblName.Text = "Item:";

            this.grdPurchases.AllowUserToAddRows = false;
            this.grdPurchases.AllowUserToDeleteRows = false;
            this.grdPurchases.AllowUserToResizeRows = false;
            this.grdPurchases.BackgroundColor = Color.White;
            this.grdPurchases.BorderStyle = BorderStyle.None;
            this.grdPurchases.Columns.AddRange(new DataGridViewColumn[] { this.colDate, this.colItem, this.colQty, this.colCost });
            this.grdPurchases.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grdPurchases.Location = new Point(0, 156);
            this.grdPurchases.MultiSelect = false;
            this.grdPurchases.Name = "grdPurchases";
            this.grdPurchases.ReadOnly = true;
            this.grdPurchases.RowHeadersVisible = false;
            this.grdPurchases.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPurchases.Size = new Size(620, 362);
            this.grdPurchases.TabIndex = 1;

            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 140;

            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";

            this.colQty.HeaderText = "Quantity";
            this.colQty.Name = "colQty";
            this.colQty.Width = 110;

            this.colCost.HeaderText = "Cost";
            this.colCost.Name = "colCost";
            this.colCost.Width = 110;

            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotal.ForeColor = Color.Red;
            this.lblTotal.Location = new Point(18, 527);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total Cost: 0.00";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(519, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(265, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(621, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.grdPurchases);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportPurchases";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Purchases";
            this.Load += new EventHandler(this.FormReportPurchases_Load);
            ((ISupportInitialize)(this.grdPurchases)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
