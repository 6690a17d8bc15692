/*
 * Shows one customer's credit total, payment total and balance with a list of past payments, and
 * records new payments. Load puts the customer's nickname in the header and calls LoadPayments.
 * LoadPayments runs again after each saved payment, so totals and list stay current. empId is
 * stored with each new payment, and each list row shows the nickname for the employee id stored
 * with it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// A customer's credit, the payments made on it and the balance, and a new payment. Callers
    /// set empId and custId before ShowDialog, because Load reads both.
    /// </summary>
    public class FormCustPayment : Form
    {
        Si2.Datasource datasource;
        Si2.Transaction transaction;
        Si2.Person person;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Passed to NewCustPayment with every payment; stays 0 if the caller never sets it.
        /// </summary>
        internal int empId = 0;
        internal int custId = 0;
        private Label lblCustomer;
        private Label lblCredit;
        private Label lblPayments;
        private Label lblBalance;
        private DataGridView grdPayments;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridViewTextBoxColumn colUser;
        private Label label1;
        private TextBox txtAmount;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormCustPayment(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            transaction = new Si2.Transaction(this.datasource);
            person = new Si2.Person(this.datasource);
        }

        private void FormCustPayment_Load(object sender, EventArgs e)
        {
            lblCustomer.Text = "Customer: " + u.UiString(person.GetNickname(custId));
            LoadPayments();
        }

        private void LoadPayments()
        {
            double credit = transaction.CustCredit(custId);
            double paid = transaction.CustPayment(custId);
            lblCredit.Text = "Credit: " + u.Comma(credit.ToString());
            lblPayments.Text = "Payments: " + u.Comma(paid.ToString());
            // Balance is credit minus payments: a credit of 1500 with 400 paid shows 1100, and
            // paying more than the credit gives a negative balance.
            lblBalance.Text = "Balance: " + u.Comma((credit - paid).ToString());

            // Columns are 0 date, 1 amount, 2 employee id, 3 payment id.
            DataTable t = transaction.LoadCustPayment(custId);
            grdPayments.Rows.Clear();
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdPayments.Rows.Add();
                grdPayments[0, i].Value = Convert.ToString(t.Rows[i][0]);
                grdPayments[1, i].Value = u.Comma(Convert.ToString(t.Rows[i][1]));
                // Column 3, the payment id, is not read.
                grdPayments[2, i].Value = u.UiString(person.GetNickname(Convert.ToInt32(t.Rows[i][2])));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty or zero amount only moves the focus to the box.
            double amount = u.ToDouble(txtAmount.Text);
            // Only exactly zero is refused, so a negative amount is recorded as entered.
            if (amount == 0)
            {
                txtAmount.Select();
                return;
            }

            transaction.NewCustPayment(empId, custId, amount, 0);
            txtAmount.Text = string.Empty;
            // The reload recomputes all three totals from the store, not from the amount just
            // entered.
            LoadPayments();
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
        /// AcceptButton is btnSave, so Enter in the amount box records the payment.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblCustomer = new Label();
            this.lblCredit = new Label();
            this.lblPayments = new Label();
            this.lblBalance = new Label();
            this.grdPayments = new DataGridView();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colAmount = new DataGridViewTextBoxColumn();
            this.colUser = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.txtAmount = new TextBox();
            this.btnSave = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdPayments)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Font = new Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCustomer.ForeColor = Color.SteelBlue;
            this.lblCustomer.Location = new Point(12, 10);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Text = "Customer:";
            // 
            // lblCredit
            // 
            this.lblCredit.AutoSize = true;
            this.lblCredit.Location = new Point(12, 40);
            this.lblCredit.Name = "lblCredit";
            this.lblCredit.Text = "Credit: 0.00";
            // 
            // lblPayments
            // 
            this.lblPayments.AutoSize = true;
            this.lblPayments.Location = new Point(150, 40);
            this.lblPayments.Name = "lblPayments";
            this.lblPayments.Text = "Payments: 0.00";
            // 
            // lblBalance
            // 
            this.lblBalance.AutoSize = true;
            this.lblBalance.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblBalance.ForeColor = Color.Red;
            this.lblBalance.Location = new Point(300, 40);
            this.lblBalance.Name = "lblBalance";
            this.lblBalance.Text = "Balance: 0.00";
            // 
            // grdPayments
            // 
            this.grdPayments.AllowUserToAddRows = false;
            this.grdPayments.AllowUserToDeleteRows = false;
            this.grdPayments.AllowUserToResizeRows = false;
            this.grdPayments.BackgroundColor = Color.White;
            this.grdPayments.BorderStyle = BorderStyle.None;
            this.grdPayments.Columns.AddRange(new DataGridViewColumn[] {
            this.colDate,
            this.colAmount,
            this.colUser});
            this.grdPayments.Location = new Point(0, 66);
            this.grdPayments.Name = "grdPayments";
            this.grdPayments.ReadOnly = true;
            this.grdPayments.RowHeadersVisible = false;
            this.grdPayments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPayments.Size = new Size(440, 300);
            this.grdPayments.TabIndex = 2;
            this.grdPayments.TabStop = false;
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 170;
            // 
            // colAmount
            // 
            this.colAmount.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colAmount.HeaderText = "Amount";
            this.colAmount.Name = "colAmount";
            // 
            // colUser
            // 
            this.colUser.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colUser.HeaderText = "Received by";
            this.colUser.Name = "colUser";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 380);
            this.label1.Name = "label1";
            this.label1.Text = "Amount";
            // 
            // txtAmount
            // 
            this.txtAmount.BorderStyle = BorderStyle.FixedSingle;
            this.txtAmount.Location = new Point(70, 377);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new Size(120, 22);
            this.txtAmount.TabIndex = 0;
            this.txtAmount.TextAlign = HorizontalAlignment.Right;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(200, 374);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(92, 28);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Pay";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormCustPayment
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(440, 412);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grdPayments);
            this.Controls.Add(this.lblBalance);
            this.Controls.Add(this.lblPayments);
            this.Controls.Add(this.lblCredit);
            this.Controls.Add(this.lblCustomer);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCustPayment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Customer Payment";
            this.Load += new EventHandler(this.FormCustPayment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdPayments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
