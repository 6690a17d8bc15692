/*
 * Shows the customers returned by the person data object in a read-only grid and lets the user
 * pick one. A double-click or Enter writes the pick to selectedCustomerId and closes the form.
 * LoadList fills the grid and custIds together, so row i and custIds[i] describe the same
 * customer. New and Details open a modal person form and then reload the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Customer pick list. After it closes, selectedCustomerId holds the chosen customer id, or 0
    /// if none was chosen. New and Details open the person form as a customer.
    /// </summary>
    public class FormCustomer : Form
    {
        private Datasource datasource;
        private Person person;
        private Utility u = new Utility();
        /// <summary>
        /// Customer ids by grid row index, rebuilt on each load so that its length equals the row
        /// count; SelectCustomer and btnDetails_Click index it with CurrentRow.Index.
        /// </summary>
        private int[] custIds = new int[0];
        internal int selectedCustomerId = 0;
        private DataGridView grdCustomers;
        private DataGridViewTextBoxColumn colNickname;
        private DataGridViewTextBoxColumn colName;
        private Label lblSelected;
        private Button btnNew;
        private Button btnDetails;
        private System.ComponentModel.IContainer components = null;

        public FormCustomer(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            person = new Person(this.datasource);
        }

        private void FormCustomer_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            // Columns are 0 id, 1 nickname, 2 last name, 3 first name.
            grdCustomers.Rows.Clear();
            // This runs after the grid is cleared, so each reload replaces the rows instead of
            // appending to them.
            DataTable t = person.LoadCustomers();
            custIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdCustomers.Rows.Add();
                custIds[i] = Convert.ToInt32(t.Rows[i][0]);
                grdCustomers[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                // The name column joins the last name and first name as "last, first". A null
                // database value becomes an empty part, so a missing last name gives ", first".
                grdCustomers[1, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]) + ", " + Convert.ToString(t.Rows[i][3]));
            }
        }

        private void SelectCustomer()
        {
            // With no current row there is nothing to pick, so the form stays open.
            if (grdCustomers.CurrentRow == null) return;
            selectedCustomerId = custIds[grdCustomers.CurrentRow.Index];
            Close();
        }

        private void OpenPerson(int id)
        {
            // Id 0 opens an empty person form and any other id opens that customer. The form is
            // modal, so the dispose, reload and refocus below run only after the user closes it,
            // and new or edited customers then appear in the list.
            FormPerson p = new FormPerson(ref datasource);
            p.pId = id;
            p.personType = 0;
            p.Text = "Customer";
            p.ShowDialog();
            p.Dispose();
            LoadList();
            grdCustomers.Select();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            OpenPerson(0);
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            if (grdCustomers.CurrentRow == null) return;
            OpenPerson(custIds[grdCustomers.CurrentRow.Index]);
        }

        private void grdCustomers_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectCustomer();
        }

        private void grdCustomers_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the nickname of the row just entered, whichever cell of that row the user
            // moved to.
            lblSelected.Text = Convert.ToString(grdCustomers[0, e.RowIndex].Value);
        }

        private void grdCustomers_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects as a double-click does; Escape closes with nothing chosen.
            if (e.KeyValue == 13) SelectCustomer();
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
            this.grdCustomers = new DataGridView();
            this.colNickname = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.lblSelected = new Label();
            this.btnNew = new Button();
            this.btnDetails = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCustomers
            // 
            this.grdCustomers.AllowUserToAddRows = false;
            this.grdCustomers.AllowUserToDeleteRows = false;
            this.grdCustomers.AllowUserToResizeRows = false;
            this.grdCustomers.BackgroundColor = Color.White;
            this.grdCustomers.BorderStyle = BorderStyle.None;
            this.grdCustomers.Columns.AddRange(new DataGridViewColumn[] {
            this.colNickname,
            this.colName});
            this.grdCustomers.Location = new Point(0, 46);
            this.grdCustomers.MultiSelect = false;
            this.grdCustomers.Name = "grdCustomers";
            this.grdCustomers.ReadOnly = true;
            this.grdCustomers.RowHeadersVisible = false;
            this.grdCustomers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdCustomers.Size = new Size(337, 318);
            this.grdCustomers.StandardTab = true;
            this.grdCustomers.TabIndex = 0;
            this.grdCustomers.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdCustomers_CellContentDoubleClick);
            this.grdCustomers.CellEnter += new DataGridViewCellEventHandler(this.grdCustomers_CellEnter);
            this.grdCustomers.KeyDown += new KeyEventHandler(this.grdCustomers_KeyDown);
            // 
            // colNickname
            // 
            this.colNickname.HeaderText = "Nickname";
            this.colNickname.Name = "colNickname";
            this.colNickname.ReadOnly = true;
            this.colNickname.Width = 110;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // lblSelected
            // 
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 13);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(315, 25);
            this.lblSelected.Text = ".";
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(151, 370);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(83, 26);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnDetails
            // 
            this.btnDetails.BackColor = Color.SteelBlue;
            this.btnDetails.ForeColor = Color.White;
            this.btnDetails.Location = new Point(241, 370);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new Size(83, 26);
            this.btnDetails.TabIndex = 2;
            this.btnDetails.Text = "Details";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new EventHandler(this.btnDetails_Click);
            // 
            // FormCustomer
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(336, 408);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdCustomers);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCustomer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Customers";
            this.Load += new EventHandler(this.FormCustomer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdCustomers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
