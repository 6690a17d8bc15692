/*
 * Calls the Si2 library classes directly against a Harness database, with no form involved, and
 * checks both what they return and what they leave in the tables. Each test opens its own Harness
 * and relies on the rows it starts with, such as one vendor and invoice prefix 1. Each test then
 * builds its data through the same library calls, so every check depends on the calls before it
 * having run. Lines supplies the sale-line table that NewTransaction takes, and only the Utility
 * test needs no database.
 */
using System;
using System.Data;
using System.Globalization;
using System.Threading;
using Xunit;

namespace UiTests
{
    /// <summary>The Si2 calls that no screen makes, each class where it holds a rule.</summary>
    public class LibraryTests
    {
        // One sale line: 0 itemId, 1 price, 2 qty, 3 total, 4 discount, 5 net, 6 unitId, 7 cost.
        private static DataTable Lines(params double[] nets)
        {
            var t = new DataTable();
            for (int i = 0; i < 8; i++) t.Columns.Add();
            // Columns.Add() with no arguments makes string columns, so each cell is kept as text.
            // Each net becomes one line with item 1, quantity 1, unit 1, no discount and zero
            // cost, and with price, total and net all equal to it; Lines(300, 200) gives two lines
            // that sum to 500.
            foreach (double net in nets) t.Rows.Add(1, net, 1, net, 0, net, 1, 0);
            return t;
        }

        [Fact]
        public void VendorNewVendorInsertsThenUpdates()
        {
            using (var h = new Harness())
            {
                var db = h.Db;
                // Vendor takes the database by ref, and a property such as h.Db cannot be passed
                // by ref, so it goes through the local db.
                var vendor = new Si2.Vendor(ref db);
                Assert.True(vendor.NewVendor("V002", "Joe's", "555", 0));
                DataTable v = vendor.GetVendors();
                // Two rows after one insert means the database already held a vendor; the test
                // takes row 0 as the one just added.
                Assert.Equal(2, v.Rows.Count);
                int id = Convert.ToInt32(v.Rows[0][0]);
                Assert.Equal("Joe's", vendor.GetVendorName(id));

                // Passing an existing id as the last argument edits that vendor in place: code,
                // name and info all change, and the count stays 2.
                vendor.NewVendor("V003", "Ann's", "777", id);
                Assert.Equal("V003", vendor.GetVendorCode(id));
                Assert.Equal("Ann's", vendor.GetVendorName(id));
                Assert.Equal("777", vendor.GetVendorInfo(id).Rows[0][3]);
                Assert.Equal(2, vendor.GetVendors().Rows.Count);
            }
        }

        [Fact]
        public void CompanyStoreDayAndInvoicePrefixLookUps()
        {
            using (var h = new Harness())
            {
                var company = new Si2.Company(h.Db);
                // A second CloseStore on a day already closed returns false, and the StoreActivity
                // row keeps isOpen as the text False with a close time filled in.
                Assert.True(company.OpenStore());
                Assert.True(company.CloseStore());
                Assert.False(company.CloseStore());
                DataTable day = h.Db.GetData("SELECT isOpen, closeTime FROM StoreActivity");
                Assert.Equal("False", day.Rows[0][0]);
                Assert.NotEqual("", day.Rows[0][1]);

                // Without a current numbering the first prefix is still set.
                h.Db.ExecSQL("UPDATE InvoiceNumber SET isCurrent= false;");
                // ResetInvoice makes AB, with id 2 and start 50, the current prefix; offering AB
                // again is refused, and its start stays 50.
                Assert.True(company.ResetInvoice(2, "AB", 50));
                Assert.Equal("AB", new Si2.Transaction(h.Db).InvoicePrefix());
                Assert.False(company.ResetInvoice(2, "AB", 60));
                Assert.Equal(2, company.GetInvoicePrefixId("AB"));
                Assert.Equal(0, company.GetInvoicePrefixId("ZZ"));
                // With true, the argument is read as a whole invoice number: a leading prefix and
                // space gives that prefix's id and text, and a bare number falls back to id 1 with
                // an empty prefix.
                Assert.Equal(new[] { "2", "AB" }, company.GetInvoicePrefixId("AB 00012", true));
                Assert.Equal(new[] { "1", "" }, company.GetInvoicePrefixId("00012", true));
                Assert.Equal("AB", company.GetInvoicePrefix(2));
                Assert.Equal(50, company.StartingInvoice("AB"));
                Assert.Equal(0, company.StartingInvoice("ZZ"));

                new Si2.Transaction(h.Db).NewTransaction(2, 1, 10, DateTime.Now, Lines(10), 2, 1, 0, "");
                Assert.Equal(1, company.InvoiceNumberCount("AB"));
                Assert.Equal(0, company.InvoiceNumberCount(""));
            }
        }

