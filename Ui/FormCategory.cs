/*
 * Lets the user pick a category from a one-column grid, add a new one or rewrite the current one's
 * description from the text box, and returns the pick through cid. LoadCategories rebuilds catIds
 * so that grid row i holds the category whose id is catIds[i], and every handler that reads an id
 * relies on that pairing. New and Edit reload the grid and make the affected row current again.
 * OK, double-click and Enter all go through SelectCategory, which sets cid and closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Category pick list with New and Edit of the description. After it closes, cid holds the
    /// chosen category id (0 if none).
    /// </summary>
    public class FormCategory : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Rebuilt on every reload; any code that adds, removes or reorders grid rows must rebuild
        /// it too, or ids get read from the wrong row.
        /// </summary>
        int[] catIds = new int[0];
        /// <summary>
        /// Stays 0 when the form closes by Escape or the window, or when no row is current.
        /// </summary>
        internal int cid = 0;
        private DataGridView grdCategories;
        private DataGridViewTextBoxColumn colDescription;
        private TextBox txtDescription;
        private Button btnNew;
        private Button btnEdit;
        private Button btnOk;
        private System.ComponentModel.IContainer components = null;

        public FormCategory(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormCategory_Load(object sender, EventArgs e)
        {
            LoadCategories(0);
        }

        /// <summary>
        /// Columns are 0 id, 1 description. The row of category selectId, if given, becomes current.
        /// </summary>
        private void LoadCategories(int selectId)
        {
            DataTable t = item.CategoryLoad(0);
            grdCategories.Rows.Clear();
            catIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdCategories.Rows.Add();
                catIds[i] = Convert.ToInt32(t.Rows[i][0]);
                grdCategories[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                // Setting CurrentCell raises CellEnter, which copies this row's description into
                // the text box.
                if (catIds[i] == selectId) grdCategories.CurrentCell = grdCategories[0, i];
            }
        }

        private void SelectCategory()
        {
            if (grdCategories.CurrentRow == null) return;
            cid = catIds[grdCategories.CurrentRow.Index];
            Close();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // A blank or all-space description is refused before any store call, and focus goes
            // back to the box.
            if (txtDescription.Text.Trim() == string.Empty)
            {
                txtDescription.Select();
                return;
            }
            item.CategoryNew(0, txtDescription.Text.Trim());
            int newId = 0;
            // The new category's id is taken as the largest id in the reloaded table: ids 3, 9 and
            // 5 give 9, and LoadCategories then makes that row current.
            foreach (DataRow dr in item.CategoryLoad(0).Rows)
                newId = Math.Max(newId, Convert.ToInt32(dr[0]));
            LoadCategories(newId);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (grdCategories.CurrentRow == null) return;
            if (txtDescription.Text.Trim() == string.Empty)
            {
                txtDescription.Select();
                return;
            }
            // CategoryNew gets the current row's id here, while New passes 0.
            int id = catIds[grdCategories.CurrentRow.Index];
            item.CategoryNew(id, txtDescription.Text.Trim());
            LoadCategories(id);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            SelectCategory();
        }

        private void grdCategories_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Keeps the text box in step with the current row, so Edit starts from the existing
            // description.
            txtDescription.Text = Convert.ToString(grdCategories[0, e.RowIndex].Value);
        }

        private void grdCategories_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectCategory();
        }

        private void grdCategories_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter chooses as a double-click does; Escape closes with nothing chosen.
            if (e.KeyValue == 13) SelectCategory();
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

        /// <summary>
        /// With AllowUserToAddRows off the grid has no blank new-row line, so its row count matches
        /// catIds.Length.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdCategories = new DataGridView();
            this.colDescription = new DataGridViewTextBoxColumn();
            this.txtDescription = new TextBox();
            this.btnNew = new Button();
            this.btnEdit = new Button();
            this.btnOk = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdCategories)).BeginInit();
            this.SuspendLayout();
            // 
            // grdCategories
            // 
            this.grdCategories.AllowUserToAddRows = false;
            this.grdCategories.AllowUserToDeleteRows = false;
            this.grdCategories.AllowUserToResizeRows = false;
            this.grdCategories.BackgroundColor = Color.White;
            this.grdCategories.BorderStyle = BorderStyle.None;
            this.grdCategories.Columns.AddRange(new DataGridViewColumn[] {
            this.colDescription});
            this.grdCategories.Location = new Point(0, 0);
            this.grdCategories.MultiSelect = false;
            this.grdCategories.Name = "grdCategories";
            this.grdCategories.ReadOnly = true;
            this.grdCategories.RowHeadersVisible = false;
            this.grdCategories.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdCategories.Size = new Size(300, 300);
            this.grdCategories.StandardTab = true;
            this.grdCategories.TabIndex = 0;
            this.grdCategories.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdCategories_CellContentDoubleClick);
            this.grdCategories.CellEnter += new DataGridViewCellEventHandler(this.grdCategories_CellEnter);
            this.grdCategories.KeyDown += new KeyEventHandler(this.grdCategories_KeyDown);
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Category";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = BorderStyle.FixedSingle;
            this.txtDescription.Location = new Point(8, 310);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(284, 22);
            this.txtDescription.TabIndex = 1;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(8, 340);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(90, 28);
            this.btnNew.TabIndex = 2;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.SteelBlue;
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Location = new Point(105, 340);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(90, 28);
            this.btnEdit.TabIndex = 3;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.SteelBlue;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(202, 340);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(90, 28);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // FormCategory
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 378);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.grdCategories);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCategory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Category";
            this.Load += new EventHandler(this.FormCategory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdCategories)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
