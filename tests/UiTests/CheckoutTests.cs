/*
 * Tests checkout and user setup. Each test starts the main window as admin and queues a handler
 * for every window its keys and clicks will open. It then sends the key that starts the chain and
 * checks what the handlers recorded, plus the saved rows read back through Si2.Transaction and
 * Si2.Person. Inner windows' handlers are queued before the outer key, so they are in place when
 * checkout opens them. PickItem, Cell, Label and Line are small readers the tests share.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class CheckoutTests
    {
        /// <summary>Queues the answer for F1's item list: the row of that item chosen with Enter.</summary>
        private static void PickItem(Harness h, int row)
        {
            h.On<FormItemListPrice>(f =>
            {
                Harness.SelectRow(Harness.Find<DataGridView>(f, "grdItems"), row);
                Harness.Key(f, "grdItems", Keys.Enter);
            });
        }

        /// <summary>
        /// Reads an order-grid cell as a string; a null value reads as an empty string.
        /// </summary>
        private static string Cell(Form f, int col, int row)
        {
            return Convert.ToString(Harness.Find<DataGridView>(f, "grdOrder")[col, row].Value);
        }

        private static string Label(Form f, string name)
        {
            return Harness.Find<Label>(f, name).Text;
        }

        /// <summary>A saved line's unit, price, qty, gross, discount and net.</summary>
        private static string Line(DataTable lines, int row)
        {
            // The first six columns of the line are joined with spaces in their raw form, not the
            // grid's two-decimal text. "2 12.5 3 37.5 0 37.5" is unit 2, 12.50 × 3 = 37.50 gross,
            // no discount and 37.50 net.
            return string.Join(" ", Array.ConvertAll(lines.Rows[row].ItemArray, Convert.ToString), 0, 6);
        }

        [Fact]
        public void CashSaleSavesGridAmountsAndGivesChange()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                FormMain3 m = h.StartAsAdmin();
                h.On<FormCategory>(f =>
                {
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdCategories"), 0);
                    Harness.Click(f, "btnOk");
                });
                Harness.Click(m, "btnCategory");
                var list = Harness.Find<DataGridView>(m, "grdItems");
                // Both items start with 10 in stock.
                Assert.Equal("10 10", list[3, 0].Value + " " + list[3, 1].Value);
                string change = null, cash = null, net = null;
                FormPayment payment = null;
                bool paymentDisposed = false;
                h.On<FormCheckout2>(f =>
                {
                    // The two F1 keys add the apple, then the bread, through PickItem. F3 sets the
                    // quantity to 3 through FormQuantity's handler, making net 5.00 + 3 × 12.50 =
                    // 42.50.
                    Harness.Key(f, "grdOrder", Keys.F1);
                    Harness.Key(f, "grdOrder", Keys.F1);
                    Harness.Key(f, "grdOrder", Keys.F3);
                    net = Label(f, "lblNetSales");
                    // F5 opens payment: 50 on 42.50 gives 7.50 change, and by the time F5 returns
                    // the payment form is disposed.
                    Harness.Key(f, "grdOrder", Keys.F5);
                    paymentDisposed = payment.IsDisposed;
                    cash = Label(f, "lblCash") + " " + Label(f, "lblChange");
                    f.Close();
                });
                PickItem(h, 0);
                PickItem(h, 1);
                h.On<FormQuantity>(f =>
                {
                    Harness.SetText(f, "txtQuantity", "3");
                    Harness.Click(f, "btnOk");
                });
                h.OnMessage("Stock Inventory 2");
                h.On<FormPayment>(f =>
                {
                    payment = f;
                    Harness.SetText(f, "txtPayment", "50");
                    change = Label(f, "lblSales") + " " + Label(f, "lblChange");
                    Harness.Click(f, "btnSave");
                });
                Harness.Key(m, "grdItems", Keys.F1);
                // Stock drops by the quantities sold: 10 − 1 and 10 − 3.
                Assert.Equal("9 7", list[3, 0].Value + " " + list[3, 1].Value);
                Assert.Equal("42.50", net);
                Assert.Equal("42.50 7.50", change);
                Assert.Equal("Payment: 50.00 Change: 7.50", cash);
                Assert.True(paymentDisposed);

                var t = new Si2.Transaction(h.Db);
                DataTable sale = t.LoadInvoice(1);
                Assert.Equal("1 50", sale.Rows[0][0] + " " + sale.Rows[0][1]);
                DataTable lines = t.LoadInvoiceItems(1);   // newest line first: unit, price, qty, gross, discount, net
                Assert.Equal(2, lines.Rows.Count);
                Assert.Equal("2 12.5 3 37.5 0 37.5", Line(lines, 0));
                Assert.Equal("1 5 1 5 0 5", Line(lines, 1));
                // The saved invoice number is padded text, leading space included.
                Assert.Equal(" 00001", t.GetSavedInvoiceNumber(1));
                h.Verify();
            }
        }

        [Fact]
        public void CreditSaleForNewCustomerAfterRefusals()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                FormMain3 m = h.StartAsAdmin();
                string customer = null;
                h.On<FormCheckout2>(f =>
                {
                    // F5 comes before any customer is chosen. Payment 0 is refused because the
                    // default customer has no credit record, and 12 is refused as less than the
                    // 12.50 due, so the handler closes the window itself.
                    Harness.Key(f, "grdOrder", Keys.F1);
                    Harness.Key(f, "grdOrder", Keys.F5);
                    // F2 chooses the customer. The second F5 then saves with an empty payment,
                    // which puts all 12.50 on credit.
                    Harness.Key(f, "grdOrder", Keys.F2);
                    customer += " " + Label(f, "lblCustomer");
                    Harness.Key(f, "grdOrder", Keys.F5);
                    f.Close();
                });
                PickItem(h, 1);
                h.OnMessage("Stock Inventory 2");
                h.On<FormPayment>(f =>
                {
                    Harness.SetText(f, "txtPayment", "0");
                    Harness.Click(f, "btnSave");
                    Harness.SetText(f, "txtPayment", "12");
                    Harness.Click(f, "btnSave");
                    f.Close();
                });
                h.OnMessage("Stock Inventory 2");
                h.OnMessage("Stock Inventory 2");
                h.On<FormCustomer>(f =>
                {
                    // New opens the person window first; grid row 0 is then taken as the sale's
                    // customer.
                    Harness.Click(f, "btnNew");
                    var g = Harness.Find<DataGridView>(f, "grdCustomers");
                    Harness.SelectRow(g, 0);
                    Harness.Key(f, "grdCustomers", Keys.Enter);
                });
                h.On<FormPerson>(f =>
                {
                    // The person window's title starts the recorded text, and the label read after
                    // F2 completes it.
                    customer = f.Text;
                    Harness.SetText(f, "txtLastname", "Buyer");
                    Harness.SetText(f, "txtNickname", "Bob");
                    Harness.SetText(f, "txtCreditLimit", "1000");
                    Harness.Click(f, "btnSave");
                });
                h.OnMessage("Stock Inventory 2");
                h.On<FormPayment>(f => Harness.Click(f, "btnSave"));
                Harness.Key(m, "grdItems", Keys.F1);

                Assert.Equal("Customer F2 - Customer: Bob", customer);
                // Messages keeps each message shown, in order; entries 1 and 2 are the two
                // refusals.
                Assert.Contains("Default customer has no credit record", h.Messages[1]);
                Assert.Contains("less than the amount due", h.Messages[2]);
                var t = new Si2.Transaction(h.Db);
                Assert.Equal(12.5, t.CustCredit(3));
                Assert.Equal(0, t.LoadTransactionPayment(1));
                // Column 13 of person 3 holds the credit limit typed as 1000.
                Assert.Equal("1000", Convert.ToString(new Si2.Person(h.Db).GetPerson(3).Rows[0][13]));
                h.Verify();
            }
        }

        [Fact]
        public void DiscountMadeWithNewCutsLineAndTotals()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                FormMain3 m = h.StartAsAdmin();
                string result = null;
                h.On<FormCheckout2>(f =>
                {
                    Harness.Key(f, "grdOrder", Keys.F1);        // escaped: no line
                    Harness.Key(f, "grdOrder", Keys.F1);
                    Harness.Key(f, "grdOrder", Keys.F1);
                    // F4 creates and picks a 20% discount named Senior, and F6 on row 0 applies it
                    // to that line only.
                    Harness.Key(f, "grdOrder", Keys.F4);
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdOrder"), 0);
                    Harness.Key(f, "grdOrder", Keys.F6);
                    // Row 0 is the apple: 20% of 5.00 is 1.00, leaving 4.00. The bread stays at
                    // 12.50, so the totals are 17.50 − 1.00 = 16.50.
                    result = Harness.Find<DataGridView>(f, "grdOrder").RowCount + " " + Cell(f, 5, 0) + " " + Cell(f, 6, 0) + " " + Cell(f, 6, 1) + " " + Label(f, "lblTotalAmount")
                        + " " + Label(f, "lblDiscount") + " " + Label(f, "lblNetSales") + " " + Label(f, "lblDiscountType");
                    f.Close();
                });
                h.On<FormItemListPrice>(f => Harness.Key(f, "grdItems", Keys.Escape));
                PickItem(h, 0);
                PickItem(h, 1);
                h.On<FormDiscount>(f =>
                {
                    Harness.SetText(f, "txtDescription", "Senior");
                    Harness.SetText(f, "txtPercent", "20");
                    Harness.Click(f, "btnNew");
                    Harness.Key(f, "grdDiscounts", Keys.Enter);
                });
                Harness.Key(m, "grdItems", Keys.F1);
                Assert.Equal("2 1.00 4.00 12.50 17.50 1.00 16.50 F4 - Discount Type: Senior(20%)", result);
                h.Verify();
            }
        }

        [Fact]
        public void UserListNewEmployeeLogsInWithDefaultCodeAndDetailsRenames()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                string shown = null;
                h.On<FormListPeople>(f =>
                {
                    // New opens the first person handler. After it saves, row 1 is the new user,
                    // and Edit opens the second handler, which renames them.
                    Harness.Click(f, "btnNew");
                    var g = Harness.Find<DataGridView>(f, "grdPeople");
                    Harness.SelectRow(g, 1);
                    Harness.Click(f, "btnEdit");
                    // Read after the edit, the row shows the nickname and "Roe, Jo".
                    shown = g[0, 1].Value + " " + g[1, 1].Value;
                    f.Close();
                });
                h.On<FormPerson>(f =>
                {
                    // Each failed save leaves the same window open, so one handler goes on filling
                    // fields until the save goes through.
                    Harness.Click(f, "btnSave");                // no last name: stays open
                    Harness.SetText(f, "txtLastname", "Doe");
                    Harness.SetText(f, "txtFirstname", "Jo");
                    Harness.Click(f, "btnSave");                // no nickname: stays open
                    Harness.SetText(f, "txtNickname", "jdoe");
                    Harness.Find<CheckBox>(f, "chkAdmin").Checked = true;
                    Harness.Click(f, "btnSave");
                });
                h.On<FormPerson>(f =>
                {
                    Harness.SetText(f, "txtLastname", "Roe");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuUsers");
                Assert.Equal("jdoe Roe, Jo", shown);
                DataTable p = new Si2.Person(h.Db).GetPerson(3);
                Assert.Equal("1", Convert.ToString(p.Rows[0][1]));
                Assert.True(new Si2.Person(h.Db).IsAdmin(3));

                // Logging out and back in as jdoe with the default code; EmpId 3 confirms the new
                // user holds the session.
                h.OnMessage("Log out", DialogResult.Yes);
                h.OnMessage("Stock Inventory 2");
                Harness.Key(m, "grdItems", Keys.F8);
                h.LogIn("jdoe", Harness.AdminCode);
                Harness.Key(m, "grdItems", Keys.F8);
                Assert.Equal(3, h.EmpId);
                h.Verify();
            }
        }
    }
}
