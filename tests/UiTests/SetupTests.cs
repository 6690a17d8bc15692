/*
 * Drives setup screens opened from the main form: the company's invoice prefix, the about box
 * behind the maker label, the tax rate and the extra charge lists. Handlers are queued before the
 * click that opens their forms and are taken in the order those forms open. In the tax tests, the
 * clicks on btnNew and btnEdit inside the FormTaxRate handler are therefore answered by the
 * FormTax handlers queued after it. Results are then checked through the Si2 classes on the same
 * database.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Ui;
using Xunit;

namespace UiTests
{
    public class SetupTests
    {
        [Fact]
        public void CompanyNewPrefixBecomesCurrentAndUsedOneIsRefused()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                h.On<FormCompany>(f =>
                {
                    // A fresh database starts invoices at 1 and shows the sample store's details.
                    Assert.Equal("1", Harness.Find<Label>(f, "lblStart").Text);
                    Assert.Contains("Sample Store", Harness.Find<Label>(f, "lblDetails").Text);
                    Harness.SetText(f, "txtPrefix", "A");
                    Harness.SetText(f, "txtStart", "100");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuCompany");
                var company = new Si2.Company(h.Db);
                // Saving a new prefix makes it the current prefix, with its chosen start.
                Assert.Equal("A", new Si2.Transaction(h.Db).InvoicePrefix());
                Assert.Equal(100, company.StartingInvoice("A"));

                h.On<FormCompany>(f =>
                {
                    Assert.Equal("A", Harness.Find<Label>(f, "lblPrefix").Text);
                    Assert.Equal("100", Harness.Find<Label>(f, "lblStart").Text);
                    // Reusing prefix A, even with another start, is refused with a message and
                    // leaves the form open, so the test closes it by hand and the start stays 100.
                    Harness.SetText(f, "txtPrefix", "A");
                    Harness.SetText(f, "txtStart", "5");
                    Harness.Click(f, "btnSave");
                    Assert.True(f.Visible);
                    f.Close();
                });
                h.OnMessage("Stock Inventory 2");
                Harness.ClickMenu(m, "mnuCompany");
                Assert.Equal(100, company.StartingInvoice("A"));
                Assert.Contains("Stock Inventory 2: This invoice prefix was used before.", h.Messages);
                h.Verify();
            }
        }

        [Fact]
        public void MakersLabelOpensAboutBoxAndOkClosesIt()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.Start();
                bool shown = false;
                h.On<FormMe>(f =>
                {
                    shown = true;
                    Assert.Equal("Stock Inventory 2", Harness.Find<Label>(f, "lblTitle").Text);
                    // The about box shows the same maker text as the main form's label3, and its
                    // Ok button hides it.
                    Assert.Equal(Harness.Find<Label>(m, "label3").Text, Harness.Find<Label>(f, "lblMaker").Text);
                    Harness.Click(f, "btnOk");
                    Assert.False(f.Visible);
                });
                // A Label has no PerformClick, so its protected OnClick is invoked by reflection
                // to raise Click.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(Harness.Find<Label>(m, "label3"), new object[] { EventArgs.Empty });
                Assert.True(shown);
                h.Verify();
            }
        }

        [Fact]
        public void TaxIsAddedEditedAndKeptActive()
        {
            using (var h = new Harness())
            {
                FormMain3 m = h.StartAsAdmin();
                h.On<FormTaxRate>(f =>
                {
                    Assert.Equal("Tax", f.Text);
                    Harness.Click(f, "btnNew");
                    DataGridView g = Harness.Find<DataGridView>(f, "grdExtra");
                    // By now the first FormTax handler has saved VAT at 12; btnEdit opens the
                    // second handler, which changes the rate to 10, so the one row is edited
                    // rather than a second one added.
                    Assert.Equal("VAT", g[0, 0].Value);
                    Harness.SelectRow(g, 0);
                    Harness.Click(f, "btnEdit");
                    Assert.Equal("10", Convert.ToString(g[1, 0].Value));
                    // Column 2 is the active flag; ticking it before saving makes VAT the only
                    // active tax.
                    g[2, 0].Value = true;
                    Harness.Click(f, "btnSave");
                });
                h.On<FormTax>(f =>
                {
                    Harness.SetText(f, "txtDescription", "VAT");
                    Harness.SetText(f, "txtRate", "12");
                    Harness.Click(f, "btnSave");
                });
                h.On<FormTax>(f =>
                {
                    Assert.Equal("12", Harness.Find<TextBox>(f, "txtRate").Text);
                    Harness.SetText(f, "txtRate", "10");
                    Harness.Click(f, "btnSave");
                });
                Harness.ClickMenu(m, "mnuTax");
                var active = new Si2.Tax(h.Db).LoadTax(true, true);
                Assert.Equal(1, active.Rows.Count);
                Assert.Equal("VAT", active.Rows[0][0]);
                Assert.Equal("10", active.Rows[0][1]);
                h.Verify();
            }
        }

        [Fact]
        public void ExtraChargeRefusesFourActiveAndEmptyOrZeroEntries()
        {
            using (var h = new Harness())
            {
                var tax = new Si2.Tax(h.Db);
                // Three extra charges at rates 1, 2 and 3; the false argument keeps them out of
                // the tax list, which stays empty.
                for (int i = 1; i <= 3; i++) tax.NewTax("Charge " + i, i, 0, false);
                FormMain3 m = h.StartAsAdmin();
                h.On<FormTaxRate>(f =>
                {
                    Assert.Equal("Extra Charge", f.Text);
                    Harness.Click(f, "btnNew");
                    DataGridView g = Harness.Find<DataGridView>(f, "grdExtra");
                    Assert.Equal(4, g.RowCount);
                    // Ticking all four is refused with the three-active message and the form stays
                    // open; clearing row 0 leaves Charge 2, Charge 3 and Service active.
                    for (int i = 0; i < 4; i++) g[2, i].Value = true;
                    Harness.Click(f, "btnSave");
                    Assert.True(f.Visible);
                    g[2, 0].Value = false;
                    Harness.Click(f, "btnSave");
                });
                h.On<FormTax>(f =>
                {
                    // FormTax saves nothing for a rate with no description or for a rate of 0, and
                    // stays open; it then saves Service at 25 as the fourth charge.
                    Harness.SetText(f, "txtRate", "5");
                    Harness.Click(f, "btnSave");
                    Harness.SetText(f, "txtDescription", "Service");
                    Harness.SetText(f, "txtRate", "0");
                    Harness.Click(f, "btnSave");
                    Assert.True(f.Visible);
                    Harness.SetText(f, "txtRate", "25");
                    Harness.Click(f, "btnSave");
                });
                h.OnMessage("");
                Harness.ClickMenu(m, "mnuExtraCharge");
                Assert.Contains(": Only 3 are allowed active.", h.Messages);
                Assert.Equal(4, tax.LoadTax(0, false).Rows.Count);
                Assert.Equal(0, tax.LoadTax(0, true).Rows.Count);
                var active = tax.LoadTax(true, false);
                Assert.Equal(3, active.Rows.Count);
                Assert.Equal("Service", active.Rows[2][0]);
                h.Verify();
            }
        }
    }
}