        [Fact]
        public void DeliveriesKeepTheirOwnLinesAndFractionsUnderADecimalCommaCulture()
        {
            using (var h = new Harness())
            {
                var delivery = new Si2.Delivery(h.Db);
                CultureInfo culture = Thread.CurrentThread.CurrentCulture;
                // de-DE writes 2.5 as 2,5, so the saves run under it and the asserts check that
                // quantities, costs and the rate still reach the tables with a decimal point.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                bool[] saved;
                // The calls run inside try so that finally always restores the thread's culture,
                // and the results are kept in saved so the asserts run afterwards.
                try
                {
                    // Two deliveries of order 1: the second one's line is its own.
                    saved = new[] {
                        delivery.NewDelivery(2, 1, new[] { 1 }, new[] { 2.5 }, new[] { 1 }, new[] { 1.25 }, ""),
                        delivery.NewDelivery(2, 1, new[] { 2 }, new[] { 1.0 }, new[] { 2 }, new[] { 3.0 }, ""),
                        new Si2.Tax(h.Db).NewTax("VAT", 12.5, 0, true) };
                }
                finally { Thread.CurrentThread.CurrentCulture = culture; }
                Assert.Equal(new[] { true, true, true }, saved);
                DataTable lines = h.Db.GetData("SELECT deliveryId, qty, cost FROM DeliveryItem ORDER BY id");
                Assert.Equal(new object[] { "1", "2.5", "1.25" }, lines.Rows[0].ItemArray);
                // The second delivery's line carries delivery id 2 rather than joining the first,
                // and whole values are stored without a fraction: 1.0 as 1 and 3.0 as 3.
                Assert.Equal(new object[] { "2", "1", "3" }, lines.Rows[1].ItemArray);
                Assert.Equal("12.5", new Si2.Tax(h.Db).LoadTax(0, true).Rows[0][2]);
            }
        }

        [Fact]
        public void TransactionHeldCreditExchangedAndReturned()
        {
            using (var h = new Harness())
            {
                var trx = new Si2.Transaction(h.Db);
                trx.NewTransaction(2, 1, 500, DateTime.Now, Lines(300, 200), 1, 1, 0, "");
                trx.NewTransaction(2, 3, 0, DateTime.Now, Lines(80), 1, 2, 0, "");

                Assert.Equal(0, trx.LoadOnHoldTrx().Rows.Count);
                Assert.True(trx.SetHoldTrx(2, false));
                Assert.Equal("2", trx.LoadOnHoldTrx().Rows[0][0]);
                trx.SetHoldTrx(2, true);
                Assert.Equal(0, trx.LoadOnHoldTrx().Rows.Count);

                Assert.False(trx.IsCredit(1));
                Assert.True(trx.IsCredit(2));
                Assert.False(trx.IsCredit(9));

                Assert.Equal(200, trx.ExchangedSales(1, 500));

                // Exchanging sale 2 (a credit sale) moves its credit to the new sale 3.
                trx.NewTransaction(2, 3, 0, DateTime.Now, Lines(90), 1, 3, 2, "");
                // ReturnedInvoice of the new sale gives the sale it replaced, and of the replaced
                // sale gives 0; the customer credit row has moved to transaction 3.
                Assert.Equal(2, trx.ReturnedInvoice(3));
                Assert.Equal(0, trx.ReturnedInvoice(2));
                Assert.Equal("3", h.Db.GetData("SELECT transactionId FROM CustCredit").Rows[0][0]);
            }
        }

