/*
 * Shows one user's timekeeping over a date range. The user is picked through FormListPeople, and
 * the grid reloads whenever the user or either date picker changes. The date range is held twice,
 * in the pickers and in the from/to fields that LoadTimekeeping reads, so each ValueChanged
 * handler copies its picker into its field before reloading. Printing flattens the grid into a
 * row-major string array, headings first, and passes it with header and footer lines built from
 * the labels to Si2.PrintDocument.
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
    /// Report window listing one user's log-ins and log-outs over a date range, with the hours of
    /// each and their total.
    /// </summary>
    public class FormReportEmployee : Form
    {
        private IContainer components = null;
        private Datasource datasource;
        private Person person;
        private Utility u = new Utility();
        private System.Drawing.Printing.PrintDocument prntDocument;
        /// <summary>
        /// 0 means no user has been chosen yet, and both date handlers skip reloading until
        /// btnGet_Click sets it above 0.
        /// </summary>
        private int empId = 0;
        /// <summary>
        /// Kept in step with dtpFrom and dtpTo by their ValueChanged handlers; LoadTimekeeping
        /// reads these fields, not the pickers.
        /// </summary>
        private DateTime from = new DateTime();
        private DateTime to = new DateTime();

        private Panel panel1;
        private Button btnGet;
        private Label label1;
        private Label label2;
        private DateTimePicker dtpFrom;
        private DateTimePicker dtpTo;
        private Label lblCompany;
        private Label lblAddress;
        private Label lblName;
        private DataGridView grdTime;
        private DataGridViewTextBoxColumn colLogin;
        private DataGridViewTextBoxColumn colLogout;
        private DataGridViewTextBoxColumn colHours;
        private Label lblTotal;
        private Button btnPrint;
        private Button btnCancel;

        public FormReportEmployee(Datasource datasource)
        {
            InitializeComponent();

            this.datasource = datasource;
            person = new Person(this.datasource);
        }

        /// <summary>
        /// Reloads the user's finished log-ins (log-in date from 'from' to the end of 'to').
        /// </summary>
        private void LoadTimekeeping()
        {
            grdTime.Rows.Clear();
            // Columns are 0 login, 1 logout, 2 id.
            DataTable t = person.LoadTimekeeping(empId, from, to);
            double total = 0;
            for (int x = 0; x < t.Rows.Count; x++)
            {
                DateTime login = Convert.ToDateTime(t.Rows[x][0]);
                DateTime logout = Convert.ToDateTime(t.Rows[x][1]);
                // Each row is rounded to two places before being summed, so the total equals the
                // sum of the printed figures; e.g. a shift of 8 h 20 min gives 8.3333, shown and
                // added as 8.33.
                double hours = Math.Round((logout - login).TotalHours, 2);
                total += hours;
                grdTime.Rows.Add(login.ToString("MMM dd yyyy HH:mm"), logout.ToString("MMM dd yyyy HH:mm"), hours.ToString("0.00"));
            }
            lblTotal.Text = "Total Hours: " + total.ToString("0.00");
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            FormListPeople f = new FormListPeople(datasource);
            f.Text = "User";
            f.StartPosition = FormStartPosition.CenterParent;
            f.ShowDialog();
            // The id is read before Dispose and then used both for the name label and for the
            // reload below.
            empId = f.selectedId;
            f.Dispose();
            lblName.Text = "User: " + u.UiString(person.GetNickname(empId));
            LoadTimekeeping();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // With no rows loaded there is nothing to print, so no document is built.
            if (grdTime.Rows.Count == 0) return;

            string[] header = { lblCompany.Text, lblAddress.Text, lblName.Text, "", "Until: " + dtpTo.Text, "From: " + dtpFrom.Text };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdTime.RowCount + 1) * grdTime.ColumnCount];
            int q = 0;
            for (int x = 0; x < grdTime.RowCount + 1; x++)
                for (int y = 0; y < grdTime.ColumnCount; y++)
                    grid[q++] = x == 0 ? grdTime.Columns[y].HeaderText : Convert.ToString(grdTime[y, x - 1].Value);

            string[] footer = { lblTotal.Text };
            Si2.PrintDocument p = new Si2.PrintDocument();
            prntDocument = p.PrntDocument(header, grid, footer, grdTime.ColumnCount, 0);
            try
            {
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void dtpTo_ValueChanged(object sender, EventArgs e)
        {
            // Moving Until before From drags From back with it, so the range never inverts; that
            // assignment raises dtpFrom_ValueChanged, which sets 'from' and may reload with the
            // old 'to' before this handler reloads again.
            if (dtpFrom.Value > dtpTo.Value)
                dtpFrom.Value = dtpTo.Value;
            to = dtpTo.Value;
            if (empId > 0)
                LoadTimekeeping();
        }

        private void dtpFrom_ValueChanged(object sender, EventArgs e)
        {
            // Mirror of dtpTo_ValueChanged: pushing From past Until moves Until forward, raising
            // its handler in turn.
            if (dtpFrom.Value > dtpTo.Value)
                dtpTo.Value = dtpFrom.Value;
            from = dtpFrom.Value;
            if (empId > 0)
                LoadTimekeeping();
        }

        private void FormReportEmployee_Load(object sender, EventArgs e)
        {
            string[] str = new Company(datasource).CompanyDetails();
            lblCompany.Text = u.UiString(str[0]);
            lblAddress.Text = u.UiString(str[1]);
            // When these assignments change a picker, its ValueChanged handler copies the date
            // into from/to; no reload follows because empId is still 0.
            dtpFrom.Value = DateTime.Today;
            dtpTo.Value = DateTime.Today;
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
            this.panel1 = new Panel();
            this.btnGet = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dtpFrom = new DateTimePicker();
            this.dtpTo = new DateTimePicker();
            this.lblCompany = new Label();
            this.lblAddress = new Label();
            this.lblName = new Label();
            this.grdTime = new DataGridView();
            this.colLogin = new DataGridViewTextBoxColumn();
            this.colLogout = new DataGridViewTextBoxColumn();
            this.colHours = new DataGridViewTextBoxColumn();
            this.lblTotal = new Label();
            this.btnPrint = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdTime)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.btnGet);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(521, 56);
            this.panel1.TabIndex = 0;

            this.btnGet.ForeColor = Color.White;
            this.btnGet.Location = new Point(14, 14);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new Size(101, 28);
            this.btnGet.TabIndex = 0;
            this.btnGet.Text = "Get User";
            this.btnGet.Click += new EventHandler(this.btnGet_Click);

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(210, 20);
            this.label1.Name = "label1";
            this.label1.Text = "From";

            this.dtpFrom.Format = DateTimePickerFormat.Short;
            this.dtpFrom.Location = new Point(253, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new Size(100, 22);
            this.dtpFrom.TabIndex = 1;
            this.dtpFrom.ValueChanged += new EventHandler(this.dtpFrom_ValueChanged);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(371, 20);
            this.label2.Name = "label2";
            this.label2.Text = "Until";

            this.dtpTo.Format = DateTimePickerFormat.Short;
            this.dtpTo.Location = new Point(411, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new Size(100, 22);
            this.dtpTo.TabIndex = 2;
            this.dtpTo.ValueChanged += new EventHandler(this.dtpTo_ValueChanged);

            this.lblCompany.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblCompany.ForeColor = Color.Blue;
            this.lblCompany.Location = new Point(1, 59);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new Size(520, 38);
            this.lblCompany.TextAlign = ContentAlignment.MiddleCenter;

            this.lblAddress.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblAddress.Location = new Point(6, 97);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new Size(509, 20);
            this.lblAddress.TextAlign = ContentAlignment.MiddleCenter;

            this.lblName.AutoSize = true;
            this.lblName.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblName.ForeColor = Color.SteelBlue;
            this.lblName.Location = new Point(6, 130);
            this.lblName.Name = "lblName";
            this.lblName.Text = "User:";

            this.grdTime.AllowUserToAddRows = false;
            this.grdTime.AllowUserToDeleteRows = false;
            this.grdTime.AllowUserToResizeRows = false;
            this.grdTime.BackgroundColor = Color.White;
            this.grdTime.BorderStyle = BorderStyle.None;
            this.grdTime.Columns.AddRange(new DataGridViewColumn[] { this.colLogin, this.colLogout, this.colHours });
            this.grdTime.Location = new Point(0, 156);
            this.grdTime.MultiSelect = false;
            this.grdTime.Name = "grdTime";
            this.grdTime.ReadOnly = true;
            this.grdTime.RowHeadersVisible = false;
            this.grdTime.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdTime.Size = new Size(520, 362);
            this.grdTime.TabIndex = 1;

            this.colLogin.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colLogin.HeaderText = "Log In";
            this.colLogin.Name = "colLogin";
            this.colLogin.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.colLogout.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colLogout.HeaderText = "Log Out";
            this.colLogout.Name = "colLogout";
            this.colLogout.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.colHours.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colHours.HeaderText = "Hours";
            this.colHours.Name = "colHours";
            this.colHours.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colHours.Width = 90;

            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblTotal.ForeColor = Color.Red;
            this.lblTotal.Location = new Point(18, 527);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Text = "Total Hours: 0.00";

            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(419, 524);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(92, 28);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(215, 289);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(92, 28);
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);

            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(521, 564);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.grdTime);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReportEmployee";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "User Timekeeping Report";
            this.Load += new EventHandler(this.FormReportEmployee_Load);
            ((ISupportInitialize)(this.grdTime)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
