/*
 * Lists one day's sales and lets the user pick one to print or to return or exchange. Load sets
 * the picker to today, and each picker change rebuilds the grid and refills trxIds in step with
 * the grid rows. Choose maps the current row back to its id, records which button was pressed, and
 * closes. The caller reads trxId and isPrint afterwards.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// A day's sales. Print or Return/Exchange sets trxId to the chosen sale and isPrint to which
    /// one was pressed, then closes; trxId stays 0 when the window closes with nothing chosen.
    /// </summary>
    public class FormSalesTransaction : Form
    {
        Si2.Datasource datasource;
        Si2.Transaction transaction;
        Si2.Person person;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Parallel to the grid: trxIds[i] is the sale shown in row i, and LoadSales replaces the
        /// array whenever it rebuilds the rows.
        /// </summary>
        int[] trxIds = new int[0];
        internal int empId = 0;
        internal int trxId = 0;
        internal bool isPrint = false;
        private DateTimePicker dtpDate;
        private DataGridView grdSales;
        private DataGridViewTextBoxColumn colTrx;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colCustomer;
        private DataGridViewTextBoxColumn colAmount;
        private Button btnPrint;
        private Button btnReturn;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormSalesTransaction(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            transaction = new Si2.Transaction(this.datasource);
            person = new Si2.Person(this.datasource);
        }

        private void FormSalesTransaction_Load(object sender, EventArgs e)
        {
            // Setting the picker raises its ValueChanged handler, which loads the list.
            dtpDate.Value = DateTime.Today;
        }

        private void LoadSales()
        {
            // Columns are 0 date, 1 customer id, 2 transaction id; changed sales are not listed.
            DataTable t = transaction.LoadTransaction(dtpDate.Value);
            grdSales.Rows.Clear();
            trxIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdSales.Rows.Add();
                trxIds[i] = Convert.ToInt32(t.Rows[i][2]);
                grdSales[0, i].Value = trxIds[i];
                grdSales[1, i].Value = Convert.ToDateTime(t.Rows[i][0]).ToLongTimeString();
                grdSales[2, i].Value = u.UiString(person.GetNickname(Convert.ToInt32(t.Rows[i][1])));
                grdSales[3, i].Value = u.Comma(transaction.LoadTransactionAmount(trxIds[i]).ToString());
            }
        }

        private void Choose(bool print)
        {
            // With no rows there is no current row, so returning here leaves the window open and
            // trxId unchanged.
            if (grdSales.CurrentRow == null) return;
            // MultiSelect is off and selection is by full row, so the current row is the one sale
            // the user picked.
            trxId = trxIds[grdSales.CurrentRow.Index];
            isPrint = print;
            Close();
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            LoadSales();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Choose(true);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Choose(false);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching trxId or isPrint. Pressing Escape also reaches this, since
            // the form's CancelButton is btnCancel.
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
            this.dtpDate = new DateTimePicker();
            this.grdSales = new DataGridView();
            this.colTrx = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.colCustomer = new DataGridViewTextBoxColumn();
            this.colAmount = new DataGridViewTextBoxColumn();
            this.btnPrint = new Button();
            this.btnReturn = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).BeginInit();
            this.SuspendLayout();
            // 
            // dtpDate
            // 
            this.dtpDate.Format = DateTimePickerFormat.Short;
            this.dtpDate.Location = new Point(12, 10);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new Size(110, 22);
            this.dtpDate.TabIndex = 0;
            this.dtpDate.ValueChanged += new EventHandler(this.dtpDate_ValueChanged);
            // 
            // grdSales
            // 
            this.grdSales.AllowUserToAddRows = false;
            this.grdSales.AllowUserToDeleteRows = false;
            this.grdSales.AllowUserToResizeRows = false;
            this.grdSales.BackgroundColor = Color.White;
            this.grdSales.BorderStyle = BorderStyle.None;
            this.grdSales.Columns.AddRange(new DataGridViewColumn[] {
            this.colTrx,
            this.colTime,
            this.colCustomer,
            this.colAmount});
            this.grdSales.Location = new Point(0, 42);
            this.grdSales.MultiSelect = false;
            this.grdSales.Name = "grdSales";
            this.grdSales.ReadOnly = true;
            this.grdSales.RowHeadersVisible = false;
            this.grdSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSales.Size = new Size(460, 380);
            this.grdSales.TabIndex = 1;
            // 
            // colTrx
            // 
            this.colTrx.HeaderText = "Transaction";
            this.colTrx.Name = "colTrx";
            this.colTrx.Width = 90;
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Time";
            this.colTime.Name = "colTime";
            this.colTime.Width = 100;
            // 
            // colCustomer
            // 
            this.colCustomer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCustomer.HeaderText = "Customer";
            this.colCustomer.Name = "colCustomer";
            // 
            // colAmount
            // 
            this.colAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(238, 430);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.BackColor = Color.SteelBlue;
            this.btnReturn.ForeColor = Color.White;
            this.btnReturn.Location = new Point(338, 430);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new Size(112, 28);
            this.btnReturn.TabIndex = 3;
            this.btnReturn.Text = "Return/Exchange";
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new EventHandler(this.btnReturn_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(12, 430);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormSalesTransaction
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(460, 468);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.grdSales);
            this.Controls.Add(this.dtpDate);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesTransaction";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sales";
            this.Load += new EventHandler(this.FormSalesTransaction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
