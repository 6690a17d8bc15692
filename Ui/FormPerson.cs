/*
 * Shows a dialog that creates or edits one customer or employee record through Si2.Person. Load
 * shows either the administrator box or the customer group, then, for an existing pId, fills every
 * field from the first row of GetPerson. Save writes the common fields first. For a new person it
 * then finds the id that was just inserted, and only after that writes the type-specific extras
 * with that id, so the two writes cannot swap places. Any personType other than 1 is handled as a
 * customer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Si2;

namespace Ui
{
    /// <summary>
    /// Adds or edits one person. Callers set personType (0 customer, 1 employee), pId (0 for a new
    /// person) and the caption before ShowDialog, because Load reads them.
    /// </summary>
    public class FormPerson : Form
    {
        /// <summary>
        /// Same Datasource instance the caller passed and the Person object below works through.
        /// </summary>
        private Datasource datasource;
        private Person person;
        private Utility u = new Utility();
        /// <summary>
        /// Stays 0 until Save inserts a new person and resolves its id; the extras call uses it
        /// afterwards.
        /// </summary>
        internal int pId = 0;
        internal int personType = 0;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label label11;
        private Label label12;
        private Label label13;
        private TextBox txtLastname;
        private TextBox txtFirstname;
        private TextBox txtMiddlename;
        private TextBox txtNickname;
        private DateTimePicker dtpBirthDate;
        private TextBox txtAddress;
        private TextBox txtEmail;
        private TextBox txtTelephone;
        private TextBox txtMobile;
        private TextBox txtCreditLimit;
        private CheckBox chkAdmin;
        private GroupBox grpCustomer;
        private CheckBox chkSenior;
        private TextBox txtCardId;
        private TextBox txtDateIssued;
        private TextBox txtPlaceIssued;
        private Button btnSave;
        private System.ComponentModel.IContainer components = null;

        public FormPerson(ref Datasource datasource)
        {
            InitializeComponent();
            this.datasource = datasource;
            person = new Person(this.datasource);
        }

        private void FormPerson_Load(object sender, EventArgs e)
        {
            // Employees get the administrator flag, customers the senior citizen card.
            chkAdmin.Visible = personType == 1;
            // chkAdmin and grpCustomer overlap under the credit limit row (y 283 and 278), so
            // exactly one of them is shown.
            grpCustomer.Visible = personType != 1;
            if (pId == 0) return;

            // Columns by index: 3 last, 4 first, 5 middle, 6 nickname, 7 birth date, 8 address,
            // 9 email, 10 telephone, 11 mobile, 12 isAdmin, 13 creditLimit, 14 isSc, 15 cardId,
            // 16 dateIssued, 17 issuedAt.
            DataTable t = person.GetPerson(pId);
            // An id without a row leaves every field at its default; Save would still treat the
            // form as an edit of that id.
            if (t.Rows.Count == 0) return;
            DataRow r = t.Rows[0];
            txtLastname.Text = u.UiString(Convert.ToString(r[3]));
            txtFirstname.Text = u.UiString(Convert.ToString(r[4]));
            txtMiddlename.Text = u.UiString(Convert.ToString(r[5]));
            txtNickname.Text = u.UiString(Convert.ToString(r[6]));
            dtpBirthDate.Value = Convert.ToDateTime(r[7]);
            txtAddress.Text = u.UiString(Convert.ToString(r[8]));
            txtEmail.Text = u.UiString(Convert.ToString(r[9]));
            txtTelephone.Text = u.UiString(Convert.ToString(r[10]));
            txtMobile.Text = u.UiString(Convert.ToString(r[11]));
            chkAdmin.Checked = Convert.ToBoolean(r[12]);
            // The credit limit is shared by both person types and is read back through u.Comma
            // instead of UiString.
            txtCreditLimit.Text = u.Comma(Convert.ToString(r[13]));
            chkSenior.Checked = Convert.ToBoolean(r[14]);
            txtCardId.Text = u.UiString(Convert.ToString(r[15]));
            txtDateIssued.Text = u.UiString(Convert.ToString(r[16]));
            txtPlaceIssued.Text = u.UiString(Convert.ToString(r[17]));
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A missing last name or nickname only moves the focus there.
            if (txtLastname.Text.Trim() == string.Empty)
            {
                txtLastname.Select();
                return;
            }
            if (txtNickname.Text.Trim() == string.Empty)
            {
                txtNickname.Select();
                return;
            }

            // Any positive pId edits; 0 or a negative value inserts a new person of personType.
            if (pId > 0)
            {
                person.UpdatePerson(pId, txtLastname.Text.Trim(), txtFirstname.Text.Trim(), txtMiddlename.Text.Trim(),
                    txtNickname.Text.Trim(), dtpBirthDate.Value, txtAddress.Text.Trim(), txtEmail.Text.Trim(),
                    txtTelephone.Text.Trim(), txtMobile.Text.Trim());
            }
            else
            {
                // A false from NewPerson returns before any id lookup or extra write, leaving the
                // dialog open for another try.
                if (!person.NewPerson(personType, txtLastname.Text.Trim(), txtFirstname.Text.Trim(), txtMiddlename.Text.Trim(),
                    txtNickname.Text.Trim(), dtpBirthDate.Value, txtAddress.Text.Trim(), txtEmail.Text.Trim(),
                    txtTelephone.Text.Trim(), txtMobile.Text.Trim())) return;

                // NewPerson gives no id back; ids only grow, so the new person has the highest
                // one of its type.
                DataTable t = personType == 1 ? person.LoadUsers() : person.LoadCustomers();
                // pId is still 0 here, so with ids 4, 9 and 7 in the table the loop ends at 9; an
                // empty table leaves 0.
                foreach (DataRow r in t.Rows) pId = Math.Max(pId, Convert.ToInt32(r[0]));
            }

            // The administrator flag is stored only for employees and the senior card fields only
            // for customers; the credit limit goes with either.
            if (personType == 1)
                person.SetEmployeeExtra(pId, chkAdmin.Checked, u.ToDouble(txtCreditLimit.Text));
            else
                person.SetCustomerExtra(pId, chkSenior.Checked, txtCardId.Text.Trim(), txtDateIssued.Text.Trim(),
                    txtPlaceIssued.Text.Trim(), u.ToDouble(txtCreditLimit.Text));
            Close();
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
        /// Lays out rows 27 pixels apart with labels at x 12 and inputs at x 100; the tab order
        /// runs top to bottom, ending at Save (12).
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.label11 = new Label();
            this.label12 = new Label();
            this.label13 = new Label();
            this.txtLastname = new TextBox();
            this.txtFirstname = new TextBox();
            this.txtMiddlename = new TextBox();
            this.txtNickname = new TextBox();
            this.dtpBirthDate = new DateTimePicker();
            this.txtAddress = new TextBox();
            this.txtEmail = new TextBox();
            this.txtTelephone = new TextBox();
            this.txtMobile = new TextBox();
            this.txtCreditLimit = new TextBox();
            this.chkAdmin = new CheckBox();
            this.grpCustomer = new GroupBox();
            this.chkSenior = new CheckBox();
            this.txtCardId = new TextBox();
            this.txtDateIssued = new TextBox();
            this.txtPlaceIssued = new TextBox();
            this.btnSave = new Button();
            this.grpCustomer.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Last name";
            // 
            // txtLastname
            // 
            this.txtLastname.Location = new Point(100, 12);
            this.txtLastname.Name = "txtLastname";
            this.txtLastname.Size = new Size(220, 21);
            this.txtLastname.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 42);
            this.label2.Name = "label2";
            this.label2.Text = "First name";
            // 
            // txtFirstname
            // 
            this.txtFirstname.Location = new Point(100, 39);
            this.txtFirstname.Name = "txtFirstname";
            this.txtFirstname.Size = new Size(220, 21);
            this.txtFirstname.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 69);
            this.label3.Name = "label3";
            this.label3.Text = "Middle name";
            // 
            // txtMiddlename
            // 
            this.txtMiddlename.Location = new Point(100, 66);
            this.txtMiddlename.Name = "txtMiddlename";
            this.txtMiddlename.Size = new Size(220, 21);
            this.txtMiddlename.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(12, 96);
            this.label4.Name = "label4";
            this.label4.Text = "Nickname";
            // 
            // txtNickname
            // 
            this.txtNickname.Location = new Point(100, 93);
            this.txtNickname.Name = "txtNickname";
            this.txtNickname.Size = new Size(220, 21);
            this.txtNickname.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(12, 123);
            this.label5.Name = "label5";
            this.label5.Text = "Birth date";
            // 
            // dtpBirthDate
            // 
            this.dtpBirthDate.Location = new Point(100, 120);
            this.dtpBirthDate.Name = "dtpBirthDate";
            this.dtpBirthDate.Size = new Size(220, 21);
            this.dtpBirthDate.TabIndex = 4;
            this.dtpBirthDate.Format = DateTimePickerFormat.Short;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(12, 150);
            this.label6.Name = "label6";
            this.label6.Text = "Address";
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new Point(100, 147);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new Size(220, 21);
            this.txtAddress.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(12, 177);
            this.label7.Name = "label7";
            this.label7.Text = "Email";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new Point(100, 174);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(220, 21);
            this.txtEmail.TabIndex = 6;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(12, 204);
            this.label8.Name = "label8";
            this.label8.Text = "Telephone";
            // 
            // txtTelephone
            // 
            this.txtTelephone.Location = new Point(100, 201);
            this.txtTelephone.Name = "txtTelephone";
            this.txtTelephone.Size = new Size(220, 21);
            this.txtTelephone.TabIndex = 7;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(12, 231);
            this.label9.Name = "label9";
            this.label9.Text = "Mobile";
            // 
            // txtMobile
            // 
            this.txtMobile.Location = new Point(100, 228);
            this.txtMobile.Name = "txtMobile";
            this.txtMobile.Size = new Size(220, 21);
            this.txtMobile.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(12, 258);
            this.label10.Name = "label10";
            this.label10.Text = "Credit limit";
            // 
            // txtCreditLimit
            // 
            this.txtCreditLimit.Location = new Point(100, 255);
            this.txtCreditLimit.Name = "txtCreditLimit";
            this.txtCreditLimit.Size = new Size(100, 21);
            this.txtCreditLimit.TabIndex = 9;
            this.txtCreditLimit.TextAlign = HorizontalAlignment.Right;
            // 
            // chkAdmin
            // 
            this.chkAdmin.AutoSize = true;
            this.chkAdmin.Location = new Point(100, 283);
            this.chkAdmin.Name = "chkAdmin";
            this.chkAdmin.TabIndex = 10;
            this.chkAdmin.Text = "Administrator";
            // 
            // grpCustomer
            // 
            this.grpCustomer.Controls.Add(this.chkSenior);
            this.grpCustomer.Controls.Add(this.label11);
            this.grpCustomer.Controls.Add(this.txtCardId);
            this.grpCustomer.Controls.Add(this.label12);
            this.grpCustomer.Controls.Add(this.txtDateIssued);
            this.grpCustomer.Controls.Add(this.label13);
            this.grpCustomer.Controls.Add(this.txtPlaceIssued);
            this.grpCustomer.Location = new Point(12, 278);
            this.grpCustomer.Name = "grpCustomer";
            this.grpCustomer.Size = new Size(308, 125);
            this.grpCustomer.TabIndex = 11;
            this.grpCustomer.TabStop = false;
            this.grpCustomer.Text = "Customer";
            this.chkSenior.AutoSize = true;
            this.chkSenior.Location = new Point(88, 18);
            this.chkSenior.Name = "chkSenior";
            this.chkSenior.TabIndex = 0;
            this.chkSenior.Text = "Senior citizen";
            this.label11.AutoSize = true;
            this.label11.Location = new Point(6, 45);
            this.label11.Name = "label11";
            this.label11.Text = "Card id";
            this.txtCardId.Location = new Point(88, 42);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new Size(210, 21);
            this.txtCardId.TabIndex = 1;
            this.label12.AutoSize = true;
            this.label12.Location = new Point(6, 71);
            this.label12.Name = "label12";
            this.label12.Text = "Date issued";
            this.txtDateIssued.Location = new Point(88, 68);
            this.txtDateIssued.Name = "txtDateIssued";
            this.txtDateIssued.Size = new Size(210, 21);
            this.txtDateIssued.TabIndex = 2;
            this.label13.AutoSize = true;
            this.label13.Location = new Point(6, 97);
            this.label13.Name = "label13";
            this.label13.Text = "Place issued";
            this.txtPlaceIssued.Location = new Point(88, 94);
            this.txtPlaceIssued.Name = "txtPlaceIssued";
            this.txtPlaceIssued.Size = new Size(210, 21);
            this.txtPlaceIssued.TabIndex = 3;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.SteelBlue;
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(231, 412);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(89, 26);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // FormPerson
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(334, 448);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLastname);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFirstname);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtMiddlename);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNickname);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.dtpBirthDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txtTelephone);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txtMobile);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.txtCreditLimit);
            this.Controls.Add(this.chkAdmin);
            this.Controls.Add(this.grpCustomer);
            this.Controls.Add(this.btnSave);
            this.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPerson";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Person";
            this.Load += new EventHandler(this.FormPerson_Load);
            this.grpCustomer.ResumeLayout(false);
            this.grpCustomer.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
