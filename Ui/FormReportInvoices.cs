/*
 * Lists every transaction in a date range, reloading on load and whenever either date picker
 * changes. For each transaction row it makes further Transaction and Person lookups (the invoice
 * for its customer id, the saved invoice number, the nickname and the amount), so each grid row
 * costs several calls. The ValueChanged handlers keep the pickers and the from/to fields in step.
 * Printing flattens the grid, headings first, into a row-major string array for Si2.PrintDocument.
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
    /// Report window listing every transaction over a date range with its invoice number,
    /// customer, amount and whether it was returned.
    /// </summary>
    public class FormReportInvoices : Form
    {
        private IContainer components = null;
        private Datasource datasource;
        private Transaction transaction;
        private Person person;
        private Utility u = new Utility();
        private System.Drawing.Printing.PrintDocument prntDocument;
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();

        private Panel panel1;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label lblCompany;
        private Label lblAddress;
        private DataGridView grdInvoices;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colNumber;
        private DataGridViewTextBoxColumn colCustomer;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridViewTextBoxColumn colReturned;
        private Label lblCount;
        private Button btnPrint;
        private Button btnCancel;

        public FormReportInvoices(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            transaction = new Transaction(this.datasource);
            person = new Person(this.datasource);
        }

        /// <summary>
        /// Reloads the transactions dated from 'from' to the end of 'to'.
        /// </summary>
        private void LoadInvoices()
        {
            grdInvoices.Rows.Clear();
            // Columns are 0 id, 1 currentId (above 0 once returned or exchanged), 2 date.
            DataTable t = transaction.LoadTransaction(from, to);
            for (int x = 0; x < t.Rows.Count; x++)
            {
                int id = Convert.ToInt32(t.Rows[x][0]);
                // Expects LoadInvoice to return at least one row for every listed id, and reads
                // its first cell as the customer id.
                int customerId = Convert.ToInt32(transaction.LoadInvoice(id).Rows[0][0]);
                grdInvoices.Rows.Add(Convert.ToDateTime(t.Rows[x][2]).ToString("MMM dd yyyy HH:mm"),
                    transaction.GetSavedInvoiceNumber(id).Trim(), u.UiString(person.GetNickname(customerId)),
                    u.Comma(transaction.LoadTransactionAmount(id).ToString()),
                    Convert.ToInt32(t.Rows[x][1]) > 0 ? "Yes" : "No");
            }
            // Equals the number of grid rows, since each DataTable row adds exactly one.
            lblCount.Text = "Number of Transactions: " + t.Rows.Count.ToString();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // With an empty grid nothing is printed.
            if (grdInvoices.Rows.Count == 0) return;

            string[] header = { lblCompany.Text, lblAddress.Text, "Transactions", "", "Until: " + dtpTo.Text, "From: " + dtpFrom.Text };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdInvoices.RowCount + 1) * grdInvoices.ColumnCount];
            int q = 0;
            for (int x = 0; x < grdInvoices.RowCount + 1; x++)
                for (int y = 0; y < grdInvoices.ColumnCount; y++)
                    grid[q++] = x == 0 ? grdInvoices.Columns[y].HeaderText : Convert.ToString(grdInvoices[y, x - 1].Value);

            string[] footer = { lblCount.Text };
            Si2.PrintDocument p = new Si2.PrintDocument();
            prntDocument = p.PrntDocument(header, grid, footer, grdInvoices.ColumnCount, 5);
            try
            {
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            // Unlike the employee report, this reloads unconditionally; when the clamp changes
            // dtpFrom, its handler reloads once with the old 'to' before this one reloads again.
            if (dtpFrom.Value > dtpTo.Value)
                dtpFrom.Value = dtpTo.Value;
            to = dtpTo.Value;
            LoadInvoices();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;
            from = dtpFrom.Value;
            LoadInvoices();
        }

        private void FormReportInvoices_Load(object sender, EventArgs e)
        {
            string[] str = new Company(datasource).CompanyDetails();
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);
            // Each assignment that changes a picker raises its handler, which sets the field and
            // reloads, so the grid may already be filled; the explicit call below covers pickers
            // whose value did not change.
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
            LoadInvoices();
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

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.lblCompany = new Label();
            this.lblAddress = new Label();
            this.grdInvoices = new DataGridView();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colNumber = new DataGridViewTextBoxColumn();
            this.colCustomer = new DataGridViewTextBoxColumn();
            this.colAmount = new DataGridViewTextBoxColumn();
            this.colReturned = new DataGridViewTextBoxColumn();
            this.lblCount = new Label();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdInvoices)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(621, 56);
            this.panel1.TabIndex = 0;

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(310, 20);
            this.label1.Name = "label1";
            this.label1.Text = "From";

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(353, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 0;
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
            this.dtpTo.TabIndex = 1;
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

            this.grdInvoices.AllowUserToAddRows = false;
            this.grdInvoices.AllowUserToDeleteRows = false;
            this.grdInvoices.AllowUserToResizeRows = false;
            this.grdInvoices.BackgroundColor = Color.White;
            this.grdInvoices.BorderStyle = BorderStyle.None;
            this.grdInvoices.Columns.AddRange(new DataGridViewColumn[] { this.colDate, this.colNumber, this.colCustomer, this.colAmount, this.colReturned });
            this.grdInvoices.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.grdInvoices.Location = new Point(0, 126);
            this.grdInvoices.MultiSelect = false;
            this.grdInvoices.Name = "grdInvoices";
            this.grdInvoices.ReadOnly = true;
            this.grdInvoices.RowHeadersVisible = false;
            this.grdInvoices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdInvoices.Size = new Size(620, 392);
            this.grdInvoices.TabIndex = 2;

            this.colDate.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";

            this.colNumber.HeaderText = "Invoice";
            this.colNumber.Name = "colNumber";
            this.colNumber.Width = 110;

            this.colCustomer.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.colCustomer.HeaderText = "Customer";
            this.colCustomer.Name = "colCustomer";
            this.colCustomer.Width = 130;

            this.colAmount.HeaderText = "Amount";
            this.colAmount.Name = "colAmount";
            this.colAmount.Width = 100;

            this.colReturned.HeaderText = "Returned";
            this.colReturned.Name = "colReturned";
            this.colReturned.Width = 70;

            this.lblCount.AutoSize = true;
            this.lblCount.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCount.ForeColor = Color.Red;
            this.lblCount.Location = new Point(18, 527);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "Number of Transactions: 0";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(519, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 3;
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
            this.Controls.Add(this.grdInvoices);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportInvoices";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Transaction Report";
            this.Load += new EventHandler(this.FormReportInvoices_Load);
            ((ISupportInitialize)(this.grdInvoices)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
