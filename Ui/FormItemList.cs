/*
 * Lists every item with its code, name and active state, and lets the user toggle an item's state,
 * add an item for a chosen vendor, or print the list. LoadItems rebuilds the grid from
 * item.GetItemList and fills the itemIds and active arrays, which share the grid's row index.
 * Activate and New both change the data and then call LoadItems so the grid and the arrays match
 * again. Load reads isReport to choose between the New and Print buttons, so the caller must set
 * isReport before showing the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// All items with code, name and whether active. Activate switches the current item and New
    /// makes one for a picked vendor; with isReport set nothing is edited and Print prints the list.
    /// </summary>
    public class FormItemList : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Indexed by grid row, not by item id; they start empty so the arrays exist before the
        /// first load.
        /// </summary>
        int[] itemIds = new int[0];
        bool[] active = new bool[0];
        internal int empId = 0;
        internal bool isReport = false;
        internal Button btnActivate;
        private Button btnNew;
        private Button btnPrint;
        private DataGridView grdItems;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colActive;
        private System.ComponentModel.IContainer components = null;

        public FormItemList(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormItemList_Load(object sender, EventArgs e)
        {
            btnNew.Visible = !isReport;
            btnPrint.Visible = isReport;
            LoadItems();
        }

        private void LoadItems()
        {
            // Columns are 0 id, 1 code, 2 name, 3 isActive ("True"/"False"), 4 base unit id.
            DataTable t = item.GetItemList(false, 0);
            // Keeps the selected row's position across the reload, so after toggling row 5 of 10
            // the cursor returns to row 5.
            int row = grdItems.CurrentRow == null ? 0 : grdItems.CurrentRow.Index;
            grdItems.Rows.Clear();
            itemIds = new int[t.Rows.Count];
            active = new bool[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdItems.Rows.Add();
                itemIds[i] = Convert.ToInt32(t.Rows[i][0]);
                // Column 3 holds the text "True" or "False", which Convert.ToBoolean parses.
                active[i] = Convert.ToBoolean(t.Rows[i][3]);
                grdItems[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                grdItems[1, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]));
                grdItems[2, i].Value = active[i] ? "Yes" : "No";
            }
            // If the list is empty or shorter than before, the saved row is out of range and no
            // cell is selected; with 0 rows, 0 < 0 fails.
            if (row < grdItems.RowCount) grdItems.CurrentCell = grdItems[0, row];
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (grdItems.CurrentRow == null) return;
            int i = grdItems.CurrentRow.Index;
            // Saves the opposite of the row's current state, then reloads so the Active column and
            // the active array show the new value.
            item.SetStatus(itemIds[i], !active[i]);
            LoadItems();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FormVendorList v = new FormVendorList(datasource);
            v.ShowDialog();
            v.Dispose();
            // A selectedId of 0 means no vendor was picked, so no item form opens.
            if (v.selectedId == 0) return;

            FormItem f = new FormItem(ref datasource);
            f.vendorId = v.selectedId;
            f.ShowDialog();
            f.Dispose();
            LoadItems();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            if (grdItems.RowCount == 0) return;

            Si2.Company c = new Si2.Company(datasource);
            string[] str = c.CompanyDetails();
            // Six header lines: the first two company details, the form title, then three blanks.
            string[] header = { u.UiString(str[0]), u.UiString(str[1]), Text, "", "", "" };
            // Cells row by row, the column headings first.
            string[] grid = new string[(grdItems.RowCount + 1) * grdItems.ColumnCount];
            int q = 0;
            for (int x = 0; x < grdItems.RowCount + 1; x++)
            {
                for (int y = 0; y < grdItems.ColumnCount; y++)
                {
                    // Grid row x - 1 is read because print row 0 holds the headings.
                    grid[q++] = x == 0 ? grdItems.Columns[y].HeaderText : Convert.ToString(grdItems[y, x - 1].Value);
                }
            }
            string[] footer = { "Number of Items: " + grdItems.RowCount };
            Si2.PrintDocument p = new Si2.PrintDocument();
            // The column count lets the printout cut the flat cell array back into rows.
            System.Drawing.Printing.PrintDocument prntDocument = p.PrntDocument(header, grid, footer, grdItems.ColumnCount, 0);
            // A print failure is caught and shown in a message box, and the form stays open.
            try
            {
                prntDocument.Print();
            }
            catch (Exception error)
            {
                MessageBox.Show("Printer not ready . . . " + "\n" + error.ToString(), "Stock Inventory 2 - Printing", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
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
        /// btnNew and btnPrint sit at the same spot; Load makes only one of them visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdItems = new DataGridView();
            this.colCode = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.colActive = new DataGridViewTextBoxColumn();
            this.btnActivate = new Button();
            this.btnNew = new Button();
            this.btnPrint = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.SuspendLayout();
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.AllowUserToResizeRows = false;
            this.grdItems.BackgroundColor = Color.White;
            this.grdItems.BorderStyle = BorderStyle.None;
            this.grdItems.Columns.AddRange(new DataGridViewColumn[] {
            this.colCode,
            this.colName,
            this.colActive});
            this.grdItems.Location = new Point(0, 0);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new Size(480, 400);
            this.grdItems.StandardTab = true;
            this.grdItems.TabIndex = 0;
            // 
            // colCode
            // 
            this.colCode.HeaderText = "Code";
            this.colCode.Name = "colCode";
            this.colCode.ReadOnly = true;
            this.colCode.Width = 105;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Item";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colActive
            // 
            this.colActive.HeaderText = "Active";
            this.colActive.Name = "colActive";
            this.colActive.ReadOnly = true;
            this.colActive.Width = 70;
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = Color.SteelBlue;
            this.btnActivate.ForeColor = Color.White;
            this.btnActivate.Location = new Point(280, 410);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(90, 28);
            this.btnActivate.TabIndex = 1;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = false;
            this.btnActivate.Click += new EventHandler(this.btnActivate_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(380, 410);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(90, 28);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.BackColor = Color.SteelBlue;
            this.btnPrint.ForeColor = Color.White;
            this.btnPrint.Location = new Point(380, 410);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new Size(90, 28);
            this.btnPrint.TabIndex = 3;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = false;
            this.btnPrint.Click += new EventHandler(this.btnPrint_Click);
            // 
            // FormItemList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(480, 448);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.grdItems);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Inventory";
            this.Load += new EventHandler(this.FormItemList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
