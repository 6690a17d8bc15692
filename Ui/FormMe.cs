/*
 * Shows a fixed About dialog with three text lines and an OK button that closes it.
 */
namespace Ui
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    /// <summary>
    /// About box: the program's title and the maker's lines from the foot of the main window.
    /// </summary>
    public class FormMe : Form
    {
        private Label lblTitle;
        private Label lblMaker;
        private Label lblEmail;
        private Button btnOk;
        private System.ComponentModel.IContainer components = null;

        public FormMe()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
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
            this.lblTitle = new Label();
            this.lblMaker = new Label();
            this.lblEmail = new Label();
            this.btnOk = new Button();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = Color.SteelBlue;
            this.lblTitle.Location = new Point(12, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(236, 25);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "Stock Inventory 2";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblMaker
            // 
            this.lblMaker.Location = new Point(12, 50);
            this.lblMaker.Name = "lblMaker";
            this.lblMaker.Size = new Size(236, 15);
            this.lblMaker.TabIndex = 2;
            this.lblMaker.Text = "Dradarix Solutions";
            this.lblMaker.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblEmail
            // 
            this.lblEmail.Location = new Point(12, 68);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new Size(236, 15);
            this.lblEmail.TabIndex = 3;
            this.lblEmail.Text = "info@vendor.example";
            this.lblEmail.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.SteelBlue;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(86, 96);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(89, 26);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // FormMe
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnOk;
            this.ClientSize = new Size(260, 134);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblEmail);
            this.Controls.Add(this.lblMaker);
            this.Controls.Add(this.lblTitle);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
