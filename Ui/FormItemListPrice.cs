/*
 * Shows the priced active items, one row per item and unit, and returns the row the user picks.
 * Load fills the grid from item.GetItemList(true, 0) and keeps each row's item id and unit id in
 * two arrays indexed by grid row. Double-click or Enter runs SelectItem, which copies that row's
 * ids and description into the output fields and closes the form. Escape closes without changing
 * them, so selectedId stays 0.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Pick list of priced active items, one row per priced unit. After it closes, selectedId
    /// holds the item id (0 if none), unitId its unit and selectedItem the description as
    /// check-out shows it: name, a space, unit name.
    /// </summary>
    public class FormItemListPrice : Form
    {
        private Datasource datasource;
        private Item item;
        private Utility u = new Utility();
        private int[] itemIds = new int[0];
        private int[] unitIds = new int[0];
        internal int selectedId = 0;
        internal int unitId = 0;
        /// <summary>
        /// "." matches the label's starting text and stays when nothing is chosen.
        /// </summary>
        internal string selectedItem = ".";
        private DataGridView grdItems;
        private DataGridViewTextBoxColumn colCode;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colPrice;
        private Label lblSelected;
        private System.ComponentModel.IContainer components = null;

        public FormItemListPrice(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Item(this.datasource);
        }

        private void FormItemListPrice_Load(object sender, EventArgs e)
        {
            // Columns are 0 id, 1 code, 2 name, 3 selling price, 4 active, 5 unit id.
            DataTable t = item.GetItemList(true, 0);
            itemIds = new int[t.Rows.Count];
            unitIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdItems.Rows.Add();
                itemIds[i] = Convert.ToInt32(t.Rows[i][0]);
                // The unit id comes with the row because one item can appear once per priced unit,
                // so the row index, not the item id, identifies the choice.
                unitIds[i] = Convert.ToInt32(t.Rows[i][5]);
                grdItems[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                // Appends the unit name, e.g. name Rice and unit kg show as "Rice kg".
                grdItems[1, i].Value = u.UiString(Convert.ToString(t.Rows[i][2])) + " " + item.GetUnitName(unitIds[i], true);
                grdItems[2, i].Value = u.Comma(Convert.ToString(t.Rows[i][3]));
            }
        }

        private void SelectItem()
        {
            // CurrentRow is null when the grid has no rows, so Enter on an empty list does
            // nothing.
            if (grdItems.CurrentRow == null) return;
            int i = grdItems.CurrentRow.Index;
            selectedId = itemIds[i];
            unitId = unitIds[i];
            // Reads the Item column, so selectedItem holds the same name-and-unit text the grid
            // shows.
            selectedItem = Convert.ToString(grdItems[1, i].Value);
            Close();
        }

        private void grdItems_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectItem();
        }

        private void grdItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the Item column of the row just entered, in the large red label above the
            // grid.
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
            this.colPrice = new DataGridViewTextBoxColumn();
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
            this.colName,
            this.colPrice});
            this.grdItems.Location = new Point(0, 40);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersVisible = false;
            this.grdItems.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new Size(480, 435);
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
            this.colCode.Width = 90;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.HeaderText = "Item";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colPrice
            // 
            this.colPrice.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colPrice.HeaderText = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.ReadOnly = true;
            this.colPrice.Width = 90;
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 11);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Text = ".";
            // 
            // FormItemListPrice
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(482, 485);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdItems);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItemListPrice";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Item List";
            this.Load += new EventHandler(this.FormItemListPrice_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
