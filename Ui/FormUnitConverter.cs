/*
 * Shows an item's units in two drop-down lists and saves one conversion factor between two
 * different units. Load adds the item name to the title and fills both lists in the same order as
 * unitIds, so a selected index maps straight to a unit id. Save checks both choices and the
 * factor, then calls item.SetConversion with the two ids, the factor and the result of
 * item.IsConverted for the same pair.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui
{
    /// <summary>
    /// Sets one conversion of itemId: 1 unit from equals a number of unit to. The caller sets
    /// itemId before ShowDialog.
    /// </summary>
    public class FormUnitConverter : Form
    {
        Si2.Datasource datasource;
        Si2.Item item;
        Si2.Utility u = new Si2.Utility();
        /// <summary>
        /// Entry i is the id of list item i in both combo boxes. It stays empty until Load runs.
        /// </summary>
        int[] unitIds = new int[0];
        internal int itemId = 0;
        private Label label1;
        private Label label2;
        private ComboBox cboFrom;
        private ComboBox cboTo;
        private TextBox txtEqual;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormUnitConverter(Si2.Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            item = new Si2.Item(this.datasource);
        }

        private void FormUnitConverter_Load(object sender, EventArgs e)
        {
            Text = Text + " " + u.UiString(item.GetItemName(itemId));
            // Columns are 0 id, 1 item id, 2 unit name.
            DataTable t = item.LoadUnits(itemId);
            // Sized to the row count, so any selected index in either list is in range.
            unitIds = new int[t.Rows.Count];
            for (int i = 0; i < t.Rows.Count; i++)
            {
                unitIds[i] = Convert.ToInt32(t.Rows[i][0]);
                cboFrom.Items.Add(u.UiString(Convert.ToString(t.Rows[i][2])));
                cboTo.Items.Add(u.UiString(Convert.ToString(t.Rows[i][2])));
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An incomplete entry only moves the focus to it.
            if (cboFrom.SelectedIndex < 0) cboFrom.Select();
            else if (cboTo.SelectedIndex < 0 || cboTo.SelectedIndex == cboFrom.SelectedIndex) cboTo.Select();
            else if (u.ToDouble(txtEqual.Text) <= 0) txtEqual.Select();
            else
            {
                // The same-unit check compares indexes, which works because both lists share one
                // order. For example, with units loaded as kg then g, choosing kg, 1000 and g
                // sends unitIds[0], unitIds[1] and 1000.
                int from = unitIds[cboFrom.SelectedIndex];
                int to = unitIds[cboTo.SelectedIndex];
                // The factor is parsed again here. The earlier check guarantees it is above 0.
                item.SetConversion(itemId, from, to, u.ToDouble(txtEqual.Text), item.IsConverted(itemId, from, to));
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
        /// DropDownList style allows only listed units, so SelectedIndex is either -1 or a valid
        /// index. The labels "1" and "=" make the row read as 1 from-unit = factor to-unit.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.cboFrom = new ComboBox();
            this.cboTo = new ComboBox();
            this.txtEqual = new TextBox();
            this.btnSave = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 18);
            this.label1.Name = "label1";
            this.label1.Text = "1";
            // 
            // cboFrom
            // 
            this.cboFrom.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboFrom.Location = new Point(30, 15);
            this.cboFrom.Name = "cboFrom";
            this.cboFrom.Size = new Size(110, 22);
            this.cboFrom.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(148, 18);
            this.label2.Name = "label2";
            this.label2.Text = "=";
            // 
            // txtEqual
            // 
            this.txtEqual.BorderStyle = BorderStyle.FixedSingle;
            this.txtEqual.Location = new Point(168, 15);
            this.txtEqual.Name = "txtEqual";
            this.txtEqual.Size = new Size(70, 22);
            this.txtEqual.TabIndex = 1;
            this.txtEqual.TextAlign = HorizontalAlignment.Right;
            // 
            // cboTo
            // 
            this.cboTo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTo.Location = new Point(246, 15);
            this.cboTo.Name = "cboTo";
            this.cboTo.Size = new Size(110, 22);
            this.cboTo.TabIndex = 2;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(266, 50);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(90, 28);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormUnitConverter
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(370, 90);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.cboTo);
            this.Controls.Add(this.txtEqual);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboFrom);
            this.Controls.Add(this.label1);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnitConverter";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Conversion:";
            this.Load += new EventHandler(this.FormUnitConverter_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