        [Fact]
        public void ItemBaseUnitGridQuantityDamageAndResetValues()
        {
            using (var h = new Harness())
            {
                var item = new Si2.Item(h.Db);
                item.NewItem(1, "C1", "Nails", 0);
                foreach (string unit in new[] { "box", "pack", "piece", "bag" }) item.ItemUnit(1, unit);
                // Units take ids in the order added: box 1, pack 2, piece 3, bag 4. Box to pack is
                // 10 and pack to piece is 12, so box to piece chains to 10 × 12 = 120, which gives
                // the 1/120 below; bag has no conversion and gives 0.
                item.SetConversion(1, 1, 2, 10, false);
                item.SetConversion(1, 2, 3, 12, false);

                Assert.Equal(1, item.GetBaseUnitId(1));
                item.SetBaseUnit(1, 2);
                Assert.Equal(2, item.GetBaseUnitId(1));
                Assert.Equal(0, item.GetBaseUnitId(9));

                Assert.Equal(10, item.ConvertToItemGridQty(2, 1));
                Assert.Equal(1.0 / 120, item.ConvertToItemGridQty(1, 3), 10);
                Assert.Equal(0, item.ConvertToItemGridQty(1, 4));

                Assert.True(item.SetDamage(3, 4.5));
                DataTable d = h.Db.GetData("SELECT damageSetDate, damageQty FROM ItemUnit WHERE id=3");
                Assert.Equal(DateTime.Today.ToShortDateString(), d.Rows[0][0]);
                Assert.Equal("4.5", d.Rows[0][1]);

                Assert.Equal(0, item.GetResetValues(1).Rows.Count);
                item.SetQuantity(2, 1, 0, 24, "count", 3, 1, 0.2);
                DataTable r = item.GetResetValues(1);
                Assert.Equal(new object[] { "1", "0.2", "1" }, r.Rows[0].ItemArray);
            }
        }

        [Fact]
        public void UtilityFormatsAndParsesOddInput()
        {
            var u = new Si2.Utility();
            // Comma groups thousands with commas and rounds to two places, so -123456.789 becomes
            // -123,456.79; text that is not a number throws FormatException.
            Assert.Equal("1,234,567.50", u.Comma("1234567.5"));
            Assert.Equal("123,456.00", u.Comma("123456"));
            Assert.Equal("-123,456.79", u.Comma("-123456.789"));
            Assert.Equal("0.00", u.Comma("0"));
            Assert.Throws<FormatException>(() => u.Comma("abc"));

            Assert.Equal("1, 234.50", u.Comma2("1234.5"));
            Assert.Equal("123, 456.00", u.Comma2("123456"));
            Assert.Equal("-1, 234.00", u.Comma2("-1234"));
            Assert.Equal("-123.00", u.Comma2("-123"));
            Assert.Equal("12.00", u.Comma2("12"));

            Assert.Equal("1234.50", u.Uncomma("1, 234.50"));
            Assert.Equal(1234.5, u.ToDouble("1, 234.5"));
            Assert.Equal(1234.5, u.ToDouble(u.Comma2("1234.5")));
            Assert.Equal(0, u.ToDouble("abc"));
            Assert.Equal(0, u.ToDouble(""));
            Assert.Equal(0, u.ToDouble(null));
            Assert.Equal(0, u.ToDouble("1.2.3"));
        }
    }
}
