/*
 * Shows every item by code and name and returns the one the user picks. Load fills the grid from
 * item.GetItemListShort(0) and keeps each row's item id in itemIds at the same index. Double-click
 * or Enter runs SelectItem, which sets selectedId and selectedItem and closes the form. Escape
 * closes without setting them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Pick list of all items. After it closes, selectedId holds the chosen item id (0 if none) and
    /// selectedItem holds the code and name, or "." if none was chosen.
    /// </summary>
    public class FormItemListShort : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Stays null until Load runs, but rows, and so SelectItem's lookups, exist only after Load
        /// has filled the array.
        /// </summary>
        int[] itemIds = null;
        internal int selectedId = 0;
        internal string selectedItem = ".";
        private DataGridView grdItems;
        private Label lblSelected;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private System.ComponentModel.IContainer components = null;

        public FormItemListShort(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormItemListShort_Load(object sender, EventArgs e)
        {
            // Columns are 0 id, 1 code, 2 name.
            DataTable t = item.GetItemListShort(0);
            itemIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdItems.Rows.Add();
                // The id is kept out of the grid; only code and name are shown.
                itemIds[i] = Convert.ToInt32(t.Rows[i][0]);
                grdItems[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                grdItems[1, i].Value = u.UiString(Convert.ToString(t.Rows[i][2]));
            }
        }

        private void SelectItem()
        {
            // Guards the empty list, where no row is current.
            if (grdItems.CurrentRow == null) return;
            int i = grdItems.CurrentRow.Index;
            selectedId = itemIds[i];
            // Joins code and name with a space, e.g. code A01 and name Soap give "A01 Soap".
            selectedItem = Convert.ToString(grdItems[0, i].Value) + " " + Convert.ToString(grdItems[1, i].Value);
            Close();
        }

        private void grdItems_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectItem();
        }

        private void grdItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The label shows only the name, while selectedItem also carries the code.
            lblSelected.Text = Convert.ToString(grdItems[1, e.RowIndex].Value);
        }

        private void grdItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects as a double-click does; Escape closes with nothing chosen.
            if (e.KeyValue == 13) SelectItem();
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
            this.grdItems = new DataGridView();
            this.colCode = new DataGridViewTextBoxColumn();
            this.colName = new DataGridViewTextBoxColumn();
            this.lblSelected = new Label();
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
            this.colName});
            this.grdItems.Location = new Point(0, 40);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new Size(420, 435);
            this.grdItems.StandardTab = true;
            this.grdItems.TabIndex = 0;
            this.grdItems.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdItems_CellContentDoubleClick);
            this.grdItems.CellEnter += new DataGridViewCellEventHandler(this.grdItems_CellEnter);
            this.grdItems.KeyDown += new KeyEventHandler(this.grdItems_KeyDown);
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
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 11);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Text = ".";
            // 
            // FormItemListShort
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(422, 485);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdItems);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemListShort";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Item List";
            this.Load += new EventHandler(this.FormItemListShort_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
