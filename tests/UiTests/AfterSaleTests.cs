/*
 * Tests what happens after a sale. Sell writes sales straight to the database through
 * Si2.Transaction. Each test then starts the main window and queues handlers with h.On and
 * h.OnMessage for the windows its later clicks will open, before the click that opens them.
 * Receipts are checked without a printer: OnReceipt captures the preview's page through Page, and
 * Shows finds a string on that page by matching the pixels of the same text drawn alone, using the
 * masks from Dark. The tests cover reprinting, a return or exchange replacing a sale and its
 * stock, the return report, customer credit payments and the day's sales summary for each kind of
 * user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class AfterSaleTests
    {
        /// <summary>Saves a sale of qty[i] of item i + 1 as check-out's payment does (returnedInv: the sale it replaces).</summary>
        private static void Sell(Harness h, int custId, double payment, int returnedInv, params double[] qty)
        {
            // Columns.Add() with no arguments gives string columns, so each value below is stored
            // as its string form. Columns 0 and 6 both get the item number i + 1.
            var t = new DataTable();
            for (int i = 0; i < 8; i++) t.Columns.Add();
            // Zero quantities add no row. Sell(h, 1, 40, 1, 2, 0, 1) saves only item 1 and item 3,
            // and Sell(h, 1, 50, 0, 2, 3) saves 2 × 5.00 + 3 × 12.50 = 47.50.
            for (int i = 0; i < qty.Length; i++)
                if (qty[i] > 0) t.Rows.Add(i + 1, Harness.Prices[i], qty[i], Harness.Prices[i] * qty[i], 0, Harness.Prices[i] * qty[i], i + 1, Harness.Costs[i]);
            var trx = new Si2.Transaction(h.Db);
            // Each call takes a fresh invoice number from this Transaction. Plain sales pass
            // returnedInv 0; the other calls pass the number of the sale being replaced.
            trx.NewTransaction(2, custId, payment, DateTime.Now, t, 0, trx.NewInvoice(), returnedInv, "");
        }

        /// <summary>
        /// Queues the answers for the receipt window: its page goes into page[0], and Print meets no
        /// printer. Without one the preview's first paint shows Mono's "Error" box, so the rest waits for it.
        /// </summary>
        private static void OnReceipt(Harness h, Bitmap[] page)
        {
            // This only registers the handler; it runs when the click that opens the receipt
            // window brings it up.
            h.On<FormPrintPage>(f =>
            {
                // Refresh paints the preview now, so its error box comes up inside this handler
                // and meets the "Error" answer queued below.
                Harness.Find<PrintPreviewControl>(f, "ppcReceipt").Refresh();
                // Posted rather than run inline, the capture, Print and Close happen after this
                // handler has gone back to the message loop.
                f.BeginInvoke((MethodInvoker)delegate
                {
                    // Each slot of page gets its own fresh drawing of the same document, so a
                    // caller passing two slots can compare the two drawings.
                    for (int i = 0; i < page.Length; i++) page[i] = Page(f);
                    // Print finds no printer; the "Printing" message queued below answers what
                    // that brings up.
                    Harness.Click(f, "btnPrint");
                    f.Close();
                });
            });
            h.OnMessage("Error");
            h.OnMessage("Stock Inventory 2 - Printing");
        }

        /// <summary>Queues picking the sale in row 0 of Transaction > Sales with the given button.</summary>
        private static void OnSales(Harness h, string button, string expected)
        {
            h.On<FormSalesTransaction>(f =>
            {
                var g = Harness.Find<DataGridView>(f, "grdSales");
                // The expected text packs the row count and three cells of row 0. "1: 1 Customer
                // 47.50" means one listed sale whose columns 0, 2 and 3 read 1, Customer and
                // 47.50.
                Assert.Equal(expected, g.RowCount + ": " + g[0, 0].Value + " " + g[2, 0].Value + " " + g[3, 0].Value);
                Harness.SelectRow(g, 0);
                Harness.Click(f, button);
            });
        }

        /// <summary>Draws the receipt that the form's preview holds on a white page, as a printer's page gets it.</summary>
        private static Bitmap Page(FormPrintPage f)
        {
            // Taking the document from the preview control means the page shows what that window
            // would send to a printer.
            PrintDocument doc = Harness.Find<PrintPreviewControl>(f, "ppcReceipt").Document;
            var page = new Bitmap(400, 1200);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // OnPrintPage is protected, so reflection calls it directly, with empty margin and
                // page bounds and no page settings. The document's page drawing then lands on g
                // with no print job.
                typeof(PrintDocument).GetMethod("OnPrintPage", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(doc, new object[] { new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, null) });
            }
            return page;
        }

        /// <summary>
        /// Turns a bitmap into a width × height mask of dark pixels, the form that Shows compares.
        /// </summary>
        private static bool[,] Dark(Bitmap b)
        {
            // Locking as 32bpp ARGB gives one int per pixel with no row padding, so all rows copy
            // as one run of Width × Height ints.
            BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            var px = new int[b.Width * b.Height];
            Marshal.Copy(d.Scan0, px, 0, px.Length);
            b.UnlockBits(d);
            var dark = new bool[b.Width, b.Height];
            // The low byte of each ARGB int is blue, and a value under 128 counts as dark, which
            // suits black text on white. Index i maps to column i % Width and row i / Width: with
            // Width 400, i = 805 is x 5, y 2.
            for (int i = 0; i < px.Length; i++) dark[i % b.Width, i / b.Width] = (px[i] & 0xff) < 128;
            return dark;
        }

        /// <summary>
        /// Whether the page shows text as PrintReceipt draws it, in a box of that width and alignment
        /// (width 0: at a point), drawn that many times: the text is drawn alone the same way and looked
        /// for pixel by pixel, with a white margin, so that "2.50" is not found inside "12.50".
        /// </summary>
        private static bool Shows(Bitmap page, string text, int width = 0, StringAlignment align = StringAlignment.Near, int times = 1)
        {
            // The template is at least 308 pixels wide, which holds the 80-wide right-aligned
            // boxes and the 300-wide centred one. It is 21 pixels high, for one line of Verdana 8
            // drawn at y 2.
            var t = new Bitmap(Math.Max(width, 300) + 8, 21);
            using (Graphics g = Graphics.FromImage(t))
            {
                g.Clear(Color.White);
                var sf = new StringFormat { Alignment = align };
                // Drawing repeatedly on the same spot darkens anti-aliased edge pixels. times must
                // match how often the receipt draws the text, or the masks differ.
                for (int i = 0; i < times; i++)
                    if (width > 0) g.DrawString(text, new Font("Verdana", 8), Brushes.Black, new Rectangle(4, 2, width, 17), sf);
                    else g.DrawString(text, new Font("Verdana", 8), Brushes.Black, 4, 2, sf);
            }
            bool[,] p = Dark(page), q = Dark(t);
            // The bounds start inverted so the first dark pixel sets them. The box then reaches 3
            // pixels left and right and 1 pixel up and down past the ink, which makes the white
            // margin.
            int x0 = t.Width, y0 = t.Height, x1 = 0, y1 = 0;
            for (int x = 0; x < t.Width; x++)
                for (int y = 0; y < t.Height; y++)
                    if (q[x, y]) { x0 = Math.Min(x0, x - 3); y0 = Math.Min(y0, y - 1); x1 = Math.Max(x1, x + 3); y1 = Math.Max(y1, y + 1); }
            // Every placement where the box still fits on the page is tried. Ink and margin must
            // both agree pixel for pixel, so the "1" of "12.50" falling in the left margin stops
            // "2.50" from matching there.
            for (int y = 0; y + y1 - y0 < page.Height; y++)
                for (int x = 0; x + x1 - x0 < page.Width; x++)
                {
                    bool same = true;
                    for (int i = x0; i <= x1 && same; i++)
                        for (int j = y0; j <= y1 && same; j++)
                            same = q[i, j] == p[x + i - x0, y + j - y0];
                    // The first full match ends the search; if no placement matches, the result is
                    // false.
                    if (same) return true;
                }
            return false;
        }

        [Fact]
        public void SalesPrintShowsReceiptWithLinesTotalPaymentAndChange()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                // Sale 1 is 2 apples and 3 loaves, 10.00 + 37.50 = 47.50, paid with 50, which
                // leaves 2.50 change.
                Sell(h, 1, 50, 0, 2, 3);
                FormMain3 m = h.StartAsAdmin();
                // Two slots make OnReceipt draw the page twice, for the comparison below.
                var page = new Bitmap[2];
                OnSales(h, "btnPrint", "1: 1 Customer 47.50");
                OnReceipt(h, page);
                // This click opens the sales list, and the queued handlers pick the sale, print it
                // and fill page before the call returns.
                Harness.ClickMenu(m, "mnuSales");
                Bitmap p = page[0];
                // Drawn a second time, the page is the same.
                Assert.True(Dark(p).Cast<bool>().SequenceEqual(Dark(page[1]).Cast<bool>()));
                Assert.True(Shows(p, "Customer: Customer", 300, StringAlignment.Center));
                Assert.True(Shows(p, "Transaction Number: 1"));
                // A plain sale carries no return heading.
                Assert.False(Shows(p, "Return / Exchange Transaction"));
                // Line texts are matched with times 4, as the receipt draws them.
                Assert.True(Shows(p, "C01 Apple pc", 200, StringAlignment.Near, 4));
                Assert.True(Shows(p, "2 @ 5.00", 100, StringAlignment.Near, 4));
                Assert.True(Shows(p, "10.00", 80, StringAlignment.Far, 4));
                Assert.True(Shows(p, "C02 Bread loaf", 200, StringAlignment.Near, 4));
                Assert.True(Shows(p, "3 @ 12.50", 100, StringAlignment.Near, 4));
                Assert.True(Shows(p, "37.50", 80, StringAlignment.Far, 4));
                Assert.True(Shows(p, "TOTAL:"));
                Assert.True(Shows(p, "47.50", 80, StringAlignment.Far));
                Assert.True(Shows(p, "50.00", 80, StringAlignment.Far));
                // 2.50 is the change, and the margin in Shows keeps it from matching inside 12.50.
                Assert.True(Shows(p, "2.50", 80, StringAlignment.Far));
                h.Verify();
            }
        }

        [Fact]
        public void SalesReturnExchangeThroughCheckoutReplacesSaleAndStock()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                Sell(h, 1, 50, 0, 2, 1);   // 2 apples and a loaf: 22.50
                FormMain3 m = h.StartAsAdmin();
                // Choosing category row 0 sets the main item list whose rows 0 to 2 are read
                // later.
                h.On<FormCategory>(f =>
                {
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdCategories"), 0);
                    Harness.Click(f, "btnOk");
                });
                Harness.Click(m, "btnCategory");
                // The list shows the 22.50 sale, and Return opens checkout loaded with it.
                OnSales(h, "btnReturn", "1: 1 Customer 22.50");
                string shown = null;
                h.On<FormCheckout2>(f =>
                {
                    // Recorded before any change: the window title and the two saved lines.
                    shown = f.Text + ": " + Harness.Find<DataGridView>(f, "grdOrder").RowCount;
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdOrder"), 0);   // the loaf goes back
                    Harness.Key(f, "grdOrder", Keys.Delete);
                    // F1 adds item row 2, the milk, through the FormItemListPrice handler, and F5
                    // pays through the FormPayment handler. The new total is 2 × 5.00 + 20.00 =
                    // 30.00, so 40 paid leaves 10.00.
                    Harness.Key(f, "grdOrder", Keys.F1);
                    Harness.Key(f, "grdOrder", Keys.F5);
                    shown += " " + Harness.Find<Label>(f, "lblCash").Text + " " + Harness.Find<Label>(f, "lblChange").Text;
                    f.Close();
                });
                h.On<FormItemListPrice>(f =>
                {
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdItems"), 2);
                    Harness.Key(f, "grdItems", Keys.Enter);
                });
                h.OnMessage("Stock Inventory 2");
                h.On<FormPayment>(f =>
                {
                    Harness.SetText(f, "txtPayment", "40");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuSales");
                Assert.Equal("Return / Exchange Transaction: 2 Payment: 40.00 Change: 10.00", shown);

                // A fresh Transaction reads what was saved, not what the windows hold.
                var t = new Si2.Transaction(h.Db);
                Assert.Equal("2", Convert.ToString(t.LoadInvoiceItems(1).Rows[0][6]));
                Assert.Equal(1, t.GetReferredId(2));
                Assert.Equal(30, t.LoadTransactionAmount(2));
                var list = Harness.Find<DataGridView>(m, "grdItems");
                // Apples kept (8), the loaf back (10), one milk out (9).
                Assert.Equal("8 10 9", list[3, 0].Value + " " + list[3, 1].Value + " " + list[3, 2].Value);
                // Details and the vendor's item list count the loaf as the main list does.
                string details = null, vendorItems = null;
                // Each handler is queued before the click that opens its window: Details on the
                // loaf row, then Purchase Order, whose Vendor and Item buttons open the vendor
                // list and its item list.
                h.On<FormItemDetails>(f => { details = Harness.Find<Label>(f, "lblQoh").Text; f.Close(); });
                Harness.SelectRow(list, 1);
                Harness.Click(m, "btnDetails");
                h.On<FormPurchaseOrder>(f => { Harness.Click(f, "btnVendor"); Harness.Click(f, "btnItem"); f.Close(); });
                h.On<FormVendorList>(f => Harness.Key(f, "grdVendors", Keys.Enter));
                h.On<FormVendorItemList>(f => { vendorItems = Convert.ToString(Harness.Find<DataGridView>(f, "grdItems")[2, 1].Value); f.Close(); });
                Harness.ClickMenu(m, "mnuPurchaseOrder");
                // Both must show 10, the count after the loaf came back.
                Assert.Equal("Quantity on hand: 10 loaf 10 loaf(s)", details + " " + vendorItems);

                var page = new Bitmap[1];
                // Only sale 2 is listed now, so this reprint is of the replacing sale.
                OnSales(h, "btnPrint", "1: 2 Customer 30.00");
                OnReceipt(h, page);
                Harness.ClickMenu(m, "mnuSales");
                Assert.True(Shows(page[0], "Transaction Number: 2"));
                Assert.True(Shows(page[0], "Return / Exchange Transaction"));
                Assert.True(Shows(page[0], "Reference Transaction Number: 1"));
                Assert.True(Shows(page[0], "C03 Milk box", 200, StringAlignment.Near, 4));
                Assert.True(Shows(page[0], "40.00", 80, StringAlignment.Far));
                Assert.True(Shows(page[0], "10.00", 80, StringAlignment.Far));
                h.Verify();
            }
        }

        [Fact]
        public void ReturnExchangeReportListsTheDaysReturnAndReprintsIt()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                Sell(h, 1, 50, 0, 2, 1);
                // Sale 2 replaces sale 1: 2 apples and a milk, 30.00, paid with 40.
                Sell(h, 1, 40, 1, 2, 0, 1);
                FormMain3 m = h.StartAsAdmin();
                // Escape on the grid closes this first opening; the next click opens the report
                // again for the handler below.
                h.On<FormReturnExchange>(f => Harness.Key(f, "grdReturns", Keys.Escape));
                Harness.ClickMenu(m, "mnuSalesReturnExchange");
                string listed = null;
                h.On<FormReturnExchange>(f =>
                {
                    var g = Harness.Find<DataGridView>(f, "grdReturns");
                    // With both dates on yesterday the list is empty. Moving dtpTo to today brings
                    // back today's one return.
                    Harness.Find<DateTimePicker>(f, "dtpFrom").Value = DateTime.Today.AddDays(-1);
                    Harness.Find<DateTimePicker>(f, "dtpTo").Value = DateTime.Today.AddDays(-1);
                    listed = g.RowCount + " ";
                    Harness.Find<DateTimePicker>(f, "dtpTo").Value = DateTime.Today;
                    // Row 0 reads 1, Customer, 2, which is the replaced sale 1 and the sale that
                    // replaced it.
                    listed += g.RowCount + ": " + g[1, 0].Value + " " + g[2, 0].Value + " " + g[3, 0].Value;
                    Harness.SelectRow(g, 0);
                    // Enter reprints the replaced sale through the receipt handler queued below.
                    Harness.Key(f, "grdReturns", Keys.Enter);
                });
                var page = new Bitmap[1];
                OnReceipt(h, page);
                Harness.ClickMenu(m, "mnuSalesReturnExchange");
                Assert.Equal("0 1: 1 Customer 2", listed);
                // The reprint is of sale 1, marked with the sale that replaced it. It keeps its
                // own figures: 50 paid on 22.50 leaves 27.50.
                Assert.True(Shows(page[0], "Transaction Number: 1 (Ret/Exc Ref. 2)"));
                Assert.False(Shows(page[0], "Return / Exchange Transaction"));
                Assert.True(Shows(page[0], "C02 Bread loaf", 200, StringAlignment.Near, 4));
                Assert.True(Shows(page[0], "22.50", 80, StringAlignment.Far));
                Assert.True(Shows(page[0], "27.50", 80, StringAlignment.Far));
                h.Verify();
            }
        }

        [Fact]
        public void CustomerPaysPartOfCreditAndEmptyAmountIsNotSaved()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                // Zed becomes person 3, the customer id both sales use.
                new Si2.Person(h.Db).NewPerson(0, "Buyer", "Ann", "", "Zed", DateTime.Today, "", "", "", "");
                Sell(h, 3, 0, 0, 2, 1);        // 1: credit 22.50
                Sell(h, 3, 0, 1, 0, 1);        // 2: exchanges 1 on credit for a loaf, 12.50
                FormMain3 m = h.StartAsAdmin();
                h.On<FormCustomer>(f =>
                {
                    // Customer row 1 is Zed, and Enter opens the payment window for that customer.
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdCustomers"), 1);
                    Harness.Key(f, "grdCustomers", Keys.Enter);
                });
                string before = null, after = null;
                int rowsAfterEmpty = -1;
                DataGridView g = null;
                h.On<FormCustPayment>(f =>
                {
                    g = Harness.Find<DataGridView>(f, "grdPayments");
                    // The balance is 12.50, not 22.50 + 12.50, because the replaced credit sale no
                    // longer counts.
                    before = Harness.Find<Label>(f, "lblCustomer").Text + " " + Harness.Find<Label>(f, "lblBalance").Text;
                    // Saving with the amount empty must add no payment row.
                    Harness.Click(f, "btnSave");
                    rowsAfterEmpty = g.RowCount;
                    Harness.SetText(f, "txtAmount", "10");
                    // 10 paid against 12.50 leaves 2.50, and the new row records the amount and
                    // the logged-in user.
                    Harness.Click(f, "btnSave");
                    after = Harness.Find<Label>(f, "lblCredit").Text + " " + Harness.Find<Label>(f, "lblPayments").Text + " "
                        + Harness.Find<Label>(f, "lblBalance").Text + " " + g.RowCount + " " + g[1, 0].Value + " " + g[2, 0].Value;
                    f.Close();
                });
                Harness.ClickMenu(m, "mnuCustPayment");
                Assert.Equal("Customer: Zed Balance: 12.50", before);
                Assert.Equal(0, rowsAfterEmpty);
                Assert.Equal("Credit: 12.50 Payments: 10.00 Balance: 2.50 1 10.00 admin", after);
                Assert.Equal(10, new Si2.Transaction(h.Db).CustPayment(3));
                h.Verify();
            }
        }

        /// <summary>Opens Reports > Sales Of The Day: its visible totals | sales | returns.</summary>
        private static string SalesOfTheDay(Harness h)
        {
            // Only visible labels are joined, so a hidden cost or profit label drops out of the
            // text instead of leaving a blank.
            string seen = null;
            h.On<FormSalesOfTheDay>(f =>
            {
                var s = Harness.Find<DataGridView>(f, "grdSales");
                var r = Harness.Find<DataGridView>(f, "grdReturns");
                seen = string.Join(" ", new[] { "lblTotalSales", "lblCash", "lblCredit", "lblCreditPayment", "lblCost", "lblProfit" }
                    .Select(n => Harness.Find<Label>(f, n)).Where(l => l.Visible).Select(l => l.Text))
                    + " | " + s.RowCount + " " + s[0, 0].Value + " " + s[3, 0].Value + " " + s[2, 1].Value + " " + s[3, 1].Value
                    + " | " + r.RowCount + " " + r[0, 0].Value + " " + r[3, 0].Value;
                f.Close();
            });
            // The day's sales window is opened through the mnuCashOnHand menu.
            Harness.ClickMenu(h.Main, "mnuCashOnHand");
            return seen;
        }

        [Fact]
        public void SalesOfTheDayAddsUpAndShowsCostToAdministratorOnly()
        {
            using (var h = new Harness())
            {
                h.MakeItems();
                var p = new Si2.Person(h.Db);
                p.NewPerson(0, "Buyer", "Ann", "", "Zed", DateTime.Today, "", "", "", "");
                p.NewPerson(1, "Clerk", "Bo", "", "clerk", DateTime.Today, "", "", "", "");
                Sell(h, 1, 50, 0, 2, 1);      // 1: cash 22.50, exchanged by 3
                Sell(h, 3, 0, 0, 0, 2);       // 2: credit 25.00, cost 20
                Sell(h, 1, 50, 1, 2);         // 3: cash 10.00, cost 6
                // Adds the 10.00 credit payment that shows up as Credit Payments below.
                new Si2.Transaction(h.Db).NewCustPayment(2, 3, 10, 0);
                // Start brings up the main window, LogIn queues the login answer, and F8 opens the
                // login as the clerk.
                h.Start();
                h.LogIn("clerk", Harness.AdminCode);
                Harness.Key(h.Main, "grdItems", Keys.F8);
                string clerk = SalesOfTheDay(h);
                // With the clerk logged in, F8 asks to log out (answered Yes) and then shows a
                // message. The next F8 logs admin in.
                h.OnMessage("Log out", DialogResult.Yes);
                h.OnMessage("Stock Inventory 2");
                Harness.Key(h.Main, "grdItems", Keys.F8);
                h.LogIn("admin", Harness.AdminCode);
                Harness.Key(h.Main, "grdItems", Keys.F8);
                string admin = SalesOfTheDay(h);
                // Sale 1 is replaced by sale 3, so the day counts 25.00 credit + 10.00 cash =
                // 35.00. Cash 20.00 matches the 10.00 sale plus the 10.00 credit payment.
                string day = "Total Sales: 35.00 Cash: 20.00 Credit: 25.00 Credit Payments: 10.00";
                // Sales lists sale 3 at 10.00 first and Zed's 25.00 credit sale second. Returns
                // lists sale 1, replaced by 3.
                string lists = " | 2 3 10.00 Zed 25.00 | 1 1 3";
                Assert.Equal(day + lists, clerk);
                // Only admin sees cost 20 + 6 = 26.00 and profit 35.00 − 26.00 = 9.00; those
                // labels are hidden for the clerk.
                Assert.Equal(day + " Cost: 26.00 Gross Profit: 9.00" + lists, admin);
                h.Verify();
            }
        }
    }
}
