/*
 * Picks a returned or exchanged sale for the caller. Either picker handler clamps the range and
 * calls LoadReturns, which rebuilds grdReturns and keeps trxIds and newTrxIds in grid row order.
 * SelectReturn copies the current row's pair into trxId and newTrxId before closing, so the caller
 * reads them after ShowDialog returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Returned or exchanged sales over a date range. Enter or a double-click sets trxId to the
    /// returned sale and newTrxId to the sale that replaced it, then closes; Escape closes with
    /// both left at 0.
    /// </summary>
    public class FormReturnExchange : Form
    {
        Si2.Datasource datasource;
        Si2.Transaction transaction;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Parallel to grid rows: the returned sale's id and, from column 3, the id of the sale
        /// that replaced it.
        /// </summary>
        int[] trxIds = new int[0];
        int[] newTrxIds = new int[0];
        internal int empId = 0;
        /// <summary>
        /// Results for the caller; when the form closes without a selection they keep their
        /// previous values, which are 0 on a new form.
        /// </summary>
        internal int trxId = 0;
        internal int newTrxId = 0;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label label1;
        private Label label2;
        private DataGridView grdReturns;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colTrx;
        private DataGridViewTextBoxColumn colCustomer;
        private DataGridViewTextBoxColumn colNewTrx;
        private System.ComponentModel.IContainer components = null;

        public FormReturnExchange(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            transaction = new Si2.Transaction(this.datasource);
        }

        private void FormReturnExchange_Load(object sender, EventArgs e)
        {
            dtpFrom.Value = DateTime.Today;
            // Setting the pickers raises their ValueChanged handlers, which load the list.
            dtpTo.Value = DateTime.Today;
        }

        private void LoadReturns()
        {
            // Columns are 0 id, 1 customer nickname, 2 customer id, 3 currentId, 4 date.
            DataTable t = transaction.LoadReturnedTransaction(dtpFrom.Value, dtpTo.Value);
            grdReturns.Rows.Clear();
            trxIds = new int[t.Rows.Count];
            newTrxIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdReturns.Rows.Add();
                trxIds[i] = Convert.ToInt32(t.Rows[i][0]);
                newTrxIds[i] = Convert.ToInt32(t.Rows[i][3]);
                // The date is shown as the text of column 4 as returned, not reformatted.
                grdReturns[0, i].Value = Convert.ToString(t.Rows[i][4]);
                grdReturns[1, i].Value = trxIds[i];
                grdReturns[2, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                grdReturns[3, i].Value = newTrxIds[i];
            }
        }

        private void SelectReturn()
        {
            // Enter or a double-click with no current row, such as on an empty list, does nothing.
            if (grdReturns.CurrentRow == null) return;
            trxId = trxIds[grdReturns.CurrentRow.Index];
            newTrxId = newTrxIds[grdReturns.CurrentRow.Index];
            Close();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Pushing dtpTo forward raises dtpTo_ValueChanged, which loads first; this handler
            // then loads the same range again.
            if (dtpFrom.Value > dtpTo.Value) dtpTo.Value = dtpFrom.Value;
            LoadReturns();
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFrom.Value > dtpTo.Value) dtpFrom.Value = dtpTo.Value;
            LoadReturns();
        }

        /// <summary>
        /// Fires only on a double-click over a cell's content, not its empty space.
        /// </summary>
        private void grdReturns_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectReturn();
        }

        private void grdReturns_KeyDown(object sender, KeyEventArgs e)
        {
            // Key value 13 is Enter and 27 is Escape; Escape closes without touching trxId or
            // newTrxId.
            if (e.KeyValue == 13) SelectReturn();
            if (e.KeyValue == 27) Close();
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
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.label1 = new Label();
            this.label2 = new Label();
            this.grdReturns = new DataGridView();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colTrx = new DataGridViewTextBoxColumn();
            this.colCustomer = new DataGridViewTextBoxColumn();
            this.colNewTrx = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.grdReturns)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 14);
            this.label1.Name = "label1";
            this.label1.Text = "From";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(52, 10);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(110, 22);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(182, 14);
            this.label2.Name = "label2";
            this.label2.Text = "Until";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(220, 10);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(110, 22);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new EventHandler(this.dtpTo_ValueChanged);
            // 
            // grdReturns
            // 
            this.grdReturns.AllowUserToAddRows = false;
            this.grdReturns.AllowUserToDeleteRows = false;
            this.grdReturns.AllowUserToResizeRows = false;
            this.grdReturns.BackgroundColor = Color.White;
            this.grdReturns.BorderStyle = BorderStyle.None;
            this.grdReturns.Columns.AddRange(new DataGridViewColumn[] {
            this.colDate,
            this.colTrx,
            this.colCustomer,
            this.colNewTrx});
            this.grdReturns.Location = new Point(0, 42);
            this.grdReturns.MultiSelect = false;
            this.grdReturns.Name = "grdReturns";
            this.grdReturns.ReadOnly = true;
            this.grdReturns.RowHeadersVisible = false;
            this.grdReturns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdReturns.Size = new Size(520, 400);
            this.grdReturns.StandardTab = true;
            this.grdReturns.TabIndex = 0;
            this.grdReturns.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdReturns_CellContentDoubleClick);
            this.grdReturns.KeyDown += new KeyEventHandler(this.grdReturns_KeyDown);
            // 
            // colDate
            // 
            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 160;
            // 
            // colTrx
            // 
            this.colTrx.HeaderText = "Transaction";
            this.colTrx.Name = "colTrx";
            this.colTrx.Width = 90;
            // 
            // colCustomer
            // 
            this.colCustomer.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colCustomer.HeaderText = "Customer";
            this.colCustomer.Name = "colCustomer";
            // 
            // colNewTrx
            // 
            this.colNewTrx.HeaderText = "Ret/Exc Ref.";
            this.colNewTrx.Name = "colNewTrx";
            this.colNewTrx.Width = 90;
            // 
            // FormReturnExchange
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(520, 442);
            this.Controls.Add(this.grdReturns);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReturnExchange";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Return / Exchange";
            this.Load += new EventHandler(this.FormReturnExchange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdReturns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
