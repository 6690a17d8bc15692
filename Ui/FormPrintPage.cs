/*
 * Shows a receipt preview for a saved sale and prints it on request. The constructor assembles the
 * header and stores the sale data, and every preview or print asks Si2.PrintReceipt for a fresh
 * document built from those same stored fields.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Print preview of a saved sale's receipt as Si2.PrintReceipt draws it, with a Print button.
    /// </summary>
    public class FormPrintPage : Form
    {
        string[] head;
        string refInv;
        string trxDate;
        DataTable t;
        double payment;
        string[] labl;
        string refInv2;
        private PrintPreviewControl ppcReceipt;
        private Button btnPrint;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        public FormPrintPage(string[] comp, string refInv, string trxDate, DataTable t, double payment, string[] labl, string refInv2, string customer)
        {
            InitializeComponent();
            // The customer is the last header line; refInv2 is "0" when the sale replaced none.
            head = new string[comp.Length + 1];
            // With three comp lines head has four entries, index 3 holding "Customer: " plus the
            // name.
            comp.CopyTo(head, 0);
            head[comp.Length] = "Customer: " + customer;
            this.refInv = refInv;
            this.trxDate = trxDate;
            this.t = t;
            this.payment = payment;
            this.labl = labl;
            this.refInv2 = refInv2 == "0" ? string.Empty : refInv2;
            // Receipt reads the fields set above, so this call has to come last.
            ppcReceipt.Document = Receipt();
        }

        // The preview takes the document's print controller for itself, so the preview and each
        // Print get their own receipt.
        private System.Drawing.Printing.PrintDocument Receipt()
        {
            return new Si2.PrintReceipt().PrntReceipt(head, refInv, trxDate, t, payment, labl, refInv2);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Receipt().Print();
            }
            catch (Exception error)
            {
                // A failed print only shows the exception text; the preview and form stay open for
                // another attempt.
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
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
        /// CancelButton is btnCancel, so Escape closes the form the same way as the Close button.
        /// </summary>
        private void InitializeComponent()
        {
            this.ppcReceipt = new PrintPreviewControl();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // ppcReceipt
            // 
            this.ppcReceipt.Location = new Point(0, 0);
            this.ppcReceipt.Name = "ppcReceipt";
            this.ppcReceipt.Size = new Size(380, 560);
            this.ppcReceipt.TabIndex = 2;
            this.ppcReceipt.Zoom = 1D;
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(276, 568);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 0;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(12, 568);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormPrintPage
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 604);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.ppcReceipt);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintPage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Receipt";
            this.ResumeLayout(false);
        }
    }
}
