/*
 * Lists stock transfers for a date range, shows the lines of the one entered, and prints the list.
 * LoadTransfers writes the in table and then the out table into grdTransfers. It also fills ids
 * and isIn so that each grid row maps back to its record, and the CellEnter handler uses that
 * mapping to fill grdItems. The pickers keep the start no later than the end, copy their values
 * into from and to, and reload on every change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Report window listing the stock transfers in (deliveries without an order) and out
    /// (transactions without a customer) over a date range, and the lines of the chosen one.
    /// </summary>
    public class FormReportStocksTransfer : Form
    {
        private IContainer components = null;
        private Datasource datasource;
        private Delivery delivery;
        private Item item;
        private Person person;
        private Utility u = new Utility();
        private System.Drawing.Printing.PrintDocument prntDocument;
        /// <summary>
        /// Both start at DateTime.MinValue and are assigned only by the picker handlers;
        /// LoadTransfers reads these fields rather than the pickers.
        /// </summary>
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();
        // Indexed by grid row: the delivery or transaction id, and whether it is a transfer in.
        private int[] ids = new int[0];
        private bool[] isIn = new bool[0];

        private Panel panel1;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label lblCompany;
        private Label lblAddress;
        private DataGridView grdTransfers;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colRemarks;
        private DataGridViewTextBoxColumn colUser;
        private DataGridView grdItems;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colUnit;
        private DataGridViewTextBoxColumn colItem;
        private Label lblCount;
        private Button btnPrint;
        private Button btnCancel;

        public FormReportStocksTransfer(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            delivery = new Delivery(this.datasource);
            item = new Item(this.datasource);
            person = new Person(this.datasource);
        }

        /// <summary>
        /// Reloads the transfers dated from 'from' to the end of 'to', those in first.
        /// </summary>
        private void LoadTransfers()
        {
            grdItems.Rows.Clear();
            grdTransfers.Rows.Clear();
            // Both tables have columns 0 date, 1 remarks, 2 id, 3 employee id.
            DataTable tIn = delivery.LoadStocksTransferDelivery(from, to);
            DataTable tOut = delivery.LoadStocksTransferTransaction(from, to);
            // In rows fill grid rows 0 to the in count minus 1 and out rows follow, so with 2 in
            // and 3 out the arrays hold 5 entries and grid row 3 reads tOut row 1.
            ids = new int[tIn.Rows.Count + tOut.Rows.Count];
            isIn = new bool[ids.Length];
            for (int x = 0; x < ids.Length; x++)
            {
                isIn[x] = x < tIn.Rows.Count;
                DataRow r = isIn[x] ? tIn.Rows[x] : tOut.Rows[x - tIn.Rows.Count];
                ids[x] = Convert.ToInt32(r[2]);
                grdTransfers.Rows.Add(isIn[x] ? "In" : "Out", Convert.ToDateTime(r[0]).ToString("MMM dd yyyy HH:mm"),
                    u.UiString(Convert.ToString(r[1])), u.UiString(person.GetNickname(Convert.ToInt32(r[3]))));
            }
            lblCount.Text = "Transfers In: " + tIn.Rows.Count.ToString() + "   Out: " + tOut.Rows.Count.ToString();
        }

        private void grdTransfers_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Indexes ids and isIn by e.RowIndex, matching the order in which LoadTransfers added
            // the rows; grdItems is cleared first so only this transfer's lines show.
            grdItems.Rows.Clear();
            // Columns are 0 date, 1 qty, 2 unit id, 3 remarks, 4 employee id.
            DataTable t = delivery.LoadStocksTransferItems(ids[e.RowIndex], isIn[e.RowIndex]);
            for (int x = 0; x < t.Rows.Count; x++)
            {
                int unitId = Convert.ToInt32(t.Rows[x][2]);
                // Quantity is shown as stored, while the unit name and the item code-name are both
                // looked up from the unit id.
                grdItems.Rows.Add(Convert.ToString(t.Rows[x][1]), u.UiString(item.GetUnitName(unitId)), u.UiString(item.GetCodeName(unitId)));
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (grdTransfers.Rows.Count == 0) return;

            // Report 3 starts the grid right below the two title lines, so no header fields are
            // drawn and the date range goes in the footer.
            string[] header = { lblCompany.Text, lblAddress.Text, "", "", "" };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdTransfers.RowCount + 1) * grdTransfers.ColumnCount];
            // One extra pass covers the headings, and the grid indexer takes column then row,
            // hence x - 1; with 4 columns and 2 transfers the array holds 12 cells, headings
            // first.
            int q = 0;
            for (int x = 0; x < grdTransfers.RowCount + 1; x++)
                for (int y = 0; y < grdTransfers.ColumnCount; y++)
                    grid[q++] = x == 0 ? grdTransfers.Columns[y].HeaderText : Convert.ToString(grdTransfers[y, x - 1].Value);

            string[] footer = { dtpFrom.Text + " - " + dtpTo.Text + "   " + lblCount.Text };
            Si2.PrintDocument p = new Si2.PrintDocument();
            prntDocument = p.PrntDocument(header, grid, footer, grdTransfers.ColumnCount, 3);
            try
            {
                // Print errors are caught and shown with the full exception text, and nothing is
                // retried.
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the end date moves before the start, setting dtpFrom raises dtpFrom_ValueChanged,
        /// which loads with the old value of to. The field to is assigned only after that, and the
        /// LoadTransfers call here then loads the final range.
        /// </summary>
        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFrom.Value > dtpTo.Value)
                dtpFrom.Value = dtpTo.Value;
            to = dtpTo.Value;
            LoadTransfers();
        }

        /// <summary>
        /// Mirror of dtpTo_ValueChanged: a start date after the end pushes dtpTo forward first,
        /// which raises its handler and a load before from is updated.
        /// </summary>
        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;
            from = dtpFrom.Value;
            LoadTransfers();
        }

        /// <summary>
        /// Company details index 0 is the name and index 1 the address. The pickers' handlers fire
        /// only if the assignment changes their value, so LoadTransfers is also called explicitly.
        /// </summary>
        private void FormReportStocksTransfer_Load(object sender, EventArgs e)
        {
            string[] str = new Company(datasource).CompanyDetails();
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
            LoadTransfers();
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton, so Escape takes this path too.
        /// </summary>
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
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.lblCompany = new Label();
            this.lblAddress = new Label();
            this.grdTransfers = new DataGridView();
            this.colType = new DataGridViewTextBoxColumn();
            this.colDate = new DataGridViewTextBoxColumn();
            this.colRemarks = new DataGridViewTextBoxColumn();
            this.colUser = new DataGridViewTextBoxColumn();
            this.grdItems = new DataGridView();
            this.colQty = new DataGridViewTextBoxColumn();
            this.colUnit = new DataGridViewTextBoxColumn();
            this.colItem = new DataGridViewTextBoxColumn();
            this.lblCount = new Label();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdTransfers)).BeginInit();
            ((ISupportInitialize)(this.grdItems)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(621, 56);
            this.panel1.TabIndex = 0;

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(310, 20);
            this.label1.Name = "label1";
            this.label1.Text = "From";

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(353, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 0;
            this.dtpFrom.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(471, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Until";

            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(511, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(100, 22);
            this.dtpTo.TabIndex = 1;
            this.dtpTo.ValueChanged += new EventHandler(this.dtpTo_ValueChanged);

            this.lblCompany.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(1, 59);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(620, 38);
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;

            this.lblAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblAddress.Location = new Point(6, 97);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(609, 20);
            this.lblAddress.TextAlign = ContentAlignment.MiddleCenter;

            this.grdTransfers.AllowUserToAddRows = false;
            this.grdTransfers.AllowUserToDeleteRows = false;
            this.grdTransfers.AllowUserToResizeRows = false;
            this.grdTransfers.BackgroundColor = Color.White;
            this.grdTransfers.BorderStyle = BorderStyle.None;
            this.grdTransfers.Columns.AddRange(new DataGridViewColumn[] { this.colType, this.colDate, this.colRemarks, this.colUser });
            this.grdTransfers.Location = new Point(0, 126);
            this.grdTransfers.MultiSelect = false;
            this.grdTransfers.Name = "grdTransfers";
            this.grdTransfers.ReadOnly = true;
            this.grdTransfers.RowHeadersVisible = false;
            this.grdTransfers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdTransfers.Size = new Size(620, 230);
            this.grdTransfers.TabIndex = 2;
            this.grdTransfers.CellEnter += new DataGridViewCellEventHandler(this.grdTransfers_CellEnter);

            this.colType.HeaderText = "Transfer";
            this.colType.Name = "colType";
            this.colType.Width = 70;

            this.colDate.HeaderText = "Date";
            this.colDate.Name = "colDate";
            this.colDate.Width = 150;

            this.colRemarks.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colRemarks.HeaderText = "Remarks";
            this.colRemarks.Name = "colRemarks";

            this.colUser.HeaderText = "User";
            this.colUser.Name = "colUser";
            this.colUser.Width = 110;

            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.AllowUserToResizeRows = false;
            this.grdItems.BackgroundColor = Color.White;
            this.grdItems.BorderStyle = BorderStyle.None;
            this.grdItems.Columns.AddRange(new DataGridViewColumn[] { this.colQty, this.colUnit, this.colItem });
            this.grdItems.Location = new Point(0, 362);
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new Size(620, 156);
            this.grdItems.TabIndex = 3;
            this.grdItems.TabStop = false;

            this.colQty.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colQty.HeaderText = "Quantity";
            this.colQty.Name = "colQty";
            this.colQty.Width = 80;

            this.colUnit.HeaderText = "Unit";
            this.colUnit.Name = "colUnit";
            this.colUnit.Width = 100;

            this.colItem.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.HeaderText = "Item";
            this.colItem.Name = "colItem";

            this.lblCount.AutoSize = true;
            this.lblCount.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCount.ForeColor = Color.Red;
            this.lblCount.Location = new Point(18, 527);
            this.lblCount.Name = "lblCount";
            this.lblCount.Text = "Transfers In: 0   Out: 0";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(519, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(265, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(621, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.grdTransfers);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportStocksTransfer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Stock Transfer Report";
            this.Load += new EventHandler(this.FormReportStocksTransfer_Load);
            ((ISupportInitialize)(this.grdTransfers)).EndInit();
            ((ISupportInitialize)(this.grdItems)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
