namespace Ui
{
    partial class FormMain3
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain3));
            this.lblCompanyHeader = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.mnuDiscount = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuApplyDiscount = new System.Windows.Forms.ToolStripMenuItem();
            this.lblTax1 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.lblTax2 = new System.Windows.Forms.Label();
            this.lblTax3 = new System.Windows.Forms.Label();
            this.lblExtra3 = new System.Windows.Forms.Label();
            this.lblExtra1 = new System.Windows.Forms.Label();
            this.lblExtra2 = new System.Windows.Forms.Label();
            this.prntDocument = new System.Drawing.Printing.PrintDocument();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuLoginUser = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPayment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDelivery = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSales = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCustPayment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReports = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCashOnHand = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.salesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportTransaction = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSalesReturnExchange = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSalesPerCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSalesPerItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSalesPerUser = new System.Windows.Forms.ToolStripMenuItem();
            this.transactionToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPurchaseVendor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReportStocksTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUserTimekeeping = new System.Windows.Forms.ToolStripMenuItem();
            this.systemAdminToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInventorySetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.vendorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUnitConversion = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTax = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExtraCharge = new System.Windows.Forms.ToolStripMenuItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblUser = new System.Windows.Forms.Label();
            this.lblLoggedin = new System.Windows.Forms.Label();
            this.grdItems = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.btnCheckout = new System.Windows.Forms.Button();
            this.btnDetails = new System.Windows.Forms.Button();
            this.btnConversions = new System.Windows.Forms.Button();
            this.btnCategory = new System.Windows.Forms.Button();
            this.btnOnHold = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.mnuDiscount.SuspendLayout();
            this.panel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCompanyHeader
            // 
            this.lblCompanyHeader.AutoSize = true;
            this.lblCompanyHeader.Font = new System.Drawing.Font("Cooper Black", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyHeader.ForeColor = System.Drawing.Color.White;
            this.lblCompanyHeader.Location = new System.Drawing.Point(11, 7);
            this.lblCompanyHeader.Name = "lblCompanyHeader";
            this.lblCompanyHeader.Size = new System.Drawing.Size(24, 34);
            this.lblCompanyHeader.TabIndex = 127;
            this.lblCompanyHeader.Text = ".";
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.White;
            this.lblTime.Location = new System.Drawing.Point(589, 16);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(211, 31);
            this.lblTime.TabIndex = 196;
            this.lblTime.Text = "00 : 00 : 00";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mnuDiscount
            // 
            this.mnuDiscount.BackColor = System.Drawing.Color.White;
            this.mnuDiscount.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuApplyDiscount});
            this.mnuDiscount.Name = "mnuDiscount";
            this.mnuDiscount.Size = new System.Drawing.Size(156, 26);
            // 
            // mnuApplyDiscount
            // 
            this.mnuApplyDiscount.BackColor = System.Drawing.Color.White;
            this.mnuApplyDiscount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuApplyDiscount.ForeColor = System.Drawing.Color.Black;
            this.mnuApplyDiscount.Name = "mnuApplyDiscount";
            this.mnuApplyDiscount.Size = new System.Drawing.Size(155, 22);
            this.mnuApplyDiscount.Text = "Apply Discount";
            this.mnuApplyDiscount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTax1
            // 
            this.lblTax1.AutoSize = true;
            this.lblTax1.Location = new System.Drawing.Point(1668, 780);
            this.lblTax1.Name = "lblTax1";
            this.lblTax1.Size = new System.Drawing.Size(14, 18);
            this.lblTax1.TabIndex = 219;
            this.lblTax1.Text = "-";
            this.lblTax1.Visible = false;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Teal;
            this.label18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.White;
            this.label18.Location = new System.Drawing.Point(1668, 759);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(333, 18);
            this.label18.TabIndex = 218;
            this.label18.Text = "Tax";
            this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label18.Visible = false;
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Teal;
            this.label20.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(1665, 840);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(336, 18);
            this.label20.TabIndex = 220;
            this.label20.Text = "Extra Charge";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label20.Visible = false;
            // 
            // lblTax2
            // 
            this.lblTax2.AutoSize = true;
            this.lblTax2.Location = new System.Drawing.Point(1668, 798);
            this.lblTax2.Name = "lblTax2";
            this.lblTax2.Size = new System.Drawing.Size(14, 18);
            this.lblTax2.TabIndex = 221;
            this.lblTax2.Text = "-";
            this.lblTax2.Visible = false;
            // 
            // lblTax3
            // 
            this.lblTax3.AutoSize = true;
            this.lblTax3.Location = new System.Drawing.Point(1668, 820);
            this.lblTax3.Name = "lblTax3";
            this.lblTax3.Size = new System.Drawing.Size(14, 18);
            this.lblTax3.TabIndex = 222;
            this.lblTax3.Text = "-";
            this.lblTax3.Visible = false;
            // 
            // lblExtra3
            // 
            this.lblExtra3.AutoSize = true;
            this.lblExtra3.Location = new System.Drawing.Point(1668, 900);
            this.lblExtra3.Name = "lblExtra3";
            this.lblExtra3.Size = new System.Drawing.Size(14, 18);
            this.lblExtra3.TabIndex = 226;
            this.lblExtra3.Text = "-";
            this.lblExtra3.Visible = false;
            // 
            // lblExtra1
            // 
            this.lblExtra1.AutoSize = true;
            this.lblExtra1.Location = new System.Drawing.Point(1668, 864);
            this.lblExtra1.Name = "lblExtra1";
            this.lblExtra1.Size = new System.Drawing.Size(14, 18);
            this.lblExtra1.TabIndex = 223;
            this.lblExtra1.Text = "-";
            this.lblExtra1.Visible = false;
            // 
            // lblExtra2
            // 
            this.lblExtra2.AutoSize = true;
            this.lblExtra2.Location = new System.Drawing.Point(1668, 882);
            this.lblExtra2.Name = "lblExtra2";
            this.lblExtra2.Size = new System.Drawing.Size(14, 18);
            this.lblExtra2.TabIndex = 225;
            this.lblExtra2.Text = "-";
            this.lblExtra2.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.SteelBlue;
            this.panel1.Controls.Add(this.lblAddress);
            this.panel1.Controls.Add(this.lblCompanyHeader);
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Controls.Add(this.lblDate);
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(817, 63);
            this.panel1.TabIndex = 231;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.lblAddress.Location = new System.Drawing.Point(11, 42);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(12, 16);
            this.lblAddress.TabIndex = 249;
            this.lblAddress.Text = ".";
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblDate.Location = new System.Drawing.Point(307, 27);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(276, 18);
            this.lblDate.TabIndex = 248;
            this.lblDate.Text = "00:00:00";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.DodgerBlue;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuPayment,
            this.mnuReports,
            this.systemAdminToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(9, 3, 0, 3);
            this.menuStrip1.Size = new System.Drawing.Size(816, 30);
            this.menuStrip1.TabIndex = 237;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuLoginUser,
            this.mnuExit});
            this.mnuFile.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(39, 24);
            this.mnuFile.Text = "&File";
            // 
            // mnuLoginUser
            // 
            this.mnuLoginUser.Name = "mnuLoginUser";
            this.mnuLoginUser.Size = new System.Drawing.Size(137, 22);
            this.mnuLoginUser.Text = "Log in (F8)";
            this.mnuLoginUser.Click += new System.EventHandler(this.mnuLoginUser_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(137, 22);
            this.mnuExit.Text = "Exit";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // mnuPayment
            // 
            this.mnuPayment.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseOrder,
            this.mnuDelivery,
            this.mnuTransfer,
            this.toolStripSeparator1,
            this.mnuSales,
            this.mnuCustPayment});
            this.mnuPayment.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuPayment.Name = "mnuPayment";
            this.mnuPayment.Size = new System.Drawing.Size(86, 24);
            this.mnuPayment.Text = "&Transaction";
            // 
            // mnuPurchaseOrder
            // 
            this.mnuPurchaseOrder.Name = "mnuPurchaseOrder";
            this.mnuPurchaseOrder.Size = new System.Drawing.Size(185, 22);
            this.mnuPurchaseOrder.Text = "Purchase Order";
            this.mnuPurchaseOrder.Click += new System.EventHandler(this.mnuPurchaseOrder_Click);
            // 
            // mnuDelivery
            // 
            this.mnuDelivery.Name = "mnuDelivery";
            this.mnuDelivery.Size = new System.Drawing.Size(185, 22);
            this.mnuDelivery.Text = "Delivery";
            this.mnuDelivery.Click += new System.EventHandler(this.mnuDelivery_Click);
            // 
            // mnuTransfer
            // 
            this.mnuTransfer.Name = "mnuTransfer";
            this.mnuTransfer.Size = new System.Drawing.Size(185, 22);
            this.mnuTransfer.Text = "Stock Transfer";
            this.mnuTransfer.Click += new System.EventHandler(this.mnuTransfer_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
            // 
            // mnuSales
            // 
            this.mnuSales.Name = "mnuSales";
            this.mnuSales.Size = new System.Drawing.Size(185, 22);
            this.mnuSales.Text = "Sales";
            this.mnuSales.Click += new System.EventHandler(this.mnuSales_Click);
            // 
            // mnuCustPayment
            // 
            this.mnuCustPayment.Name = "mnuCustPayment";
            this.mnuCustPayment.Size = new System.Drawing.Size(185, 22);
            this.mnuCustPayment.Text = "Customer Payment";
            this.mnuCustPayment.Click += new System.EventHandler(this.mnuCustPayment_Click);
            // 
            // mnuReports
            // 
            this.mnuReports.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCashOnHand,
            this.toolStripSeparator2,
            this.salesToolStripMenuItem,
            this.transactionToolStripMenuItem1,
            this.mnuInventory,
            this.mnuReportStocksTransfer,
            this.mnuUserTimekeeping});
            this.mnuReports.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mnuReports.Name = "mnuReports";
            this.mnuReports.Size = new System.Drawing.Size(66, 24);
            this.mnuReports.Text = "&Reports";
            // 
            // mnuCashOnHand
            // 
            this.mnuCashOnHand.Name = "mnuCashOnHand";
            this.mnuCashOnHand.Size = new System.Drawing.Size(181, 22);
            this.mnuCashOnHand.Text = "Sales Of The Day";
            this.mnuCashOnHand.Click += new System.EventHandler(this.mnuCashOnHand_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(178, 6);
            // 
            // salesToolStripMenuItem
            // 
            this.salesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuReportTransaction,
            this.mnuSalesReturnExchange,
            this.toolStripSeparator3,
            this.mnuSalesPerCustomer,
            this.mnuSalesPerItem,
            this.mnuSalesPerUser});
            this.salesToolStripMenuItem.Name = "salesToolStripMenuItem";
            this.salesToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.salesToolStripMenuItem.Text = "Sales";
            // 
            // mnuReportTransaction
            // 
            this.mnuReportTransaction.Name = "mnuReportTransaction";
            this.mnuReportTransaction.Size = new System.Drawing.Size(182, 22);
            this.mnuReportTransaction.Text = "Transaction";
            this.mnuReportTransaction.Click += new System.EventHandler(this.mnuReportTransaction_Click);
            // 
            // mnuSalesReturnExchange
            // 
            this.mnuSalesReturnExchange.Name = "mnuSalesReturnExchange";
            this.mnuSalesReturnExchange.Size = new System.Drawing.Size(182, 22);
            this.mnuSalesReturnExchange.Text = "Return / Exchange";
            this.mnuSalesReturnExchange.Click += new System.EventHandler(this.mnuSalesReturnExchange_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(179, 6);
            // 
            // mnuSalesPerCustomer
            // 
            this.mnuSalesPerCustomer.Name = "mnuSalesPerCustomer";
            this.mnuSalesPerCustomer.Size = new System.Drawing.Size(182, 22);
            this.mnuSalesPerCustomer.Text = "Per Customer";
            this.mnuSalesPerCustomer.Click += new System.EventHandler(this.mnuSalesPerCustomer_Click);
            // 
            // mnuSalesPerItem
            // 
            this.mnuSalesPerItem.Name = "mnuSalesPerItem";
            this.mnuSalesPerItem.Size = new System.Drawing.Size(182, 22);
            this.mnuSalesPerItem.Text = "Per Item";
            this.mnuSalesPerItem.Click += new System.EventHandler(this.mnuSalesPerItem_Click);
            // 
            // mnuSalesPerUser
            // 
            this.mnuSalesPerUser.Name = "mnuSalesPerUser";
            this.mnuSalesPerUser.Size = new System.Drawing.Size(182, 22);
            this.mnuSalesPerUser.Text = "Per User";
            this.mnuSalesPerUser.Click += new System.EventHandler(this.mnuSalesPerUser_Click);
            // 
            // transactionToolStripMenuItem1
            // 
            this.transactionToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPurchaseItem,
            this.mnuPurchaseVendor});
            this.transactionToolStripMenuItem1.Name = "transactionToolStripMenuItem1";
            this.transactionToolStripMenuItem1.Size = new System.Drawing.Size(181, 22);
            this.transactionToolStripMenuItem1.Text = "Purchases";
            // 
            // mnuPurchaseItem
            // 
            this.mnuPurchaseItem.Name = "mnuPurchaseItem";
            this.mnuPurchaseItem.Size = new System.Drawing.Size(135, 22);
            this.mnuPurchaseItem.Text = "By Item";
            this.mnuPurchaseItem.Click += new System.EventHandler(this.mnuPurchaseItem_Click);
            // 
            // mnuPurchaseVendor
            // 
            this.mnuPurchaseVendor.Name = "mnuPurchaseVendor";
            this.mnuPurchaseVendor.Size = new System.Drawing.Size(135, 22);
            this.mnuPurchaseVendor.Text = "By Vendor";
            this.mnuPurchaseVendor.Click += new System.EventHandler(this.mnuPurchaseVendor_Click);
            // 
            // mnuInventory
            // 
            this.mnuInventory.Name = "mnuInventory";
            this.mnuInventory.Size = new System.Drawing.Size(181, 22);
            this.mnuInventory.Text = "Inventory";
            this.mnuInventory.Visible = false;
            this.mnuInventory.Click += new System.EventHandler(this.mnuInventory_Click);
            // 
            // mnuReportStocksTransfer
            // 
            this.mnuReportStocksTransfer.Name = "mnuReportStocksTransfer";
            this.mnuReportStocksTransfer.Size = new System.Drawing.Size(181, 22);
            this.mnuReportStocksTransfer.Text = "Stock Transfer";
            this.mnuReportStocksTransfer.Click += new System.EventHandler(this.mnuReportStocksTransfer_Click);
            // 
            // mnuUserTimekeeping
            // 
            this.mnuUserTimekeeping.Name = "mnuUserTimekeeping";
            this.mnuUserTimekeeping.Size = new System.Drawing.Size(181, 22);
            this.mnuUserTimekeeping.Text = "User Timekeeping";
            this.mnuUserTimekeeping.Click += new System.EventHandler(this.mnuUserTimekeeping_Click);
            // 
            // systemAdminToolStripMenuItem
            // 
            this.systemAdminToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCompany,
            this.mnuInventorySetup,
            this.mnuUsers,
            this.vendorToolStripMenuItem,
            this.mnuTax,
            this.mnuExtraCharge,
            this.mnuUnitConversion});
            this.systemAdminToolStripMenuItem.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemAdminToolStripMenuItem.Name = "systemAdminToolStripMenuItem";
            this.systemAdminToolStripMenuItem.Size = new System.Drawing.Size(53, 24);
            this.systemAdminToolStripMenuItem.Text = "&Setup";
            this.systemAdminToolStripMenuItem.Click += new System.EventHandler(this.systemAdminToolStripMenuItem_Click);
            // 
            // mnuCompany
            // 
            this.mnuCompany.Name = "mnuCompany";
            this.mnuCompany.Size = new System.Drawing.Size(180, 22);
            this.mnuCompany.Text = "Company";
            this.mnuCompany.Visible = false;
            this.mnuCompany.Click += new System.EventHandler(this.mnuCompany_Click);
            // 
            // mnuInventorySetup
            // 
            this.mnuInventorySetup.Name = "mnuInventorySetup";
            this.mnuInventorySetup.Size = new System.Drawing.Size(180, 22);
            this.mnuInventorySetup.Text = "Inventory";
            this.mnuInventorySetup.Visible = false;
            this.mnuInventorySetup.Click += new System.EventHandler(this.mnuInventorySetup_Click);
            // 
            // mnuUsers
            // 
            this.mnuUsers.Name = "mnuUsers";
            this.mnuUsers.Size = new System.Drawing.Size(180, 22);
            this.mnuUsers.Text = "User List";
            this.mnuUsers.Click += new System.EventHandler(this.mnuUsers_Click);
            // 
            // vendorToolStripMenuItem
            // 
            this.vendorToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.listToolStripMenuItem,
            this.itemsToolStripMenuItem});
            this.vendorToolStripMenuItem.Name = "vendorToolStripMenuItem";
            this.vendorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.vendorToolStripMenuItem.Text = "Vendor";
            this.vendorToolStripMenuItem.Visible = false;
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.listToolStripMenuItem.Text = "List";
            // 
            // itemsToolStripMenuItem
            // 
            this.itemsToolStripMenuItem.Name = "itemsToolStripMenuItem";
            this.itemsToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.itemsToolStripMenuItem.Text = "Item List";
            // 
            // mnuUnitConversion
            // 
            this.mnuUnitConversion.Name = "mnuUnitConversion";
            this.mnuUnitConversion.Size = new System.Drawing.Size(180, 22);
            this.mnuUnitConversion.Text = "Unit Converter";
            this.mnuUnitConversion.Click += new System.EventHandler(this.mnuUnitConversion_Click);
            // 
            // mnuTax
            // 
            this.mnuTax.Name = "mnuTax";
            this.mnuTax.Size = new System.Drawing.Size(180, 22);
            this.mnuTax.Text = "Tax";
            this.mnuTax.Click += new System.EventHandler(this.mnuTax_Click);
            // 
            // mnuExtraCharge
            // 
            this.mnuExtraCharge.Name = "mnuExtraCharge";
            this.mnuExtraCharge.Size = new System.Drawing.Size(180, 22);
            this.mnuExtraCharge.Text = "Extra Charge";
            this.mnuExtraCharge.Click += new System.EventHandler(this.mnuExtraCharge_Click);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.DodgerBlue;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(553, -51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 18);
            this.label1.TabIndex = 238;
            this.label1.Text = "User";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(15, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(99, 11);
            this.label2.TabIndex = 25;
            this.label2.Text = "Dradarix Solutions";
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(682, 6);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(133, 11);
            this.label22.TabIndex = 227;
            this.label22.Text = "info@vendor.example";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.Controls.Add(this.label22);
            this.panel2.Controls.Add(this.label2);
            this.panel2.ForeColor = System.Drawing.Color.White;
            this.panel2.Location = new System.Drawing.Point(0, 675);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(865, 30);
            this.panel2.TabIndex = 40;
            // 
            // lblUser
            // 
            this.lblUser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblUser.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUser.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblUser.Location = new System.Drawing.Point(16, 3);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(113, 21);
            this.lblUser.TabIndex = 244;
            this.lblUser.Text = "User: Logged off";
            this.lblUser.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblLoggedin
            // 
            this.lblLoggedin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLoggedin.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLoggedin.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblLoggedin.Location = new System.Drawing.Point(622, 3);
            this.lblLoggedin.Name = "lblLoggedin";
            this.lblLoggedin.Size = new System.Drawing.Size(160, 20);
            this.lblLoggedin.TabIndex = 247;
            this.lblLoggedin.Text = "Logged on:  00:00:00";
            this.lblLoggedin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grdItems
            // 
            this.grdItems.AllowUserToAddRows = false;
            this.grdItems.AllowUserToDeleteRows = false;
            this.grdItems.AllowUserToResizeColumns = false;
            this.grdItems.AllowUserToResizeRows = false;
            this.grdItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdItems.BackgroundColor = System.Drawing.Color.White;
            this.grdItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grdItems.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.grdItems.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Blue;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdItems.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdItems.ColumnHeadersHeight = 36;
            this.grdItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.grdItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn3,
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdItems.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdItems.GridColor = System.Drawing.Color.LightGray;
            this.grdItems.Location = new System.Drawing.Point(20, 128);
            this.grdItems.MultiSelect = false;
            this.grdItems.Name = "grdItems";
            this.grdItems.ReadOnly = true;
            this.grdItems.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdItems.RowHeadersVisible = false;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdItems.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.grdItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdItems.Size = new System.Drawing.Size(775, 400);
            this.grdItems.StandardTab = true;
            this.grdItems.TabIndex = 0;
            this.grdItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.grdItems_KeyUp);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.Frozen = true;
            this.dataGridViewTextBoxColumn1.HeaderText = "Description";
            this.dataGridViewTextBoxColumn1.MinimumWidth = 270;
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 270;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn2.Frozen = true;
            this.dataGridViewTextBoxColumn2.HeaderText = "Code";
            this.dataGridViewTextBoxColumn2.MinimumWidth = 140;
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.dataGridViewTextBoxColumn2.Width = 140;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn4.HeaderText = "Price";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn3.HeaderText = "QOH";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 110;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column1.HeaderText = "Available";
            this.Column1.MinimumWidth = 110;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column2.HeaderText = "On Hold";
            this.Column2.MinimumWidth = 110;
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Column3
            // 
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column3.HeaderText = "On Order";
            this.Column3.MinimumWidth = 110;
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 110;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "unit id";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Column4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column4.Visible = false;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.BackColor = System.Drawing.Color.SteelBlue;
            this.btnRefresh.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.Location = new System.Drawing.Point(532, 552);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(88, 26);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.Color.Black;
            this.panel6.Controls.Add(this.lblUser);
            this.panel6.Controls.Add(this.lblLoggedin);
            this.panel6.ForeColor = System.Drawing.Color.White;
            this.panel6.Location = new System.Drawing.Point(0, 93);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(816, 27);
            this.panel6.TabIndex = 253;
            // 
            // btnCheckout
            // 
            this.btnCheckout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckout.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCheckout.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCheckout.ForeColor = System.Drawing.Color.White;
            this.btnCheckout.Location = new System.Drawing.Point(662, 552);
            this.btnCheckout.Name = "btnCheckout";
            this.btnCheckout.Size = new System.Drawing.Size(133, 26);
            this.btnCheckout.TabIndex = 5;
            this.btnCheckout.Text = "F1 - Check-out";
            this.btnCheckout.UseVisualStyleBackColor = false;
            this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
            this.btnCheckout.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnCheckout_KeyUp);
            // 
            // btnDetails
            // 
            this.btnDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDetails.BackColor = System.Drawing.Color.SteelBlue;
            this.btnDetails.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDetails.ForeColor = System.Drawing.Color.White;
            this.btnDetails.Location = new System.Drawing.Point(159, 552);
            this.btnDetails.Name = "btnDetails";
            this.btnDetails.Size = new System.Drawing.Size(88, 26);
            this.btnDetails.TabIndex = 2;
            this.btnDetails.TabStop = false;
            this.btnDetails.Text = "Details";
            this.btnDetails.UseVisualStyleBackColor = false;
            this.btnDetails.Click += new System.EventHandler(this.btnDetails_Click);
            this.btnDetails.KeyUp += new System.Windows.Forms.KeyEventHandler(this.BtnDetails_KeyUp);
            // 
            // btnConversions
            // 
            this.btnConversions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnConversions.BackColor = System.Drawing.Color.SteelBlue;
            this.btnConversions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConversions.ForeColor = System.Drawing.Color.White;
            this.btnConversions.Location = new System.Drawing.Point(347, 552);
            this.btnConversions.Name = "btnConversions";
            this.btnConversions.Size = new System.Drawing.Size(97, 26);
            this.btnConversions.TabIndex = 4;
            this.btnConversions.Text = "Conversion";
            this.btnConversions.UseVisualStyleBackColor = false;
            this.btnConversions.Click += new System.EventHandler(this.btnConversions_Click);
            this.btnConversions.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnConversions_KeyUp);
            // 
            // btnCategory
            // 
            this.btnCategory.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCategory.BackColor = System.Drawing.Color.SteelBlue;
            this.btnCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCategory.ForeColor = System.Drawing.Color.White;
            this.btnCategory.Location = new System.Drawing.Point(20, 552);
            this.btnCategory.Name = "btnCategory";
            this.btnCategory.Size = new System.Drawing.Size(133, 26);
            this.btnCategory.TabIndex = 1;
            this.btnCategory.Text = "Category";
            this.btnCategory.UseVisualStyleBackColor = false;
            this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
            this.btnCategory.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnCategory_KeyUp);
            // 
            // btnOnHold
            // 
            this.btnOnHold.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOnHold.BackColor = System.Drawing.Color.SteelBlue;
            this.btnOnHold.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOnHold.ForeColor = System.Drawing.Color.White;
            this.btnOnHold.Location = new System.Drawing.Point(253, 552);
            this.btnOnHold.Name = "btnOnHold";
            this.btnOnHold.Size = new System.Drawing.Size(88, 26);
            this.btnOnHold.TabIndex = 3;
            this.btnOnHold.Text = "Hold Item";
            this.btnOnHold.UseVisualStyleBackColor = false;
            this.btnOnHold.Click += new System.EventHandler(this.btnOnHold_Click);
            this.btnOnHold.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnOnHold_KeyUp);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Location = new System.Drawing.Point(20, 580);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 11);
            this.label3.TabIndex = 260;
            this.label3.Text = "Dradarix Solutions";
            this.label3.Click += new System.EventHandler(this.label3_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Gray;
            this.label4.Location = new System.Drawing.Point(667, 580);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(133, 11);
            this.label4.TabIndex = 261;
            this.label4.Text = "info@vendor.example";
            // 
            // FormMain3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(816, 595);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btnCategory);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.btnOnHold);
            this.Controls.Add(this.grdItems);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnConversions);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.btnDetails);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.btnCheckout);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.lblExtra3);
            this.Controls.Add(this.lblTax1);
            this.Controls.Add(this.lblExtra2);
            this.Controls.Add(this.lblTax2);
            this.Controls.Add(this.lblExtra1);
            this.Controls.Add(this.lblTax3);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain3";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Stock Inventory 2";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.mnuDiscount.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdItems)).EndInit();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblCompanyHeader;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.ContextMenuStrip mnuDiscount;
        private System.Windows.Forms.ToolStripMenuItem mnuApplyDiscount;
        private System.Windows.Forms.Label lblTax1;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label lblTax2;
        private System.Windows.Forms.Label lblTax3;
        private System.Windows.Forms.Label lblExtra3;
        private System.Windows.Forms.Label lblExtra1;
        private System.Windows.Forms.Label lblExtra2;
        private System.Drawing.Printing.PrintDocument prntDocument;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuLoginUser;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem mnuPayment;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseOrder;
        private System.Windows.Forms.ToolStripMenuItem mnuDelivery;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ToolStripMenuItem systemAdminToolStripMenuItem;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.Label lblLoggedin;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DataGridView grdItems;
        private System.Windows.Forms.ToolStripMenuItem mnuReports;
        private System.Windows.Forms.ToolStripMenuItem mnuCompany;
        private System.Windows.Forms.ToolStripMenuItem mnuUsers;
        private System.Windows.Forms.ToolStripMenuItem transactionToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseItem;
        private System.Windows.Forms.ToolStripMenuItem mnuPurchaseVendor;
        private System.Windows.Forms.ToolStripMenuItem salesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSalesPerItem;
        private System.Windows.Forms.ToolStripMenuItem mnuSalesPerUser;
        private System.Windows.Forms.ToolStripMenuItem mnuSalesPerCustomer;
        private System.Windows.Forms.ToolStripMenuItem mnuInventorySetup;
        private System.Windows.Forms.ToolStripMenuItem vendorToolStripMenuItem;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.ToolStripMenuItem mnuUnitConversion;
        private System.Windows.Forms.ToolStripMenuItem mnuTax;
        private System.Windows.Forms.ToolStripMenuItem mnuExtraCharge;
        private System.Windows.Forms.ToolStripMenuItem mnuInventory;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuUserTimekeeping;
        private System.Windows.Forms.Button btnCheckout;
        private System.Windows.Forms.Button btnDetails;
        private System.Windows.Forms.Button btnConversions;
        private System.Windows.Forms.Button btnCategory;
        private System.Windows.Forms.ToolStripMenuItem mnuSales;
        private System.Windows.Forms.Button btnOnHold;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuCashOnHand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuCustPayment;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.ToolStripMenuItem mnuTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuReportStocksTransfer;
        private System.Windows.Forms.ToolStripMenuItem mnuReportTransaction;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem mnuSalesReturnExchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
    }
}
