/*
 * UI tests for the inventory side of the main window, each built on a fresh Harness with the
 * administrator logged in. A test queues its dialog answers with On or OnMessage in the order the
 * windows will open, then clicks the control that opens the first one. Each answer runs inside
 * that dialog's message loop, so dialogs opened from a handler are answered from the same queue.
 * Data is seeded either directly through Si2.Item and related classes or from inside the Category
 * dialog. Results are read back from main-window grid cells or from the database, and Verify at
 * the end catches missing or unexpected windows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    /// <summary>
    /// Every test disposes its Harness through using, which closes the windows, the database and
    /// the temporary folder even when an assertion fails.
    /// </summary>
    public class InventoryTests
    {
        /// <summary>An item of vendor 1 in category cat with one unit, priced and counted; returns the unit id.</summary>
        private static int NewItem(Si2.Datasource db, int cat, string code, string unit, double price, double count)
        {
            var it = new Si2.Item(db);
            it.NewItem(1, code, code + " name", cat);
            // The new item's id is looked up by code in the short item list, whose second column
            // holds the code and first the id, so codes must be unique within one test.
            int itemId = Convert.ToInt32(it.GetItemListShort(0).Select("Column2 = '" + code + "'")[0][0]);
            it.ItemUnit(itemId, unit);
            int uid = it.GetUnitId(unit, itemId);
            // The purchase price is half the selling price; for example, price 25 gives cost 12.5.
            it.SetPrice(itemId, price / 2, uid, price, 2, false);
            // A count of zero skips the stock count, so the item starts with no stock set.
            if (count > 0) it.SetQuantity(2, itemId, 0, count, "count", uid, uid, count);
            return uid;
        }

        private static object[] Row(FormMain3 m, int row)
        {
            DataGridView g = Harness.Find<DataGridView>(m, "grdItems");
            // Copies the first eight cell values of a main-grid row, so a whole row can be
            // compared with one Assert.Equal; as the tests below read them, index 3 is the counted
            // quantity, 4 the available and 5 the held.
            var r = new object[8];
            for (int i = 0; i < 8; i++) r[i] = g[i, row].Value;
            return r;
        }

        /// <summary>Makes category desc through the Category button and chooses it; returns its id.</summary>
        private static int ChooseCategory(Harness h, FormMain3 m, string desc, Action<int> before = null)
        {
            // cid is filled inside the dialog answer, which runs while the Click below is still
            // waiting on the modal dialog, so it holds the new id by the time Click returns.
            int cid = 0;
            h.On<FormCategory>(f =>
            {
                Harness.SetText(f, "txtDescription", desc);
                Harness.Click(f, "btnNew");
                // The id is read back by description; the before callback runs after the category
                // exists and before OK, so items it makes are in place when choosing the category
                // loads the main list.
                cid = Convert.ToInt32(new Si2.Item(h.Db).CategoryLoad(0).Select("Column2 = '" + desc + "'")[0][0]);
                if (before != null) before(cid);
                Harness.Click(f, "btnOk");
            });
            // The answer must be queued before this click, because the click blocks until the
            // modal dialog is closed.
            Harness.Click(m, "btnCategory");
            return cid;
        }

        [Fact]
        public void CategoryListsItsActiveItemsWithQuantities()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                // Besides the active C1, the callback holds 3 of its 10 cans, orders 5 on a
                // purchase order and makes C2 inactive, so only C1 should be listed.
                ChooseCategory(h, m, "Drinks", cid =>
                {
                    int uid = NewItem(h.Db, cid, "C1", "can", 25, 10);
                    var it = new Si2.Item(h.Db);
                    it.SetOnHoldItem(uid, 3, "kept");
                    var po = new DataTable();
                    // NewPO takes an untyped four-column table; the row puts the item id first,
                    // the unit id last and 5 between them.
                    for (int i = 0; i < 4; i++) po.Columns.Add();
                    po.Rows.Add(it.GetItemId(uid), "", 5, uid);
                    new Si2.PurchaseOrder(h.Db).NewPO(2, 1, DateTime.Now, po);
                    it.SetStatus(it.GetItemId(NewItem(h.Db, cid, "C2", "can", 1, 1)), false);
                });
                Assert.Equal("Cat: Drinks", Harness.Find<Button>(m, "btnCategory").Text);
                Assert.Equal(1, Harness.Find<DataGridView>(m, "grdItems").RowCount);
                // Available is expected as 10 counted minus 3 held = 7, with the 5 ordered shown
                // beside it.
                Assert.Equal(new object[] { "C1 name can", "C1", "25.00", 10.0, 7.0, 3.0, 5.0, 1 }, Row(m, 0));
                h.Verify();
            }
        }

        [Fact]
        public void NewItemFromVendorItemListShowsInItsCategory()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Soaps");
                // The four answers are queued in the order the windows open: the purchase order,
                // then from it the vendor list and the vendor item list, and from that the new
                // item form.
                h.On<FormPurchaseOrder>(f => { Harness.Click(f, "btnVendor"); Harness.Click(f, "btnItem"); f.Close(); });
                h.On<FormVendorList>(f => Harness.Key(f, "grdVendors", Keys.Enter));
                // Enter on the still empty list chooses nothing.
                h.On<FormVendorItemList>(f => { Harness.Key(f, "grdItems", Keys.Enter); Harness.Click(f, "btnNew"); f.Close(); });
                h.On<FormItem>(f =>
                {
                    Harness.SetText(f, "txtCode", "S1");
                    Harness.SetText(f, "txtName", "Soap");
                    // Index 0 picks the first category offered; the test then expects the new item
                    // in the chosen Soaps list.
                    Harness.Find<ComboBox>(f, "cboCategory").SelectedIndex = 0;
                    Harness.SetText(f, "txtUnit", "bar");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuPurchaseOrder");
                // The main list names a row by item name and unit, so Soap in bar reads Soap bar.
                Assert.Equal("Soap bar", Row(m, 0)[0]);
                h.Verify();
            }
        }

        [Fact]
        public void DetailsSetsPriceAndCount()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                object[] hist = null;
                // F1 starts with price 0 and no count, so the first history row should run from 0
                // pack to 40 pack.
                ChooseCategory(h, m, "Food", cid => NewItem(h.Db, cid, "F1", "pack", 0, 0));
                h.On<FormItemDetails>(f =>
                {
                    Harness.SetText(f, "txtPurchase", "5");
                    // Typed without separators; the main grid is expected to show it formatted as
                    // 1,250.00.
                    Harness.SetText(f, "txtSelling", "1250");
                    Harness.Click(f, "btnSetPrice");
                    Harness.SetText(f, "txtCount", "40");
                    Harness.SetText(f, "txtReason", "stock take");
                    Harness.Click(f, "btnSetQty");
                    DataGridView g = Harness.Find<DataGridView>(f, "grdHistory");
                    // The history is captured before the invalid count below, which must leave the
                    // count at 40 without any message box, since an unqueued modal would be
                    // cancelled and recorded as a failure for Verify.
                    hist = new[] { g[1, 0].Value, g[2, 0].Value, g[3, 0].Value, g[4, 0].Value };
                    Harness.SetText(f, "txtCount", "abc");
                    Harness.SetText(f, "txtReason", "typo");
                    Harness.Click(f, "btnSetQty");
                    f.Close();
                });
                Harness.Click(m, "btnDetails");
                Assert.Equal(new object[] { "0 pack", "40 pack", "admin", "stock take" }, hist);
                Assert.Equal(new object[] { "1,250.00", 40.0 }, new[] { Row(m, 0)[2], Row(m, 0)[3] });
                h.Verify();
            }
        }

        [Fact]
        public void HoldItemLowersAvailableAndReleaseRestoresIt()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Toys", cid => NewItem(h.Db, cid, "T1", "piece", 3, 10));
                // Each click of btnOnHold opens a new FormReserve, so each needs its own queued
                // answer.
                h.On<FormReserve>(f =>
                {
                    Harness.SetText(f, "txtQty", "2");
                    Harness.SetText(f, "txtReason", "for Ann");
                    Harness.Click(f, "btnHold");
                    f.Close();
                });
                Harness.Click(m, "btnOnHold");
                // Holding 2 of 10 moves them from available to held.
                Assert.Equal(new object[] { 8.0, 2.0 }, new[] { Row(m, 0)[4], Row(m, 0)[5] });
                object held = null;
                h.On<FormReserve>(f =>
                {
                    held = Harness.Find<DataGridView>(f, "grdHeld")[0, 0].Value;
                    Harness.Click(f, "btnRelease");
                    f.Close();
                });
                Harness.Click(m, "btnOnHold");
                // The held list names the item by code and then name.
                Assert.Equal("T1 T1 name", held);
                Assert.Equal(new object[] { 10.0, 0.0 }, new[] { Row(m, 0)[4], Row(m, 0)[5] });
                h.Verify();
            }
        }

        [Fact]
        public void ConversionShowsQuantityInShownUnitAndInUnitConverter()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Pens", cid => NewItem(h.Db, cid, "P1", "piece", 1, 24));
                h.On<FormConversions>(f =>
                {
                    Harness.SetText(f, "txtUnit", "box");
                    Harness.Click(f, "btnAdd");
                    // btnConversion opens FormUnitConverter, answered by the next queued action,
                    // which sets 1 box to 12 pieces before base is chosen here.
                    Harness.Click(f, "btnConversion");
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdUnits"), 0);
                    Harness.Click(f, "btnBase");
                    f.Close();
                });
                h.On<FormUnitConverter>(f =>
                {
                    Harness.Find<ComboBox>(f, "cboFrom").SelectedItem = "box";
                    Harness.SetText(f, "txtEqual", "12");
                    Harness.Find<ComboBox>(f, "cboTo").SelectedItem = "piece";
                    Harness.Click(f, "btnSave");
                });
                Harness.Click(m, "btnConversions");
                // With 24 pieces counted and box now the shown unit, the quantity reads 24 / 12 =
                // 2.0.
                Assert.Equal(new object[] { "P1 name box", 2.0 }, new[] { Row(m, 0)[0], Row(m, 0)[3] });
                object[] conv = null;
                h.On<FormUnitConversion>(f =>
                {
                    Harness.Click(f, "btnGet");
                    DataGridView g = Harness.Find<DataGridView>(f, "grdUnits");
                    conv = new[] { g[0, 0].Value, g[1, 0].Value };
                    f.Close();
                });
                // The conversion form's Get button opens the short item list, and Enter there
                // takes the current, only item.
                h.On<FormItemListShort>(f => Harness.Key(f, "grdItems", Keys.Enter));
                Harness.ClickMenu(m, "mnuUnitConversion");
                Assert.Equal(new object[] { "1 box", "12 pieces" }, conv);
                h.Verify();
            }
        }

        [Fact]
        public void SalesPerItemCountsPiecesSoldInBoxes()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                var it = new Si2.Item(h.Db);
                // Pieces are the item's first unit, box is added as its largest unit with 12
                // pieces to a box, and one sale is then stored in pieces.
                int piece = NewItem(h.Db, 1, "B1", "piece", 2, 0);
                int itemId = it.GetItemId(piece);
                it.ItemUnit(itemId, "box");
                int box = it.GetUnitId("box", itemId);
                it.SetMaxUnit(itemId, box);
                it.SetConversion(itemId, box, piece, 12, false);
                var items = new DataTable();
                for (int i = 0; i < 8; i++) items.Columns.Add();
                // One untyped eight-column sale row, with the item id first and the piece unit id
                // in the seventh column.
                items.Rows.Add(itemId, 2, 12, 24, 0, 24, piece, 1);
                new Si2.Transaction(h.Db).NewTransaction(2, 1, 24, DateTime.Now, items, 0, 1, 0, "");
                string sold = null;
                h.On<FormReportPerItem>(f =>
                {
                    Harness.Click(f, "btnGet");
                    sold = Harness.Find<Label>(f, "lblSold").Text;
                    f.Close();
                });
                h.On<FormItemListShort>(p => Harness.Key(p, "grdItems", Keys.Enter));
                Harness.ClickMenu(m, "mnuSalesPerItem");
                // The report is expected to give the pieces sold in boxes, here 1 box.
                Assert.Equal("Number of Units Sold: 1 box(s)", sold);
                h.Verify();
            }
        }

        [Fact]
        public void InventoryListActivateTakesItemOffMainList()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                int uid = 0;
                ChooseCategory(h, m, "Tools", cid => uid = NewItem(h.Db, cid, "H1", "piece", 9, 1));
                Assert.Equal(1, Harness.Find<DataGridView>(m, "grdItems").RowCount);
                object active = null;
                h.On<FormItemList>(f =>
                {
                    // Activate toggles the only listed item, so column 2 of the setup list should
                    // read No and the main list should drop the now inactive row.
                    Harness.Click(f, "btnActivate");
                    active = Harness.Find<DataGridView>(f, "grdItems")[2, 0].Value;
                    f.Close();
                });
                Harness.ClickMenu(m, "mnuInventorySetup");
                Assert.Equal("No", active);
                Assert.Equal(0, Harness.Find<DataGridView>(m, "grdItems").RowCount);
                h.Verify();
            }
        }

        [Fact]
        public void CategoryEditRenamesAndEscapeChoosesNothing()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Fruit", cid => NewItem(h.Db, cid, "A1", "kilo", 4, 1));
                h.On<FormCategory>(f =>
                {
                    Harness.SetText(f, "txtDescription", "Fresh Fruit");
                    // btnEdit renames the current category in the database; Escape then closes the
                    // dialog without choosing, so the main window keeps its old caption and its
                    // one row.
                    Harness.Click(f, "btnEdit");
                    Harness.Key(f, "grdCategories", Keys.Escape);
                });
                Harness.Click(m, "btnCategory");
                // Rows[0][1] is the description of the only category.
                Assert.Equal("Fresh Fruit", new Si2.Item(h.Db).CategoryLoad(0).Rows[0][1]);
                Assert.Equal("Cat: Fruit", Harness.Find<Button>(m, "btnCategory").Text);
                Assert.Equal(1, Harness.Find<DataGridView>(m, "grdItems").RowCount);
                h.Verify();
            }
        }

        [Fact]
        public void CountInAnotherUnitNeedsConversionAndIsKeptInLargestUnit()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                var it = new Si2.Item(h.Db);
                int piece = 0;
                ChooseCategory(h, m, "Nails", cid => piece = NewItem(h.Db, cid, "N1", "piece", 1, 0));
                int itemId = it.GetItemId(piece);
                it.ItemUnit(itemId, "box");
                h.On<FormItemDetails>(f =>
                {
                    // This first set is in box before any box conversion exists, so it is expected
                    // to be refused with a message box captioned with the item name.
                    Harness.Find<ComboBox>(f, "cboCountUnit").SelectedItem = "box";
                    Harness.SetText(f, "txtCount", "2");
                    Harness.SetText(f, "txtReason", "count");
                    Harness.Click(f, "btnSetQty");
                    // The conversion is stored while the dialog is still open, so the second set
                    // of 2 boxes can become 2 x 12 = 24 pieces.
                    it.SetConversion(itemId, it.GetUnitId("box", itemId), piece, 12, false);
                    Harness.Click(f, "btnSetQty");
                    f.Close();
                });
                // Queued after FormItemDetails, because the message box opens from inside that
                // dialog.
                h.OnMessage("N1 name");
                Harness.Click(m, "btnDetails");
                // Only the successful count is recorded, as a single inventory row.
                Assert.Equal(1, it.LoadSetInventory(itemId).Rows.Count);
                Assert.Equal(24.0, Row(m, 0)[3]);
                h.On<FormConversions>(f =>
                {
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdUnits"), 1);   // the list shows piece
                    Harness.Click(f, "btnBase");
                    Harness.SelectRow(Harness.Find<DataGridView>(f, "grdUnits"), 0);   // box becomes the largest unit
                    Harness.Click(f, "btnMax");
                    f.Close();
                });
                Harness.Click(m, "btnConversions");
                Assert.Equal(new object[] { "N1 name piece", 24.0 }, new[] { Row(m, 0)[0], Row(m, 0)[3] });
                h.Verify();
            }
        }

        [Fact]
        public void UnitNameUsedByTheItemIsRefused()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Rope", cid => NewItem(h.Db, cid, "R1", "meter", 1, 0));
                h.On<FormConversions>(f =>
                {
                    // meter is already the item's unit, so this add should be refused; roll is
                    // then added, and renaming to roll, now taken, should be refused too.
                    Harness.SetText(f, "txtUnit", "meter");
                    Harness.Click(f, "btnAdd");
                    Harness.SetText(f, "txtUnit", "roll");
                    Harness.Click(f, "btnAdd");
                    Harness.SetText(f, "txtUnit", "roll");
                    Harness.Click(f, "btnRename");
                    f.Close();
                });
                // One queued answer per refusal; both message boxes carry the same caption.
                h.OnMessage("Stock Inventory 2");
                h.OnMessage("Stock Inventory 2");
                Harness.Click(m, "btnConversions");
                // The stored units read back must still be meter then roll, so neither refused
                // step changed them.
                DataTable units = new Si2.Item(h.Db).LoadUnits(1);
                Assert.Equal(new object[] { "meter", "roll" }, new[] { units.Rows[0][2], units.Rows[1][2] });
                h.Verify();
            }
        }
    }
}
