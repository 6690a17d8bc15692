/*
 * Lists taxes or extra charges from tax.LoadTax(0, isPercent) in a grid and keeps a parallel table
 * that holds each row's id. New and Edit open FormTax with the same isPercent flag, Edit also
 * passing the current row's id, and then rebuild the grid through LoadTaxes. Save copies every
 * Active cell into the parallel table and hands the whole table to tax.ActivateTax. The grid and
 * taxes stay aligned only because LoadTaxes rebuilds both together.
 */
namespace Ui
{
    using System;
    using System.Windows.Forms;
    using Si2;
    using System.Drawing;
    using System.Data;

    /// <summary>
    /// Lists all taxes (isPercent true) or extra charges (false) and lets staff tick which are
    /// active. Set isPercent before ShowDialog.
    /// </summary>
    public class FormTaxRate : Form
    {
        private Datasource datasource;
        private Tax tax;
        private Button btnSave;
        private DataGridView grdExtra;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewCheckBoxColumn Column3;
        /// <summary>
        /// Holds the latest LoadTax result and is replaced on each reload.
        /// </summary>
        DataTable t = new DataTable();
        private Button btnNew;
        private Button btnEdit;
        /// <summary>
        /// Column 0 is the id and column 1 the Active flag, both read by index. It is null until
        /// Load has run LoadTaxes.
        /// </summary>
        DataTable taxes = null;
        internal bool isPercent = true;
        private System.ComponentModel.IContainer components = null;

        public FormTaxRate(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            tax = new Tax(datasource);
        }

        private void FormTaxRate_Load(object sender, EventArgs e)
        {
            if (!isPercent)
            {
                Text = "Extra Charge";
                // In charge mode the second column holds a fixed amount, so its header changes
                // from "Rate (%)".
                grdExtra.Columns[1].HeaderText = "Amount";
            }
            LoadTaxes();
        }

        private void LoadTaxes()
        {
            // Clearing first keeps a reload after New or Edit from appending a second copy of
            // every row.
            grdExtra.Rows.Clear();

            // Row i of taxes holds the id of grid row i, and later its Active flag. Both are
            // filled in the same order, so grid rows must not be reordered.
            taxes = new DataTable();
            taxes.Columns.Add();
            taxes.Columns.Add();

            // Result columns 0 to 3 are read as id, name, rate or amount, and active.
            t = tax.LoadTax(0, isPercent);
            for (int i = 0; i < t.Rows.Count; i++)
            {
                taxes.Rows.Add();
                taxes.Rows[i][0] = t.Rows[i][0];

                grdExtra.Rows.Add();
                grdExtra[0, i].Value = t.Rows[i][1];
                grdExtra[1, i].Value = t.Rows[i][2];
                grdExtra[2, i].Value = t.Rows[i][3];
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no rows there is nothing to send.
            if (grdExtra.RowCount == 0)
                return;

            // Counts ticked rows. For example, ticks on rows 0, 2 and 3 give f = 3 and save, while
            // a fourth tick gives 4 and shows the message.
            int f = 0;
            for (int i = 0; i < grdExtra.RowCount; i++)
            {
                // Every row is copied, ticked or not, so unticked entries are also sent as
                // inactive.
                taxes.Rows[i][1] = grdExtra[2, i].Value;
                if (Convert.ToBoolean(taxes.Rows[i][1]))
                    f++;
            }

            // More than three ticked rows saves nothing and keeps the dialog open. With three or
            // fewer, every row's flag goes out in one call.
            if (f > 3)
                MessageBox.Show("Only 3 are allowed active.");
            else
            {
                tax.ActivateTax(taxes);
                Close();
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            FormTax ft = new FormTax(datasource);
            ft.isPercent = isPercent;
            // The dialog is modal, so the reload below runs only after FormTax has closed.
            ft.ShowDialog();
            ft.Dispose();
            // Reloading shows the added entry but also drops any unsaved Active ticks.
            LoadTaxes();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty.
            if (grdExtra.CurrentRow == null)
                return;

            FormTax ft = new FormTax(datasource);
            // The id is looked up at the current row's index in taxes, which relies on the shared
            // order kept by LoadTaxes.
            ft.taxId = Convert.ToInt32(taxes.Rows[grdExtra.CurrentRow.Index][0]);
            ft.isPercent = isPercent;
            ft.ShowDialog();
            ft.Dispose();
            LoadTaxes();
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
        /// Users cannot add rows, so RowCount equals the number of loaded rows and matches taxes.
        /// Name and Rate are read-only, which leaves Active as the only editable column.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.btnSave = new Button();
            this.grdExtra = new DataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewCheckBoxColumn();
            this.btnNew = new Button();
            this.btnEdit = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdExtra)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(193, 114);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(89, 26);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // grdExtra
            // 
            this.grdExtra.AllowUserToAddRows = false;
            this.grdExtra.AllowUserToDeleteRows = false;
            this.grdExtra.AllowUserToResizeColumns = false;
            this.grdExtra.AllowUserToResizeRows = false;
            this.grdExtra.BackgroundColor = Color.White;
            this.grdExtra.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.SteelBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.grdExtra.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdExtra.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdExtra.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.grdExtra.GridColor = Color.WhiteSmoke;
            this.grdExtra.Location = new Point(13, 12);
            this.grdExtra.Name = "grdExtra";
            this.grdExtra.RowHeadersVisible = false;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(255, 255, 192);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            this.grdExtra.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.grdExtra.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdExtra.Size = new Size(268, 96);
            this.grdExtra.TabIndex = 0;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column2.HeaderText = "Rate (%)";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = DataGridViewTriState.False;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 80;
            // 
            // Column3
            // 
            this.Column3.FlatStyle = FlatStyle.Flat;
            this.Column3.HeaderText = "Active";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = DataGridViewTriState.False;
            this.Column3.Width = 80;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(14, 114);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(84, 26);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.SteelBlue;
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Location = new Point(103, 114);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(84, 26);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // FormTaxRate
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(294, 153);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.grdExtra);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTaxRate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Tax";
            this.Load += new EventHandler(this.FormTaxRate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdExtra)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
