/*
 * Lists the unit conversions stored for one chosen item and lets the user edit them. The Item
 * button opens a picker dialog and, once an item is chosen, records its id and name and fills the
 * grid from the item's conversion table. The Conversion button opens an editing dialog for that
 * item and refreshes the grid when it closes.
 */
namespace Ui
{
    using System;
    using System.Windows.Forms;
    using Si2;
    using System.Drawing;
    using System.Data;

    public class FormUnitConversion : Form
    {
        private Datasource datasource;
        private Item item;
        private DataGridView grdUnits;
        /// <summary>
        /// Zero means no item is chosen yet; btnSet_Click does nothing until btnGet_Click sets a
        /// nonzero id.
        /// </summary>
        private int itemId = 0;
        private Utility u = new Utility();
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;
        private Button btnGet;
        private Label lblItem;
        private Button btnSet;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private Button btnCancel;

        public FormUnitConversion(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Item(this.datasource);
        }

        private void btnSet_Click(object sender, EventArgs e)
        {
            if (itemId == 0)
                return;

            FormUnitConverter f = new FormUnitConverter(datasource);
            f.StartPosition = FormStartPosition.Manual;
            f.Location = new Point(this.Location.X + 70, this.Location.Y + 110);
            f.itemId = itemId;
            f.ShowDialog();
            f.Dispose();
            // Reloads so the grid shows whatever the editing dialog changed.
            LoadConversions();
        }

        private void btnGet_Click(object sender, EventArgs e)
        {
            FormItemListShort f = new FormItemListShort(datasource);
            f.Location = new Point(this.Location.X + 70, this.Location.Y - 70);
            f.ShowDialog();
            f.Dispose();

            // A zero id means the picker closed with nothing chosen, so the current item and grid
            // stay as they were.
            if (f.selectedId == 0)
                return;

            itemId = f.selectedId;
            lblItem.Text = f.selectedItem;
            grdUnits.Rows.Clear();

            LoadConversions();
        }

        private void LoadConversions()
        {
            // Clearing first means an item with no conversions shows an empty grid, not the
            // previous item's rows.
            grdUnits.Rows.Clear();

            DataTable d = item.GetConversions(itemId);
            if (d.Rows.Count == 0)
                return;

            for (int i = 0; i < d.Rows.Count; i++)
            {
                grdUnits.Rows.Add();

                // Each table row holds a source unit id, a quantity and a target unit id; for
                // example, if those unit names are box and piece and the quantity is 12, the row
                // reads "1 box" and "12 pieces".
                grdUnits[0, i].Value = "1 " + item.GetUnitName(Convert.ToInt32(d.Rows[i][0]), true);
                grdUnits[1, i].Value = Convert.ToString(d.Rows[i][1]) +
                    " " + item.GetUnitName(Convert.ToInt32(d.Rows[i][2]), true) + "s";
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// btnCancel is also the form's CancelButton, so pressing Escape closes the form as well.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.grdUnits = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.panel1 = new Panel();
            this.lblItem = new Label();
            this.btnGet = new Button();
            this.btnSet = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdUnits
            // 
            this.grdUnits.AllowUserToAddRows = false;
            this.grdUnits.AllowUserToDeleteRows = false;
            this.grdUnits.AllowUserToResizeColumns = false;
            this.grdUnits.AllowUserToResizeRows = false;
            this.grdUnits.BackgroundColor = Color.White;
            this.grdUnits.BorderStyle = BorderStyle.None;
            this.grdUnits.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdUnits.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.SteelBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.grdUnits.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdUnits.ColumnHeadersHeight = 27;
            this.grdUnits.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdUnits.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            this.grdUnits.GridColor = Color.LightGray;
            this.grdUnits.Location = new Point(1, 39);
            this.grdUnits.Name = "grdUnits";
            this.grdUnits.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.grdUnits.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.grdUnits.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdUnits.Size = new Size(320, 327);
            this.grdUnits.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.SelectionBackColor = Color.LightBlue;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "Unit ";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.SelectionBackColor = Color.LightBlue;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "Equal To";
            this.Column2.MinimumWidth = 170;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 170;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblItem);
            this.panel1.ForeColor = Color.SteelBlue;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(322, 38);
            this.panel1.TabIndex = 115;
            // 
            // lblItem
            // 
            this.lblItem.AutoSize = true;
            this.lblItem.Font = new Font("Tahoma", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblItem.ForeColor = Color.Red;
            this.lblItem.Location = new Point(14, 12);
            this.lblItem.Name = "lblItem";
            this.lblItem.Size = new Size(14, 19);
            this.lblItem.TabIndex = 21;
            this.lblItem.Text = ".";
            // 
            // btnGet
            // 
            this.btnGet.BackColor = Color.SteelBlue;
            this.btnGet.ForeColor = Color.White;
            this.btnGet.Location = new Point(140, 372);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new Size(75, 26);
            this.btnGet.TabIndex = 1;
            this.btnGet.Text = "Item";
            this.btnGet.UseVisualStyleBackColor = false;
            this.btnGet.Click += new EventHandler(this.btnGet_Click);
            // 
            // btnSet
            // 
            this.btnSet.BackColor = Color.SteelBlue;
            this.btnSet.ForeColor = Color.White;
            this.btnSet.Location = new Point(221, 372);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new Size(89, 26);
            this.btnSet.TabIndex = 2;
            this.btnSet.Text = "Conversion";
            this.btnSet.UseVisualStyleBackColor = false;
            this.btnSet.Click += new EventHandler(this.btnSet_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(122, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 26);
            this.btnCancel.TabIndex = 117;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormUnitConversion
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(322, 410);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grdUnits);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnitConversion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Unit Converter";
            ((System.ComponentModel.ISupportInitialize)(this.grdUnits)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
