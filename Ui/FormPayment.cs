/*
 * Collects the payment for a sale and saves it through Transaction. Load shows the amount due and
 * any prefilled payment. Each edit of the payment box recomputes the change. Save checks the
 * payment and calls NewTransaction, and sets the output fields only if the save succeeds. Load
 * reads sales and paymentValue, so the caller must set them before showing the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Takes the payment of a check-out and saves the sale. The caller sets sales, items, empId,
    /// custId, prefixId and, for a return or exchange, returnedInv and paymentValue (the returned
    /// sale's payment) before ShowDialog. After it closes, paid tells whether the sale was saved,
    /// with paymentValue and changeValue.
    /// </summary>
    public class FormPayment : Form
    {
        private Datasource datasource;
        private Transaction transaction;
        private Utility u = new Utility();
        internal int returnedInv = 0;
        internal int transactionType = 0;
        internal int empId = 0;
        /// <summary>
        /// Customer 1 is the default customer, who cannot take a credit sale.
        /// </summary>
        internal int custId = 1;
        internal int prefixId = 0;
        internal double sales = 0;
        internal double changeValue = 0;
        internal double paymentValue = 0;
        internal DataTable items = null;
        internal bool paid = false;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label lblSales;
        private TextBox txtPayment;
        private Label lblChange;
        private Button btnSave;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormPayment(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            transaction = new Transaction(this.datasource);
        }

        private void FormPayment_Load(object sender, EventArgs e)
        {
            lblSales.Text = u.Comma(sales.ToString());
            // Only a positive value is prefilled; otherwise the box starts empty.
            if (paymentValue > 0) txtPayment.Text = u.Comma(paymentValue.ToString());
            // Selecting all lets the first keystroke replace the prefilled amount.
            txtPayment.SelectAll();
        }

        private void txtPayment_TextChanged(object sender, EventArgs e)
        {
            // The shown change is never negative, e.g. with 150 due, typing 200 shows 50, and
            // typing 100 shows 0 instead of -50.
            double change = u.ToDouble(txtPayment.Text) - sales;
            lblChange.Text = u.Comma((change > 0 ? change : 0).ToString());
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            double payment = u.ToDouble(txtPayment.Text);
            // 0 saves a credit sale, which needs a customer other than the default one; any
            // other payment must cover the amount due.
            if (payment == 0 & custId == 1)
            {
                MessageBox.Show("Default customer has no credit record.", "Stock Inventory 2");
                txtPayment.Select();
                return;
            }
            // A nonzero payment must cover the total, e.g. 100 against 150 is refused, while 0
            // with a customer other than 1 passes both checks as a credit sale.
            if (payment != 0 & payment < sales)
            {
                MessageBox.Show("Payment is less than the amount due.", "Stock Inventory 2");
                txtPayment.Select();
                return;
            }

            // The invoice number is the one check-out shows: the next transaction id.
            if (!transaction.NewTransaction(empId, custId, payment, DateTime.Now, items, prefixId,
                transaction.NewInvoice(), returnedInv, "")) return;

            // When NewTransaction returns false, the method has already returned, so paid stays
            // false and the form stays open.
            paid = true;
            paymentValue = payment;
            // A credit sale has no change; otherwise 200 paid on 150 gives 50.
            changeValue = payment == 0 ? 0 : payment - sales;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here leaves paid false, so the caller treats the sale as unsaved.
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.lblSales = new Label();
            this.txtPayment = new TextBox();
            this.lblChange = new Label();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "Amount Due";
            // 
            // lblSales
            // 
            this.lblSales.BorderStyle = BorderStyle.FixedSingle;
            this.lblSales.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSales.Location = new Point(100, 12);
            this.lblSales.Name = "lblSales";
            this.lblSales.Size = new Size(160, 30);
            this.lblSales.Text = "0.00";
            this.lblSales.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 56);
            this.label2.Name = "label2";
            this.label2.Text = "Payment";
            // 
            // txtPayment
            // 
            this.txtPayment.BorderStyle = BorderStyle.FixedSingle;
            this.txtPayment.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtPayment.Location = new Point(100, 50);
            this.txtPayment.Name = "txtPayment";
            this.txtPayment.Size = new Size(160, 30);
            this.txtPayment.TabIndex = 0;
            this.txtPayment.TextAlign = HorizontalAlignment.Right;
            this.txtPayment.TextChanged += new EventHandler(this.txtPayment_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 94);
            this.label3.Name = "label3";
            this.label3.Text = "Change";
            // 
            // lblChange
            // 
            this.lblChange.BorderStyle = BorderStyle.FixedSingle;
            this.lblChange.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblChange.ForeColor = Color.Red;
            this.lblChange.Location = new Point(100, 88);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new Size(160, 30);
            this.lblChange.Text = "0.00";
            this.lblChange.TextAlign = ContentAlignment.MiddleRight;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(90, 130);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(80, 26);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(180, 130);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormPayment
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(274, 168);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblSales);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPayment);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblChange);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPayment";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Payment";
            this.Load += new EventHandler(this.FormPayment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
