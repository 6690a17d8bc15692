/*
 * Shows a two-column grid of either users or customers, chosen by the form caption, and lets the
 * user pick one with Enter, a double-click or a type-ahead key. When the form loads, LoadList
 * fills the grid rows and the id array side by side from a Person lookup. The cell-enter handler
 * keeps the red label and pname on the current row's name. The pick handlers copy that row's id
 * into selectedId and then close the dialog. The hidden New and Details buttons open a person form
 * and afterwards rebuild the list from scratch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Picks a person from staff or customers and hands back the choice. After the dialog closes,
    /// the caller reads selectedId and pname. selectedId stays 0 if nothing was picked.
    /// </summary>
    public class FormListPeople : Form
    {
        /// <summary>
        /// The datasource is kept for the Person lookups and is passed by reference to the person
        /// form that New and Details open.
        /// </summary>
        public FormListPeople(Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            // One Person instance serves the dialog, and each LoadList call asks it again for the
            // full table.
            person = new Person(this.datasource);
        }

        private void grdItems_KeyDown(object sender, KeyEventArgs e)
        {
            // Key code 13 is Enter. It takes whatever row is current, which the arrow keys or
            // type-ahead may have moved.
            if (e.KeyValue == 13)
            {
                // The id array runs parallel to the grid rows, so a row index maps straight to
                // that person's number.
                selectedId = id[grdPeople.CurrentRow.Index];
                this.Close();
            }
            // Key code 27 is Escape. It closes the dialog without setting selectedId.
            if (e.KeyValue == 27) this.Close();
        }

        /// <summary>
        /// Picks the same way as Enter, reading the grid's current row rather than e.RowIndex.
        /// </summary>
        private void grdItems_CellContentDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            selectedId = id[grdPeople.CurrentRow.Index];
            this.Close();
        }

        private void grdItems_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 holds the two name parts joined by ", ". pname mirrors the label so the
            // caller gets the displayed name.
            lblSelected.Text = Convert.ToString(grdPeople[1, grdPeople.CurrentRow.Index].Value);
            pname = lblSelected.Text;
        }

        private void grdItems_KeyUp(object sender, KeyEventArgs e)
        {
            // h starts as a space, which is neither a letter nor a digit, so nothing matches
            // unless the conversion below replaces it.
            char h = ' ';
            // Key codes 112 to 123 are F1 to F12. Function keys never move the selection.
            if (e.KeyValue > 111 & e.KeyValue < 124) return;
            try
            {
                // Any key that cannot be turned into a character throws here, and the empty catch
                // then leaves the selection unchanged.
                h = Convert.ToChar(e.KeyData);
                // Key codes 96 to 105 are NumPad0 to NumPad9, which are let through here even
                // though they are not letters or digits as characters.
                if (Char.IsLetterOrDigit(h) | (e.KeyValue > 95 & e.KeyValue < 106))
                {
                    // Number pad keys arrive as text such as "NumPad5". Removing the first six
                    // characters leaves "5".
                    if (Convert.ToString(e.KeyData).Contains("NumPad"))
                    {
                        h = Convert.ToString(e.KeyData).Remove(0, 6).ToCharArray()[0];
                    }
                    // The search always starts at row 0, not at the current row, so pressing the
                    // same key again lands on the same first match. Example: with rows "Adams, J",
                    // "Brown, K" and "Baker, L", the key B selects row 1.
                    for (int v = 0; v < grdPeople.RowCount; v++)
                    {
                        // Both cases are tried, so "k" and "K" jump to the same row. The loop
                        // stops at the first match from the top.
                        if (Convert.ToString(grdPeople[1, v].Value).StartsWith(h.ToString())
                            | Convert.ToString(grdPeople[1, v].Value).StartsWith(h.ToString().ToLower()))
                        {
                            // The current column is kept, so only the row changes.
                            grdPeople.CurrentCell = grdPeople[grdPeople.CurrentCell.ColumnIndex, v];
                            break;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// The list is filled on Load rather than in the constructor, so a caption set after
        /// construction still chooses which list appears.
        /// </summary>
        private void FormListPeople_Load(object sender, EventArgs e)
        {
            LoadList();
        }

        private void LoadList()
        {
            // The list type is taken from the caption, so the caller must set Text before the form
            // loads. User rows show column 2 plus columns 4 and 5. Customer rows show column 1
            // plus columns 2 and 3. Column 0 is always the id.
            if (this.Text.Contains("User"))
            {
                t = person.LoadUsers();
                // With no users, the grid stays empty and id keeps its previous value, which is
                // null on the first load.
                if (t.Rows.Count > 0)
                {
                    id = new int[t.Rows.Count];
                    // All rows are added first so that row n and id[n] refer to the same person.
                    grdPeople.Rows.Add(t.Rows.Count);
                    for (int n = 0; n < t.Rows.Count; n++)
                    {
                        id[n] = Convert.ToInt32(t.Rows[n][0]);
                        grdPeople[0, n].Value = t.Rows[n][2];
                        grdPeople[1, n].Value = Convert.ToString(t.Rows[n][4])
                            + ", " + Convert.ToString(t.Rows[n][5]);
                    }
                }
            }
            else
            {
                t = person.LoadCustomers();
                // With no customers, this returns early and leaves the grid empty, as the user
                // branch does.
                if (t.Rows.Count == 0) return;
                id = new int[t.Rows.Count];
                grdPeople.Rows.Add(t.Rows.Count);
                for (int n = 0; n < t.Rows.Count; n++)
                {
                    id[n] = Convert.ToInt32(t.Rows[n][0]);
                    grdPeople[0, n].Value = t.Rows[n][1];
                    grdPeople[1, n].Value = Convert.ToString(t.Rows[n][2])
                        + ", " + Convert.ToString(t.Rows[n][3]);
                }
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // With an empty grid there is no current row to read an id from, so the click does
            // nothing.
            if (grdPeople.Rows.Count == 0) return;
            // Both New and Details open the person form as personType 1 with the caption
            // "Employee", whatever list is showing.
            FormPerson p = new FormPerson(ref datasource);
            // The current row's id tells the person form which record to open. New does not set
            // pId.
            p.pId = id[grdPeople.CurrentRow.Index];
            p.personType = 1;
            p.Text = "Employee";
            p.StartPosition = FormStartPosition.Manual;
            // Offsets the child window 40 right and 40 up from this dialog's top-left corner. A
            // dialog at (300, 200) places it at (340, 160).
            p.Location = new Point(Location.X + 40, Location.Y - 40);
            // ShowDialog blocks, so the reload below runs only after the person form has closed.
            p.ShowDialog();
            p.Dispose();
            // LoadList only adds rows, so the grid is cleared first to avoid duplicates.
            grdPeople.Rows.Clear();
            LoadList();
            // Refreshes the label from whatever row is current after the reload.
            lblSelected.Text = Convert.ToString(grdPeople[1, grdPeople.CurrentRow.Index].Value);
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Does the same as Details but never sets pId and needs no current row, so it also
            // works on an empty list.
            FormPerson p = new FormPerson(ref datasource);
            p.personType = 1;
            p.Text = "Employee";
            p.StartPosition = FormStartPosition.Manual;
            p.Location = new Point(Location.X + 40, Location.Y - 40);
            p.ShowDialog();
            p.Dispose();
            grdPeople.Rows.Clear();
            LoadList();
            lblSelected.Text = Convert.ToString(grdPeople[1, grdPeople.CurrentRow.Index].Value);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is also the form's CancelButton. Closing this way leaves selectedId at 0,
            // because every pick closes the dialog as soon as it sets the id.
            this.Close();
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
        /// Builds a read-only, full-row-select grid with a fixed 110-wide Nickname column and a
        /// Name column that fills the remaining width. It wires the four grid handlers, and New and
        /// Details start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.grdPeople = new DataGridView();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.lblSelected = new Label();
            this.btnEdit = new Button();
            this.btnNew = new Button();
            this.btnCancel = new Button();
            ((ISupportInitialize)(this.grdPeople)).BeginInit();
            this.SuspendLayout();
            // 
            // grdPeople
            // 
            this.grdPeople.AllowUserToAddRows = false;
            this.grdPeople.AllowUserToDeleteRows = false;
            this.grdPeople.AllowUserToResizeColumns = false;
            this.grdPeople.AllowUserToResizeRows = false;
            this.grdPeople.BackgroundColor = Color.White;
            this.grdPeople.BorderStyle = BorderStyle.None;
            this.grdPeople.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.SteelBlue;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.White;
            dataGridViewCellStyle1.SelectionBackColor = Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.grdPeople.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdPeople.ColumnHeadersHeight = 27;
            this.grdPeople.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdPeople.Columns.AddRange(new DataGridViewColumn[] { this.dataGridViewTextBoxColumn2, this.Column1 });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Regular,
                GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.LightBlue;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdPeople.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdPeople.GridColor = Color.WhiteSmoke;
            this.grdPeople.Location = new Point(0, 46);
            this.grdPeople.MultiSelect = false;
            this.grdPeople.Name = "grdPeople";
            this.grdPeople.ReadOnly = true;
            this.grdPeople.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            this.grdPeople.RowHeadersVisible = false;
            this.grdPeople.ScrollBars = ScrollBars.Vertical;
            this.grdPeople.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdPeople.Size = new Size(337, 318);
            this.grdPeople.StandardTab = true;
            this.grdPeople.TabIndex = 0;
            this.grdPeople.CellContentDoubleClick += new DataGridViewCellEventHandler(this.grdItems_CellContentDoubleClick);
            this.grdPeople.CellEnter += new DataGridViewCellEventHandler(this.grdItems_CellEnter);
            this.grdPeople.KeyDown += new KeyEventHandler(this.grdItems_KeyDown);
            this.grdPeople.KeyUp += new KeyEventHandler(this.grdItems_KeyUp);
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridViewTextBoxColumn2.HeaderText = "Nickname";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.Width = 110;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = DataGridViewTriState.False;
            // 
            // lblSelected
            // 
            this.lblSelected.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSelected.ForeColor = Color.Red;
            this.lblSelected.Location = new Point(7, 13);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(315, 25);
            this.lblSelected.TabIndex = 4;
            this.lblSelected.Text = ".";
            this.lblSelected.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = Color.SteelBlue;
            this.btnEdit.ForeColor = Color.White;
            this.btnEdit.Location = new Point(241, 370);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new Size(83, 26);
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "Details";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Visible = false;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnNew
            // 
            this.btnNew.BackColor = Color.SteelBlue;
            this.btnNew.ForeColor = Color.White;
            this.btnNew.Location = new Point(151, 370);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(83, 26);
            this.btnNew.TabIndex = 12;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = false;
            this.btnNew.Visible = false;
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(129, 191);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(79, 26);
            this.btnCancel.TabIndex = 75;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // FormListPeople
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(336, 408);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.grdPeople);
            this.Controls.Add(this.btnCancel);
            this.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormListPeople";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.FormListPeople_Load);
            ((ISupportInitialize)(this.grdPeople)).EndInit();
            this.ResumeLayout(false);

        }

        private Datasource datasource;
        private Person person;
        private System.ComponentModel.IContainer components = null;
        private Utility u = new Utility();
        private DataTable t = null;
        /// <summary>
        /// Runs parallel to the grid rows, and stays null until the first non-empty load.
        /// </summary>
        private int[] id = null;
        /// <summary>
        /// Read by the caller after the dialog closes. It stays 0 unless Enter or a double-click
        /// set it.
        /// </summary>
        internal int selectedId = 0;
        internal string pname = string.Empty;
        private DataGridView grdPeople;
        private Label lblSelected;
        /// <summary>
        /// Internal, so the caller can make Details and New visible before showing the dialog.
        /// </summary>
        internal Button btnEdit;
        internal Button btnNew;
        private Button btnCancel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn Column1;
    }
}
