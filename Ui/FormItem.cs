/*
 * Collects the code, name, category and first unit for a new item that belongs to vendorId. Load
 * fills the category list and the catIds array in the same order. Save checks the fields in tab
 * order and creates the item. It then finds the new item's id by scanning the vendor's items, adds
 * the unit to that id and closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Makes a new item of vendorId with its first unit; the caller sets vendorId before ShowDialog.
    /// </summary>
    public class FormItem : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Index i in cboCategory.Items maps to catIds[i]. The array starts empty, so it is not
        /// null before Load runs.
        /// </summary>
        int[] catIds = new int[0];
        internal int vendorId = 0;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private TextBox txtCode;
        private TextBox txtName;
        private ComboBox cboCategory;
        private TextBox txtUnit;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormItem(ref Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormItem_Load(object sender, EventArgs e)
        {
            // Columns are 0 id, 1 description.
            DataTable t = item.CategoryLoad(0);
            // With three category rows, catIds has length 3 and the combo box gets entries 0 to 2
            // in the same row order.
            catIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                catIds[i] = Convert.ToInt32(t.Rows[i][0]);
                cboCategory.Items.Add(u.UiString(Convert.ToString(t.Rows[i][1])));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty entry only moves the focus to it, as FormTax does.
            if (txtCode.Text.Trim() == string.Empty) txtCode.Select();
            else if (txtName.Text.Trim() == string.Empty) txtName.Select();
            else if (cboCategory.SelectedIndex < 0) cboCategory.Select();
            else if (txtUnit.Text.Trim() == string.Empty) txtUnit.Select();
            else
            {
                // SelectedIndex is known to be at least 0 here, so catIds[SelectedIndex] stays in
                // range as long as Load filled both lists from the same table.
                item.NewItem(vendorId, txtCode.Text.Trim(), txtName.Text.Trim(), catIds[cboCategory.SelectedIndex]);
                // The new item is the vendor's one with the highest id.
                int newItemId = 0;
                // newItemId starts at 0. For ids 4, 9 and 7 the loop leaves 9. For no rows it
                // leaves 0.
                foreach (DataRow dr in item.GetItems(vendorId).Rows)
                    newItemId = Math.Max(newItemId, Convert.ToInt32(dr[0]));
                // The unit is written only after the item exists and its id is known, so these
                // three calls must stay in this order.
                item.ItemUnit(newItemId, txtUnit.Text.Trim());
                Close();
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
        /// Tab order runs code, name, category, unit, then Save. The Load handler wired at the end
        /// is what fills the category list.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.txtCode = new TextBox();
            this.txtName = new TextBox();
            this.cboCategory = new ComboBox();
            this.txtUnit = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Code";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Text = "Name";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 71);
            this.label3.Name = "label3";
            this.label3.Text = "Category";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 99);
            this.label4.Name = "label4";
            this.label4.Text = "Unit";
            // 
            // txtCode
            // 
            this.txtCode.BorderStyle = BorderStyle.FixedSingle;
            this.txtCode.Location = new Point(85, 12);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(120, 22);
            this.txtCode.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.BorderStyle = BorderStyle.FixedSingle;
            this.txtName.Location = new Point(85, 40);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(220, 22);
            this.txtName.TabIndex = 1;
            // 
            // cboCategory
            // 
            this.cboCategory.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCategory.Location = new Point(85, 68);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new Size(220, 22);
            this.cboCategory.TabIndex = 2;
            // 
            // txtUnit
            // 
            this.txtUnit.BorderStyle = BorderStyle.FixedSingle;
            this.txtUnit.Location = new Point(85, 96);
            this.txtUnit.Name = "txtUnit";
            this.txtUnit.Size = new Size(120, 22);
            this.txtUnit.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(215, 128);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormItem
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(320, 168);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtUnit);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "New Item";
            this.Load += new EventHandler(this.FormItem_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
