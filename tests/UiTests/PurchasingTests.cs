/*
 * Drives the purchasing screens from the main form as admin: a purchase order, a delivery against
 * an order, and stock transfers in and out. Each test checks both the library tables and the stock
 * and on-order columns of the main item grid. Start seeds one category with two items, logs in and
 * shows that category. Pick and AddLine queue handlers for the pick lists a form opens, and each
 * handler must be queued before the click that opens its form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class PurchasingTests
    {
        // Category 1 "Goods" with items 1 Apple and 2 Bread, each with unit 1/2 "pc" bought at 5;
        // the admin is logged in and the main list shows the category (rows: Apple, Bread).
        private static FormMain3 Start(Harness h)
        {
            var it = new Si2.Item(h.Db);
            it.CategoryNew(0, "Goods");
            string[] names = { "Apple", "Bread" };
            for (int id = 1; id <= 2; id++)
            {
                it.NewItem(1, "C0" + id, names[id - 1], 1);
                it.ItemUnit(id, "pc");
                // ItemUnit gives Apple unit 1 and Bread unit 2, which is why SetPrice passes the
                // item id as the unit.
                it.SetPrice(id, 5, id, 8, 2, false);
            }
            FormMain3 m = h.StartAsAdmin();
            ShowCategory(h, m);
            return m;
        }

        private static void ShowCategory(Harness h, FormMain3 m)
        {
            // The category handler is queued before the click that shows FormCategory; row 0 is
            // Goods, the only category.
            h.On<FormCategory>(f =>
            {
                Harness.SelectRow(Harness.Find<DataGridView>(f, "grdCategories"), 0);
                Harness.Click(f, "btnOk");
            });
            Harness.Click(m, "btnCategory");
        }

        // Queues the answer for a pick list: its row is chosen with Enter.
        private static void Pick<T>(Harness h, int row) where T : Form
        {
            // The vendor list names its grid grdVendors; the item lists used here,
            // FormVendorItemList and FormItemListShort, name theirs grdItems.
            string grid = typeof(T) == typeof(FormVendorList) ? "grdVendors" : "grdItems";
            h.On<T>(f =>
            {
                Harness.SelectRow(Harness.Find<DataGridView>(f, grid), row);
                Harness.Key(f, grid, Keys.Enter);
            });
        }

        private static void AddLine<T>(Harness h, Form f, int row, string qty) where T : Form
        {
            // The pick is queued before btnItem opens the list, so the chosen item is in place
            // when the quantity is typed and added.
            Pick<T>(h, row);
            Harness.Click(f, "btnItem");
            Harness.SetText(f, "txtQty", qty);
            Harness.Click(f, "btnAdd");
        }

        private static double Cell(FormMain3 m, int col, int row)
        {
            // In these tests, column 3 of the main grid holds stock and column 6 holds the
            // quantity on order.
            return Convert.ToDouble(Harness.Find<DataGridView>(m, "grdItems")[col, row].Value);
        }

        [Fact]
        public void PurchaseOrderPutsItsLinesOnOrderAndNeedsALine()
        {
            using (var h = new Harness())
            {
                FormMain3 m = Start(h);
                var po = new Si2.PurchaseOrder(h.Db);
                int savedWithoutLine = -1;
                bool openAfter = false;
                h.On<FormPurchaseOrder>(f =>
                {
                    Pick<FormVendorList>(h, 0);
                    Harness.Click(f, "btnVendor");
                    // A vendor alone is not enough: the first save writes no order and leaves the
                    // form open.
                    Harness.Click(f, "btnSave");
                    savedWithoutLine = po.GetUndelivered().Rows.Count;
                    openAfter = f.Visible;
                    // Apple is added twice, 3 and then 2, so its on-order cell totals 5 while
                    // Bread shows 4.
                    AddLine<FormVendorItemList>(h, f, 0, "3");
                    AddLine<FormVendorItemList>(h, f, 1, "4");
                    AddLine<FormVendorItemList>(h, f, 0, "2");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuPurchaseOrder");

                Assert.Equal(0, savedWithoutLine);
                Assert.True(openAfter);
                Assert.Equal(5.0, Cell(m, 6, 0));
                Assert.Equal(4.0, Cell(m, 6, 1));
                DataTable orders = po.GetUndelivered();
                Assert.Equal(1, orders.Rows.Count);
                Assert.Equal(1, Convert.ToInt32(orders.Rows[0][2]));
                h.Verify();
            }
        }

        [Fact]
        public void DeliveryAddsItsLinesToStockAndClosesTheOrder()
        {
            using (var h = new Harness())
            {
                FormMain3 m = Start(h);
                var lines = new DataTable();
                for (int c = 0; c < 4; c++) lines.Columns.Add();
                // Order lines are item, an empty cell, quantity and unit: order 1 asks for 3 Apple
                // and 4 Bread.
                lines.Rows.Add(1, "", 3, 1);
                lines.Rows.Add(2, "", 4, 2);
                Assert.True(new Si2.PurchaseOrder(h.Db).NewPO(h.EmpId, 1, DateTime.Now, lines));

                h.On<FormDelivery>(f =>
                {
                    var g = Harness.Find<DataGridView>(f, "grdLines");
                    // Only Bread's row is changed, receiving 2 of 4 at 6.50; Apple keeps its 3 and
                    // its buy price of 5.
                    g[3, 1].Value = "2";
                    g[4, 1].Value = "6.50";
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuDelivery");

                Assert.Equal(3.0, Cell(m, 3, 0));
                Assert.Equal(2.0, Cell(m, 3, 1));
                // Both on-order cells drop to 0 even though Bread came short, and reopening the
                // screen offers no order, so the delivery closes the whole order.
                Assert.Equal(0.0, Cell(m, 6, 0));
                Assert.Equal(0.0, Cell(m, 6, 1));
                // code, name, quantity, unit id, cost
                DataTable got = new Si2.Delivery(h.Db).LoadDeliveryItems(1, true, 0);
                Assert.Equal(5.0, Convert.ToDouble(got.Rows[0][4]));
                Assert.Equal(6.5, Convert.ToDouble(got.Rows[1][4]));

                int offered = -1;
                h.On<FormDelivery>(f => { offered = Harness.Find<DataGridView>(f, "grdOrders").Rows.Count; f.Close(); });
                Harness.ClickMenu(m, "mnuDelivery");
                Assert.Equal(0, offered);
                h.Verify();
            }
        }

        [Fact]
        public void StockTransferInRaisesOutLowersAndNeedsRemarks()
        {
            using (var h = new Harness())
            {
                FormMain3 m = Start(h);
                int savedWithoutRemarks = -1;
                h.On<FormStocksTransfer>(f =>
                {
                    // The first save has lines but no remarks and writes no transfer; once remarks
                    // are added, the save brings in 10 Apple and 5 Bread.
                    AddLine<FormItemListShort>(h, f, 0, "10");
                    AddLine<FormItemListShort>(h, f, 1, "5");
                    Harness.Click(f, "btnSave");
                    savedWithoutRemarks = new Si2.Delivery(h.Db).LoadStocksTransferDelivery(DateTime.Today, DateTime.Today).Rows.Count;
                    Harness.SetText(f, "txtRemarks", "From branch");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuTransfer");
                h.On<FormStocksTransfer>(f =>
                {
                    // The second transfer goes out: 4 Apple leaves 10 − 4 = 6, and Bread stays at
                    // 5.
                    Harness.Find<RadioButton>(f, "rdoOut").Checked = true;
                    Harness.SetText(f, "txtRemarks", "To branch");
                    AddLine<FormItemListShort>(h, f, 0, "4");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuTransfer");

                Assert.Equal(0, savedWithoutRemarks);
                Assert.Equal(6.0, Cell(m, 3, 0));
                Assert.Equal(5.0, Cell(m, 3, 1));
                h.Verify();
            }
        }
    }
}
