-- SQLite schema and seed rows of the store database (MsWinX64b.db), run once to create it.

CREATE TABLE Category (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    description TEXT
);

CREATE TABLE CustCredit (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    custId INTEGER,
    transactionId INTEGER
);

CREATE TABLE CustPayment (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    custId INTEGER,
    pmtDate TEXT,
    pmtAmount REAL
);

CREATE TABLE Delivery (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    poId INTEGER,
    dateDelivered TEXT,
    stocksTransferRemarks TEXT
);

CREATE TABLE DeliveryItem (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    deliveryId INTEGER,
    itemId INTEGER,
    qty REAL,
    unitId INTEGER,
    cost REAL
);

-- SELECT * readers: 0 id, 1 description, 2 amount (percent)
CREATE TABLE Discount (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    description TEXT,
    amount REAL
);

CREATE TABLE InvoiceNumber (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    dateSet TEXT,
    userId INTEGER,
    invPrefix TEXT,
    startingInvoice INTEGER,
    isCurrent BOOLEAN
);

-- SELECT * readers: 2 code, 3 name
CREATE TABLE Item (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    vendorId INTEGER,
    code TEXT,
    name TEXT,
    catId INTEGER,
    createdOn TEXT,
    isActive BOOLEAN,
    unitId INTEGER NOT NULL DEFAULT 0,
    baseUid INTEGER NOT NULL DEFAULT 0,
    qoh REAL NOT NULL DEFAULT 0,
    resetId INTEGER NOT NULL DEFAULT 0,
    resetQty REAL NOT NULL DEFAULT 0
);

CREATE TABLE ItemHold (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    unitId INTEGER,
    qty REAL,
    holdReason TEXT,
    itemId INTEGER
);

CREATE TABLE ItemUnit (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    unitName TEXT,
    damageSetDate TEXT,
    damageQty REAL NOT NULL DEFAULT 0
);

CREATE TABLE ItemUnitPrice (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    purchase REAL,
    unitId INTEGER,
    selling REAL,
    empId INTEGER,
    datePriced TEXT,
    isCurrentPrice BOOLEAN
);

-- SELECT * readers: 6 nickname; personType 0 customer, 1 employee
CREATE TABLE Person (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    personType INTEGER,
    code TEXT,
    lastname TEXT,
    firstname TEXT,
    middlename TEXT,
    nickname TEXT,
    birthDate TEXT,
    address TEXT,
    email TEXT,
    telephone TEXT,
    mobile TEXT,
    isAdmin BOOLEAN NOT NULL DEFAULT 0,
    creditLimit REAL NOT NULL DEFAULT 0,
    isSc BOOLEAN NOT NULL DEFAULT 0,
    cardId TEXT NOT NULL DEFAULT '',
    dateIssued TEXT NOT NULL DEFAULT '',
    issuedAt TEXT NOT NULL DEFAULT ''
);

CREATE TABLE PurchaseOrder (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    vendorId INTEGER,
    poDate TEXT,
    isDelivered BOOLEAN
);

CREATE TABLE PurchaseOrderItem (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    poId INTEGER,
    itemId INTEGER,
    unitId INTEGER,
    qty REAL
);

CREATE TABLE ResetInventory (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    itemId INTEGER,
    prevQuantity REAL,
    currQuantity REAL,
    reason TEXT,
    dateReset TEXT,
    unitId INTEGER,
    prevUid INTEGER
);

CREATE TABLE StoreActivity (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    openTime TEXT,
    closeTime TEXT,
    isOpen BOOLEAN NOT NULL DEFAULT 1
);

-- SELECT * readers: 0 id, 1 description, 2 rate, 3 active, 4 isPercent
CREATE TABLE Tax (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    description TEXT,
    rate REAL,
    active BOOLEAN NOT NULL DEFAULT 0,
    isPercent BOOLEAN
);

CREATE TABLE Timekeeping (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    login TEXT,
    logout TEXT,
    isLogin BOOLEAN
);

CREATE TABLE TransactionItem (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    transactionId INTEGER,
    itemId INTEGER,
    price REAL,
    qty REAL,
    totalAmount REAL,
    discount REAL,
    netAmount REAL,
    unitId INTEGER,
    invoiceNumb INTEGER,
    cost REAL
);

CREATE TABLE Transactionx (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    empId INTEGER,
    customerId INTEGER,
    payment REAL,
    transactionDate TEXT,
    invoiceIdPrefix INTEGER,
    stocksTransferRemarks TEXT,
    currentId INTEGER NOT NULL DEFAULT 0,
    isCheckedOut BOOLEAN NOT NULL DEFAULT 1
);

CREATE TABLE UnitConverter (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    itemId INTEGER,
    unitIdFrom INTEGER,
    unitIdTo INTEGER,
    equalTo REAL
);

CREATE TABLE Vendor (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    code TEXT,
    name TEXT,
    contactInfo TEXT
);

-- Customer 1: the default customer check-out starts with.
INSERT INTO Person(id, personType, code, lastname, firstname, middlename, nickname, birthDate, address, email, telephone, mobile)
VALUES(1, 0, '', 'Customer', '', '', 'Customer', '2000-01-01', '', '', '', '');

-- Employee 2: the administrator; code is Encryption101.EncryptString("abcd"), the code NewPerson gives employees.
INSERT INTO Person(id, personType, code, lastname, firstname, middlename, nickname, birthDate, address, email, telephone, mobile, isAdmin)
VALUES(2, 1, 'RWJnoV3q7mOBvTKbr0CShg==', 'Administrator', '', '', 'admin', '2000-01-01', '', '', '', '', 1);

-- The one vendor: nothing in the program creates vendors.
INSERT INTO Vendor(id, code, name, contactInfo) VALUES(1, 'V001', 'Vendor', '');

-- The current invoice numbering (no prefix, from 1).
INSERT INTO InvoiceNumber(id, userId, invPrefix, startingInvoice, isCurrent) VALUES(1, 2, '', 1, 1);
