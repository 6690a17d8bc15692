/*
 * Lets a staff member pick their name from a list and sign in with a password, or open an extra
 * section to change that password. Load fills the combo and the empIds array in the same order.
 * The sign-in and save handlers both use the combo's SelectedIndex to find the matching id. The
 * change-password fields are shown and hidden only by resizing the form. After the dialog closes,
 * the caller reads empId and nickname.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Sign-in dialog. On success, empId and nickname are set before closing. A failed try resets
    /// empId to 0.
    /// </summary>
    public class FormLogin : Form
    {
        /// <summary>
        /// One Person instance serves every lookup here: the user list, the password check, the
        /// login record and the password change.
        /// </summary>
        public FormLogin(Datasource d)
        {
            InitializeComponent();
            datasource = d;
            user = new Person(datasource);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // A missing field only moves the focus to that field.
            if (cboUser.SelectedIndex < 0)
            {
                cboUser.Select();
            }
            else if (txtPassword.Text.Length == 0)
            {
                txtPassword.Select();
            }
            else
            {
                // empIds is filled in the same order as the combo items during Load, so
                // SelectedIndex picks the matching id.
                empId = empIds[cboUser.SelectedIndex];
                // The password is trimmed before lookup. An empty result means no match for that
                // person.
                DataTable t = user.GetUser(u.SqlString(txtPassword.Text.Trim()), empId);
                if (t.Rows.Count == 0)
                {
                    MessageBox.Show("You provided an incorrect password.", "Error: User");
                    txtPassword.Select();
                    empId = 0;
                    return;
                }
                else
                {
                    // The login is recorded before the dialog closes, and nickname is taken from
                    // the chosen combo text.
                    user.Login(empId);
                    nickname = cboUser.Text;
                    this.Close();
                }
            }
        }

        private void FormLogin_Load(object sender, EventArgs e)
        {
            // Only column 0, the id, and column 2, the displayed name, of each user row are used.
            DataTable t = user.LoadUsers();
            empIds = new int[t.Rows.Count];
            for (int n = 0; n < t.Rows.Count; n++)
            {
                empIds[n] = Convert.ToInt32(t.Rows[n][0]);
                cboUser.Items.Add(t.Rows[n][2]);
            }
        }

        private void btnChange_Click(object sender, EventArgs e)
        {
            // Nothing happens until a user is picked, because the save handler reads that user's
            // id through SelectedIndex.
            if (cboUser.SelectedIndex < 0) return;
            // The form grows in height from 148 to 280, which shows the change-password fields
            // below the 116-high client area. Cancel shrinks it back.
            this.Size = new Size(275, 280);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Shrinking back to 148 hides the change-password fields, but any text typed into them
            // stays.
            this.Size = new Size(275, 148);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A local id: changing the password logs nobody in.
            int empId = empIds[cboUser.SelectedIndex];
            // Both passwords are trimmed, as SqlString does. A result of 0 means it did not match.
            int codeError = user.CheckCode(u.SqlString(txtCurrent.Text), empId);
            if (codeError == 0)
            {
                MessageBox.Show("Current password is not equal to the saved password.", "Error: Password");
                txtCurrent.Select();
                // Clears only the local id. The field empId that the caller reads is not touched.
                empId = 0;
            }
            else
            {
                // An empty new password only moves the focus there: log in refuses an empty one.
                if (txtNew.Text.Trim().Length == 0) txtNew.Select();
                // The comparison is case-sensitive and runs after trimming.
                else if (string.Compare(txtNew.Text.Trim(), txtConfirm.Text.Trim()) == 0)
                {
                    // The bool from ChangeCode chooses the message. On failure the fields stay
                    // visible so the user can try again.
                    if (user.ChangeCode(u.SqlString(txtNew.Text.Trim()), empId))
                    {
                        MessageBox.Show("New password is saved.", "Password Changed");
                        // Success only closes the panel. The user must still log in.
                        this.Size = new Size(275, 148);
                        btnLogin.Select();
                        return;
                    }
                    else
                    {
                        MessageBox.Show("Unable to save new password.", "Error: System");
                        txtNew.Select();
                        return;
                    }
                }
                else MessageBox.Show("New password and confirmation password are not equal.", "Error: Password");
            }
        }

        /// <summary>
        /// btnCancelx is the form's CancelButton, so Escape closes the dialog through it. empId is
        /// 0 here, since a successful sign-in closes the dialog itself and a failed one resets
        /// empId.
        /// </summary>
        private void btnCancelx_Click(object sender, EventArgs e)
        {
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
        /// Places the sign-in controls above y 116 and the change-password fields below it, so the
        /// fields stay out of view until btnChange enlarges the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnLogin = new Button();
            this.txtPassword = new TextBox();
            this.label1 = new Label();
            this.lblPassword = new Label();
            this.cboUser = new ComboBox();
            this.btnChange = new Button();
            this.btnSave = new Button();
            this.btnCancel = new Button();
            this.label2 = new Label();
            this.txtCurrent = new TextBox();
            this.label3 = new Label();
            this.txtNew = new TextBox();
            this.label4 = new Label();
            this.txtConfirm = new TextBox();
            this.btnCancelx = new Button();
            this.panel1 = new Panel();
            this.SuspendLayout();
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.SteelBlue;
            this.btnLogin.ForeColor = Color.White;
            this.btnLogin.Location = new Point(169, 82);
            this.btnLogin.Margin = new Padding(4, 3, 4, 3);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(86, 25);
            this.btnLogin.TabIndex = 2;
            this.btnLogin.Text = "Log in";
            this.btnLogin.UseVisualStyleBackColor = false;
            this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.BorderStyle = BorderStyle.FixedSingle;
            this.txtPassword.Location = new Point(98, 47);
            this.txtPassword.Margin = new Padding(4, 3, 4, 3);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(157, 22);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(17, 23);
            this.label1.Margin = new Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(71, 14);
            this.label1.TabIndex = 2;
            this.label1.Text = "Username";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(20, 50);
            this.lblPassword.Margin = new Padding(4, 0, 4, 0);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(69, 14);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // cboUser
            // 
            this.cboUser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboUser.FormattingEnabled = true;
            this.cboUser.Location = new Point(98, 20);
            this.cboUser.Margin = new Padding(4, 3, 4, 3);
            this.cboUser.Name = "cboUser";
            this.cboUser.Size = new Size(157, 22);
            this.cboUser.TabIndex = 0;
            // 
            // btnChange
            // 
            this.btnChange.BackColor = Color.SteelBlue;
            this.btnChange.ForeColor = Color.White;
            this.btnChange.Location = new Point(20, 81);
            this.btnChange.Margin = new Padding(4, 3, 4, 3);
            this.btnChange.Name = "btnChange";
            this.btnChange.Size = new Size(141, 25);
            this.btnChange.TabIndex = 3;
            this.btnChange.Text = "Change Password";
            this.btnChange.UseVisualStyleBackColor = false;
            this.btnChange.Click += new EventHandler(this.btnChange_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(169, 209);
            this.btnSave.Margin = new Padding(4, 3, 4, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(86, 25);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(75, 209);
            this.btnCancel.Margin = new Padding(4, 3, 4, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(86, 25);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(32, 125);
            this.label2.Margin = new Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(55, 14);
            this.label2.TabIndex = 8;
            this.label2.Text = "Current";
            // 
            // txtCurrent
            // 
            this.txtCurrent.BorderStyle = BorderStyle.FixedSingle;
            this.txtCurrent.Location = new Point(98, 122);
            this.txtCurrent.Margin = new Padding(4, 3, 4, 3);
            this.txtCurrent.Name = "txtCurrent";
            this.txtCurrent.PasswordChar = '*';
            this.txtCurrent.Size = new Size(157, 22);
            this.txtCurrent.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(54, 154);
            this.label3.Margin = new Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(35, 14);
            this.label3.TabIndex = 10;
            this.label3.Text = "New";
            // 
            // txtNew
            // 
            this.txtNew.BorderStyle = BorderStyle.FixedSingle;
            this.txtNew.Location = new Point(100, 151);
            this.txtNew.Margin = new Padding(4, 3, 4, 3);
            this.txtNew.Name = "txtNew";
            this.txtNew.PasswordChar = '*';
            this.txtNew.Size = new Size(155, 22);
            this.txtNew.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(32, 183);
            this.label4.Margin = new Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(55, 14);
            this.label4.TabIndex = 12;
            this.label4.Text = "Confirm";
            // 
            // txtConfirm
            // 
            this.txtConfirm.BorderStyle = BorderStyle.FixedSingle;
            this.txtConfirm.Location = new Point(98, 181);
            this.txtConfirm.Margin = new Padding(4, 3, 4, 3);
            this.txtConfirm.Name = "txtConfirm";
            this.txtConfirm.PasswordChar = '*';
            this.txtConfirm.Size = new Size(157, 22);
            this.txtConfirm.TabIndex = 11;
            // 
            // btnCancelx
            // 
            this.btnCancelx.DialogResult = DialogResult.Cancel;
            this.btnCancelx.Location = new Point(12, 1);
            this.btnCancelx.Name = "btnCancelx";
            this.btnCancelx.Size = new Size(17, 20);
            this.btnCancelx.TabIndex = 14;
            this.btnCancelx.Text = "button1";
            this.btnCancelx.UseVisualStyleBackColor = true;
            this.btnCancelx.Click += new EventHandler(this.btnCancelx_Click);
            // 
            // panel1
            // 
            this.panel1.Location = new Point(8, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(21, 19);
            this.panel1.TabIndex = 15;
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new SizeF(8F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancelx;
            this.ClientSize = new Size(269, 116);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCancelx);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtConfirm);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCurrent);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnChange);
            this.Controls.Add(this.cboUser);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnLogin);
            this.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Log in";
            this.Load += new EventHandler(this.FormLogin_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Button btnLogin;
        private TextBox txtPassword;
        private Label label1;
        private Label lblPassword;
        private ComboBox cboUser;
        private Button btnChange;
        private Button btnSave;
        private Button btnCancel;
        private Label label2;
        private TextBox txtCurrent;
        private Label label3;
        private TextBox txtNew;
        private Label label4;
        private TextBox txtConfirm;
        private Datasource datasource;
        private Person user;
        private System.ComponentModel.IContainer components = null;
        private Utility u = new Utility();
        /// <summary>
        /// Runs parallel to the combo items and is filled once on Load.
        /// </summary>
        private int[] empIds;
        private Button btnCancelx;
        /// <summary>
        /// Read by the caller. It stays 0 unless a sign-in succeeded.
        /// </summary>
        internal int empId = 0;
        /// <summary>
        /// Holds the combo's displayed text for the person who signed in.
        /// </summary>
        internal string nickname = string.Empty;
        internal bool isAdmin = false;
        private Panel panel1;
    }
}
