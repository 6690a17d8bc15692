using System;
using System.Data;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class InventoryTests
    {
        /// <summary>An item of vendor 1 in category cat with one unit, priced and counted; returns the unit id.</summary>
        private static int NewItem(Si2.Datasource db, int cat, string code, string unit, double price, double count)
        {
            var it = new Si2.Item(db);
            it.NewItem(1, code, code + " name", cat);
            int itemId = Convert.ToInt32(it.GetItemListShort(0).Select("Column2 = '" + code + "'")[0][0]);
            it.ItemUnit(itemId, unit);
            int uid = it.GetUnitId(unit, itemId);
            it.SetPrice(itemId, price / 2, uid, price, 2, false);
            if (count > 0) it.SetQuantity(2, itemId, 0, count, "count", uid, uid, count);
            return uid;
        }

        private static object[] Row(FormMain3 m, int row)
        {
            DataGridView g = Harness.Find<DataGridView>(m, "grdItems");
            var r = new object[8];
            for (int i = 0; i < 8; i++) r[i] = g[i, row].Value;
            return r;
        }

        /// <summary>Makes category desc through the Category button and chooses it; returns its id.</summary>
        private static int ChooseCategory(Harness h, FormMain3 m, string desc, Action<int> before = null)
        {
            int cid = 0;
            h.On<FormCategory>(f =>
            {
                Harness.SetText(f, "txtDescription", desc);
                Harness.Click(f, "btnNew");
                cid = Convert.ToInt32(new Si2.Item(h.Db).CategoryLoad(0).Select("Column2 = '" + desc + "'")[0][0]);
                if (before != null) before(cid);
                Harness.Click(f, "btnOk");
            });
            Harness.Click(m, "btnCategory");
            return cid;
        }

        [Fact]
        public void CategoryListsItsActiveItemsWithQuantities()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                ChooseCategory(h, m, "Drinks", cid =>
                {
                    int uid = NewItem(h.Db, cid, "C1", "can", 25, 10);
                    var it = new Si2.Item(h.Db);
                    it.SetOnHoldItem(uid, 3, "kept");
                    var po = new DataTable();
                    for (int i = 0; i < 4; i++) po.Columns.Add();
                    po.Rows.Add(it.GetItemId(uid), "", 5, uid);
                    new Si2.PurchaseOrder(h.Db).NewPO(2, 1, DateTime.Now, po);
                    it.SetStatus(it.GetItemId(NewItem(h.Db, cid, "C2", "can", 1, 1)), false);
                });
                Assert.Equal("Cat: Drinks", Harness.Find<Button>(m, "btnCategory").Text);
                Assert.Equal(1, Harness.Find<DataGridView>(m, "grdItems").RowCount);
                Assert.Equal(new object[] { "C1 name can", "C1", "25.00", 10.0, 7.0, 3.0, 5.0, 1 }, Row(m, 0));
                h.Verify();
            }
        }
    }
}
