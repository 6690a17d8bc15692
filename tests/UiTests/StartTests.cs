using System;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class StartTests
    {
        [Fact]
        public void StartsOnFreshDatabaseWithNobodyLoggedIn()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.Start();
                Assert.True(m.Visible);
                // The date label shows today in the current culture's long date format.
                Assert.Equal(DateTime.Today.ToLongDateString(), Harness.Find<Label>(m, "lblDate").Text);
                Assert.NotEqual(".", Harness.Find<Label>(m, "lblCompanyHeader").Text);
                Assert.Equal("Log in (F8)", Harness.Menu(m, "mnuLoginUser").Text);
                // An EmpId of 0 means nobody is logged in.
                Assert.Equal(0, h.EmpId);
                h.Verify();
            }
        }

        [Fact]
        public void AdministratorLogsInAndWrongPasswordIsRefused()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.Start();
                FormLogin login = null;
                // A wrong password keeps the form open, so the handler closes it by hand.
                h.On<FormLogin>(f =>
                {
                    login = f;
                    Assert.Equal("", Harness.Find<TextBox>(f, "txtPassword").Text);
                    Harness.Find<ComboBox>(f, "cboUser").SelectedItem = "admin";
                    Harness.SetText(f, "txtPassword", "wrong");
                    Harness.Click(f, "btnLogin");
                    f.Close();
                });
                // Caption of the message raised by the wrong password.
                h.OnMessage("Error: User");
                // F8 on the item grid does the same as the log-in menu, whose text names the key.
                Harness.Key(m, "grdItems", Keys.F8);
                Assert.True(login.IsDisposed);
                Assert.Equal(0, h.EmpId);
                Assert.Equal("Log in (F8)", Harness.Menu(m, "mnuLoginUser").Text);

                // Queued before the menu click that opens the login form.
                h.LogIn("admin", Harness.AdminCode);
                Harness.ClickMenu(m, "mnuLoginUser");
                Assert.True(h.EmpId > 0);
                Assert.Equal("User: admin", Harness.Find<Label>(m, "lblUser").Text);
                Assert.Equal("Log out (F8)", Harness.Menu(m, "mnuLoginUser").Text);
                h.Verify();
            }
        }

        [Fact]
        public void ChangedPasswordLogsInAndOldOneNoLonger()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.Start();
                h.On<FormLogin>(f =>
                {
                    Harness.Find<ComboBox>(f, "cboUser").SelectedItem = "admin";
                    // btnChange switches to changing the password; a wrong current password is
                    // refused first.
                    Harness.Click(f, "btnChange");
                    Harness.SetText(f, "txtCurrent", "nope");
                    Harness.Click(f, "btnSave");
                    Harness.SetText(f, "txtCurrent", Harness.AdminCode);
                    // An empty new password is not saved.
                    Harness.Click(f, "btnSave");
                    Harness.SetText(f, "txtNew", "wxyz");
                    Harness.SetText(f, "txtConfirm", "wxyz");
                    Harness.Click(f, "btnSave");
                    f.Close();
                });
                // One message for the wrong current password and one for the successful change.
                h.OnMessage("Error: Password");
                h.OnMessage("Password Changed");
                Harness.Key(m, "grdItems", Keys.F8);
                // Changing the password logs nobody in.
                Assert.Equal(0, h.EmpId);

                // The old password is now refused and the form stays open; the new one logs in and
                // hides the form.
                h.On<FormLogin>(f =>
                {
                    Harness.Find<ComboBox>(f, "cboUser").SelectedItem = "admin";
                    Harness.SetText(f, "txtPassword", Harness.AdminCode);
                    Harness.Click(f, "btnLogin");
                    Harness.SetText(f, "txtPassword", "wxyz");
                    Harness.Click(f, "btnLogin");
                    Assert.False(f.Visible);
                });
                h.OnMessage("Error: User");
                Harness.Key(m, "grdItems", Keys.F8);
                Assert.True(h.EmpId > 0);
                // HasLoggedin is above 0 while someone is logged in and 0 after logging out.
                Assert.True(new Si2.Person(h.Db).HasLoggedin() > 0);
                h.Verify();
            }
        }

        [Fact]
        public void LogOutAndCloseRefusedWhileLoggedIn()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                // Closing the main form while logged in is refused with a message and the form
                // stays visible.
                h.OnMessage("Stock Inventory 2");
                m.Close();
                Assert.True(m.Visible);

                // Answering Yes to the log-out question logs out, and a further message follows.
                h.OnMessage("Log out", DialogResult.Yes);
                h.OnMessage("Stock Inventory 2");
                Harness.Key(m, "grdItems", Keys.F8);
                Assert.Equal(0, h.EmpId);
                Assert.Equal("User: Logged out", Harness.Find<Label>(m, "lblUser").Text);
                Assert.Equal(0, new Si2.Person(h.Db).HasLoggedin());
                h.Verify();
            }
        }
    }
}
