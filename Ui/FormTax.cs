/*
 * Collects a description and a rate for one tax or extra charge, checks them on Save and passes
 * them with taxId and isPercent to tax.NewTax before closing. Load switches the captions for
 * charge mode and, when taxId is positive, fills the boxes from tax.LoadTax. Both handlers use the
 * single Tax object built in the constructor over the datasource passed in.
 */
namespace Ui
{
    using System;
    using System.Windows.Forms;
    using Si2;
    using System.Drawing;
    using System.Data;

    /// <summary>
    /// Adds or edits one tax or extra charge. Callers set taxId and isPercent before ShowDialog,
    /// because Load reads both.
    /// </summary>
    public class FormTax : Form
    {
        private Datasource datasource;
        private Tax tax;
        private Button btnSave;
        private Label label1;
        private TextBox txtDescription;
        private TextBox txtRate;
        private Label label2;
        private Label lblPercent;
        Utility u = new Utility();
        internal int taxId = 0;
        /// <summary>
        /// False switches the form to extra charge mode, and the same flag is passed to both
        /// LoadTax and NewTax.
        /// </summary>
        internal bool isPercent = true;
        private System.ComponentModel.IContainer components = null;

        public FormTax(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            tax = new Tax(this.datasource);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Invalid input only moves focus to the offending box. No message is shown and the
            // dialog stays open.
            if (txtDescription.Text.Trim() == string.Empty)
            {
                txtDescription.Select();
            }
            else if (u.ToDouble(txtRate.Text) == 0)
            {
                txtRate.Select();
            }
            else
            {
                // taxId is 0 for a new entry and the loaded id when editing.
                tax.NewTax(txtDescription.Text.Trim(), u.ToDouble(txtRate.Text),
                    taxId, isPercent);
                // No DialogResult is set, so a caller cannot tell a save from a close and simply
                // reloads afterwards.
                this.Close();
            }
        }

        private void FormTax_Load(object sender, EventArgs e)
        {
            if (!isPercent)
            {
                Text = "Extra Charge";
                // Without isPercent the rate is not shown as a percentage, so the % sign beside
                // the box is hidden.
                lblPercent.Visible = false;
            }

            // Columns 1 and 2 are read as description and rate. If several rows come back, the
            // last one fills the boxes.
            if (taxId > 0)
            {
                DataTable t = tax.LoadTax(taxId, isPercent);
                foreach (DataRow dr in t.Rows)
                {
                    txtDescription.Text = Convert.ToString(dr[1]);
                    txtRate.Text = Convert.ToString(dr[2]);
                }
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
            this.btnSave = new Button();
            this.label1 = new Label();
            this.txtDescription = new TextBox();
            this.txtRate = new TextBox();
            this.label2 = new Label();
            this.lblPercent = new Label();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(153, 72);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(89, 26);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(63, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Description ";
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = BorderStyle.FixedSingle;
            this.txtDescription.Location = new Point(81, 18);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(161, 21);
            this.txtDescription.TabIndex = 0;
            // 
            // txtRate
            // 
            this.txtRate.BorderStyle = BorderStyle.FixedSingle;
            this.txtRate.Location = new Point(81, 45);
            this.txtRate.Name = "txtRate";
            this.txtRate.Size = new Size(100, 21);
            this.txtRate.TabIndex = 1;
            this.txtRate.TextAlign = HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(45, 49);
            this.label2.Name = "label2";
            this.label2.Size = new Size(30, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Rate";
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new Point(185, 49);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new Size(18, 13);
            this.lblPercent.TabIndex = 6;
            this.lblPercent.Text = "%";
            // 
            // FormTax
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(259, 107);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.txtRate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTax";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tax";
            this.Load += new EventHandler(this.FormTax_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
