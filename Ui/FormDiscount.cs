/*
 * Lists discount types from the item data object and lets the user pick one. A double-click or
 * Enter stores the pick in selectedDiscount and closes the form. discountIds is rebuilt with the
 * grid on each load, so row i and discountIds[i] name the same discount. New adds a type from the
 * two text boxes, clears them and reloads the list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Discount type pick list. After it closes, selectedDiscount holds the chosen discount id, or 0
    /// if none was chosen. New adds a type from the description and percent boxes.
    /// </summary>
    public class FormDiscount : Form
    {
        private Datasource datasource;
        private Item item;
        private Utility u = new Utility();
        private int[] discountIds = new int[0];
        internal int selectedDiscount = 0;
        private DataGridView grdDiscounts;
        private DataGridViewTextBoxColumn colDescription;
        private DataGridViewTextBoxColumn colPercent;
        private Label label1;
        private Label label2;
        private TextBox txtDescription;
        private TextBox txtPercent;
        private Button btnNew;
        private System.ComponentModel.IContainer components = null;

        public FormDiscount(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Item(this.datasource);
        }

        private void FormDiscount_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            // Columns are 0 id, 1 description, 2 percent.
            grdDiscounts.Rows.Clear();
            DataTable t = item.GetDiscounts();
            discountIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                grdDiscounts.Rows.Add();
                discountIds[i] = Convert.ToInt32(t.Rows[i][0]);
                grdDiscounts[0, i].Value = u.UiString(Convert.ToString(t.Rows[i][1]));
                // The percent is shown as the stored value's text, with no formatting.
                grdDiscounts[1, i].Value = Convert.ToString(t.Rows[i][2]);
            }
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Invalid input only moves the focus to the box.
            if (txtDescription.Text.Trim() == string.Empty)
            {
                txtDescription.Select();
            }
            else if (u.ToDouble(txtPercent.Text) <= 0)
            {
                // A percent that the Utility conversion turns into 0 or less is refused here, so
                // "0" keeps the form waiting.
                txtPercent.Select();
            }
            else
            {
                // The description is trimmed before saving, so " Staff " is stored as "Staff". A
                // description of only spaces was already refused above. Clearing the boxes and
                // reloading makes the new type appear at once, ready to pick.
                item.NewDiscount(u.ToDouble(txtPercent.Text), txtDescription.Text.Trim());
                txtDescription.Text = string.Empty;
                txtPercent.Text = string.Empty;
                LoadList();
                grdDiscounts.Select();
            }
        }

        private void SelectDiscount()
        {
            // Without a current row the form stays open and selectedDiscount keeps its value.
            if (grdDiscounts.CurrentRow == null) return;
            selectedDiscount = discountIds[grdDiscounts.CurrentRow.Index];
            Close();
        }

        private void grdDiscounts_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            SelectDiscount();
        }

        private void grdDiscounts_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter selects as a double-click does; Escape closes with nothing chosen.
            if (e.KeyValue == 13) SelectDiscount();
            if (e.KeyValue == 27) Close();
        }

        /// <summary>
        /// Disposes the components container when there is one, then lets the base form dispose its
        /// controls.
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
        /// Only grdDiscounts is wired to the double-click and key events that pick a discount; the
        /// text boxes and the New button act apart from the grid selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdDiscounts = new DataGridView();
            this.colDescription = new DataGridViewTextBoxColumn();
            this.colPercent = new DataGridViewTextBoxColumn();
            this.label1 = new Label();
            this.label2 = new Label();
            this.txtDescription = new TextBox();
            this.txtPercent = new TextBox();
            this.btnNew = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdDiscounts)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDiscounts
            // 
            this.grdDiscounts.AllowUserToAddRows = false;
            this.grdDiscounts.AllowUserToDeleteRows = false;
            this.grdDiscounts.AllowUserToResizeRows = false;
            this.grdDiscounts.BackgroundColor = Color.White;
            this.grdDiscounts.BorderStyle = BorderStyle.None;
            this.grdDiscounts.Columns.AddRange(new DataGridViewColumn[] {
            this.colDescription,
            this.colPercent});
            this.grdDiscounts.Location = new Point(0, 0);
            this.grdDiscounts.MultiSelect = false;
            this.grdDiscounts.Name = "grdDiscounts";
            this.grdDiscounts.ReadOnly = true;
            this.grdDiscounts.RowHeadersVisible = false;
            this.grdDiscounts.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdDiscounts.Size = new Size(300, 220);
            this.grdDiscounts.StandardTab = true;
            this.grdDiscounts.TabIndex = 0;
            this.grdDiscounts.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdDiscounts_CellContentDoubleClick);
            this.grdDiscounts.KeyDown += new KeyEventHandler(this.grdDiscounts_KeyDown);
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.HeaderText = "Discount";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colPercent
            // 
            this.colPercent.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.colPercent.HeaderText = "%";
            this.colPercent.Name = "colPercent";
            this.colPercent.ReadOnly = true;
            this.colPercent.Width = 60;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 234);
            this.label1.Name = "label1";
            this.label1.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.BorderStyle = BorderStyle.FixedSingle;
            this.txtDescription.Location = new Point(80, 231);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new Size(210, 21);
            this.txtDescription.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 261);
            this.label2.Name = "label2";
            this.label2.Text = "Percent";
            // 
            // txtPercent
            // 
            this.txtPercent.BorderStyle = BorderStyle.FixedSingle;
            this.txtPercent.Location = new Point(80, 258);
            this.txtPercent.Name = "txtPercent";
            this.txtPercent.Size = new Size(80, 21);
            this.txtPercent.TabIndex = 2;
            this.txtPercent.TextAlign = HorizontalAlignment.Right;
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(201, 256);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(89, 26);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // FormDiscount
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(300, 292);
            this.Controls.Add(this.grdDiscounts);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPercent);
            this.Controls.Add(this.btnNew);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDiscount";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Discount";
            this.Load += new EventHandler(this.FormDiscount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDiscounts)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
