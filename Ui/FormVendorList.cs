/*
 * Fills a read-only grid with suppliers when the form loads and keeps their ids in a parallel
 * array whose positions match the grid rows as they were added. Typing a letter or digit jumps to
 * the first supplier whose name starts with it, and moving between cells shows the current name in
 * the red label. Enter or a double-click writes the row's id and "code name" text into the public
 * fields and closes the form. Escape closes it and leaves those fields at their defaults.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Supplier pick list. After it closes, selectedId holds the chosen supplier id (0 if none) and
    /// selectedItem holds the code and name, or "." if none was chosen.
    /// </summary>
    public class FormVendorList : Form
    {
        // Data
        Si2.Datasource datasource;
        Si2.Vendor vendor;
        // Utility
        Si2.Utility u = new Si2.Utility();
        // Variable
        DataTable t = null;
        /// <summary>
        /// Indexed by grid row; Enter and double-click look ids up by CurrentRow.Index.
        /// </summary>
        int[] vendorIds = null;
        internal int selectedId = 0;
        internal string selectedItem = ".";
        private DataGridView grdVendors;
        private Label lblSelected;
        private Button btnActivate;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Column1;
        private System.ComponentModel.IContainer components = null;
        // Create object and initialized components like buttons, etc
        public FormVendorList(Si2.Datasource datasource)
        {
            // Creates the grid and wires the Load handler, so the grid exists before
            // FormVendorList_Load fills it.
            InitializeComponent();
            this.datasource = datasource;
            vendor = new Si2.Vendor(ref this.datasource);
        }
        private void FormVendorList_Load(object sender, EventArgs e)
        {
            // Columns are 0 id, 1 name, 2 code; the grid shows code first, then name. On an empty
            // result vendorIds stays null.
            t = vendor.GetVendors();
            // An empty supplier list leaves the grid with no rows.
            if (t.Rows.Count == 0) return;
            vendorIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdVendors.Rows.Add();
                vendorIds[i] = Convert.ToInt32(t.Rows[i][0]);
                // Raw cell values are stored here; only the label text passes through UiString.
                grdVendors[0, i].Value = t.Rows[i][2];
                grdVendors[1, i].Value = t.Rows[i][1];
            }

        }
        // Manage list
        private void grdVendors_KeyUp(object sender, KeyEventArgs e)
        {
            char charpressed = ' ';
            // manage arrow key, function keys
            if (e.KeyValue > 111 & e.KeyValue < 124) return;
            try
            {
                // Keys with modifier bits overflow char and are ignored by the empty catch.
                charpressed = Convert.ToChar(e.KeyData);
                // Values 96 to 105 are NumPad0 to NumPad9. They are accepted by value because the
                // raw character for NumPad0 is not a letter or digit.
                if (Char.IsLetterOrDigit(charpressed) | (e.KeyValue > 95 & e.KeyValue < 106))
                {
                    // manage for numpad keys
                    if (Convert.ToString(e.KeyData).Contains("NumPad") )
                    {
                        // Removing "NumPad" from a name such as "NumPad5" leaves the digit.
                        charpressed = Convert.ToString(e.KeyData).Remove(0, 6).ToCharArray()[0];
                    }
                    // The search reads column 1, the supplier name, not the code in column 0.
                    for (int i = 0; i < grdVendors.RowCount; i++)
                    {
                        // Jumps to the first row whose name starts with the key's character in
                        // either case.
                        if (Convert.ToString(grdVendors[1,i].Value).StartsWith(charpressed.ToString()) | Convert.ToString(grdVendors[1,i].Value).StartsWith(charpressed.ToString().ToLower()))
                        {
                            // This is case sensitive 
                            grdVendors.CurrentCell = grdVendors[grdVendors.CurrentCell.ColumnIndex, i];
                            return;
                        }
                    }
                }
            }
            catch
            {}
        }
        private void grdVendors_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // The row index picks the id out of vendorIds, which was filled in the same order as
            // the rows were added on load.
            int i = grdVendors.CurrentRow.Index;
            selectedId = vendorIds[i];
            // Code and name are joined with one space.
            selectedItem = Convert.ToString(grdVendors[0, i].Value) + " " + Convert.ToString(grdVendors[1, i].Value);
            Close();
        }
        private void grdVendors_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Shows the current row's name, whichever cell was entered.
            lblSelected.Text = u.UiString(Convert.ToString(grdVendors[1, grdVendors.CurrentRow.Index].Value));
        }
        private void grdVendors_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects exactly as a double-click does; Escape closes without changing the
            // selection.
            if (e.KeyValue == 13)
            {
                // Same steps as the double-click handler. A change to the stored selection must be
                // made in both places.
                int i = grdVendors.CurrentRow.Index;
                selectedId = vendorIds[i];
                selectedItem = Convert.ToString(grdVendors[0, i].Value) + " " + Convert.ToString(grdVendors[1, i].Value);
                Close();
            }
            if (e.KeyValue == 27) Close();
        }        
        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both columns are read-only, and the grid selects one full row at a time.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.grdVendors = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.lblSelected = new Label();
            this.btnActivate = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdVendors)).BeginInit();
            this.SuspendLayout();
            this.grdVendors.AllowUserToAddRows = false;
            this.grdVendors.AllowUserToDeleteRows = false;
            this.grdVendors.AllowUserToResizeColumns = false;
            this.grdVendors.AllowUserToResizeRows = false;
            this.grdVendors.BackgroundColor = Color.White;
            this.grdVendors.BorderStyle = BorderStyle.None;
            this.grdVendors.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.SteelBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grdVendors.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdVendors.ColumnHeadersHeight = 27;
            this.grdVendors.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdVendors.Columns.AddRange(new DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2,
            this.Column1});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdVendors.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdVendors.GridColor = Color.WhiteSmoke;
            this.grdVendors.Location = new Point(0, 40);
            this.grdVendors.MultiSelect = false;
            this.grdVendors.Name = "grdVendors";
            this.grdVendors.ReadOnly = true;
            this.grdVendors.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.grdVendors.RowHeadersVisible = false;
            this.grdVendors.ScrollBars = ScrollBars.Vertical;
            this.grdVendors.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdVendors.Size = new Size(360, 435);
            this.grdVendors.StandardTab = true;
            this.grdVendors.TabIndex = 0;
            this.grdVendors.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdVendors_CellContentDoubleClick);
            this.grdVendors.KeyDown += new KeyEventHandler(this.grdVendors_KeyDown);
            this.grdVendors.CellEnter += new DataGridViewCellEventHandler(this.grdVendors_CellEnter);
            this.grdVendors.KeyUp += new KeyEventHandler(this.grdVendors_KeyUp);
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Code";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 105;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 105;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Vendor";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 11);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(16, 23);
            this.lblSelected.TabIndex = 4;
            this.lblSelected.Text = ".";
            // 
            // btnActivate
            // 
            this.btnActivate.BackColor = Color.SteelBlue;
            this.btnActivate.ForeColor = Color.White;
            this.btnActivate.Location = new Point(348, 579);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new Size(104, 25);
            this.btnActivate.TabIndex = 5;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = false;
            // 
            // FormVendorList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(362, 485);
            this.Controls.Add(this.btnActivate);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdVendors);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVendorList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Vendor List";
            this.Load += new EventHandler(this.FormVendorList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdVendors)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
