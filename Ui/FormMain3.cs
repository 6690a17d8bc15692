/*
 * Main inventory window. On load it starts a one-second clock thread, connects to the database,
 * builds the Si2 objects on one shared Datasource and restores an open login. Choosing a category
 * fills grdItems, and the quantity columns are then derived in a fixed order: ListOfItems writes
 * QOH, ComputeOnHold fills On Hold, ComputeAvailable subtracts On Hold and On Order from QOH, and
 * ComputeOnOrder fills On Order. RefreshGrid repeats this sequence after dialogs that can move
 * stock. Most handlers open a modal dialog only when empId is nonzero, and some also require
 * person.IsAdmin. Reprints run CustomerSavedInvoice to fill reprintTbl and reprintPayment before
 * ReprintTransaction reads them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Ui
{
    public partial class FormMain3 : Form
    {
        // delegate/event-handle created
        private delegate void TickerDelegate(string s);
        /// <summary>
        /// Background clock thread created by StartClock; OnClosing aborts it only when the close
        /// is allowed to proceed.
        /// </summary>
        private Thread th;
        /// <summary>
        /// Assigned in FormMain_Load before StartClock, so Display never invokes a null delegate.
        /// </summary>
        private TickerDelegate tickerDelegate;

        // objects
        private Si2.Datasource datasource;
        /// <summary>
        /// These four are created in FormMain_Load only after the connection check passes, and all
        /// of them share the datasource field built by IsConnected.
        /// </summary>
        private Si2.Item item;
        private Si2.Person person;
        private Si2.Transaction transaction;
        private Si2.PurchaseOrder purchaseOrder;
        private Si2.Utility u = new Si2.Utility();
        private Si2.Encryption101 enc = new Si2.Encryption101();

        /// <summary>
        /// Logged-in employee id. 0 means nobody is logged in. Nearly every handler refuses to open
        /// its dialog while it is 0, and OnClosing refuses to close while it is nonzero.
        /// </summary>
        private int empId = 0;
        /// <summary>
        /// Given seven unnamed columns on load, but CustomerSavedInvoice replaces the whole table
        /// with the result of LoadInvoiceItems.
        /// </summary>
        private System.Data.DataTable trxItems = new System.Data.DataTable();
        /// <summary>
        /// Two columns: an invoice item's column 0 and its quantity. CustomerSavedInvoice appends
        /// one row per invoice item and writes into rows by index from 0.
        /// </summary>
        private System.Data.DataTable returnedItem = new System.Data.DataTable();
        /// <summary>
        /// Category picked through btnCategory. While it is 0, ListOfItems and RefreshGrid do
        /// nothing.
        /// </summary>
        private int catId = 0;
        /// <summary>
        /// Invoice lines rebuilt by CustomerSavedInvoice and read by TotalSales and
        /// ReprintTransaction; columns 0 to 6 hold name, name plus unit, price, quantity, gross,
        /// discount and net.
        /// </summary>
        private System.Data.DataTable reprintTbl = new System.Data.DataTable();
        /// <summary>
        /// Keeps its "Payment: " prefix; ReprintTransaction drops the first 8 characters and parses
        /// the rest, so "Payment: 1,200.00" yields " 1,200.00".
        /// </summary>
        private string reprintPayment = "Payment: ";
        /// <summary>
        /// Connection string that FormMain_Load sets and IsConnected reads.
        /// </summary>
        private string ds = string.Empty;


        public FormMain3()
        {
            // Builds the controls and wires their events, including Load to FormMain_Load; no
            // database work happens until Load fires.
            InitializeComponent();
        }

        /// <summary>
        /// Replaces the datasource field with a new instance on each call; the objects created
        /// afterwards in FormMain_Load bind to that instance.
        /// </summary>
        private Boolean IsConnected() 
        {
            datasource = new Si2.Datasource(ds);

            return datasource.IsConnected;
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Must be assigned before IsConnected, which passes ds to the Datasource constructor.
            ds = "Data Source =.\\MsWinX64b.db; Version = 3;";
            // delegate created
            tickerDelegate = new TickerDelegate(SetTicker);

            // The clock starts before the connection check, so the thread exists even on the
            // failure path, where OnClosing aborts it.
            StartClock();

            if (!IsConnected()) 
            {
                System.Windows.Forms.MessageBox.Show("Sorry, unable to connect to the database.", "Stock Inventory 2");

                // Closing from Load goes through OnClosing with empId still 0, which aborts the
                // clock thread and closes the datasource.
                this.Close();
                return;
            }

            this.Focus();

            // All four objects must exist before Startup, which calls into person.
            item = new Si2.Item(datasource);
            transaction = new Si2.Transaction(datasource);
            purchaseOrder = new Si2.PurchaseOrder(datasource);
            person = new Si2.Person(datasource);

            Startup();

            // trxItems is given seven unnamed columns here.
            for (int i = 0; i < 7; ++i)
            {
                trxItems.Columns.Add();
            };

            // returnedItem needs its two columns before CustomerSavedInvoice adds rows to it.
            returnedItem.Columns.Add();
            returnedItem.Columns.Add();

            // Focusing the grid routes F1 and F8 key presses to grdItems_KeyUp from the start.
            grdItems.Select();
        }

        private void Startup()
        {
            // load company name
            Si2.Company company = new Si2.Company(datasource);
            // Index 0 is shown as the company name and index 1 as the address; ReprintTransaction
            // reads further entries, up to index 8.
            string[] companyDetails = company.CompanyDetails();
            lblCompanyHeader.Text = u.UiString(companyDetails[0]);
            lblAddress.Text = u.UiString(companyDetails[1]);
            company = null;
            lblDate.Text = System.DateTime.Today.ToLongDateString();

            // check if logged in
            int empLoginId = person.HasLoggedin();
            // A positive result restores the open session. In the LoggedIn table, column 1 is the
            // person id and column 2 is the login time; column 6 of the person row is the
            // displayed user name.
            if (empLoginId > 0)
            {
                System.Data.DataTable logs = person.LoggedIn();
                if (logs.Rows.Count > 0)
                {
                    System.Data.DataTable t;
                    t = person.GetPerson(Convert.ToInt32(logs.Rows[0][1]));
                    if(t.Rows.Count > 0)
                    {
                        lblUser.Text = "User: " + Convert.ToString(t.Rows[0][6]);
                        lblLoggedin.Text = "Logged in: " + Convert.ToDateTime(logs.Rows[0][2]).ToLongTimeString();
                        // empId is set only when the person row exists; without that row the menu
                        // text can still switch to "Log out" while empId stays 0.
                        empId = Convert.ToInt32(logs.Rows[0][1]); 
                    }
                }

                if(person.HasLoggedin() > 0)
                {
                    mnuLoginUser.Text = "Log out (F8)";
                }
            }
        }

        // delegate/event handled
        private void SetTicker(string s)
        {
            // Runs on the UI thread because Display reaches it through Control.Invoke.
            lblTime.Text = s;
        }

        // get time
        private string CurrentTime()
        {
            return System.DateTime.Now.ToLongTimeString();
        }

        // display time
        private void Display()
        {
            // Invoke blocks until the UI thread has updated lblTime, then the loop sleeps one
            // second. The loop has no exit; it ends when the thread is aborted or the process
            // ends.
            while (true)
            {
                lblTime.Invoke(this.tickerDelegate, new object[] { CurrentTime() });
                System.Threading.Thread.Sleep(1000);
            }
        }

        // start thread clock here
        private void StartClock()
        {
            th = new System.Threading.Thread(new ThreadStart(Display));
            // As a background thread, it does not keep the process alive once the forms are gone.
            th.IsBackground = true;
            th.Start();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Any close attempt, including mnuExit when the user declines to log out, is cancelled
            // while empId is nonzero.
            if(empId > 0)
            {
                System.Windows.Forms.MessageBox.Show("You need to log out before closing the store.", "Stock Inventory 2");
                e.Cancel = true;
            }
            else
            {
                // Reached only when no user is logged in, so the clock stops and the database
                // closes only on a real shutdown.
                th.Abort();
                datasource.CloseDatabase();
            }
        }

        /// <summary>
        /// Resets form state only. Callers run person.Logout first when a database session is open;
        /// after a failed login it is called without one.
        /// </summary>
        private void LogOut()
        {
            lblUser.Text = "User: Logged out";
            lblLoggedin.Text = "Logged in: 00:00:00";
            empId = 0;
            mnuLoginUser.Text = "Log in (F8)";
            // catId is kept, so a later RefreshGrid repopulates the same category.
            grdItems.Rows.Clear();
        }

        /// <summary>
        /// Reads item code from list column 1, description from column 2 and unit ids from columns
        /// 3 and 4; column 4 wins when positive. For example, [3]=5 with [4]=0 gives unit 5, and
        /// [3]=5 with [4]=9 gives unit 9.
        /// </summary>
        private void ListOfItems(int catId)
        {
            if (catId == 0) return;

            // Clearing happens after the catId check, so a call with 0 leaves the current rows in
            // place.
            grdItems.Rows.Clear();
            
            DataTable list = item.GetItemListMain(catId);
            // An empty category leaves the grid cleared and skips all further work.
            if (list.Rows.Count == 0) return;

            int unitId = 0;
            for (int i = 0; i < list.Rows.Count; ++i)
            {
                // The grid was just cleared, so new row i lines up with list row i, which the
                // grdItems[col, i] writes depend on.
                grdItems.Rows.Add();

                if(Convert.ToInt32(list.Rows[i][4]) > 0)
                    unitId = Convert.ToInt32(list.Rows[i][4]);
                else
                    unitId = Convert.ToInt32(list.Rows[i][3]);

                grdItems[0, i].Value = u.UiString(Convert.ToString(list.Rows[i][2])) + 
                    " " + item.GetUnitName(unitId);
                
                grdItems[1, i].Value = u.UiString(Convert.ToString(list.Rows[i][1]));
                grdItems[2, i].Value = u.Comma(item.GetItemPrice(unitId).ToString());
                // The unit id goes into hidden column 7; ComputeOnHold, ComputeOnOrder and the
                // Details, Hold and Conversion buttons read the row's item through it.
                grdItems[7, i].Value = unitId;
                // ComputeQoh returns a string, which is parsed back and rounded to five decimals
                // for the QOH column.
                grdItems[3, i].Value = Math.Round(Convert.ToDouble(ComputeQoh(unitId)),5);  
            }
        }

        private void mnuLoginUser_Click(object sender, EventArgs e)
        {
            // Whether this logs in or out depends on the database session from HasLoggedin, not on
            // empId.
            int empLoginId = person.HasLoggedin();
            if (empLoginId > 0) 
            {
                DialogResult dlgr2 = System.Windows.Forms.MessageBox.Show("Do you want to log out?", "Log out",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);

                if (dlgr2 == DialogResult.Yes)
                {
                    person.Logout(empLoginId);
                    System.Windows.Forms.MessageBox.Show("You are now logged out. Have a nice day.", "Stock Inventory 2");
                    LogOut();
                }
            }
            else 
            {
                // The labels and menu text are set as if login succeeded; when f.empId is 0
                // (cancelled or failed), LogOut then resets them.
                FormLogin f = new FormLogin(datasource);
                f.ShowDialog();
                empId = f.empId;
                lblUser.Text = "User: " + f.nickname;
                lblLoggedin.Text = "Logged in: " + System.DateTime.Now.ToLongTimeString();
                mnuLoginUser.Text = "Log out (F8)";
                if (f.empId == 0) LogOut();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuPurchaseOrder_Click(object sender, EventArgs e)
        {
            // The common gate: with no logged-in user, a message is shown and nothing opens.
            if (empId == 0) 
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else 
            {
                FormPurchaseOrder f = new FormPurchaseOrder(datasource);
                f.empId = empId;
                f.ShowDialog();
                f.Dispose();
                // Refreshed because a new purchase order can change the On Order column.
                RefreshGrid();

                grdItems.Select();
            }
        }

        private void mnuDelivery_Click(object sender, EventArgs e)
        {
            if (empId == 0) 
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else 
            {
                FormDelivery f = new FormDelivery(datasource);
                f.empId = empId;
                f.ShowDialog();

                // newEntry is read before Dispose; the grid is refreshed only when a delivery was
                // saved.
                bool isNew = f.newEntry;
                f.Dispose();
                if (isNew)
                {
                    RefreshGrid();
                }

                grdItems.Select();
            }
        }

        private void mnuEmployeeSales_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                var f = new FormReportSales(datasource);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuCompany_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                // A non-admin returns silently, with no message.
                bool isAdmin = person.IsAdmin(empId);
                if (!isAdmin) return;
                var f = new FormCompany(datasource);
                f.userId = empId;
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuReportStocksTransfer_Click(object sender, EventArgs e)
        {
            if (empId == 0)
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else
            {
                // Unlike most handlers, focus is not returned to the grid afterwards.
                var f = new FormReportStocksTransfer(datasource);
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void mnuReportTransaction_Click(object sender, EventArgs e)
        {
            if (empId == 0)
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else
            {
                var f = new FormReportInvoices(datasource);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuSalesPerItem_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                var f = new FormReportPerItem(datasource);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuSalesPerUser_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                var f = new FormReportSales(datasource);
                // The per-user and per-customer handlers differ here only in the suffix they
                // append to f.Text.
                f.Text = f.Text + " Sales Per User Report";
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuSalesPerCustomer_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else {
                var f = new FormReportSales(datasource);
                f.Text = f.Text + " Sales Per Customer Report";
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuPurchaseItem_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                var f = new FormReportPurchases(datasource);
                f.Text = f.Text + " By Item Report";
                // Strips the "User: " prefix that Startup, login and LogOut all keep on lblUser;
                // "User: admin" yields "admin".
                f.preparedBy = lblUser.Text.Substring("User: ".Length);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuPurchaseVendor_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                var f = new FormReportPurchases(datasource);
                f.Text = f.Text + " By Vendor Report";
                f.preparedBy = lblUser.Text.Substring("User: ".Length);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void RefreshGrid() 
        {
            // Runs the four grid steps in the same order as btnCategory_Click; with no category
            // chosen it does nothing.
            if (catId > 0)
            {
                ListOfItems(catId);
                ComputeOnHold();
                ComputeAvailable();
                ComputeOnOrder();
            }
        }

        private void mnuUnitConversion_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else
            {
                // Refreshed afterwards because a changed conversion factor alters every converted
                // quantity in the grid.
                var f = new FormUnitConversion(datasource);
                f.ShowDialog();
                f.Dispose();
                RefreshGrid();

                grdItems.Select();
            }
        }

        // calculation data on grid

        private string ComputeQoh(int unitId)
        {
            DataTable s = null;
            double dQty = 0; double accuDelivery = 0;
            double retrievedQty = 0; int retrievedQtyU = 0;
            double dec = 0.00; int itemId = 0;

            // The QohSet row gives the count date in column 0, its unit in column 1 and the
            // quantity in column 2. Deliveries and sales are counted only from that date on.
            itemId = item.GetItemId(unitId);
            s = item.QohSet(itemId);
            // An item with no QOH baseline shows 0, and no deliveries or sales are counted for it.
            if (s.Rows.Count == 0) return "0";

            retrievedQtyU = Convert.ToInt32(s.Rows[0][1]);
            DateTime qohSetDate = Convert.ToDateTime(s.Rows[0][0]);
            retrievedQty = Convert.ToDouble(s.Rows[0][2]);

            // convert qty when unit is differ
            if (!(unitId == retrievedQtyU) & retrievedQty > 0)
                retrievedQty = QtyConversion(retrievedQty, retrievedQtyU, unitId);

            // The baseline is converted to the grid's unit only when positive, since a zero
            // quantity converts to zero anyway.
            s = null;

            // SOLD QTY
            dQty = TotalSold(retrievedQtyU, itemId, qohSetDate, unitId);
            
            // DELIVERY QTY
            accuDelivery = TotalDelivery(retrievedQtyU, itemId, qohSetDate, unitId);
            
            // A returned or exchanged sale is already left out of the sold quantity: adding
            // its items back (TotalReturnedInventory) would count them twice.
            accuDelivery = ComputeQuantity(dQty, unitId, retrievedQtyU, accuDelivery, itemId, dec, retrievedQty);

            return accuDelivery.ToString();
        }

        private double ComputeQuantity(double totalSold, int uid,
            int maxUid, double totalQoh, int itemId, double totalReturned, double qoh)
        {
            // Result is delivered plus baseline minus sold plus returned, rounded to five places.
            // For example, 5 delivered, 10 on the baseline, 3 sold and 0 returned gives 12.
            totalQoh = (totalQoh + qoh) - totalSold + totalReturned;
            totalQoh = System.Math.Round(totalQoh,5);

            return totalQoh;
        }

        /// <summary>
        /// Sums every delivery since qohSetDate in the grid unit uid; rows in another unit are
        /// converted through QtyConversion.
        /// </summary>
        private double TotalDelivery(int maxUnit, int itemId, DateTime qohSetDate, int uid)
        {
            double accuDelivery = 0;
            double dec = 0;
            double deliveryTqty = 0;

            double unitConv = 0;
            DataTable c = null;
            int deliverUid = 0;
            c = item.GetDeliveries(itemId, qohSetDate);
            if (c.Rows.Count > 0)
            {
                for (int i = 0; i < c.Rows.Count; ++i)
                {
                    deliverUid = Convert.ToInt32(c.Rows[i][1]);
                    deliveryTqty = Convert.ToDouble(c.Rows[i][0]);
                    if (uid == deliverUid)
                    {
                        // dec is reset to 0 after every row, so this branch adds exactly that
                        // row's quantity.
                        dec = deliveryTqty + dec;
                        accuDelivery = accuDelivery + dec;
                    }
                    else
                    {
                        // A missing conversion returns 0 after showing its message, so that
                        // delivery row adds nothing.
                        unitConv = QtyConversion(deliveryTqty, deliverUid, uid);
                        accuDelivery = accuDelivery + unitConv;
                    }
                    unitConv = 0;
                    dec = 0;
                }
            }

            return accuDelivery;
        }

        /// <summary>
        /// Same accumulation as TotalDelivery, over the released (sold) quantities that
        /// ReleasedInventory returns since qohSetDate.
        /// </summary>
        private double TotalSold(int maxUnit, int itemId, DateTime qohSetDate, int uid)
        {
            DataTable d = null;
            int releasedUid = 0;
            double unitConv = 0;
            double retAmount = 0;
            double dec = 0;
            double totalSold = 0;

            d = transaction.ReleasedInventory(itemId, qohSetDate);
            if (d.Rows.Count > 0)
            {
                for (int i = 0; i < d.Rows.Count; ++i)
                {
                    releasedUid = Convert.ToInt32(d.Rows[i][1]);
                    retAmount = Convert.ToDouble(d.Rows[i][0]);
                    if (uid == releasedUid)
                    {
                        dec = retAmount + dec;
                        totalSold = totalSold + dec;
                    }
                    else
                    {
                        // As in TotalDelivery, an unconvertible row shows a message and adds 0.
                        unitConv = QtyConversion(retAmount, releasedUid, uid);
                        totalSold = totalSold + unitConv;
                    }
                    unitConv = 0;
                    dec = 0;
                }
            }

            return totalSold;
        }

        /// <summary>
        /// Same accumulation pattern over ReturnedInventory rows since qohSetDate, converting to
        /// uid where units differ.
        /// </summary>
        private double TotalReturnedInventory(int maxUnit, int itemId, DateTime qohSetDate, int uid)
        {
            double totalReturned = 0;
            DataTable d = null;
            int returnUid = 0;
            double retDel = 0;
            double dec = 0;
            double retAmount = 0;
            d = transaction.ReturnedInventory(itemId, qohSetDate);
            if (d.Rows.Count > 0)
            {
                for (int i = 0; i < d.Rows.Count; ++i)
                {
                    returnUid = Convert.ToInt32(d.Rows[i][1]);
                    retAmount = Convert.ToDouble(d.Rows[i][0]);
                    if (uid == returnUid)
                    {
                        dec = retAmount + dec;
                        totalReturned = totalReturned + dec;
                    }
                    else
                    {
                        retDel = QtyConversion(retAmount, returnUid, uid);
                        totalReturned = totalReturned + retDel;
                    }
                    retDel = 0;
                    dec = 0;
                }
            }

            return totalReturned;
        }

        private void ComputeAvailable()
        {
            double origQty, inTransit, ret;
            double accuAllOk = 0;
            for (int i = 0; i < grdItems.Rows.Count; i++)
            {
                origQty = Convert.ToDouble(grdItems[3, i].Value);
                inTransit = Convert.ToDouble(grdItems[5, i].Value);
                ret = Convert.ToDouble(grdItems[6, i].Value);
                accuAllOk = origQty - (inTransit + ret);
                grdItems[4, i].Value = Math.Round(accuAllOk,5);
            }
        }

        /// <summary>
        /// Adds each hold row, converted to the grid unit, onto the current On Hold cell. New rows
        /// start empty (read as 0), so two holds of 1 and 2 boxes on a box row give 3.
        /// </summary>
        private void ComputeOnHold()
        {
            int reservedUid = 0;
            int itemId = 0;
            int unitId = 0;
            double qty = 0;
            double dec = 0;
            double accuAllOk = 0;
            DataTable l = null;
            for (int i = 0; i < grdItems.Rows.Count; i++)
            {
                unitId = Convert.ToInt32(grdItems[7, i].Value);
                itemId = item.GetItemId(unitId);
                l = item.LoadOnHoldItems(itemId);
                if (l.Rows.Count > 0)
                {
                    for (int j = 0; j < l.Rows.Count; ++j)
                    {
                        reservedUid = Convert.ToInt32(l.Rows[j][1]);
                        qty = Convert.ToDouble(l.Rows[j][0]);
                        if (unitId == reservedUid)
                        {
                            dec = qty + dec;
                            grdItems[5, i].Value = Math.Round(Convert.ToDouble(grdItems[5, i].Value) + dec,5);
                        }
                        else
                        {
                            accuAllOk = QtyConversion(qty, reservedUid, unitId);
                            grdItems[5, i].Value = Math.Round(Convert.ToDouble(grdItems[5, i].Value) + accuAllOk,5);
                        }
                        accuAllOk = 0;
                        dec = 0;
                    }
                }
                else
                {
                    // With no holds, the cell keeps its current value, rounded; that is 0 for a
                    // new row, since dec is 0 at this point.
                    grdItems[5, i].Value = Math.Round(Convert.ToDouble(grdItems[5, i].Value) - dec,5);
                }
            }
        }

        /// <summary>
        /// Same scheme as ComputeOnHold over purchaseOrder.OnOrder rows, writing into column 6. An
        /// item with no open orders gets 0.
        /// </summary>
        private void ComputeOnOrder()
        {
            int purchaseUid = 0;
            int itemId = 0;
            int unitId = 0;
            double qty = 0;
            double dec = 0;
            double accuAllOk = 0;
            DataTable l;
            for (int i = 0; i < grdItems.Rows.Count; i++)
            {
                itemId = item.GetItemId(Convert.ToInt32(grdItems[7, i].Value));
                unitId = 0;
                l = purchaseOrder.OnOrder(itemId);
                if (l.Rows.Count > 0)
                {
                    unitId = Convert.ToInt32(grdItems[7, i].Value);
                    for (int j = 0; j < l.Rows.Count; ++j)
                    {
                        purchaseUid = Convert.ToInt32(l.Rows[j][1]);
                        qty = Convert.ToDouble(l.Rows[j][0]);
                        if (unitId == purchaseUid)
                        {
                            dec = qty + dec;
                            // Each matching row is rounded and added to the running cell value, so
                            // orders of 4 and 6 in the row unit give 10.
                            grdItems[6, i].Value = Math.Round(dec,5) + Convert.ToDouble(grdItems[6, i].Value);
                        }
                        else
                        {
                            accuAllOk = QtyConversion(qty, purchaseUid, unitId);
                            grdItems[6, i].Value = Math.Round(accuAllOk,5) + Convert.ToDouble(grdItems[6, i].Value);
                        }
                        accuAllOk = 0;
                        dec = 0;
                    }
                }
                else grdItems[6, i].Value = Math.Round(dec,3);
                dec = 0;
            }
        }

        /// <summary>
        /// Multiplies qty by the factor from GetConversion(item, from unit, to unit), taking the
        /// item from the grid unit. For example, 2 of a unit with factor 12 to the grid unit gives
        /// 24.
        /// </summary>
        private double QtyConversion(double qty, int unitId, int grdUid)
        {
            double accuAllOk = 0;
            int itemId = item.GetItemId(grdUid);
            accuAllOk = item.GetConversion(itemId, unitId, grdUid);
            // A zero factor means no conversion is defined. The user is asked to create one, and 0
            // is returned, so the row contributes nothing.
            if (accuAllOk == 0)
            {
                string fromUnit = string.Empty;
                string toUnit = string.Empty;
                string itemName = string.Empty;
                fromUnit = item.GetUnitName(unitId);
                toUnit = item.GetUnitName(grdUid);
                itemName = item.GetItemName(itemId);
                MessageBox.Show("Please create a " + fromUnit + " to " + toUnit + " conversion. Or in reverse.", itemName);
            }
            else
            {
                accuAllOk = accuAllOk * qty;
            }
            return accuAllOk;
        }

        private void mnuUserTimekeeping_Click(object sender, EventArgs e)
        {
            if (empId == 0)
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else
            {
                var f = new FormReportEmployee(datasource);
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        /// <summary>
        /// Has no login gate; the designer hides this menu item.
        /// </summary>
        private void mnuInventory_Click(object sender, EventArgs e)
        {
            FormItemList f = new FormItemList(datasource);
            f.btnActivate.Visible = false;
            f.isReport = true;
            f.ShowDialog();
            f.Dispose();

            grdItems.Select();
        }

        /// <summary>
        /// Opens the sales dialog; trxId 0 means nothing was saved. isPrint decides between
        /// reprinting the invoice and continuing it in FormCheckout2 with oldTrxId.
        /// </summary>
        private void mnuSales_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else
            {
                FormSalesTransaction f1 = new FormSalesTransaction(datasource);
                f1.empId = empId;
                f1.ShowDialog();

                // get the saved transaction Id
                int trxId = f1.trxId;
                f1.Dispose();
                if (trxId == 0) return;

                // select from printing or adding
                Boolean isPrint = f1.isPrint;
                if (isPrint)
                {
                    // CustomerSavedInvoice must run first because ReprintTransaction reads the
                    // reprintTbl and reprintPayment it fills.
                    string customer = CustomerSavedInvoice(trxId, true);
                    System.Drawing.Printing.PrintDocument prntDocument 
                        = new System.Drawing.Printing.PrintDocument();
                    ReprintTransaction(trxId, customer, 0);

                    grdItems.Select();
                }
                else
                {
                    FormCheckout2 f2 = new FormCheckout2(datasource);
                    f2.empId = empId;
                    f2.oldTrxId = trxId;
                    f2.ShowDialog();
                    f2.Dispose();
                    RefreshGrid();

                    grdItems.Select();
                }

            }
        }

        /// <summary>
        /// Builds a four-column print table from reprintTbl: name with unit, "quantity @ price",
        /// gross, and discount. The company fields go to comp (indexes 0–5) and labl (indexes 6–8).
        /// </summary>
        private void ReprintTransaction(int trxId, string customer, int newTrxId)
        {
            // records
            DataTable t = new DataTable();

            for (int i = 0; i < 4; ++i) t.Columns.Add();

            for (int i = 0; i < reprintTbl.Rows.Count; ++i)
            {
                t.Rows.Add();
                t.Rows[i][0] = Convert.ToString(reprintTbl.Rows[i][0]) + " " + Convert.ToString(reprintTbl.Rows[i][1]);
                t.Rows[i][1] = Convert.ToString(reprintTbl.Rows[i][3]) + " @ " + Convert.ToString(reprintTbl.Rows[i][2]);
                t.Rows[i][2] = reprintTbl.Rows[i][4];

                // The discount cell keeps the saved value only when it parses above 0; otherwise
                // it is 0.
                if(u.ToDouble(reprintTbl.Rows[i][5]) > 0)
                {
                    t.Rows[i][3] = reprintTbl.Rows[i][5];
                }
                else
                    t.Rows[i][3] = 0;
            }

            Si2.Company company = new Si2.Company(datasource);
            string[] cm = company.CompanyDetails();
            string[] comp = { u.UiString(cm[0]), u.UiString(cm[1]), u.UiString(cm[2]), 
                u.UiString(cm[3]), u.UiString(cm[4]), u.UiString(cm[5]) };
            string refInv = trxId.ToString();
            company = null;
            string[] labl = { cm[6], cm[7], cm[8] };
            string refInv2 = string.Empty;
            // refInv2 is the id this transaction refers to, printed as a second reference.
            refInv2 = transaction.GetReferredId(trxId).ToString();

            string trxDate = transaction.GetTransactionDate(trxId);

            // apended info when it is for return/exchange
            if(newTrxId > 0)
                refInv = refInv + " (Ret/Exc Ref. " + Convert.ToString(newTrxId) + ")";

            FormPrintPage f5 = new FormPrintPage(comp, refInv, trxDate, t, 
                u.ToDouble(reprintPayment.Substring(8)), labl, refInv2, customer);
            f5.ShowDialog();
            f5.Dispose();
        }

        /// <summary>
        /// Returns the customer's nickname, or an empty string when the invoice is missing or (when
        /// not reprinting) already changed. As side effects it rebuilds reprintTbl, appends to
        /// returnedItem and sets reprintPayment.
        /// </summary>
        private string CustomerSavedInvoice(int trxId, Boolean isReprinting)
        {
            string refInv = string.Empty;
            string customer = string.Empty;
            string change = string.Empty;
            string customerName = string.Empty;
            int personId = 0;

            // Reset first, so an early return leaves an empty table and ReprintTransaction prints
            // no lines.
            reprintTbl = new DataTable();

            DataTable ld = transaction.LoadInvoice(trxId);
            if (ld.Rows.Count == 0) return refInv;

            // Invoice row: column 0 is the customer person id, column 1 the payment and column 2
            // the reference.
            reprintPayment = "Payment: " + u.Comma(Convert.ToString(ld.Rows[0][1]));
            change = "Change: 0.00";
            refInv = Convert.ToString(ld.Rows[0][2]);
            personId = Convert.ToInt32(ld.Rows[0][0]);
            customerName = person.GetNickname(personId);

            trxItems = transaction.LoadInvoiceItems(trxId);
            if (trxItems.Rows.Count == 0) return customerName;

            if (trxItems.Rows.Count > 0)
            {
                // Only the first item's column 6 is checked; a positive value blocks the call
                // unless it is a reprint, and both callers here pass true.
                if (Convert.ToInt32(trxItems.Rows[0][6]) > 0 & !isReprinting )
                {
                    MessageBox.Show("This transaction has already been changed.", "Stock Inventory 2 ");
                    return string.Empty;
                }

                System.Data.DataTable q = new DataTable();
                for (int i = 0; i < 8; ++i) reprintTbl.Columns.Add();

                for (int i = 0; i < trxItems.Rows.Count; ++i)
                {
                    reprintTbl.Rows.Add();
                    returnedItem.Rows.Add();

                    // Reads row 0 of the saved item data: columns 0 and 1 are name parts and
                    // column 3 is the unit id.
                    q = item.GetItemSavedData(Convert.ToInt32(trxItems.Rows[i][0]));

                    reprintTbl.Rows[i][0] = q.Rows[0][0];
                    reprintTbl.Rows[i][1] = q.Rows[0][1] + " " + 
                        item.GetUnitName(Convert.ToInt32(q.Rows[0][3]), true);
                    reprintTbl.Rows[i][2] = u.Comma(Convert.ToString(trxItems.Rows[i][1]));
                    reprintTbl.Rows[i][3] = trxItems.Rows[i][2];
                    reprintTbl.Rows[i][4] = u.Comma(Convert.ToString(trxItems.Rows[i][3]));
                    reprintTbl.Rows[i][5] = u.Comma(Convert.ToString(trxItems.Rows[i][4]));
                    reprintTbl.Rows[i][6] = u.Comma(Convert.ToString(trxItems.Rows[i][5]));

                    returnedItem.Rows[i][0] = trxItems.Rows[i][0];
                    returnedItem.Rows[i][1] = trxItems.Rows[i][2];
                }

                string[] saleAmount = TotalSales(reprintTbl);

                if (isReprinting)
                {
                    // A reprint uses the stored payment: paid 500 with a net total of 430.50 gives
                    // change 69.50.
                    double tmp = transaction.LoadTransactionPayment(trxId);
                    double payment2 = tmp - Convert.ToDouble(u.Uncomma(saleAmount[2]));

                    reprintPayment = "Payment: " + u.Comma(tmp.ToString());
                    change = "Change: " + u.Comma(payment2.ToString());
                }
                else reprintPayment = "Payment: " + saleAmount[2];
            }

            return customerName;
        }

        /// <summary>
        /// Sums columns 4, 5 and 6 and returns "Gross Sales: …", "Discount: …", and the net total
        /// as a bare comma-formatted number, which callers parse or prefix themselves.
        /// </summary>
        private string[] TotalSales(DataTable t)
        {
            string[] total = new string[3];

            double grossSale = 0;
            double discount = 0;
            double currentPayment = 0;
            string grossSaleD = string.Empty;
            string discountD = string.Empty;
            string currentPayD = string.Empty;

            for (int i = 0; i < t.Rows.Count; ++i)
            {
                grossSale = grossSale + u.ToDouble(t.Rows[i][4]);
                discount = discount + Convert.ToDouble(t.Rows[i][5]);
                currentPayment = currentPayment + u.ToDouble(t.Rows[i][6]);
            }

            grossSaleD = "Gross Sales: " + u.Comma(grossSale.ToString());
            discountD = "Discount: " + u.Comma(discount.ToString());
            currentPayD = u.Comma(currentPayment.ToString());

            total[0] = grossSaleD;
            total[1] = discountD;
            total[2] = currentPayD;

            return total;
        }

        private void mnuInventorySetup_Click(object sender, EventArgs e)
        {
            if (empId == 0) 
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else 
            {
                // Setup dialogs such as this one open only for admins; non-admins return silently.
                bool isAdmin = person.IsAdmin(empId);
                if (!isAdmin) return;

                FormItemList f = new FormItemList(datasource);
                f.empId = empId;
                f.ShowDialog();
                f.Dispose();

                RefreshGrid();
            }
        }

        private void mnuUsers_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                bool isAdmin = person.IsAdmin(empId);
                if (!isAdmin) return;

                FormListPeople f = new FormListPeople(datasource);
                f.Text = "User";
                f.btnEdit.Visible = true;
                f.btnNew.Visible = true;
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuTax_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                bool isAdmin = person.IsAdmin(empId);
                if (!isAdmin) return;

                FormTaxRate f = new FormTaxRate(datasource);
                f.isPercent = true;
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void mnuExtraCharge_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                bool isAdmin = person.IsAdmin(empId);
                if (!isAdmin) return;

                // The same FormTaxRate serves taxes and extra charges; isPercent false selects the
                // extra-charge mode.
                FormTaxRate f = new FormTaxRate(datasource);
                f.isPercent = false;
                f.ShowDialog();
                f.Dispose();

                grdItems.Select();
            }
        }

        private void btnOnHold_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                FormReserve f = new FormReserve(datasource);
                // With an empty grid, FormReserve opens without an item preselected.
                if (grdItems.Rows.Count > 0)
                {
                    int itemId = item.GetItemId(Convert.ToInt32(grdItems[7, grdItems.CurrentRow.Index].Value));
                    f.itemId = itemId;
                }

                f.ShowDialog();
                f.Dispose();
                RefreshGrid();
            }
        }
        
        private void label3_Click(object sender, EventArgs e)
        {
            // Opens without a login check.
            FormMe f = new FormMe();
            f.ShowDialog();
            f.Dispose();
        }

        private void btnCategory_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                FormCategory f = new FormCategory(datasource);
                f.ShowDialog();

                // catId takes the dialog's result even when it is 0; the old rows then stay
                // visible, while RefreshGrid and ListOfItems do nothing.
                catId = f.cid;
                f.Dispose();
                if (catId > 0)
                {
                    string catName = Convert.ToString(item.CategoryLoad(catId).Rows[0][1]);
                    // The label holds at most 9 name characters, so "Beverages and Drinks" becomes
                    // "Cat: Beverages".
                    if (catName.Length > 9)
                        btnCategory.Text = "Cat: " + catName.Substring(0, 9);
                    else
                        btnCategory.Text = "Cat: " + catName;
                    ListOfItems(catId);
                    ComputeOnHold();
                    ComputeAvailable();
                    ComputeOnOrder();
                }
            }
        }

        private void btnCheckout_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                FormCheckout2 f = new FormCheckout2(datasource);
                f.empId = empId;
                f.ShowDialog();
                f.Dispose();

                RefreshGrid();

                grdItems.Select();
            }
        }

        private void grdItems_KeyUp(object sender, KeyEventArgs e)
        {
            // These six identical KeyUp handlers make F1 open checkout and F8 toggle login from
            // whichever control has focus. They pass null sender and args, which the called
            // handlers never read.
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void btnConversions_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void btnOnHold_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void BtnDetails_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void btnCategory_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void btnCheckout_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1) btnCheckout_Click(null, null);
            if (e.KeyCode == Keys.F8) mnuLoginUser_Click(null, null);
        }

        private void systemAdminToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Runs when the Setup menu itself is clicked; with empId 0 the admin check is made for
            // id 0, and only admins get the grid refocused.
            bool isAdmin = person.IsAdmin(empId);
            if (!isAdmin) return;
            
            grdItems.Select();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            // After the logout prompt, Close still runs; OnClosing cancels it when the user chose
            // to stay logged in.
            int empLoginId = person.HasLoggedin();
            if (empLoginId > 0)
            {
                DialogResult dlgr2 = System.Windows.Forms.MessageBox.Show("Do you want to log out?", "Log out",
                    System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                    System.Windows.Forms.MessageBoxDefaultButton.Button2);

                if (dlgr2 == DialogResult.Yes)
                {
                    person.Logout(empLoginId);
                    System.Windows.Forms.MessageBox.Show("You are now logged out. Have a nice day.", "Stock Inventory 2");
                    LogOut();
                }
            }
            this.Close();
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            // No login gate here. The item comes from the current row's hidden unit id, and id 0
            // is reported as not available.
            if (grdItems.RowCount == 0) return;

            int itemId = item.GetItemId(Convert.ToInt32(grdItems[7, grdItems.CurrentRow.Index].Value));

            if (itemId == 0)
            {
                MessageBox.Show("This item is not yet available.", "Stock Inventory 2",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            FormItemDetails f = new FormItemDetails(datasource);
            f.empId = empId;
            f.itemId = itemId;
            f.ShowDialog();
            f.Dispose();

            RefreshGrid();
        }

        private void btnConversions_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                grdItems.Select();
                if (grdItems.Rows.Count == 0)   return;
                int maxUnitId = Convert.ToInt32(grdItems[7, grdItems.CurrentRow.Index].Value);
                int itemId = item.GetItemId(maxUnitId);

                FormConversions f = new FormConversions(datasource);
                f.itemId = itemId;
                f.ShowDialog();

                bool changed = f.unitChanged;
                f.Dispose();
                // After a unit change the grid is rebuilt here, and RefreshGrid then rebuilds it
                // again whenever a category is chosen.
                if (changed) 
                {
                    ListOfItems(catId);
                    ComputeOnHold();
                    ComputeAvailable();
                    ComputeOnOrder();
                }

                RefreshGrid();
            }
        }

        private void mnuCashOnHand_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                FormSalesOfTheDay f = new FormSalesOfTheDay(datasource);
                // The dialog receives the user's admin flag instead of being blocked for
                // non-admins.
                f.isAdmin = person.IsAdmin(empId);
                f.ShowDialog();
                f.Dispose();
            }
        }

        private void mnuCustPayment_Click(object sender, EventArgs e)
        {
            if (empId == 0) {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2"); 
            }
            else {
                FormCustomer f = new FormCustomer(datasource);
                f.StartPosition = FormStartPosition.CenterScreen;
                f.ShowDialog();

                int custId = f.selectedCustomerId;
                f.Dispose();
                // 0 means no customer was picked; id 1 is the default customer, which has no
                // credit record to pay against.
                if (custId == 0) return;

                if (custId == 1) {
                    MessageBox.Show("Default customer has no credit record.", " Stock Inventory 2");
                }
                else {
                    FormCustPayment f2 = new FormCustPayment(datasource);
                    f2.empId = empId;
                    f2.custId = custId;
                    f2.ShowDialog();
                    f2.Dispose();
                }
            }
        }

        private void mnuOpenClose_Click(object sender, EventArgs e)
        {
        }

        private void mnuTransfer_Click(object sender, EventArgs e)
        {
            if (empId == 0) 
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else 
            {
                // A transfer moves stock, so the grid is refreshed afterwards.
                FormStocksTransfer f = new FormStocksTransfer(datasource);
                f.empId = empId;
                f.ShowDialog();
                f.Dispose();
                RefreshGrid();
            }
        }

        private void mnuSalesReturnExchange_Click(object sender, EventArgs e)
        {
            if (empId == 0)
            {
                MessageBox.Show("This transaction needs a logged in user.", "Stock Inventory 2");
            }
            else
            {
                FormReturnExchange f = new FormReturnExchange(datasource);
                f.empId = empId;
                f.ShowDialog();

                // get the saved transaction Id
                int trxId = f.trxId;
                // trxId is the original sale and newTrxId the return/exchange; the reprint shows
                // both references.
                int newTrxId = f.newTrxId;
                f.Dispose();
                if (trxId == 0) return;

                string customer = CustomerSavedInvoice(trxId, true);
                System.Drawing.Printing.PrintDocument prntDocument
                    = new System.Drawing.Printing.PrintDocument();

                ReprintTransaction(trxId, customer, newTrxId);

                grdItems.Select();
            }
        }
    }
}
