/*
 * Opens each report from the main form's menu as admin over the same two days of seeded data. Each
 * test runs a query through the report's controls and checks the grid rows, the total label and
 * the printed page. Report gives every test a fresh Harness filled by MakeData, queues the test's
 * actions for the report form and rethrows any failure once the form has closed. Rows flattens a
 * grid into pipe-joined strings so whole rows compare at once, Range sets the date pickers by days
 * back from today, and Print renders the page without a printer and returns its header, body and
 * footer lines.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class ReportTests
    {
        /// <summary>
        /// Caption of the print messages; Print expects the last message recorded to start with it
        /// followed by Printer not ready.
        /// </summary>
        const string Printing = "Stock Inventory 2 - Printing";
        /// <summary>
        /// Ten o'clock yesterday, so the timekeeping row set to Yesterday − 2 h and Yesterday + 6.5
        /// h reads 08:00 to 16:30, which is 8.50 hours.
        /// </summary>
        static readonly DateTime Yesterday = DateTime.Today.AddDays(-1).AddHours(10);

        [Fact]
        public void SalesPerUserShowsTheUsersSalesLinesTotalsAndPrintout()
        {
            Report<FormReportSales>("mnuSalesPerUser", (h, f) =>
            {
                Assert.Equal("Stock Inventory 2 - Sales Per User Report", f.Text);
                // Range(1, 0) spans yesterday to today. Admin's sales are 2 (15.00) and 1 (20.00
                // less 1.00), giving 35.00 total, 1.00 discount and 34.00 net.
                Range(f, 1, 0);
                Pick<FormListPeople>(h, "grdPeople", 0); // admin
                Harness.Click(f, "btnGet");
                // The transfer out (no customer) is left out.
                Assert.Equal(new[] { "2|Bread pc|5.00|3|15.00|0.00|15.00", "1|Apple box|10.00|2|20.00|1.00|19.00" }, Rows(f, "grdSales"));
                Assert.Equal("Total: 35.00   Discount: 1.00   Net: 34.00", Text(f, "lblTotal"));
                string[][] page = Print(h, f, "grdSales");
                Assert.Equal("User: admin", page[0][2]);
                Assert.Equal(Text(f, "lblTotal"), page[2][0]);
                // Changing the dates refills the grid without btnGet; nine to eight days ago holds
                // no data.
                Range(f, 9, 8);
                Assert.Empty(Rows(f, "grdSales"));
            });
        }

        [Fact]
        public void SalesPerCustomerShowsTheLiveSalesNotTheExchangedOne()
        {
            Report<FormReportSales>("mnuSalesPerCustomer", (h, f) =>
            {
                Pick<FormCustomer>(h, "grdCustomers", 0); // Ana
                Harness.Click(f, "btnGet");
                // Before the range is widened, only today's sales show: sale 3 was exchanged by
                // sale 5 and is left out, and sale 1 was yesterday.
                Assert.Equal(new[] { "5|Bread pc|5.00|2|10.00|0.00|10.00" }, Rows(f, "grdSales"));
                Range(f, 1, 0);
                Assert.Equal("1|Apple box|10.00|2|20.00|1.00|19.00", Rows(f, "grdSales")[1]);
                // Widening to yesterday adds sale 1: 10 + 20 = 30 total, 1 discount and 29 net.
                Assert.Equal("Total: 30.00   Discount: 1.00   Net: 29.00", Text(f, "lblTotal"));
                Assert.Equal("Customer: Ana", Print(h, f, "grdSales")[0][2]);
                Range(f, 9, 8);
                Assert.Empty(Rows(f, "grdSales"));
            });
        }

        [Fact]
        public void TransactionsShowNumberCustomerAmountAndReturned()
        {
            Report<FormReportInvoices>("mnuReportTransaction", (h, f) =>
            {
                // The Substring drops each row's first cell; invoice 00003 shows Returned Yes
                // because sale 5 exchanged it.
                Assert.Equal(new[] { "00002|Customer|15.00|No", "00003|Ana|10.00|Yes", "00005|Ana|10.00|No" },
                    Rows(f, "grdInvoices").Select(r => r.Substring(r.IndexOf('|') + 1)));
                Range(f, 1, 1);
                // Yesterday alone holds sale 1, shown at its net of 19.00, and transfer 4, with
                // invoice 00000, no customer and 0.00.
                Assert.Equal(new[] { "00001|Ana|19.00|No", "00000||0.00|No" },
                    Rows(f, "grdInvoices").Select(r => r.Substring(r.IndexOf('|') + 1)));
                Assert.Equal("Number of Transactions: 2", Print(h, f, "grdInvoices")[2][0]);
                Range(f, 9, 8);
                Assert.Empty(Rows(f, "grdInvoices"));
            });
        }

        [Fact]
        public void PurchasesByItemShowDeliveredLinesCostAndPreparer()
        {
            Report<FormReportPurchases>("mnuPurchaseItem", (h, f) =>
            {
                Assert.Equal("Purchases By Item Report", f.Text);
                Pick<FormItemListShort>(h, "grdItems", 0); // Apple
                Harness.Click(f, "btnGet");
                // Delivery 1 received 5 boxes of Apple at 8.5 each, and 5 × 8.5 = 42.50.
                Assert.Equal(new[] { "Apple|5 box|42.50" }, Rows(f, "grdPurchases").Select(r => r.Substring(r.IndexOf('|') + 1)));
                Assert.Equal("Total Cost: 42.50", Text(f, "lblTotal"));
                string[][] page = Print(h, f, "grdPurchases");
                Assert.Equal(new[] { "Item: A01 Apple", "Prepared by: admin" }, page[0].Skip(2).Take(2));
                // Every delivery is dated today, so yesterday alone is empty even though order 1
                // was placed then.
                Range(f, 1, 1);
                Assert.Empty(Rows(f, "grdPurchases"));
            });
        }

        [Fact]
        public void PurchasesByVendorShowAllItsDeliveredLines()
        {
            Report<FormReportPurchases>("mnuPurchaseVendor", (h, f) =>
            {
                Pick<FormVendorList>(h, "grdVendors", 0);
                Harness.Click(f, "btnGet");
                // Bread adds 10 × 3.00 = 30.00, for 72.50 in all; the transfer in, delivery 2, is
                // not listed.
                Assert.Equal(new[] { "Apple|5 box|42.50", "Bread|10 pc|30.00" }, Rows(f, "grdPurchases").Select(r => r.Substring(r.IndexOf('|') + 1)));
                Assert.Equal("Total Cost: 72.50", Text(f, "lblTotal"));
                Assert.Equal("Vendor: V001 Vendor", Print(h, f, "grdPurchases")[0][2]);
                Range(f, 1, 1);
                Assert.Empty(Rows(f, "grdPurchases"));
            });
        }

        [Fact]
        public void StockTransfersShowInAndOutAndTheChosenOnesLines()
        {
            Report<FormReportStocksTransfer>("mnuReportStocksTransfer", (h, f) =>
            {
                Range(f, 1, 0);
                // Only cells 0, 2 and 3 are compared: direction, remarks and user. The in transfer
                // is delivery 2 from today, and the out transfer is sale 4 from yesterday.
                Assert.Equal(new[] { "In|From branch|admin", "Out|To branch|admin" },
                    Rows(f, "grdTransfers").Select(r => r.Split('|')).Select(c => c[0] + "|" + c[2] + "|" + c[3]));
                // The first transfer starts selected, so the item grid shows its 6 Bread;
                // selecting row 1 switches it to the out transfer's 4.
                Assert.Equal(new[] { "6|pc|B01 Bread" }, Rows(f, "grdItems"));
                Harness.SelectRow(Harness.Find<DataGridView>(f, "grdTransfers"), 1);
                Assert.Equal(new[] { "4|pc|B01 Bread" }, Rows(f, "grdItems"));
                Assert.EndsWith("Transfers In: 1   Out: 1", Print(h, f, "grdTransfers")[2][0]);
                Range(f, 9, 8);
                Assert.Empty(Rows(f, "grdTransfers"));
                Assert.Empty(Rows(f, "grdItems"));
            });
        }

        [Fact]
        public void UserTimekeepingShowsFinishedLogInsWithHours()
        {
            Report<FormReportEmployee>("mnuUserTimekeeping", (h, f) =>
            {
                Pick<FormListPeople>(h, "grdPeople", 1); // bob
                Harness.Click(f, "btnGet");
                // Bob's only finished log-in was moved to yesterday, so the starting range finds
                // nothing.
                Assert.Empty(Rows(f, "grdTime"));
                Range(f, 1, 0);
                string day = Yesterday.ToString("MMM dd yyyy ");
                Assert.Equal(new[] { day + "08:00|" + day + "16:30|8.50" }, Rows(f, "grdTime"));
                Assert.Equal("Total Hours: 8.50", Text(f, "lblTotal"));
                Assert.Equal("User: bob", Print(h, f, "grdTime")[0][2]);
            });
        }

        // Two days of data. Items 1 Apple (unit 1 box), 2 Bread (unit 2 pc); person 3 customer
        // Ana, 4 user bob. Sales: 1 yesterday admin to Ana, 2 today admin to Customer, 3 today bob
        // to Ana, exchanged by 5 today; 4 a transfer out yesterday. Deliveries today: 1 of PO 1
        // (Apple), 2 a transfer in, 3 of PO 2 (Bread). bob worked 8.5 hours yesterday (Login and
        // Logout stamp Now, so that row is moved back).
        static void MakeData(Harness h)
        {
            var it = new Si2.Item(h.Db);
            // Each item gets its first unit here: Apple unit 1 box, Bread unit 2 pc.
            it.NewItem(1, "A01", "Apple", 0); it.ItemUnit(1, "box");
            it.NewItem(1, "B01", "Bread", 0); it.ItemUnit(2, "pc");
            var p = new Si2.Person(h.Db);
            p.NewPerson(0, "Cruz", "Ana", "", "Ana", DateTime.Today, "", "", "", "");
            p.NewPerson(1, "Lee", "Bob", "", "bob", DateTime.Today, "", "", "", "");
            var t = new Si2.Transaction(h.Db);
            // The sale line cells follow the order in Row's comment: Apple, price 10, qty 2, total
            // 20, discount 1, net 19, unit 1, cost 0.
            t.NewTransaction(2, 3, 20, Yesterday, Row(1, 10, 2, 20, 1, 19, 1, 0), 1, 1, 0, "");
            t.NewTransaction(2, 1, 15, DateTime.Now, Row(2, 5, 3, 15, 0, 15, 2, 0), 1, 2, 0, "");
            t.NewTransaction(4, 3, 10, DateTime.Now, Row(1, 10, 1, 10, 0, 10, 1, 0), 1, 3, 0, "");
            t.NewTransaction(2, 0, 0, Yesterday, Row(2, 0, 4, 0, 0, 0, 2, 0), 0, 0, 0, "To branch");
            // The 3 before the remarks marks sale 5 as the exchange of sale 3, which the reports
            // then show as returned.
            t.NewTransaction(4, 3, 10, DateTime.Now, Row(2, 5, 2, 10, 0, 10, 2, 0), 1, 5, 3, "");
            var po = new Si2.PurchaseOrder(h.Db);
            var d = new Si2.Delivery(h.Db);
            // Order 1 asks for 5 Apple in unit 1; delivery 1 against it receives 5 at a cost of
            // 8.5 each.
            po.NewPO(2, 1, Yesterday, Row(1, 0, 5, 1));
            d.NewDelivery(2, 1, new[] { 1 }, new[] { 5.0 }, new[] { 1 }, new[] { 8.5 }, "");
            // Order 0 with remarks makes delivery 2 the transfer in of 6 Bread.
            d.NewDelivery(2, 0, new[] { 2 }, new[] { 6.0 }, new[] { 2 }, new[] { 0.0 }, "From branch");
            po.NewPO(2, 1, DateTime.Now, Row(2, 0, 10, 2));
            d.NewDelivery(2, 2, new[] { 2 }, new[] { 10.0 }, new[] { 2 }, new[] { 3.0 }, "");
            // Both stamps are set to now, so row 1 is rewritten directly in the SQLite file to
            // 08:00 and 16:30 yesterday.
            p.Login(4); p.Logout(1);
            using (var c = new System.Data.SQLite.SQLiteConnection("Data Source=" + System.IO.Path.Combine(h.Folder, ".\\MsWinX64b.db")))
            {
                c.Open();
                var cmd = new System.Data.SQLite.SQLiteCommand("UPDATE Timekeeping SET login=@login, logout=@logout WHERE id=1", c);
                cmd.Parameters.AddWithValue("@login", Yesterday.AddHours(-2).ToString());
                cmd.Parameters.AddWithValue("@logout", Yesterday.AddHours(6.5).ToString());
                cmd.ExecuteNonQuery();
            }
        }

        // One row: a sale's item line (item, price, qty, total, discount, net, unit, cost) or an
        // order's (item, -, qty, unit).
        static DataTable Row(params object[] cells)
        {
            // Adds one untyped string column per cell and then a single row holding the cells.
            var t = new DataTable();
            foreach (object c in cells) t.Columns.Add();
            t.Rows.Add(cells);
            return t;
        }

        // On a database with two days of data, opens a report from the Reports menu as admin, acts
        // on it and closes it; a failed check inside fails the test once the report is closed.
        static void Report<T>(string menu, Action<Harness, T> act) where T : Form
        {
            using (var h = new Harness())
            {
                MakeData(h);
                h.StartAsAdmin();
                Exception error = null;
                h.On<T>(f =>
                {
                    // The checks run inside the form's handler, so an error is kept and the form
                    // is always closed, which lets ClickMenu return before the test fails.
                    try { act(h, f); } catch (Exception e) { error = e; } finally { f.Close(); }
                });
                Harness.ClickMenu(h.Main, menu);
                // ExceptionDispatchInfo rethrows the error with its original stack trace.
                if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
                h.Verify();
            }
        }

        // The next pick list of type T chooses a row with Enter.
        static void Pick<T>(Harness h, string grid, int row) where T : Form
        {
            h.On<T>(l =>
            {
                Harness.SelectRow(Harness.Find<DataGridView>(l, grid), row);
                Harness.Key(l, grid, Keys.Enter);
            });
        }

        static void Range(Form f, int fromDaysAgo, int untilDaysAgo)
        {
            Harness.Find<DateTimePicker>(f, "dtpFrom").Value = DateTime.Today.AddDays(-fromDaysAgo);
            Harness.Find<DateTimePicker>(f, "dtpTo").Value = DateTime.Today.AddDays(-untilDaysAgo);
        }

        static string Text(Form f, string name)
        {
            return Harness.Find<Label>(f, name).Text;
        }

        static string[] Rows(Form f, string grid)
        {
            // Convert.ToString turns a null cell into an empty string, which is how the transfer's
            // missing customer shows up as 00000||0.00|No.
            return Harness.Find<DataGridView>(f, grid).Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();
        }

        // Print finds no printer here ("Printer not ready"), and Mono's PreviewPrintController
        // wants one too; the page Print laid out is drawn on a bitmap through its PrintPage handler. Returns header, body and footer; the body must be
        // the grid's headings and rows.
        static string[][] Print(Harness h, Form f, string grid)
        {
            const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;
            h.OnMessage(Printing);
            Harness.Click(f, "btnPrint");
            Assert.StartsWith(Printing + ": Printer not ready", h.Messages.Last());
            // The page comes from the form's private prntDocument; the first PrintPageEventHandler
            // field inside PrintDocument holds its PrintPage subscribers.
            var doc = (PrintDocument)f.GetType().GetField("prntDocument", Any).GetValue(f);
            var draw = (PrintPageEventHandler)typeof(PrintDocument).GetFields(Any)
                .First(x => x.FieldType == typeof(PrintPageEventHandler)).GetValue(doc);
            var size = new Rectangle(0, 0, 850, 1100);
            using (var b = new Bitmap(850, 1100))
            using (var g = Graphics.FromImage(b))
                draw(doc, new PrintPageEventArgs(g, size, size, null));
            // The header, body and footer arrays are read from private fields of the handler's
            // target object after it has drawn.
            string[][] page = new[] { "header", "body", "footer" }
                .Select(n => (string[])draw.Target.GetType().GetField(n, Any).GetValue(draw.Target)).ToArray();
            DataGridView v = Harness.Find<DataGridView>(f, grid);
            // The body must list the grid's headings and then every cell of every row, in order.
            Assert.Equal(v.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).Concat(
                Rows(f, grid).SelectMany(r => r.Split('|'))), page[1]);
            return page;
        }
    }
}
