/*
 * Shows one chosen day's money totals and two read-only lists: sales, and returns or exchanges. On
 * Load, isAdmin decides whether the cost and profit labels are shown, then the picker is set to
 * today, and every later picker change runs LoadDay again. LoadDay asks transaction for each
 * total, then rebuilds both grids from scratch, one grid row per table row, and looks up each
 * customer's nickname through person.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// A picked day's totals, its sales and its returns or exchanges. Cost and gross profit show
    /// only when the caller sets isAdmin before ShowDialog.
    /// </summary>
    public class FormSalesOfTheDay : Form
    {
        Si2.Datasource datasource;
        Si2.Transaction transaction;
        Si2.Person person;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Read once in Load to decide label visibility and again in every LoadDay to decide
        /// whether cost is queried, so it must be set before the form is shown.
        /// </summary>
        internal bool isAdmin = false;
        private DateTimePicker dtpDate;
        private Label lblTotalSales;
        private Label lblCash;
        private Label lblCredit;
        private Label lblCreditPayment;
        private Label lblCost;
        private Label lblProfit;
        private DataGridView grdSales;
        private DataGridViewTextBoxColumn colTrx;
        private DataGridViewTextBoxColumn colTime;
        private DataGridViewTextBoxColumn colCustomer;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridView grdReturns;
        private DataGridViewTextBoxColumn colRetTrx;
        private DataGridViewTextBoxColumn colRetTime;
        private DataGridViewTextBoxColumn colRetCustomer;
        private DataGridViewTextBoxColumn colRetNew;
        private Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormSalesOfTheDay(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            transaction = new Si2.Transaction(this.datasource);
            person = new Si2.Person(this.datasource);
        }

        private void FormSalesOfTheDay_Load(object sender, EventArgs e)
        {
            lblCost.Visible = isAdmin;
            lblProfit.Visible = isAdmin;
            // Setting the picker raises its ValueChanged handler, which loads the day.
            dtpDate.Value = DateTime.Today;
        }

        private void LoadDay()
        {
            DateTime d = dtpDate.Value;
            // Kept in a local because gross profit below reuses it instead of querying again.
            double sales = transaction.GetTotalSales(d);
            lblTotalSales.Text = "Total Sales: " + u.Comma(sales.ToString());
            lblCash.Text = "Cash: " + u.Comma(transaction.GetTotalCash(d).ToString());
            lblCredit.Text = "Credit: " + u.Comma(transaction.GetTotalCredit(d).ToString());
            lblCreditPayment.Text = "Credit Payments: " + u.Comma(transaction.TotalCreditPayment(d).ToString());
            if (isAdmin)
            {
                double cost = transaction.GetTotalCost(d);
                lblCost.Text = "Cost: " + u.Comma(cost.ToString());
                // Profit is sales minus cost, e.g. sales 1500 and cost 1100 give 400 before
                // u.Comma formats it.
                lblProfit.Text = "Gross Profit: " + u.Comma((sales - cost).ToString());
            }

            // Columns are 0 date, 1 customer id, 2 transaction id (and 3 currentId for returns).
            DataTable t = transaction.LoadTransaction(d);
            // Rows are filled by index i, which lines up with table row i only when the grid
            // starts empty; without clearing, the previous day's rows would also stay.
            grdSales.Rows.Clear();
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdSales.Rows.Add();
                grdSales[0, i].Value = Convert.ToString(t.Rows[i][2]);
                grdSales[1, i].Value = Convert.ToDateTime(t.Rows[i][0]).ToLongTimeString();
                grdSales[2, i].Value = u.UiString(person.GetNickname(Convert.ToInt32(t.Rows[i][1])));
                // Each sale's amount comes from its own LoadTransactionAmount call, so a day with
                // n sales runs n amount lookups on top of the n nickname lookups.
                grdSales[3, i].Value = u.Comma(transaction.LoadTransactionAmount(Convert.ToInt32(t.Rows[i][2])).ToString());
            }

            t = transaction.LoadReturnExchange(d);
            // The returns grid is cleared and refilled the same way as the sales grid, and its
            // column 3 goes in unformatted.
            grdReturns.Rows.Clear();
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdReturns.Rows.Add();
                grdReturns[0, i].Value = Convert.ToString(t.Rows[i][2]);
                grdReturns[1, i].Value = Convert.ToDateTime(t.Rows[i][0]).ToLongTimeString();
                grdReturns[2, i].Value = u.UiString(person.GetNickname(Convert.ToInt32(t.Rows[i][1])));
                grdReturns[3, i].Value = Convert.ToString(t.Rows[i][3]);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            LoadDay();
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
        /// Besides placing the controls, this wires ValueChanged to the picker and Load to the
        /// form, and the Load wiring is what starts the first LoadDay.
        /// </summary>
        private void InitializeComponent()
        {
            this.dtpDate = new DateTimePicker();
            this.lblTotalSales = new Label();
            this.lblCost = new Label();
            this.lblProfit = new Label();
            this.lblCash = new Label();
            this.lblCredit = new Label();
            this.lblCreditPayment = new Label();
            this.label1 = new Label();
            this.grdSales = new DataGridView();
            this.colTrx = new DataGridViewTextBoxColumn();
            this.colTime = new DataGridViewTextBoxColumn();
            this.colCustomer = new DataGridViewTextBoxColumn();
            this.colAmount = new DataGridViewTextBoxColumn();
            this.grdReturns = new DataGridView();
            this.colRetTrx = new DataGridViewTextBoxColumn();
            this.colRetTime = new DataGridViewTextBoxColumn();
            this.colRetCustomer = new DataGridViewTextBoxColumn();
            this.colRetNew = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReturns)).BeginInit();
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
            // lblTotalSales
            // 
            this.lblTotalSales.AutoSize = true;
            this.lblTotalSales.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotalSales.Location = new Point(12, 44);
            this.lblTotalSales.Name = "lblTotalSales";
            // 
            // lblCost
            // 
            this.lblCost.AutoSize = true;
            this.lblCost.Location = new Point(170, 44);
            this.lblCost.Name = "lblCost";
            // 
            // lblProfit
            // 
            this.lblProfit.AutoSize = true;
            this.lblProfit.ForeColor = Color.Red;
            this.lblProfit.Location = new Point(310, 44);
            this.lblProfit.Name = "lblProfit";
            // 
            // lblCash
            // 
            this.lblCash.AutoSize = true;
            this.lblCash.Location = new Point(12, 66);
            this.lblCash.Name = "lblCash";
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.Location = new Point(170, 66);
            this.lblCredit.Name = "lblCredit";
            // 
            // lblCreditPayment
            // 
            this.lblCreditPayment.AutoSize = true;
            this.lblCreditPayment.Location = new Point(310, 66);
            this.lblCreditPayment.Name = "lblCreditPayment";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 298);
            this.label1.Name = "label1";
            this.label1.Text = "Returns / Exchanges";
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
            this.grdSales.Location = new Point(0, 92);
            this.grdSales.Name = "grdSales";
            this.grdSales.ReadOnly = true;
            this.grdSales.RowHeadersVisible = false;
            this.grdSales.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdSales.Size = new Size(480, 200);
            this.grdSales.TabStop = false;
            // 
            // colTrx
            // 
            this.colTrx.HeaderText = "Transaction";
            this.colTrx.Name = "colTrx";
            // 
            // colTime
            // 
            this.colTime.HeaderText = "Time";
            this.colTime.Name = "colTime";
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
            // grdReturns
            // 
            this.grdReturns.AllowUserToAddRows = false;
            this.grdReturns.AllowUserToDeleteRows = false;
            this.grdReturns.AllowUserToResizeRows = false;
            this.grdReturns.BackgroundColor = Color.White;
            this.grdReturns.BorderStyle = BorderStyle.None;
            this.grdReturns.Columns.AddRange(new DataGridViewColumn[] {
            this.colRetTrx,
            this.colRetTime,
            this.colRetCustomer,
            this.colRetNew});
            this.grdReturns.Location = new Point(0, 316);
            this.grdReturns.Name = "grdReturns";
            this.grdReturns.ReadOnly = true;
            this.grdReturns.RowHeadersVisible = false;
            this.grdReturns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdReturns.Size = new Size(480, 200);
            this.grdReturns.TabStop = false;
            // 
            // colRetTrx
            // 
            this.colRetTrx.HeaderText = "Returned";
            this.colRetTrx.Name = "colRetTrx";
            // 
            // colRetTime
            // 
            this.colRetTime.HeaderText = "Time";
            this.colRetTime.Name = "colRetTime";
            // 
            // colRetCustomer
            // 
            this.colRetCustomer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colRetCustomer.HeaderText = "Customer";
            this.colRetCustomer.Name = "colRetCustomer";
            // 
            // colRetNew
            // 
            this.colRetNew.HeaderText = "Ret/Exc Ref.";
            this.colRetNew.Name = "colRetNew";
            // 
            // FormSalesOfTheDay
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 520);
            this.Controls.Add(this.grdReturns);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grdSales);
            this.Controls.Add(this.lblCreditPayment);
            this.Controls.Add(this.lblCredit);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.lblProfit);
            this.Controls.Add(this.lblCost);
            this.Controls.Add(this.lblTotalSales);
            this.Controls.Add(this.dtpDate);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSalesOfTheDay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Sales Of The Day";
            this.Load += new EventHandler(this.FormSalesOfTheDay_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdSales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdReturns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
