/*
 * A Windows Forms checkout screen that builds a sale in grdOrder, keeps a matching row in trxItems
 * for each line, and passes that table to a payment dialog. FunctionKey routes F1 to F6 to
 * handlers that add an item, set the customer, change a quantity, choose a discount type, toggle a
 * line's discount and pay. Every line edit goes through Compute, which recalculates the row and
 * then has TotalSales rebuild the summary labels, and payment reads the amount due back from
 * lblNetSales. When oldTrxId is set before loading, SavedInvoice fills the grid from a past sale
 * and records its lines in returnedItem, so a return or exchange can be paid even after every line
 * is deleted. The isPaid and isReprint flags are checked at the top of most handlers and decide
 * whether they edit, restart or refuse.
 */
using Si2;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ui {
    /// <summary>
    /// Checkout form. Each grid row has a matching row in trxItems at the same index, and every add
    /// or delete keeps the two lists aligned. Payment reads trxItems, not the grid.
    /// </summary>
    public class FormCheckout2 : Form {
        /// <summary>
        /// The data source passed to each helper object and to most of the dialogs this form opens,
        /// so they all work against the same data.
        /// </summary>
        private Datasource ds;
        private Utility u = new Utility();
        /// <summary>
        /// Used by FillGrid, SavedInvoice and btnF4_Click to look up item rows, unit names and
        /// discount types.
        /// </summary>
        private Item item;
        private Transaction transaction;
        /// <summary>
        /// Supplies the nickname shown on the customer label.
        /// </summary>
        private Person person;
        private Company company;

        /// <summary>
        /// The five function-key buttons are created hidden. FunctionKey calls their Click handlers
        /// directly with null arguments.
        /// </summary>
        private Button btnF4;
        private Button btnF3;
        private Button btnF5;
        private Button btnF1;
        private Button btnF7;
        /// <summary>
        /// Shown by grdOrder_CellMouseClick. Its single item changes its text between apply and
        /// remove for the clicked row.
        /// </summary>
        private ContextMenuStrip mnuDiscount;
        private ToolStripMenuItem mnuApplyDiscount;
        private Label lblTax1;
        private Label label18;
        private Label label20;
        private Label lblTax2;
        private Label lblTax3;
        private Label lblExtra3;
        private Label lblExtra1;
        private Label lblExtra2;
        /// <summary>
        /// Shows the invoice number that NewTransaction reserves.
        /// </summary>
        private Label lblInvoice;
        private Label label21;
        private System.Drawing.Printing.PrintDocument prntDocument;
        private Label label10;
        /// <summary>
        /// Holds only the number that TotalSales writes, with no prefix, because btnF5_Click and
        /// SavedInvoice parse it back as the amount due.
        /// </summary>
        private Label lblNetSales;
        private Label label1;
        private Label label2;
        private Label label22;
        private Panel panel2;
        private Label lblTotalAmount;
        /// <summary>
        /// The text keeps the 8-character "Change: " prefix, which btnF5_Click strips with
        /// Substring(8) before parsing.
        /// </summary>
        private Label lblChange;
        private Label lblDiscount;
        /// <summary>
        /// btnF5_Click compares the whole text with "Payment: 0.00" to detect an unpaid sale, so
        /// the prefix and format written here and in Reset must stay the same.
        /// </summary>
        private Label lblCash;
        private Label lblCustomer;
        private Label lblDiscountType;
        private Label lblOldTrxNum;
        /// <summary>
        /// Visible only in return mode. btnF1_Click reads its Visible property as the return-mode
        /// flag.
        /// </summary>
        private Label label4;
        private Button btnCancel;
        /// <summary>
        /// Columns by index: 0 code (hidden), 1 description, 2 price, 3 qty, 4 gross (hidden,
        /// header "Total"), 5 discount, 6 net, 7 cost (hidden), 8 uid (hidden). All other code
        /// addresses cells by these numbers.
        /// </summary>
        private DataGridView grdOrder;
        private Panel panel1;
        private Label label3;
        private Label label5;
        private Panel panel3;
        private Label label11;
        private Label label6;
        private Label label7;
        private Label label9;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;

        /// <summary>
        /// Passed unchanged to FormPayment. It is internal and nothing in this form sets it, so the
        /// opener assigns it before showing the form.
        /// </summary>
        internal int empId = 0;
        /// <summary>
        /// Starts at 1. NewTransaction sets it back to 1, and GetCustNickname also does so when an
        /// id has no nickname.
        /// </summary>
        private int custId = 1;
        /// <summary>
        /// Columns by index: 0 item id, 1 price, 2 qty, 3 gross, 4 discount, 5 net, 6 uid, 7 cost.
        /// FormCheckout_Load adds them before any row is written.
        /// </summary>
        private DataTable trxItems = new DataTable();
        /// <summary>
        /// The percentage of the discount type last chosen with F4. It stays 0 until one is picked,
        /// and right-click discounting stays off until then.
        /// </summary>
        private double discountValue = 0;
        private int invoiceId = 0;
        /// <summary>
        /// Column 0 holds the id and column 1 the quantity of each line loaded from the sale being
        /// returned. If it is non-empty, payment is allowed even with an empty grid.
        /// </summary>
        private DataTable returnedItem = new DataTable();

        /// <summary>
        /// Above 0 when the form is opened to return or exchange items of a past sale. It is set
        /// before the form loads.
        /// </summary>
        internal int oldTrxId = 0;  // when returning/exchange items

        /// <summary>
        /// Set from the payment dialog's result. Only btnF1_Click clears it, when it starts the
        /// next sale.
        /// </summary>
        private bool isPaid = false;
        /// <summary>
        /// When true, F3 and F4 start a fresh invoice, and F5 and Delete do nothing.
        /// </summary>
        private bool isReprint = false;

        private int invPrefixId = 0;

        /// <summary>
        /// The number from the last NewTransaction. btnF5_Click uses it as the transaction id after
        /// a successful payment.
        /// </summary>
        private int currInvoice = 0;

        /// <summary>
        /// Owns mnuDiscount and is disposed in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The helper objects are created on the given source before InitializeComponent builds the
        /// controls. Nothing touches the controls until the Load event.
        /// </summary>
        public FormCheckout2(Datasource ds) {
            this.ds = ds;
            transaction = new Transaction(this.ds);
            person = new Person(this.ds);
            company = new Company(this.ds);
            item = new Item(this.ds);

            InitializeComponent();
        }

        /// <summary>
        /// Runs once, when the form is first shown, so the opener must set oldTrxId before Show or
        /// ShowDialog.
        /// </summary>
        private void FormCheckout_Load(object sender, EventArgs e) {
            // The columns must exist before FillGrid or btnF5 write to them by index.
            for (int i = 0; i < 8; i++) {
                trxItems.Columns.Add();
            }
            returnedItem.Columns.Add();
            returnedItem.Columns.Add();

            // Reserves a new invoice number. On the return path SavedInvoice calls NewTransaction
            // again after its checks pass.
            NewTransaction();

            // SavedInvoice is called with isReprinting false, so a sale that was already changed
            // is refused and the grid stays empty.
            if (oldTrxId > 0) {
                SavedInvoice(oldTrxId, false);
            }

            // If SavedInvoice refused the sale, label4 still shows and the grid is empty, so the
            // next F1 closes the form.
            if (oldTrxId == 0) {
                label4.Visible = false;
                lblOldTrxNum.Visible = false;
            } else {
                this.Text = "Return / Exchange Transaction";
                lblOldTrxNum.Text = oldTrxId.ToString();
            }
        }

        /// <summary>
        /// Takes the next invoice number and resets the customer to id 1. It leaves the grid and
        /// totals alone, so callers that start over call Reset and clear the grid themselves.
        /// </summary>
        private string NewTransaction() {
            // A separate Transaction object asks for the next invoice number. The number is shown
            // in lblInvoice and kept in currInvoice.
            Transaction trxn = new Transaction(ds);
            int newInvoiceId = trxn.NewInvoice();
            string xInvoiceId = newInvoiceId.ToString();

            company = null;
            // custId is set before GetCustNickname is called, because that method reads it and may
            // change it.
            custId = 1;
            lblCustomer.Text = "F2 - Customer: " + GetCustNickname();

            lblInvoice.Text = xInvoiceId;

            trxn = null;

            currInvoice = Convert.ToInt32(xInvoiceId);

            return xInvoiceId;
        }

        /// <summary>
        /// rowLocation is 1-based and 0 means "not in the grid", so an existing line is only
        /// selected, never duplicated.
        /// </summary>
        private void FillGrid(int uid, int rowLocation) {
            // Subtracting 1 turns the 1-based position back into a grid index. For example,
            // rowLocation 3 selects grid row 2.
            if (rowLocation > 0) {
                grdOrder.CurrentCell = grdOrder[grdOrder.CurrentCell.ColumnIndex, rowLocation - 1];
            } else {
                // GetItemData is looked up by uid. Its row 0 supplies code, name, price, an id
                // passed to GetUnitName, and cost in columns 0 to 4.
                DataTable dt = item.GetItemData(uid);

                grdOrder.Rows.Add();
                grdOrder[0, grdOrder.RowCount - 1].Value = u.UiString(Convert.ToString(dt.Rows[0][0]));
                grdOrder[1, grdOrder.RowCount - 1].Value = u.UiString(Convert.ToString(dt.Rows[0][1])) + " " +
                    item.GetUnitName(Convert.ToInt32(dt.Rows[0][3]), true);
                grdOrder[2, grdOrder.RowCount - 1].Value = u.Comma(Convert.ToString(dt.Rows[0][2]));
                // New lines start at quantity 1 with no discount. Compute below fills in gross and
                // net from the price.
                grdOrder[3, grdOrder.RowCount - 1].Value = 1;
                grdOrder[5, grdOrder.RowCount - 1].Value = "0.00";
                grdOrder[6, grdOrder.RowCount - 1].Value = "0.00";
                grdOrder[7, grdOrder.RowCount - 1].Value = dt.Rows[0][4];
                // Column 8 keeps the uid so that btnF1_Click can find a line already in the grid.
                grdOrder[8, grdOrder.RowCount - 1].Value = uid;

                // This uses the same index as the new grid row, so trxItems stays aligned with
                // grdOrder.
                trxItems.Rows.Add();
                // Only the item id (column 0) and the uid (column 6) are written now. btnF5_Click
                // fills the other columns from the grid just before payment.
                trxItems.Rows[grdOrder.RowCount - 1][0] = item.GetItemId(uid);
                trxItems.Rows[grdOrder.RowCount - 1][6] = uid;

                // Compute runs after the grid and table rows both exist, because it reads cells of
                // the new row and then sums all rows.
                Compute(grdOrder.RowCount - 1);
                grdOrder.CurrentCell = grdOrder[grdOrder.CurrentCell.ColumnIndex, grdOrder.RowCount - 1];
            }
        }

        /// <summary>
        /// Matches on the description text (name plus unit) and returns index + 1, so the first row
        /// gives 1 rather than 0.
        /// </summary>
        private int RowLocation(string newItem) {
            if (grdOrder.RowCount == 0) {
                return 0;
            }

            for (int i = 0; i < grdOrder.RowCount; i++) {
                // String.Compare with no options is case-sensitive, so a description that differs
                // only in letter case counts as a new line.
                if (String.Compare(Convert.ToString(grdOrder[1, i].Value), newItem) == 0) return i + 1;
            }
            return 0;
        }

        // QUANTITY
        private void btnF3_Click(object sender, EventArgs e) {
            // A paid sale cannot be edited. F1 must start a new one first.
            if (isPaid) {
                MessageBox.Show("Payment has been made already.", "Stock Inventory 2");
            } else {
                // Leaving a reprint clears everything and reserves a new invoice before the
                // quantity step continues on the empty grid.
                if (isReprint) {
                    Reset();
                    grdOrder.Rows.Clear();
                    NewTransaction();
                    isReprint = false;
                }

                // With no lines, F3 only moves focus to the grid.
                if (grdOrder.RowCount == 0) {
                    grdOrder.Focus();
                } else {
                    // The discount is stored as an amount, not a percentage. It must be worked out
                    // again from the new gross after a quantity change, or it would stay the old
                    // value.
                    bool discountApplied = false;
                    // The row index is taken before the dialog opens, so the discount is reapplied
                    // to the same row afterwards.
                    int rowIndexNow = grdOrder.CurrentRow.Index;
                    if (Convert.ToDouble(grdOrder[5, rowIndexNow].Value) > 0) discountApplied = true;

                    FormQuantity qty = new FormQuantity();
                    qty.Text = Convert.ToString(grdOrder[1, grdOrder.CurrentRow.Index].Value);
                    qty.quantity = Convert.ToDouble(grdOrder[3, grdOrder.CurrentRow.Index].Value);
                    qty.ShowDialog();
                    // The value is read before Dispose, while the dialog object still holds it.
                    double xVal = qty.quantity;
                    qty.Dispose();

                    // A quantity of 0 or less from the dialog leaves the old quantity unchanged.
                    if (xVal > 0) grdOrder[3, grdOrder.CurrentRow.Index].Value = xVal;
                    // This first Compute refreshes the gross so that ApplyDiscount reads the new
                    // value. Example: qty 2 to 3 at price 12.50 gives gross 37.50, and a 10%
                    // discount is recomputed as 3.75.
                    Compute(grdOrder.CurrentRow.Index);

                    // This uses the current discountValue, which may differ from the percentage
                    // first applied to this row.
                    if (discountApplied) ApplyDiscount(rowIndexNow);

                    // The second Compute brings the net and the totals in line with the
                    // recalculated discount.
                    Compute(grdOrder.CurrentRow.Index);
                    grdOrder.Focus();
                }
            }
        }

        /// <summary>
        /// Clears the data and the labels only. Grid rows are cleared by the caller.
        /// </summary>
        private void Reset() {
            // Clear removes the rows but keeps the columns, so FillGrid can still write by column
            // index.
            trxItems.Clear();
            // Emptying returnedItem also closes the return-only payment path in btnF5_Click.
            returnedItem.Rows.Clear();
            // Reset keeps custId. Only NewTransaction returns the customer to 1.
            lblCustomer.Text = "F2 - Customer: " + GetCustNickname();
            // Only the label goes back to n/a. discountValue keeps the last percentage, so
            // right-click and F6 still use it.
            lblDiscountType.Text = "F4 - Discount Type: n/a";
            lblTotalAmount.Text = "0.00";
            lblDiscount.Text = "0.00";
            lblNetSales.Text = "0.00";
            lblChange.Text = "Change: 0.00";
            lblCash.Text = "Payment: 0.00";
        }

        // DISCOUNT
        private void btnF4_Click(object sender, EventArgs e) {
            // A discount type can only be chosen once the sale has at least one line.
            if (grdOrder.RowCount == 0) return;

            if (isPaid) {
                MessageBox.Show("Payment has been made already.", "Stock Inventory 2");
            } else if (isReprint) {
                Reset();
                grdOrder.Rows.Clear();
                NewTransaction();
                isReprint = false;
            } else {
                FormDiscount discount = new FormDiscount(ds);
                discount.ShowDialog();
                // The choice is read before Dispose, while the dialog object still holds it.
                int discId = discount.selectedDiscount;
                discount.Dispose();

                // 0 means the dialog closed without a choice. The current discount type is then
                // kept.
                if (discId == 0) return;

                // Row 0 of the result gives the name in column 1 and the percentage in column 2.
                // For example, a stored 10 becomes discountValue 10, which is divided by 100
                // wherever it is applied.
                DataTable dscnt = item.GetDiscount(discId);
                // If no row comes back, discountValue and the label keep their previous values.
                if (dscnt.Rows.Count > 0) {
                    lblDiscountType.Text = "F4 - Discount Type: " + Convert.ToString(dscnt.Rows[0][1]) + "(" + Convert.ToString(dscnt.Rows[0][2]) + "%)";
                    // Choosing a type leaves lines that are already discounted as they are. Only
                    // discounts applied after this use the new percentage.
                    discountValue = Convert.ToDouble(dscnt.Rows[0][2]);
                }
                dscnt.Dispose();

                grdOrder.Focus();
            }
        }

        // PAYMENT
        private void btnF5_Click(object sender, EventArgs e) {
            if (isReprint) return;
            // Nothing to pay and nothing returned, so no payment dialog opens. A return-only sale
            // (empty grid, returnedItem rows present) goes through.
            if (lblCash.Text == "Payment: 0.00" & grdOrder.Rows.Count == 0) {
                if (returnedItem.Rows.Count == 0) {
                    grdOrder.Focus();
                    return;
                }
            }

            if (isPaid) {
                MessageBox.Show("Payment has been made already.", "Payment");
            } else {
                if (grdOrder.RowCount > 0) {
                    MessageBox.Show("Zero payment means transaction is saved as credit.\nFor partial payment, go to Transaction and click Customer Payment.", "Stock Inventory 2");
                    // Prepare datatable
                    for (int i = 0; i < grdOrder.RowCount; i++) {
                        trxItems.Rows[i][1] = u.ToDouble(grdOrder[2, i].Value);
                        trxItems.Rows[i][2] = u.ToDouble(grdOrder[3, i].Value);
                        trxItems.Rows[i][3] = u.ToDouble(grdOrder[4, i].Value);
                        trxItems.Rows[i][4] = u.ToDouble(grdOrder[5, i].Value);
                        trxItems.Rows[i][5] = u.ToDouble(grdOrder[6, i].Value);
                        trxItems.Rows[i][7] = u.ToDouble(grdOrder[7, i].Value);
                    }
                }

                FormPayment payment = new FormPayment(ds);
                // In return mode the dialog also gets the old invoice, transaction type 0 and the
                // change currently shown.
                if (oldTrxId > 0) {
                    payment.returnedInv = oldTrxId;
                    // The amount due comes from the label text, not from trxItems, so TotalSales
                    // must have run after the last change.
                    payment.sales = Convert.ToDouble(u.Uncomma(lblNetSales.Text));
                    payment.transactionType = 0;
                    // Drops the 8-character "Change: " prefix to get the number.
                    payment.changeValue = Convert.ToDouble(lblChange.Text.Substring(8));
                } else payment.sales = Convert.ToDouble(u.Uncomma(lblNetSales.Text));
                payment.items = trxItems;
                payment.empId = empId;
                payment.custId = custId;
                payment.prefixId = invPrefixId;

                // A payment already shown on the label is passed on to the dialog. At 0.00 the
                // dialog gets no payment value.
                if (Convert.ToDouble(u.Uncomma(lblCash.Text.Substring(8))) > 0) payment.paymentValue = u.ToDouble(lblCash.Text.Substring(8));

                payment.ShowDialog();
                // If the dialog closes without payment, isPaid stays false and the sale stays
                // editable.
                isPaid = payment.paid;

                if (isPaid) {
                    double newChangeVal = payment.changeValue;
                    double newPaymentVal = payment.paymentValue;
                    int trxId = currInvoice;

                    lblCash.Text = "Payment: " + u.Comma(newPaymentVal.ToString());
                    lblChange.Text = "Change: " + u.Comma(newChangeVal.ToString());

                    string trxDate = transaction.GetTransactionDate(trxId);

                    // A paid return that left no new lines starts a fresh invoice at once.
                    if (grdOrder.Rows.Count == 0 & oldTrxId == 0) {
                        Reset();
                        NewTransaction();
                    }
                    // Clearing returnedItem ends the return-only path checked at the top of this
                    // method.
                    returnedItem.Rows.Clear();
                }
                // The dialog is disposed only after its results have been read.
                payment.Dispose();
            }
        }

        /// <summary>
        /// The chosen customer id is taken as returned. If that id has no nickname, GetCustNickname
        /// puts custId back to 1.
        /// </summary>
        private void btnF7_Click(object sender, EventArgs e) {
            if (isPaid) {
                MessageBox.Show("Payment has been made already.", "Stock Inventory 2");
            } else {
                FormCustomer customers = new FormCustomer(ds);
                customers.Location = new System.Drawing.Point(this.Location.X + 40, this.Location.Y - 70);
                customers.ShowDialog();
                custId = customers.selectedCustomerId;
                customers.Dispose();
                lblCustomer.Text = "F2 - Customer: " + GetCustNickname();

                grdOrder.Focus();
            }
        }

        // NEW
        private void btnF1_Click(object sender, EventArgs e) {
            // After a payment, F1 clears the sale, hides the return labels, reserves a new invoice
            // and then continues to the item picker in the same keypress.
            if (isPaid) {
                grdOrder.Rows.Clear();
                Reset();
                label4.Visible = false;
                lblOldTrxNum.Visible = false;
                NewTransaction();
                isPaid = false;
            }

            // label4 shows only in return mode. A return with every line deleted cannot take new
            // items, so the form closes.
            if (label4.Visible == true & grdOrder.Rows.Count == 0) {
                MessageBox.Show("Please create a new check-out transaction.", "Stock Inventory 2");
                Close();
            } else {
                FormItemListPrice prices = new FormItemListPrice(ds);
                prices.Location = new System.Drawing.Point(this.Location.X + 340, this.Location.Y - 105);
                prices.ShowDialog();
                int selectedId = prices.selectedId;
                prices.Dispose();

                // 0 means the picker closed without a choice.
                if (selectedId == 0) return;

                int unitId = prices.unitId;

                // Stays -1 unless a row with the same uid (grid column 8) is already in the grid.
                int cRow = -1;     // new/existing row

                if (grdOrder.Rows.Count > 0) {
                    for (int i = 0; i < grdOrder.Rows.Count; i++) {
                        // Matching by uid moves to the existing line instead of adding the same
                        // unit twice.
                        if (Convert.ToInt32(grdOrder[8, i].Value) == unitId) {
                            cRow = i;
                            break;
                        }
                    }
                }

                // An existing line is only selected. Its quantity is changed with F3, not by
                // picking the item again.
                if (cRow > -1) {
                    grdOrder.CurrentCell = grdOrder[1, cRow];
                    grdOrder.Focus();
                } else {
                    // ItemToSales also checks by description text before it adds a line.
                    ItemToSales(prices.selectedItem, unitId);
                }
            }
        }

        /// <summary>
        /// Closes without asking. Unpaid lines are dropped with the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }

        /// <summary>
        /// Loads a past sale into the grid. With isReprinting false it refuses a sale that was
        /// already changed, and otherwise starts a new invoice to hold the return or exchange.
        /// </summary>
        private string SavedInvoice(int invoiceId, bool isReprinting) {
            string trxDate = string.Empty;
            string trxNum = string.Empty;
            if (invoiceId > 0) {
                Transaction transaction = new Transaction(ds);
                // Row 0 of the invoice gives the customer id in column 0, the amount shown as
                // payment for a credit sale in column 1, and the date in column 2.
                DataTable dt = transaction.LoadInvoice(invoiceId);
                // An unknown invoice returns an empty date and leaves the grid empty.
                if (dt.Rows.Count == 0) return trxDate;
                trxDate = Convert.ToString(dt.Rows[0][2]);
                custId = Convert.ToInt32(dt.Rows[0][0]);
                lblCustomer.Text = "F2 - Customer: " + GetCustNickname();

                // trxItems is replaced by the loaded table, so from here its columns are whatever
                // LoadInvoiceItems returns instead of the eight added at load. It has at least
                // nine, because column 8 is read below.
                trxItems = transaction.LoadInvoiceItems(invoiceId);
                if (trxItems.Rows.Count == 0) return string.Empty;
                // Column 8 of the first item row decides the payment display for the whole sale.
                double IsCredit = Convert.ToDouble(trxItems.Rows[0][8]);
                // Credit is judged only from column 8 of the first item row.
                if (IsCredit > 0) {
                    lblCash.Text = "Payment: " + u.Comma(Convert.ToString(dt.Rows[0][1]));
                    lblChange.Text = "Change: 0.00";
                }

                if (trxItems.Rows.Count > 0) {
                    // Column 6 above 0 marks a sale that was already returned or exchanged.
                    // Reprinting may still show it.
                    if (Convert.ToInt32(trxItems.Rows[0][6]) > 0 & !isReprinting) {
                        MessageBox.Show("This transaction has already been changed.", "Stock Inventory 2 ");
                        grdOrder.Focus();
                        return string.Empty;
                    }

                    if (!isReprinting) NewTransaction();

                    DataTable dt2 = new DataTable();
                    for (int i = 0; i < trxItems.Rows.Count; i++) {
                        // Rows are written by index i, so this loop expects grdOrder and
                        // returnedItem to be empty beforehand, as they are when called from
                        // FormCheckout_Load.
                        grdOrder.Rows.Add();

                        returnedItem.Rows.Add();

                        // Column 0 of a loaded line is passed where FillGrid passes a uid. It is
                        // also stored in grid column 8, which btnF1_Click compares with unitId.
                        dt2 = item.GetItemData(Convert.ToInt32(trxItems.Rows[i][0]));
                        grdOrder[0, i].Value = dt2.Rows[0][0];
                        grdOrder[1, i].Value = dt2.Rows[0][1]?.ToString() + " " + item.GetUnitName(Convert.ToInt32(dt2.Rows[0][3]), true);
                        grdOrder[2, i].Value = u.Comma(Convert.ToString(trxItems.Rows[i][1]));
                        // Loaded columns 1 to 5 hold price, qty, gross, discount and net, and they
                        // are shown as stored without going through Compute.
                        grdOrder[3, i].Value = trxItems.Rows[i][2];
                        grdOrder[4, i].Value = u.Comma(Convert.ToString(trxItems.Rows[i][3]));
                        grdOrder[5, i].Value = u.Comma(Convert.ToString(trxItems.Rows[i][4]));
                        grdOrder[6, i].Value = u.Comma(Convert.ToString(trxItems.Rows[i][5]));
                        // The cost comes from the current item data, not from the sale.
                        grdOrder[7, i].Value = Convert.ToString(dt2.Rows[0][4]);
                        grdOrder[8, i].Value = Convert.ToInt32(trxItems.Rows[i][0]);

                        // This keeps the original id and quantity, so payment can work out what
                        // came back.
                        returnedItem.Rows[i][0] = trxItems.Rows[i][0];
                        returnedItem.Rows[i][1] = trxItems.Rows[i][2];
                    }
                    // One TotalSales call after the loop sums the loaded rows as stored.
                    TotalSales();

                    if (isReprinting) {
                        double transPay = transaction.LoadTransactionPayment(invoiceId);
                        // Example: payment 500.00 and net sales 437.50 give change 62.50.
                        double transChange = (transPay - Convert.ToDouble(u.Uncomma(lblNetSales.Text)));
                        lblCash.Text = "Payment: " + u.Comma(transPay.ToString());
                        lblChange.Text = "Change: " + u.Comma(transChange.ToString());
                    } else if (IsCredit > 0) lblCash.Text = "Payment: " + lblNetSales.Text;
                }

                // The columns are remapped to the FillGrid layout: column 6 gets the id the grid
                // shows in column 8, and column 0 takes the value from column 7.
                if (trxItems.Rows.Count > 0) {
                    int trxid_temp = 0;
                    for (int i = 0; i < trxItems.Rows.Count; i++) {
                        trxid_temp = Convert.ToInt32(trxItems.Rows[i][0]);
                        // Example: a row with 42 in column 0 and 7 in column 7 ends with 7 in
                        // column 0 and 42 in column 6.
                        trxItems.Rows[i][0] = Convert.ToInt32(trxItems.Rows[i][7]);
                        trxItems.Rows[i][6] = trxid_temp;
                    }
                }
            }
            // Returns the sale date text, or an empty string when the sale is refused or not
            // found. FormCheckout_Load ignores the value.
            return trxDate;
        }

        /// <summary>
        /// An id with no nickname falls back to customer 1 and changes custId to match, so the
        /// label and the saved sale agree.
        /// </summary>
        private string GetCustNickname() {
            string custName = person.GetNickname(custId);
            if (custName.Length == 0) {
                custId = 1;
                custName = person.GetNickname(custId);
            }

            return u.UiString(custName);
        }

        private void grdOrder_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            // With an empty grid there is no row to discount.
            if (grdOrder.RowCount == 0) return;

            // The menu shows only when a discount type has been chosen. Its text toggles between
            // apply and remove, depending on whether the row already has a discount.
            if (e.Button == MouseButtons.Right & discountValue > 0) {
                // A negative row index means a header was clicked.
                if (e.RowIndex < 0) return;
                // Selecting the clicked cell makes it the CurrentRow that mnuApplyDiscount_Click
                // acts on.
                grdOrder.CurrentCell = grdOrder[e.ColumnIndex, e.RowIndex];

                if (Convert.ToDouble(grdOrder[5, e.RowIndex].Value) > 0) mnuApplyDiscount.Text = "Remove Discount";
                else mnuApplyDiscount.Text = "Apply Discount";

                // Cursor.Position is in screen coordinates, which is what this Show overload
                // expects.
                mnuDiscount.Show(Cursor.Position.X, Cursor.Position.Y);
            }
        }

        private void mnuApplyDiscount_Click(object sender, EventArgs e) {
            // The action is chosen from the menu text set in grdOrder_CellMouseClick, so the two
            // strings must match exactly.
            int rowIndex = grdOrder.CurrentRow.Index;
            if (mnuApplyDiscount.Text == "Remove Discount") {
                // Setting the amount to zero and running Compute restores net to gross for this
                // row.
                grdOrder[5, rowIndex].Value = "0.00";
                Compute(rowIndex);
            } else {
                double origPrice = u.ToDouble(grdOrder[2, rowIndex].Value);
                double itemCost = u.ToDouble(grdOrder[7, rowIndex].Value);

                double due = u.ToDouble(grdOrder[4, rowIndex].Value) * (discountValue / 100);
                // This is the discounted unit price. Example: price 100 at 20% gives 80, and a
                // cost of 85 triggers the warning because 85 ≥ 80.
                double discountedPrice = origPrice * (discountValue / 100);
                discountedPrice = origPrice - discountedPrice;

                if (itemCost >= discountedPrice) {
                    DialogResult dr = MessageBox.Show(this, "The purchase price of the item is either greater than or equal to its discounted price.\nDo you want to continue with the discount?", "Stock Inventory 2 - Discount", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
                    // No is the default button, so pressing Enter does not apply a loss-making
                    // discount.
                    if (dr == DialogResult.No) return;
                }

                // ApplyDiscount writes only the amount. Compute then updates the net and the
                // totals.
                ApplyDiscount(rowIndex);
                Compute(rowIndex);
            }
        }

        /// <summary>
        /// The discount amount is gross × percent / 100. Example: gross 37.50 at 10% gives 3.75.
        /// Compute must run afterwards to update net and totals.
        /// </summary>
        private void ApplyDiscount(int rowIndex) {
            // The amount is taken from the current gross, so when a quantity changes, Compute must
            // refresh column 4 first, as btnF3_Click does.
            double due = u.ToDouble(grdOrder[4, rowIndex].Value) * (discountValue / 100);
            grdOrder[5, rowIndex].Value = u.Comma(due.ToString());
        }

        /// <summary>
        /// Totals are summed from the visible grid, so they match only after each changed row has
        /// been through Compute.
        /// </summary>
        private void TotalSales() {
            double gross = 0;
            double discountAmnt = 0;
            double totalSales = 0;
            // Example: two lines with nets 33.75 and 20.00 give a net-sales label of 53.75.
            for (int i = 0; i < grdOrder.RowCount; i++) {
                gross += u.ToDouble(grdOrder[4, i].Value);
                discountAmnt += Convert.ToDouble(grdOrder[5, i].Value);
                totalSales += u.ToDouble(grdOrder[6, i].Value);
            }

            lblTotalAmount.Text = u.Comma(gross.ToString());
            lblDiscount.Text = u.Comma(discountAmnt.ToString());
            lblNetSales.Text = u.Comma(totalSales.ToString());
        }

        /// <summary>
        /// gross = qty × price and net = gross − discount. Example: 3 × 12.50 = 37.50, minus 3.75
        /// gives 33.75. The gross is read back from the formatted cell, so net uses the same
        /// rounding as the display.
        /// </summary>
        private void Compute(int rowIndex) {
            double qty = 0;
            double price = 0;

            price = u.ToDouble(grdOrder[2, rowIndex].Value);
            qty = u.ToDouble(grdOrder[3, rowIndex].Value);

            grdOrder[4, rowIndex].Value = u.Comma((qty * price).ToString());

            double grossAmount = u.ToDouble(grdOrder[4, rowIndex].Value);
            double discountAmount = u.ToDouble(grdOrder[5, rowIndex].Value);
            grdOrder[6, rowIndex].Value = u.Comma(Convert.ToString(grossAmount - discountAmount));

            // Totals are rebuilt from every row each time a single row changes.
            TotalSales();
        }

        /// <summary>
        /// Function keys are handled on KeyUp, while Delete and Escape are handled on KeyDown.
        /// </summary>
        private void grdOrder_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void btnF5_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void btnF4_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void btnF3_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void btnF1_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void btnF7_KeyUp(object sender, KeyEventArgs e) {
            FunctionKey(e);
        }

        private void grdOrder_KeyDown(object sender, KeyEventArgs e) {
            // Escape closes the form even with unpaid lines.
            if (e.KeyValue == 27) this.Close();     // ESC
            if (e.KeyValue == 46) { // DEL
                // During a reprint, lines cannot be deleted.
                if (isReprint) return;

                if (grdOrder.RowCount == 0) {
                    grdOrder.Focus();
                } else {
                    // The trxItems row is removed first while CurrentRow still points at the
                    // deleted line. After the grid row goes, the index moves.
                    trxItems.Rows.RemoveAt(grdOrder.CurrentRow.Index);
                    grdOrder.Rows.RemoveAt(grdOrder.CurrentRow.Index);
                    if (grdOrder.RowCount > 0) {
                        // Running Compute on whichever row is now current also rebuilds the totals
                        // without the deleted line.
                        Compute(grdOrder.CurrentRow.Index);
                        this.Focus();
                    } else {
                        // If returned lines remain, the totals are recalculated instead of
                        // cleared, so the return can still be paid.
                        if (returnedItem.Rows.Count == 0) Reset();
                        else TotalSales();
                        grdOrder.Focus();
                    }
                }
            }
        }

        private void FunctionKey(KeyEventArgs e) {
            // Alt combinations are ignored so system shortcuts pass through.
            if (e.Alt) return;
            // Keys not listed here are ignored.
            switch (e.KeyCode) {
                case Keys.F1:       // Add
                    btnF1_Click(null, null);
                    break;
                case Keys.F3:       // Quantity
                    btnF3_Click(null, null);
                    break;
                case Keys.F4:       // Discount
                    btnF4_Click(null, null);
                    break;
                case Keys.F5:       // Pay
                    btnF5_Click(null, null);
                    break;
                // F6 toggles the row's discount like the context menu. It works even when
                // discountValue is 0, which gives a discount of 0.
                case Keys.F6:       // Apply discount
                    if (isPaid) {
                        MessageBox.Show("Payment has been made already.", "Stock Inventory 2");
                    } else {
                        if (grdOrder.Rows.Count == 0) return;
                        int rowIndex = grdOrder.CurrentRow.Index;

                        // Moves the current cell to the discount column of the same row.
                        grdOrder.CurrentCell = grdOrder[5, rowIndex];

                        // A line that already has a discount has it removed. Otherwise the
                        // percentage from discountValue is applied.
                        if (Convert.ToDouble(grdOrder[5, rowIndex].Value) > 0) {
                            grdOrder[5, rowIndex].Value = "0.00";
                            Compute(rowIndex);
                        } else {
                            double origPrice = u.ToDouble(grdOrder[2, rowIndex].Value);
                            double itemCost = u.ToDouble(grdOrder[7, rowIndex].Value);

                            double due = u.ToDouble(grdOrder[4, rowIndex].Value) * (discountValue / 100);
                            double discountedPrice = origPrice * (discountValue / 100);
                            discountedPrice = origPrice - discountedPrice;

                            // With discountValue 0 the discounted price equals the full price, so
                            // the warning appears only when cost is at least the full price.
                            if (itemCost >= discountedPrice) {
                                DialogResult dr = MessageBox.Show(this, "The purchase price of the item is either greater than or equal to its discounted price.\nDo you want to continue with the discount?", "Stock Inventory 2 - Discount", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
                                if (dr == DialogResult.No) return;
                            }

                            ApplyDiscount(rowIndex);
                            Compute(rowIndex);
                        }
                    }
                    break;
                // F2 goes to the customer handler, which is wired to btnF7.
                case Keys.F2:       // CUSTOMER
                    btnF7_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// RowLocation matches the description text, and FillGrid then either selects that row or
        /// adds a new one. This catches a line whose text equals selectedItem even when its uid
        /// differs.
        /// </summary>
        private void ItemToSales(string selectedItem, int unitId) {
            int rowIndex = RowLocation(selectedItem);
            FillGrid(unitId, rowIndex);

            grdOrder.Focus();
        }

        /// <summary>
        /// Only components, which owns mnuDiscount, is disposed here. The child controls are
        /// disposed by base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. grdOrder is read-only and users cannot add rows, so every row comes
        /// from FillGrid or SavedInvoice, and its nine columns must stay in the order the
        /// index-based code uses.
        /// </summary>
        private void InitializeComponent() {
            this.components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormCheckout2));
            this.btnF4 = new Button();
            this.btnF3 = new Button();
            this.btnF5 = new Button();
            this.btnF1 = new Button();
            this.btnF7 = new Button();
            this.label21 = new Label();
            this.lblInvoice = new Label();
            this.mnuDiscount = new ContextMenuStrip(this.components);
            this.mnuApplyDiscount = new ToolStripMenuItem();
            this.lblTax1 = new Label();
            this.label18 = new Label();
            this.label20 = new Label();
            this.lblTax2 = new Label();
            this.lblTax3 = new Label();
            this.lblExtra3 = new Label();
            this.lblExtra1 = new Label();
            this.lblExtra2 = new Label();
            this.prntDocument = new System.Drawing.Printing.PrintDocument();
            this.lblNetSales = new Label();
            this.label10 = new Label();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label22 = new Label();
            this.panel2 = new Panel();
            this.lblTotalAmount = new Label();
            this.lblChange = new Label();
            this.lblDiscount = new Label();
            this.lblCash = new Label();
            this.lblCustomer = new Label();
            this.lblDiscountType = new Label();
            this.btnCancel = new Button();
            this.lblOldTrxNum = new Label();
            this.label4 = new Label();
            this.grdOrder = new DataGridView();
            this.panel1 = new Panel();
            this.label3 = new Label();
            this.label5 = new Label();
            this.panel3 = new Panel();
            this.label11 = new Label();
            this.label6 = new Label();
            this.label7 = new Label();
            this.label9 = new Label();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.mnuDiscount.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.grdOrder)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            //
            // btnF4
            //
            this.btnF4.BackColor = Color.SteelBlue;
            this.btnF4.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnF4.FlatAppearance.MouseDownBackColor = Color.LightGray;
            this.btnF4.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnF4.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnF4.ForeColor = Color.White;
            this.btnF4.Location = new Point(125, 170);
            this.btnF4.Margin = new Padding(2);
            this.btnF4.Name = "btnF4";
            this.btnF4.Size = new Size(25, 26);
            this.btnF4.TabIndex = 2;
            this.btnF4.Text = "F4 -  Discount";
            this.btnF4.UseVisualStyleBackColor = false;
            this.btnF4.Visible = false;
            this.btnF4.Click += new EventHandler(this.btnF4_Click);
            this.btnF4.KeyUp += new KeyEventHandler(this.btnF4_KeyUp);
            //
            // btnF3
            //
            this.btnF3.BackColor = Color.SteelBlue;
            this.btnF3.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnF3.FlatAppearance.MouseDownBackColor = Color.LightGray;
            this.btnF3.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnF3.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnF3.ForeColor = Color.White;
            this.btnF3.Location = new Point(183, 170);
            this.btnF3.Margin = new Padding(2);
            this.btnF3.Name = "btnF3";
            this.btnF3.Size = new Size(25, 26);
            this.btnF3.TabIndex = 1;
            this.btnF3.Text = "F3 - Quantity";
            this.btnF3.UseVisualStyleBackColor = false;
            this.btnF3.Visible = false;
            this.btnF3.Click += new EventHandler(this.btnF3_Click);
            this.btnF3.KeyUp += new KeyEventHandler(this.btnF3_KeyUp);
            //
            // btnF5
            //
            this.btnF5.BackColor = Color.SteelBlue;
            this.btnF5.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnF5.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnF5.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnF5.ForeColor = Color.White;
            this.btnF5.Location = new Point(96, 170);
            this.btnF5.Margin = new Padding(2);
            this.btnF5.Name = "btnF5";
            this.btnF5.Size = new Size(25, 26);
            this.btnF5.TabIndex = 3;
            this.btnF5.Text = "F5 - Pay";
            this.btnF5.UseVisualStyleBackColor = false;
            this.btnF5.Visible = false;
            this.btnF5.Click += new EventHandler(this.btnF5_Click);
            this.btnF5.KeyUp += new KeyEventHandler(this.btnF5_KeyUp);
            //
            // btnF1
            //
            this.btnF1.BackColor = Color.SteelBlue;
            this.btnF1.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnF1.FlatAppearance.MouseDownBackColor = Color.LightGray;
            this.btnF1.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnF1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnF1.ForeColor = Color.White;
            this.btnF1.Location = new Point(83, 170);
            this.btnF1.Margin = new Padding(2);
            this.btnF1.Name = "btnF1";
            this.btnF1.Size = new Size(25, 26);
            this.btnF1.TabIndex = 0;
            this.btnF1.Text = "F1 -Add Item";
            this.btnF1.UseVisualStyleBackColor = false;
            this.btnF1.Visible = false;
            this.btnF1.Click += new EventHandler(this.btnF1_Click);
            this.btnF1.KeyUp += new KeyEventHandler(this.btnF1_KeyUp);
            //
            // btnF7
            //
            this.btnF7.BackColor = Color.SteelBlue;
            this.btnF7.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnF7.FlatAppearance.MouseDownBackColor = Color.LightGray;
            this.btnF7.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnF7.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnF7.ForeColor = Color.White;
            this.btnF7.Location = new Point(154, 170);
            this.btnF7.Margin = new Padding(2);
            this.btnF7.Name = "btnF7";
            this.btnF7.Size = new Size(25, 26);
            this.btnF7.TabIndex = 0;
            this.btnF7.Text = "F2 - Customer";
            this.btnF7.UseVisualStyleBackColor = false;
            this.btnF7.Visible = false;
            this.btnF7.Click += new EventHandler(this.btnF7_Click);
            this.btnF7.KeyUp += new KeyEventHandler(this.btnF7_KeyUp);
            //
            // label21
            //
            this.label21.AutoSize = true;
            this.label21.Font = new Font("Tahoma", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new Point(11, 12);
            this.label21.Margin = new Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new Size(141, 16);
            this.label21.TabIndex = 2;
            this.label21.Text = "Transaction Number:";
            //
            // lblInvoice
            //
            this.lblInvoice.AutoSize = true;
            this.lblInvoice.Font = new Font("Tahoma", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblInvoice.Location = new Point(154, 12);
            this.lblInvoice.Margin = new Padding(2, 0, 2, 0);
            this.lblInvoice.Name = "lblInvoice";
            this.lblInvoice.Size = new Size(15, 16);
            this.lblInvoice.TabIndex = 1;
            this.lblInvoice.Text = "0";
            //
            // mnuDiscount
            //
            this.mnuDiscount.BackColor = Color.White;
            this.mnuDiscount.Items.AddRange(new ToolStripItem[] {
            this.mnuApplyDiscount});
            this.mnuDiscount.Name = "mnuDiscount";
            this.mnuDiscount.Size = new Size(156, 26);
            //
            // mnuApplyDiscount
            //
            this.mnuApplyDiscount.BackColor = Color.White;
            this.mnuApplyDiscount.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.mnuApplyDiscount.ForeColor = Color.Black;
            this.mnuApplyDiscount.Name = "mnuApplyDiscount";
            this.mnuApplyDiscount.Size = new Size(155, 22);
            this.mnuApplyDiscount.Text = "Apply Discount";
            this.mnuApplyDiscount.TextAlign = ContentAlignment.MiddleLeft;
            this.mnuApplyDiscount.Click += new EventHandler(this.mnuApplyDiscount_Click);
            //
            // lblTax1
            //
            this.lblTax1.AutoSize = true;
            this.lblTax1.Location = new Point(1297, 607);
            this.lblTax1.Margin = new Padding(2, 0, 2, 0);
            this.lblTax1.Name = "lblTax1";
            this.lblTax1.Size = new Size(12, 14);
            this.lblTax1.TabIndex = 219;
            this.lblTax1.Text = "-";
            this.lblTax1.Visible = false;
            //
            // label18
            //
            this.label18.BackColor = Color.Teal;
            this.label18.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = Color.White;
            this.label18.Location = new Point(1297, 590);
            this.label18.Margin = new Padding(2, 0, 2, 0);
            this.label18.Name = "label18";
            this.label18.Size = new Size(259, 14);
            this.label18.TabIndex = 218;
            this.label18.Text = "Tax";
            this.label18.TextAlign = ContentAlignment.MiddleCenter;
            this.label18.Visible = false;
            //
            // label20
            //
            this.label20.BackColor = Color.Teal;
            this.label20.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = Color.White;
            this.label20.Location = new Point(1295, 653);
            this.label20.Margin = new Padding(2, 0, 2, 0);
            this.label20.Name = "label20";
            this.label20.Size = new Size(261, 14);
            this.label20.TabIndex = 220;
            this.label20.Text = "Extra Charge";
            this.label20.TextAlign = ContentAlignment.MiddleCenter;
            this.label20.Visible = false;
            //
            // lblTax2
            //
            this.lblTax2.AutoSize = true;
            this.lblTax2.Location = new Point(1297, 621);
            this.lblTax2.Margin = new Padding(2, 0, 2, 0);
            this.lblTax2.Name = "lblTax2";
            this.lblTax2.Size = new Size(12, 14);
            this.lblTax2.TabIndex = 221;
            this.lblTax2.Text = "-";
            this.lblTax2.Visible = false;
            //
            // lblTax3
            //
            this.lblTax3.AutoSize = true;
            this.lblTax3.Location = new Point(1297, 638);
            this.lblTax3.Margin = new Padding(2, 0, 2, 0);
            this.lblTax3.Name = "lblTax3";
            this.lblTax3.Size = new Size(12, 14);
            this.lblTax3.TabIndex = 222;
            this.lblTax3.Text = "-";
            this.lblTax3.Visible = false;
            //
            // lblExtra3
            //
            this.lblExtra3.AutoSize = true;
            this.lblExtra3.Location = new Point(1297, 700);
            this.lblExtra3.Margin = new Padding(2, 0, 2, 0);
            this.lblExtra3.Name = "lblExtra3";
            this.lblExtra3.Size = new Size(12, 14);
            this.lblExtra3.TabIndex = 226;
            this.lblExtra3.Text = "-";
            this.lblExtra3.Visible = false;
            //
            // lblExtra1
            //
            this.lblExtra1.AutoSize = true;
            this.lblExtra1.Location = new Point(1297, 672);
            this.lblExtra1.Margin = new Padding(2, 0, 2, 0);
            this.lblExtra1.Name = "lblExtra1";
            this.lblExtra1.Size = new Size(12, 14);
            this.lblExtra1.TabIndex = 223;
            this.lblExtra1.Text = "-";
            this.lblExtra1.Visible = false;
            //
            // lblExtra2
            //
            this.lblExtra2.AutoSize = true;
            this.lblExtra2.Location = new Point(1297, 686);
            this.lblExtra2.Margin = new Padding(2, 0, 2, 0);
            this.lblExtra2.Name = "lblExtra2";
            this.lblExtra2.Size = new Size(12, 14);
            this.lblExtra2.TabIndex = 225;
            this.lblExtra2.Text = "-";
            this.lblExtra2.Visible = false;
            //
            // lblNetSales
            //
            this.lblNetSales.BackColor = Color.Red;
            this.lblNetSales.FlatStyle = FlatStyle.Flat;
            this.lblNetSales.Font = new Font("Century Gothic", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblNetSales.ForeColor = Color.White;
            this.lblNetSales.Location = new Point(363, 1);
            this.lblNetSales.Margin = new Padding(2, 0, 2, 0);
            this.lblNetSales.Name = "lblNetSales";
            this.lblNetSales.Size = new Size(208, 42);
            this.lblNetSales.TabIndex = 199;
            this.lblNetSales.Text = "0.00";
            this.lblNetSales.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label10
            //
            this.label10.Font = new Font("Century Gothic", 21.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = Color.Red;
            this.label10.Location = new Point(277, 3);
            this.label10.Margin = new Padding(2, 0, 2, 0);
            this.label10.Name = "label10";
            this.label10.Size = new Size(83, 38);
            this.label10.TabIndex = 198;
            this.label10.Text = "Total";
            this.label10.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label1
            //
            this.label1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.DodgerBlue;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(367, -40);
            this.label1.Margin = new Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(33, 14);
            this.label1.TabIndex = 238;
            this.label1.Text = "User";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Tahoma", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(12, 5);
            this.label2.Margin = new Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(99, 11);
            this.label2.TabIndex = 25;
            this.label2.Text = "Dradarix Solutions";
            //
            // label22
            //
            this.label22.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.Font = new Font("Tahoma", 6.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new Point(467, 5);
            this.label22.Margin = new Padding(2, 0, 2, 0);
            this.label22.Name = "label22";
            this.label22.Size = new Size(133, 11);
            this.label22.TabIndex = 227;
            this.label22.Text = "info@dradarix.example";
            //
            // panel2
            //
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.panel2.BackColor = Color.SteelBlue;
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.label2);
            this.panel2.ForeColor = Color.White;
            this.panel2.Location = new Point(0, 476);
            this.panel2.Margin = new Padding(2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(610, 23);
            this.panel2.TabIndex = 40;
            //
            // lblTotalAmount
            //
            this.lblTotalAmount.Font = new Font("Comic Sans MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTotalAmount.ForeColor = Color.Red;
            this.lblTotalAmount.Location = new Point(317, 6);
            this.lblTotalAmount.Margin = new Padding(2, 0, 2, 0);
            this.lblTotalAmount.Name = "lblTotalAmount";
            this.lblTotalAmount.Size = new Size(87, 18);
            this.lblTotalAmount.TabIndex = 240;
            this.lblTotalAmount.Text = " 0.00";
            this.lblTotalAmount.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblChange
            //
            this.lblChange.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblChange.ForeColor = Color.Blue;
            this.lblChange.Location = new Point(148, 22);
            this.lblChange.Margin = new Padding(2, 0, 2, 0);
            this.lblChange.Name = "lblChange";
            this.lblChange.Size = new Size(131, 18);
            this.lblChange.TabIndex = 239;
            this.lblChange.Text = "Change: 0.00";
            this.lblChange.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblDiscount
            //
            this.lblDiscount.Font = new Font("Comic Sans MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscount.ForeColor = Color.Red;
            this.lblDiscount.Location = new Point(482, 6);
            this.lblDiscount.Margin = new Padding(2, 0, 2, 0);
            this.lblDiscount.Name = "lblDiscount";
            this.lblDiscount.Size = new Size(87, 18);
            this.lblDiscount.TabIndex = 241;
            this.lblDiscount.Text = "0.00";
            this.lblDiscount.TextAlign = ContentAlignment.MiddleCenter;
            //
            // lblCash
            //
            this.lblCash.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCash.ForeColor = Color.Blue;
            this.lblCash.Location = new Point(8, 22);
            this.lblCash.Margin = new Padding(2, 0, 2, 0);
            this.lblCash.Name = "lblCash";
            this.lblCash.Size = new Size(131, 18);
            this.lblCash.TabIndex = 242;
            this.lblCash.Text = "Payment: 0.00";
            this.lblCash.TextAlign = ContentAlignment.MiddleLeft;
            //
            // lblCustomer
            //
            this.lblCustomer.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.lblCustomer.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCustomer.Location = new Point(357, 10);
            this.lblCustomer.Margin = new Padding(2, 0, 2, 0);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new Size(210, 18);
            this.lblCustomer.TabIndex = 245;
            this.lblCustomer.Text = "F2 - Customer : -";
            this.lblCustomer.TextAlign = ContentAlignment.MiddleRight;
            //
            // lblDiscountType
            //
            this.lblDiscountType.Font = new Font("Comic Sans MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblDiscountType.ForeColor = Color.Blue;
            this.lblDiscountType.Location = new Point(7, 6);
            this.lblDiscountType.Margin = new Padding(2, 0, 2, 0);
            this.lblDiscountType.Name = "lblDiscountType";
            this.lblDiscountType.Size = new Size(208, 18);
            this.lblDiscountType.TabIndex = 243;
            this.lblDiscountType.Text = "F4 - Discount Type: n/a";
            this.lblDiscountType.TextAlign = ContentAlignment.MiddleLeft;
            //
            // btnCancel
            //
            this.btnCancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.btnCancel.BackColor = Color.SteelBlue;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnCancel.FlatAppearance.MouseOverBackColor = SystemColors.ActiveCaption;
            this.btnCancel.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(377, 147);
            this.btnCancel.Margin = new Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(98, 26);
            this.btnCancel.TabIndex = 246;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            //
            // lblOldTrxNum
            //
            this.lblOldTrxNum.AutoSize = true;
            this.lblOldTrxNum.Font = new Font("Tahoma", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lblOldTrxNum.Location = new Point(271, 12);
            this.lblOldTrxNum.Margin = new Padding(2, 0, 2, 0);
            this.lblOldTrxNum.Name = "lblOldTrxNum";
            this.lblOldTrxNum.Size = new Size(15, 16);
            this.lblOldTrxNum.TabIndex = 255;
            this.lblOldTrxNum.Text = "0";
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.Font = new Font("Tahoma", 9.75F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new Point(180, 12);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(90, 16);
            this.label4.TabIndex = 256;
            this.label4.Text = "Ref. Trx. No.:";
            //
            // grdOrder
            //
            this.grdOrder.AllowUserToAddRows = false;
            this.grdOrder.AllowUserToDeleteRows = false;
            this.grdOrder.AllowUserToResizeColumns = false;
            this.grdOrder.AllowUserToResizeRows = false;
            this.grdOrder.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.grdOrder.BackgroundColor = Color.White;
            this.grdOrder.BorderStyle = BorderStyle.None;
            this.grdOrder.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = Color.Blue;
            dataGridViewCellStyle1.SelectionBackColor = Color.White;
            dataGridViewCellStyle1.SelectionForeColor = Color.Blue;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.grdOrder.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdOrder.ColumnHeadersHeight = 37;
            this.grdOrder.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdOrder.Columns.AddRange(new DataGridViewColumn[] {
            this.Column2,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn10,
            this.Column3,
            this.dataGridViewTextBoxColumn12,
            this.Column1,
            this.Column4,
            this.Column5});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(192, 255, 255);
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.grdOrder.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdOrder.GridColor = Color.LightGray;
            this.grdOrder.Location = new Point(1, 83);
            this.grdOrder.Margin = new Padding(2);
            this.grdOrder.MultiSelect = false;
            this.grdOrder.Name = "grdOrder";
            this.grdOrder.ReadOnly = true;
            dataGridViewCellStyle3.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = Color.Gray;
            dataGridViewCellStyle3.SelectionForeColor = Color.Gray;
            this.grdOrder.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdOrder.RowHeadersVisible = false;
            this.grdOrder.RowHeadersWidth = 105;
            this.grdOrder.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle4.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = Color.Black;
            this.grdOrder.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.grdOrder.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grdOrder.Size = new Size(571, 272);
            this.grdOrder.StandardTab = true;
            this.grdOrder.TabIndex = 1;
            this.grdOrder.CellMouseClick += new DataGridViewCellMouseEventHandler(this.grdOrder_CellMouseClick);
            this.grdOrder.KeyDown += new KeyEventHandler(this.grdOrder_KeyDown);
            this.grdOrder.KeyUp += new KeyEventHandler(this.grdOrder_KeyUp);
            //
            // panel1
            //
            this.panel1.BackColor = Color.FromArgb(64, 64, 64);
            this.panel1.Controls.Add(this.label21);
            this.panel1.Controls.Add(this.lblInvoice);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.lblOldTrxNum);
            this.panel1.Controls.Add(this.lblCustomer);
            this.panel1.ForeColor = Color.White;
            this.panel1.Location = new Point(1, 44);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(571, 38);
            this.panel1.TabIndex = 246;
            //
            // label3
            //
            this.label3.Font = new Font("Comic Sans MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Blue;
            this.label3.Location = new Point(260, 6);
            this.label3.Margin = new Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(53, 18);
            this.label3.TabIndex = 257;
            this.label3.Text = "Gross";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label5
            //
            this.label5.Font = new Font("Comic Sans MS", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Blue;
            this.label5.Location = new Point(408, 6);
            this.label5.Margin = new Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new Size(70, 18);
            this.label5.TabIndex = 258;
            this.label5.Text = "Discount";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            //
            // panel3
            //
            this.panel3.BackColor = Color.FromArgb(224, 224, 224);
            this.panel3.Controls.Add(this.lblDiscount);
            this.panel3.Controls.Add(this.lblDiscountType);
            this.panel3.Controls.Add(this.lblTotalAmount);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Location = new Point(1, 356);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(570, 30);
            this.panel3.TabIndex = 269;
            //
            // label11
            //
            this.label11.AutoSize = true;
            this.label11.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = Color.FromArgb(64, 64, 64);
            this.label11.Location = new Point(396, 389);
            this.label11.Name = "label11";
            this.label11.Size = new Size(171, 16);
            this.label11.TabIndex = 273;
            this.label11.Text = "F6 - Apply/Remove Discount";
            //
            // label6
            //
            this.label6.AutoSize = true;
            this.label6.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.FromArgb(64, 64, 64);
            this.label6.Location = new Point(9, 389);
            this.label6.Name = "label6";
            this.label6.Size = new Size(95, 16);
            this.label6.TabIndex = 270;
            this.label6.Text = "F1 - Add Item";
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.FromArgb(64, 64, 64);
            this.label7.Location = new Point(144, 389);
            this.label7.Name = "label7";
            this.label7.Size = new Size(90, 16);
            this.label7.TabIndex = 271;
            this.label7.Text = "F3 - Quantity";
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Font = new Font("Comic Sans MS", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = Color.FromArgb(64, 64, 64);
            this.label9.Location = new Point(271, 389);
            this.label9.Name = "label9";
            this.label9.Size = new Size(86, 16);
            this.label9.TabIndex = 272;
            this.label9.Text = "F5 - Payment";
            //
            // Column2
            //
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column2.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column2.HeaderText = "Code";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Visible = false;
            this.Column2.Width = 80;
            //
            // dataGridViewTextBoxColumn8
            //
            this.dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = Color.Gray;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn8.HeaderText = "Description";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 140;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.SortMode = DataGridViewColumnSortMode.NotSortable;
            //
            // dataGridViewTextBoxColumn11
            //
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn11.HeaderText = "Price";
            this.dataGridViewTextBoxColumn11.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn11.Width = 110;
            //
            // dataGridViewTextBoxColumn10
            //
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn10.HeaderText = "Qty";
            this.dataGridViewTextBoxColumn10.MinimumWidth = 60;
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn10.Width = 60;
            //
            // Column3
            //
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle9.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column3.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column3.HeaderText = "Total";
            this.Column3.MinimumWidth = 110;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Visible = false;
            this.Column3.Width = 110;
            //
            // dataGridViewTextBoxColumn12
            //
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle10.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn12.HeaderText = "Discount";
            this.dataGridViewTextBoxColumn12.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Resizable = DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn12.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn12.Width = 110;
            //
            // Column1
            //
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Font = new Font("Tahoma", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Column1.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column1.HeaderText = "Net";
            this.Column1.MinimumWidth = 110;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column1.Width = 110;
            //
            // Column4
            //
            this.Column4.HeaderText = "Cost";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Visible = false;
            //
            // Column5
            //
            this.Column5.HeaderText = "uid";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.Visible = false;
            //
            // FormCheckout2
            //
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightSteelBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(572, 414);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.grdOrder);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnF3);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.lblCash);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblChange);
            this.Controls.Add(this.lblNetSales);
            this.Controls.Add(this.btnF1);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblExtra3);
            this.Controls.Add(this.lblTax1);
            this.Controls.Add(this.btnF5);
            this.Controls.Add(this.lblExtra2);
            this.Controls.Add(this.lblTax2);
            this.Controls.Add(this.btnF4);
            this.Controls.Add(this.lblExtra1);
            this.Controls.Add(this.lblTax3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnF7);
            this.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCheckout2";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Check-out Transaction";
            this.Load += new EventHandler(this.FormCheckout_Load);
            this.mnuDiscount.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.grdOrder)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
