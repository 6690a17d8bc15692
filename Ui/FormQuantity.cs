using System;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Asks for a quantity. The caller sets Text and quantity first; OK or Enter sets quantity from
    /// the box, Escape leaves it as it was.
    /// </summary>
    public class FormQuantity : Form
    {
        private Utility u = new Utility();
        /// <summary>
        /// Only btnOk_Click overwrites this, so after Cancel or Escape the caller reads back the
        /// value it set.
        /// </summary>
        internal double quantity = 0;
        private TextBox txtQuantity;
        private Button btnOk;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormQuantity()
        {
            InitializeComponent();
        }

        private void FormQuantity_Load(object sender, EventArgs e)
        {
            // Done on Load rather than in the constructor, so a quantity assigned after
            // construction but before showing is what appears.
            txtQuantity.Text = quantity.ToString();
            txtQuantity.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            quantity = u.ToDouble(txtQuantity.Text);
            Close();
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
            this.txtQuantity = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // txtQuantity
            // 
            this.txtQuantity.BorderStyle = BorderStyle.FixedSingle;
            this.txtQuantity.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtQuantity.Location = new Point(12, 12);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new Size(200, 30);
            this.txtQuantity.TabIndex = 0;
            this.txtQuantity.TextAlign = HorizontalAlignment.Right;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.SteelBlue;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(42, 52);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(80, 26);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(132, 52);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(80, 26);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormQuantity
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(224, 88);
            this.Controls.Add(this.txtQuantity);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormQuantity";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quantity";
            this.Load += new EventHandler(this.FormQuantity_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
