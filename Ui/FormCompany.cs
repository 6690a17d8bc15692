/*
 * Shows six lines of company details and the current invoice prefix with its starting number, and
 * lets the user begin a new numbering. Load reads everything once. Save hands userId, the new
 * prefix and the new start to ResetInvoice and closes only when that returns true; otherwise it
 * warns and keeps the form open for another prefix.
 */
namespace Ui
{
    using System;
    using System.Windows.Forms;
    using Si2;
    using System.Drawing;

    /// <summary>
    /// Shows the company details and the current invoice numbering, and starts a new numbering
    /// with a prefix that was never used. Callers set userId before ShowDialog.
    /// </summary>
    public class FormCompany : Form
    {
        private Datasource datasource;
        private Company company;
        private Transaction transaction;
        private Label lblDetails;
        private Label label1;
        private Label lblPrefix;
        private Label label2;
        private Label lblStart;
        private Label label3;
        private TextBox txtPrefix;
        private Label label4;
        private TextBox txtStart;
        private Button btnSave;
        Utility u = new Utility();
        /// <summary>
        /// It stays 0 if the caller never sets it.
        /// </summary>
        internal int userId = 0;
        private System.ComponentModel.IContainer components = null;

        public FormCompany(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            company = new Company(this.datasource);
            transaction = new Transaction(this.datasource);
        }

        private void FormCompany_Load(object sender, EventArgs e)
        {
            // Title, address, owner, email, tin and permit; the rest are receipt footer lines.
            string[] details = company.CompanyDetails();
            lblDetails.Text = string.Empty;
            // Indexes 0 to 5 are read, so CompanyDetails must return at least six entries or this
            // throws IndexOutOfRangeException.
            for (int i = 0; i < 6; i++)
                lblDetails.Text += u.UiString(details[i]) + Environment.NewLine;

            string prefix = transaction.InvoicePrefix();
            lblPrefix.Text = u.UiString(prefix);
            lblStart.Text = company.StartingInvoice(prefix).ToString();
        }

        /// <summary>
        /// The start is read as a double and rounded by Convert.ToInt32 to the nearest integer,
        /// halves to even: 12.5 gives 12 and 13.5 gives 14. A value outside the int range throws
        /// OverflowException.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // ResetInvoice refuses a prefix used before, the empty one of the first numbering too.
            if (company.ResetInvoice(userId, txtPrefix.Text.Trim(), Convert.ToInt32(u.ToDouble(txtStart.Text))))
                this.Close();
            else
            {
                MessageBox.Show("This invoice prefix was used before.", "Stock Inventory 2");
                txtPrefix.Select();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDetails = new Label();
            this.label1 = new Label();
            this.lblPrefix = new Label();
            this.label2 = new Label();
            this.lblStart = new Label();
            this.label3 = new Label();
            this.txtPrefix = new TextBox();
            this.label4 = new Label();
            this.txtStart = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // lblDetails
            // 
            this.lblDetails.Location = new Point(12, 12);
            this.lblDetails.Name = "lblDetails";
            this.lblDetails.Size = new Size(260, 84);
            this.lblDetails.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 104);
            this.label1.Name = "label1";
            this.label1.Size = new Size(78, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Current prefix";
            // 
            // lblPrefix
            // 
            this.lblPrefix.AutoSize = true;
            this.lblPrefix.Location = new Point(110, 104);
            this.lblPrefix.Name = "lblPrefix";
            this.lblPrefix.Size = new Size(0, 13);
            this.lblPrefix.TabIndex = 6;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 124);
            this.label2.Name = "label2";
            this.label2.Size = new Size(90, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Starting number";
            // 
            // lblStart
            // 
            this.lblStart.AutoSize = true;
            this.lblStart.Location = new Point(110, 124);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new Size(0, 13);
            this.lblStart.TabIndex = 8;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 152);
            this.label3.Name = "label3";
            this.label3.Size = new Size(62, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "New prefix";
            // 
            // txtPrefix
            // 
            this.txtPrefix.BorderStyle = BorderStyle.FixedSingle;
            this.txtPrefix.Location = new Point(110, 149);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new Size(100, 21);
            this.txtPrefix.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 179);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Starting number";
            // 
            // txtStart
            // 
            this.txtStart.BorderStyle = BorderStyle.FixedSingle;
            this.txtStart.Location = new Point(110, 176);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new Size(100, 21);
            this.txtStart.TabIndex = 1;
            this.txtStart.TextAlign = HorizontalAlignment.Right;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(183, 207);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(89, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormCompany
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(284, 245);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtPrefix);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblPrefix);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDetails);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCompany";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Company";
            this.Load += new EventHandler(this.FormCompany_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
