/*
 * Lists every sale line for one user or one customer picked from a dialog over a date range, with
 * totals, and can print the result. The caption sets the mode through IsCustomer, which is checked
 * when the form loads, when picking, and on each reload. Picking sets personId and reloads. The
 * date pickers keep From no later than Until, store their values in from and to, and reload once
 * personId is positive. LoadSales fills the grid and one label with three sums, and printing reads
 * both back as text.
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
    /// Report window listing the sale lines of one user, or of one customer when the caption says
    /// "Customer", over a date range, with their totals.
    /// </summary>
    public class FormReportSales : Form
    {
        private IContainer components = null;
        private Datasource datasource;
        private Transaction transaction;
        private Item item;
        private Person person;
        private Utility u = new Utility();
        /// <summary>
        /// Replaced by a new document on every print.
        /// </summary>
        private System.Drawing.Printing.PrintDocument prntDocument;
        /// <summary>
        /// Zero until a pick is made; the date handlers do not reload while it is zero.
        /// </summary>
        private int personId = 0;
        /// <summary>
        /// Holds DateTime's default until the pickers' ValueChanged handlers assign it; LoadSales
        /// reads these fields, not the pickers.
        /// </summary>
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();

        private Panel panel1;
        private Button btnGet;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label lblCompany;
        private Label lblAddress;
        private Label lblName;
        private DataGridView grdSales;
        private DataGridViewTextBoxColumn colTrx;
        private DataGridViewTextBoxColumn colItem;
        private DataGridViewTextBoxColumn colPrice;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colTotal;
        private DataGridViewTextBoxColumn colDiscount;
        private DataGridViewTextBoxColumn colNet;
        private Label lblTotal;
        private Button btnPrint;
        private Button btnCancel;

        public FormReportSales(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            // All three helpers share the one datasource passed in.
            transaction = new Transaction(this.datasource);
            item = new Item(this.datasource);
            person = new Person(this.datasource);
        }

        // The caller appends "Sales Per User Report" or "Sales Per Customer Report" to the caption.
        private bool IsCustomer
        {
            get { return Text.Contains("Customer"); }
        }

        /// <summary>
        /// Reloads the live sale lines of personId dated from 'from' to the end of 'to'.
        /// </summary>
        private void LoadSales()
        {
            // Clearing first makes a reload replace the rows rather than add to them.
            grdSales.Rows.Clear();
            // Columns are 0 transaction id, 1 item id, 2 price, 3 qty, 4 total, 5 discount, 6 net,
            // 7 unit id, 8 date.
            DataTable t = transaction.LoadTransaction(personId, from, to, IsCustomer, 0);
            double total = 0, discount = 0, net = 0;
            for (int x = 0; x < t.Rows.Count; x++)
            {
                DataRow r = t.Rows[x];
                // The item cell joins the item name and the unit name, both looked up by id. Money
                // columns 2, 4, 5 and 6 go through u.Comma, while the quantity is shown as stored.
                grdSales.Rows.Add(Convert.ToString(r[0]),
                    u.UiString(item.GetItemName(Convert.ToInt32(r[1])) + " " + item.GetUnitName(Convert.ToInt32(r[7]), true)),
                    u.Comma(Convert.ToString(r[2])), Convert.ToString(r[3]), u.Comma(Convert.ToString(r[4])),
                    u.Comma(Convert.ToString(r[5])), u.Comma(Convert.ToString(r[6])));
                // The sums come from the raw table columns, not from the grid strings. Net is
                // summed as read and is not recomputed as total minus discount.
                total += Convert.ToDouble(r[4]);
                discount += Convert.ToDouble(r[5]);
                net += Convert.ToDouble(r[6]);
            }
            lblTotal.Text = "Total: " + u.Comma(total.ToString()) + "   Discount: " + u.Comma(discount.ToString())
                + "   Net: " + u.Comma(net.ToString());
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            // Customer mode reads selectedCustomerId and user mode reads selectedId. In both, the
            // label's name comes from person.GetNickname on the picked id, not from the dialog.
            if (IsCustomer)
            {
                FormCustomer f = new FormCustomer(datasource);
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
                personId = f.selectedCustomerId;
                lblName.Text = "Customer: " + u.UiString(person.GetNickname(personId));
                f.Dispose();
            }
            else
            {
                FormListPeople f = new FormListPeople(datasource);
                f.Text = "User";
                f.StartPosition = FormStartPosition.CenterParent;
                f.ShowDialog();
                personId = f.selectedId;
                lblName.Text = "User: " + u.UiString(person.GetNickname(personId));
                f.Dispose();
            }
            // Reloads even when the dates have not changed, because only the pick changed.
            LoadSales();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Nothing is printed for an empty grid.
            if (grdSales.Rows.Count == 0) return;

            // The fourth slot is empty because this report has no preparer line, so the array
            // still has six entries.
            string[] header = { lblCompany.Text, lblAddress.Text, lblName.Text, "", "Until: " + dtpTo.Text, "From: " + dtpFrom.Text };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdSales.RowCount + 1) * grdSales.ColumnCount];
            int q = 0;
            // Row 0 takes the headings and row x takes grid row x - 1, so 2 rows of 7 columns fill
            // 21 entries. RowCount counts data rows only, because AllowUserToAddRows is false.
            for (int x = 0; x < grdSales.RowCount + 1; x++)
                for (int y = 0; y < grdSales.ColumnCount; y++)
                    grid[q++] = x == 0 ? grdSales.Columns[y].HeaderText : Convert.ToString(grdSales[y, x - 1].Value);

            string[] footer = { lblTotal.Text };
            Si2.PrintDocument p = new Si2.PrintDocument();
            prntDocument = p.PrntDocument(header, grid, footer, grdSales.ColumnCount, 1);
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
            if (personId > 0)
                LoadSales();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Setting dtpTo here runs dtpTo_ValueChanged first, which may reload with the old
            // from. For example, moving From to the 10th while Until is the 8th sets Until to the
            // 10th and reloads, then reloads again with both at the 10th.
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;
            from = dtpFrom.Value;
            if (personId > 0)
                LoadSales();
        }

        private void FormReportSales_Load(object sender, EventArgs e)
        {
            string[] str = new Company(datasource).CompanyDetails();
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);
            // The caption must already be set when Load runs, or the form stays in user mode.
            if (IsCustomer)
            {
                btnGet.Text = "Get Customer";
                lblName.Text = "Customer:";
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
            this.grdSales = new DataGridView();
            this.colTrx = new DataGridViewTextBoxColumn();
            this.colItem = new DataGridViewTextBoxColumn();
            this.colPrice = new DataGridViewTextBoxColumn();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colTotal = new DataGridViewTextBoxColumn();
            this.colDiscount = new DataGridViewTextBoxColumn();
            this.colNet = new DataGridViewTextBoxColumn();
            this.lblTotal = new Label();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdSales)).BeginInit();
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
            this.panel1.Size = new Size(721, 56);
            this.panel1.TabIndex = 0;

            this.btnGet.ForeColor = Color.White;
            this.btnGet.Location = new Point(14, 14);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new Size(111, 28);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get User";
            this.btnGet.Click += new EventHandler(this.btnGet_Click);

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(410, 20);
            this.label1.Name = "label1";
            this.label1.Text = "From";

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(453, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(571, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Until";

            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(611, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(100, 22);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new EventHandler(this.dtpTo_ValueChanged);

            this.lblCompany.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(1, 59);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(720, 38);
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;

            this.lblAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblAddress.Location = new Point(6, 97);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(709, 20);
            this.lblAddress.TextAlign = ContentAlignment.MiddleCenter;

            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblName.ForeColor = Color.SteelBlue;
            this.lblName.Location = new Point(6, 130);
            this.lblName.Name = "lblName";
            this.lblName.Text = "User:";

            this.grdSales.AllowUserToAddRows = false;
            this.grdSales.AllowUserToDeleteRows = false;
            this.grdSales.AllowUserToResizeRows = false;
            this.grdSales.BackgroundColor = Color.White;
            this.grdSales.BorderStyle = BorderStyle.None;
            this.grdSales.Columns.AddRange(new DataGridViewColumn[] { this.colTrx, this.colItem, this.colPrice, this.colQty, this.colTotal, this.colDiscount, this.colNet });
            this.grdSales.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grdSales.Location = new Point(0, 156);
            this.grdSales.MultiSelect = false;
            this.grdSales.Name = "grdSales";
            this.grdSales.ReadOnly = true;
            this.grdSales.RowHeadersVisible = false;
            this.grdSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSales.Size = new Size(720, 362);
            this.grdSales.TabIndex = 1;

            this.colTrx.HeaderText = "Trx";
            this.colTrx.Name = "colTrx";
            this.colTrx.Width = 60;

            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";

            this.colPrice.HeaderText = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.Width = 80;

            this.colQty.HeaderText = "Quantity";
            this.colQty.Name = "colQty";
            this.colQty.Width = 70;

            this.colTotal.HeaderText = "Total";
            this.colTotal.Name = "colTotal";
            this.colTotal.Width = 90;

            this.colDiscount.HeaderText = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.Width = 80;

            this.colNet.HeaderText = "Net";
            this.colNet.Name = "colNet";
            this.colNet.Width = 90;

            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotal.ForeColor = Color.Red;
            this.lblTotal.Location = new Point(18, 527);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total: 0.00";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(619, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(315, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(721, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.grdSales);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportSales";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Stock Inventory 2 -";
            this.Load += new EventHandler(this.FormReportSales_Load);
            ((ISupportInitialize)(this.grdSales)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
