-- Schema 1.0.00.0: every table of schema dbo. Keys are Id uniqueidentifier; X_Id references X.Id.
-- The FKs VatCategory.Product_Id and ProductCategory.Product_Id close cycles with Product and are added at the end.

CREATE TABLE dbo.Instance (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    IsCentralDatabase bit NOT NULL DEFAULT 0,
    ProductsVersion nvarchar(32) NULL,
    ProductsHash varbinary(max) NULL,
    ProductsUpdatedOn datetime NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SchemaVersion (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Instance_Id uniqueidentifier NOT NULL REFERENCES dbo.Instance (Id),
    Version nvarchar(32) NOT NULL,
    InstallDateStart datetime NOT NULL,
    InstallDateEnd datetime NULL,
    SyncUpdated bit NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.[User] (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Username nvarchar(30) NULL,
    Password nvarchar(64) NULL,
    LocalUsername nvarchar(30) NOT NULL,
    LocalPassword nvarchar(64) NULL,
    UserLevel nvarchar(16) NULL,
    AdminUser int NOT NULL DEFAULT 0,
    FirstName nvarchar(20) NOT NULL,
    LastName nvarchar(40) NOT NULL,
    Active bit NOT NULL DEFAULT 1,
    MasterUser_Id uniqueidentifier NULL,
    Permissions varbinary(max) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Region (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.County (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Region_Id uniqueidentifier NULL REFERENCES dbo.Region (Id),
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.City (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Doy (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.StoreGroup (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Provider_Id uniqueidentifier NULL,
    Code nvarchar(16) NULL,
    Description nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.StoreType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.VatState (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Store (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    StoreGroup_Id uniqueidentifier NOT NULL REFERENCES dbo.StoreGroup (Id),
    StoreType_Id uniqueidentifier NOT NULL REFERENCES dbo.StoreType (Id),
    VatState_Id uniqueidentifier NOT NULL REFERENCES dbo.VatState (Id),
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NOT NULL,
    Activity nvarchar(64) NULL,
    AFM nvarchar(9) NULL,
    Doy_Id uniqueidentifier NULL REFERENCES dbo.Doy (Id),
    Address1 nvarchar(64) NULL,
    Address2 nvarchar(64) NULL,
    PostalCode nvarchar(16) NULL,
    City_Id uniqueidentifier NULL REFERENCES dbo.City (Id),
    County_Id uniqueidentifier NULL REFERENCES dbo.County (Id),
    Telephone1 nvarchar(64) NULL,
    Telephone2 nvarchar(64) NULL,
    Email1 nvarchar(64) NULL,
    Email2 nvarchar(64) NULL,
    Rate varbinary(max) NULL,
    QuantityDecimals int NOT NULL DEFAULT 0,
    ShowCustomersUI bit NOT NULL DEFAULT 0,
    CustomersDiscountPercent bit NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Terminal (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    SerialNumber nvarchar(64) NULL,
    TerminalType nvarchar(64) NOT NULL,
    TerminalModel nvarchar(64) NOT NULL,
    Active bit NOT NULL DEFAULT 1,
    ActivationCode nvarchar(64) NULL,
    Topup_User nvarchar(16) NULL,
    LicenseAccepted bit NOT NULL DEFAULT 0,
    Appendix varbinary(max) NULL,
    Appendix2 varbinary(max) NULL,
    BarcodeScannerSupported bit NOT NULL DEFAULT 0,
    BillingScannerSupported bit NOT NULL DEFAULT 0,
    BarcodeScanner_SendsPrefixSuffix bit NOT NULL DEFAULT 0,
    BarcodeScanner_Prefix nchar(1) NULL,
    BarcodeScanner_Suffix nchar(1) NULL,
    BarcodeScanner_Timeout int NULL,
    FiscalType nvarchar(64) NULL,
    FiscalModel nvarchar(64) NULL,
    FiscalComPort nvarchar(16) NULL,
    FiscalBaudRate nvarchar(16) NULL,
    FiscalOperator nvarchar(64) NULL,
    FiscalPassword nvarchar(64) NULL,
    FiscalPath nvarchar(256) NULL,
    FiscalPrinter nvarchar(256) NULL,
    FiscalDepartmentType tinyint NOT NULL DEFAULT 0,
    TopupPrinter nvarchar(256) NULL,
    TopupPrinterMargin int NOT NULL DEFAULT 0,
    TopupPrinterScaleFactor int NOT NULL DEFAULT 0,
    TopupSecondReceipt bit NOT NULL DEFAULT 0,
    TopupPhoneInReceipt bit NOT NULL DEFAULT 0,
    CashDrawerSupported bit NOT NULL DEFAULT 0,
    CashDrawerType nvarchar(64) NULL,
    CashDrawerPath nvarchar(256) NULL,
    BackupEvery nvarchar(16) NULL,
    BackupTime datetime NULL,
    BackupKeepHistory int NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.TerminalUser (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NOT NULL REFERENCES dbo.[User] (Id),
    LookAndFeelSkinName nvarchar(64) NULL,
    NavBarViewName nvarchar(64) NULL,
    SaleCartsCount int NOT NULL DEFAULT 1,
    SalesGridShowStock bit NOT NULL DEFAULT 0,
    GroupSimilarProductsInSalesGrid bit NOT NULL DEFAULT 0,
    PurchasesGridShowStock bit NOT NULL DEFAULT 0,
    ShowCardsTab bit NOT NULL DEFAULT 0,
    ShowBillingTab bit NOT NULL DEFAULT 0,
    ShowAcsTab bit NOT NULL DEFAULT 0,
    RememberWindowsState bit NOT NULL DEFAULT 0,
    ModalWindowsMinimize bit NOT NULL DEFAULT 0,
    ModalWindowsMaximize bit NOT NULL DEFAULT 0,
    ShowEasyMenuSalesTab bit NOT NULL DEFAULT 0,
    ArgosControlEnabled bit NOT NULL DEFAULT 0,
    ArgosControlUsername nvarchar(64) NULL,
    ArgosControlPassword nvarchar(64) NULL,
    ArgosAutoUpdates int NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Terminal_Id, User_Id)
)
GO

CREATE TABLE dbo.MeasUnit (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Product_Id: the product that stands for the category (kept by the import); FK added at the end.
CREATE TABLE dbo.VatCategory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NOT NULL,
    PercentMax decimal(9,2) NOT NULL,
    PercentMin decimal(9,2) NOT NULL,
    Product_Id uniqueidentifier NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- The VAT rate of a category in a VAT state (the store's VatState picks the rate).
CREATE TABLE dbo.VatStateVatCategory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    VatState_Id uniqueidentifier NOT NULL REFERENCES dbo.VatState (Id),
    VatCategory_Id uniqueidentifier NOT NULL REFERENCES dbo.VatCategory (Id),
    VatPercent decimal(9,2) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (VatState_Id, VatCategory_Id)
)
GO

CREATE TABLE dbo.PressSubject (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Description nvarchar(64) NOT NULL,
    IsApproved bit NOT NULL DEFAULT 1,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Product_Id: FK added at the end.
CREATE TABLE dbo.ProductCategory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NULL,
    Product_Id uniqueidentifier NULL,
    IsPress bit NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- ArgosPress_Id: the Argos distributor's own (int) id of the title, not a key of this database.
CREATE TABLE dbo.Product (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    MeasUnit_Id uniqueidentifier NOT NULL REFERENCES dbo.MeasUnit (Id),
    VatCategory_Id uniqueidentifier NOT NULL REFERENCES dbo.VatCategory (Id),
    ProductCategory_Id uniqueidentifier NOT NULL REFERENCES dbo.ProductCategory (Id),
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    DefaultPrice money NOT NULL DEFAULT 0,
    Active bit NOT NULL DEFAULT 1,
    Notes nvarchar(64) NULL,
    IsTopup bit NOT NULL DEFAULT 0,
    Topup_Id int NOT NULL DEFAULT 0,
    Topup_Action nvarchar(64) NULL,
    Biller_Id int NULL,
    IsApproved bit NOT NULL DEFAULT 1,
    PressType tinyint NULL,
    PressSubject_Id uniqueidentifier NULL REFERENCES dbo.PressSubject (Id),
    PressDefaultCommission decimal(9,2) NULL,
    ArgosPress_Id int NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.ProductPrice (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    PurchasePrice money NULL,
    SalePrice money NOT NULL,
    PressCommissionPercent decimal(9,2) NULL,
    PurchaseMixedPrice money NULL,
    PurchaseDiscountPercent decimal(9,2) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Product_Id, Store_Id)
)
GO

CREATE TABLE dbo.ProductBarcode (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    Barcode nvarchar(64) NOT NULL,
    Quantity decimal(9,2) NOT NULL DEFAULT 1,
    Active bit NOT NULL DEFAULT 1,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Page < 0: the shipped catalogue's menus; Page >= 0: the user's menus.
CREATE TABLE dbo.EasyMenu (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Page int NOT NULL,
    Ordinal int NOT NULL,
    Description nvarchar(64) NULL,
    ResourceName nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Store_Id, Terminal_Id, Page, Ordinal)
)
GO

CREATE TABLE dbo.EasyProduct (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    EasyMenu_Id uniqueidentifier NOT NULL REFERENCES dbo.EasyMenu (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    Ordinal int NOT NULL,
    ProductBarcode_Id uniqueidentifier NULL REFERENCES dbo.ProductBarcode (Id),
    Description nvarchar(64) NULL,
    ResourceName nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.ProductSearch (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NULL REFERENCES dbo.[User] (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id) ON DELETE CASCADE,
    SearchStartDate datetime NOT NULL,
    SearchEndDate datetime NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CustomerType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Customer (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    CustomerType_Id uniqueidentifier NULL REFERENCES dbo.CustomerType (Id),
    Code nvarchar(16) NULL,
    FullName nvarchar(64) NOT NULL,
    Activity nvarchar(64) NULL,
    DiscountPercent decimal(9,2) NULL,
    Address nvarchar(64) NULL,
    Location nvarchar(64) NULL,
    Telephone1 nvarchar(64) NULL,
    Telephone2 nvarchar(64) NULL,
    Notes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CustomerSearch (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NULL REFERENCES dbo.[User] (Id),
    Customer_Id uniqueidentifier NOT NULL REFERENCES dbo.Customer (Id),
    SearchStartDate datetime NOT NULL,
    SearchEndDate datetime NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Supplier (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    Activity nvarchar(64) NULL,
    AFM nvarchar(9) NULL,
    Doy_Id uniqueidentifier NULL REFERENCES dbo.Doy (Id),
    Address nvarchar(64) NULL,
    Location nvarchar(64) NULL,
    PostalCode nvarchar(16) NULL,
    City_Id uniqueidentifier NULL REFERENCES dbo.City (Id),
    County_Id uniqueidentifier NULL REFERENCES dbo.County (Id),
    Telephone1 nvarchar(64) NULL,
    Telephone2 nvarchar(64) NULL,
    Fax nvarchar(64) NULL,
    Email1 nvarchar(64) NULL,
    Email2 nvarchar(64) NULL,
    Notes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SupplierSearch (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NULL REFERENCES dbo.[User] (Id),
    Supplier_Id uniqueidentifier NOT NULL REFERENCES dbo.Supplier (Id) ON DELETE CASCADE,
    SearchStartDate datetime NOT NULL,
    SearchEndDate datetime NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.DocType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NOT NULL,
    Description nvarchar(64) NOT NULL,
    ForSales bit NOT NULL DEFAULT 0,
    ForPurchases bit NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- A numbering series of a document type: a new sale takes LastNumber + 1 of its DocType's series.
CREATE TABLE dbo.DocSerie (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DocType_Id uniqueidentifier NOT NULL REFERENCES dbo.DocType (Id),
    Code nvarchar(16) NOT NULL,
    LastNumber int NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PaymentType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Code nvarchar(16) NOT NULL,
    Name nvarchar(32) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Shift (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Ordinal int NOT NULL,
    StartDate datetime NOT NULL,
    EndDate datetime NULL,
    Active bit NOT NULL,
    OpeningAmount money NOT NULL,
    OpeningNotes nvarchar(256) NULL,
    RevenuesAmount money NULL,
    PaymentsAmount money NULL,
    ClosingAmount money NULL,
    ClosingNotes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Serie_Id and Sale_Number: set by the insert procedure from the DocType's DocSerie.
CREATE TABLE dbo.Sale (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DocType_Id uniqueidentifier NOT NULL REFERENCES dbo.DocType (Id),
    Serie_Id uniqueidentifier NOT NULL REFERENCES dbo.DocSerie (Id),
    Sale_Number int NOT NULL,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Customer_Id uniqueidentifier NULL REFERENCES dbo.Customer (Id),
    PaymentType_Id uniqueidentifier NULL REFERENCES dbo.PaymentType (Id),
    IssueDate datetime NOT NULL,
    IssueCalendarDate AS CAST(IssueDate AS date),
    UserNotes nvarchar(64) NULL,
    InternalNotes nvarchar(64) NULL,
    TaxStampStatus tinyint NULL,
    TaxStampValue nvarchar(64) NULL,
    SentToTaxStampCount tinyint NOT NULL DEFAULT 0,
    SentToPrinterCount tinyint NOT NULL DEFAULT 0,
    DiscountAmount money NOT NULL,
    NetAmount money NOT NULL,
    VatAmount money NOT NULL,
    Amount money NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SaleItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Sale_Id uniqueidentifier NOT NULL REFERENCES dbo.Sale (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    ProductBarcode_Id uniqueidentifier NULL REFERENCES dbo.ProductBarcode (Id),
    ProductDescription nvarchar(64) NOT NULL,
    VATPercent decimal(9,2) NOT NULL,
    Quantity decimal(9,2) NOT NULL,
    SalePrice money NOT NULL,
    DiscountAmount money NOT NULL,
    NetAmount money NOT NULL,
    VATAmount money NOT NULL,
    Amount money NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.Purchase (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DocType_Id uniqueidentifier NOT NULL REFERENCES dbo.DocType (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Supplier_Id uniqueidentifier NOT NULL REFERENCES dbo.Supplier (Id),
    SupplierAFM nvarchar(9) NULL,
    SupplierDescription nvarchar(64) NULL,
    SupplierAddress nvarchar(64) NULL,
    InvoiceNumber nvarchar(64) NULL,
    IssueDate datetime NOT NULL,
    PaymentType_Id uniqueidentifier NULL REFERENCES dbo.PaymentType (Id),
    DiscountAmount money NOT NULL,
    NetAmount money NOT NULL,
    VatAmount money NOT NULL,
    TotalAmount money NOT NULL,
    Notes nvarchar(256) NULL,
    LinearDiscounts bit NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PurchaseItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Purchase_Id uniqueidentifier NOT NULL REFERENCES dbo.Purchase (Id),
    Ordinal int NOT NULL,
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    ProductDescription nvarchar(64) NOT NULL,
    ProductBarcode_Id uniqueidentifier NULL REFERENCES dbo.ProductBarcode (Id),
    Quantity decimal(9,2) NOT NULL,
    UnitPrice money NOT NULL,
    MixedAmount money NOT NULL,
    DiscountPercent decimal(9,2) NOT NULL,
    DiscountAmount money NOT NULL,
    NetAmount money NOT NULL,
    VatPercent decimal(9,2) NOT NULL,
    VatAmount money NOT NULL,
    TotalAmount money NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CashFlowReason (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(32) NOT NULL,
    Description nvarchar(64) NOT NULL,
    TranSign smallint NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Shift_Id: the terminal's open shift, set by the insert procedures.
CREATE TABLE dbo.CashFlow (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    CashFlowReason_Id uniqueidentifier NOT NULL REFERENCES dbo.CashFlowReason (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Shift_Id uniqueidentifier NOT NULL REFERENCES dbo.Shift (Id),
    Sale_Id uniqueidentifier NULL REFERENCES dbo.Sale (Id),
    Purchase_Id uniqueidentifier NULL REFERENCES dbo.Purchase (Id),
    TranDate datetime NOT NULL,
    TranSign smallint NOT NULL,
    Amount money NOT NULL,
    Notes nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CustomerTransactionType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(32) NOT NULL,
    Description nvarchar(64) NOT NULL,
    TranSign smallint NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CustomerTransaction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    CustomerTransactionType_Id uniqueidentifier NOT NULL REFERENCES dbo.CustomerTransactionType (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Customer_Id uniqueidentifier NOT NULL REFERENCES dbo.Customer (Id),
    Sale_Id uniqueidentifier NULL REFERENCES dbo.Sale (Id),
    CashFlow_Id uniqueidentifier NULL REFERENCES dbo.CashFlow (Id),
    TranDate datetime NOT NULL,
    TranSign smallint NOT NULL,
    Amount money NOT NULL,
    Notes nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SupplierTransactionType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(32) NOT NULL,
    Description nvarchar(64) NOT NULL,
    TranSign smallint NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SupplierTransaction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    SupplierTransactionType_Id uniqueidentifier NOT NULL REFERENCES dbo.SupplierTransactionType (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Supplier_Id uniqueidentifier NOT NULL REFERENCES dbo.Supplier (Id),
    Purchase_Id uniqueidentifier NULL REFERENCES dbo.Purchase (Id),
    CashFlow_Id uniqueidentifier NULL REFERENCES dbo.CashFlow (Id),
    TranDate datetime NOT NULL,
    TranSign smallint NOT NULL,
    Amount money NOT NULL,
    DocumentNumber nvarchar(64) NULL,
    Notes nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PressAgent (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Code nvarchar(16) NULL,
    Description nvarchar(64) NOT NULL,
    AFM nvarchar(9) NULL,
    AFMUnique nvarchar(9) NULL,
    Doy_Id uniqueidentifier NULL REFERENCES dbo.Doy (Id),
    Address nvarchar(64) NULL,
    Location nvarchar(64) NULL,
    PostalCode nvarchar(16) NULL,
    City_Id uniqueidentifier NULL REFERENCES dbo.City (Id),
    County_Id uniqueidentifier NULL REFERENCES dbo.County (Id),
    Telephone1 nvarchar(64) NULL,
    Telephone2 nvarchar(64) NULL,
    Fax nvarchar(64) NULL,
    Email1 nvarchar(64) NULL,
    Email2 nvarchar(64) NULL,
    Notes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PressDistribution (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Shift_Id uniqueidentifier NULL REFERENCES dbo.Shift (Id),
    PressAgent_Id uniqueidentifier NOT NULL REFERENCES dbo.PressAgent (Id),
    DocumentNumber nvarchar(64) NULL,
    IssueDate datetime NOT NULL,
    Notes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PressDistributionItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PressDistribution_Id uniqueidentifier NOT NULL REFERENCES dbo.PressDistribution (Id),
    Ordinal int NOT NULL,
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    ProductBarcode_Id uniqueidentifier NULL REFERENCES dbo.ProductBarcode (Id),
    ProductDescription nvarchar(64) NOT NULL,
    IssueNumber nvarchar(16) NULL,
    Quantity decimal(9,2) NOT NULL,
    UnitPrice money NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PressRetraction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Shift_Id uniqueidentifier NULL REFERENCES dbo.Shift (Id),
    PressAgent_Id uniqueidentifier NOT NULL REFERENCES dbo.PressAgent (Id),
    DocumentNumber nvarchar(64) NULL,
    IssueDate datetime NOT NULL,
    RetailAmount money NOT NULL,
    CommissionAmount money NOT NULL,
    PaymentAmount money NOT NULL,
    Notes nvarchar(256) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.PressRetractionItem (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PressRetraction_Id uniqueidentifier NOT NULL REFERENCES dbo.PressRetraction (Id),
    Ordinal int NOT NULL,
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    ProductBarcode_Id uniqueidentifier NULL REFERENCES dbo.ProductBarcode (Id),
    ProductDescription nvarchar(64) NOT NULL,
    IssueNumber nvarchar(16) NULL,
    DistributionDate datetime NOT NULL,
    DistributionQuantity decimal(9,2) NOT NULL,
    SalesQuantity decimal(9,2) NOT NULL,
    RetractionQuantity decimal(9,2) NOT NULL,
    UnitPrice money NOT NULL,
    CommissionPercent decimal(9,2) NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.WarehouseTransactionType (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Enum tinyint NOT NULL UNIQUE,
    Code nvarchar(32) NOT NULL,
    Description nvarchar(64) NOT NULL,
    TranSign smallint NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.WarehouseTransaction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    WarehouseTransactionType_Id uniqueidentifier NOT NULL REFERENCES dbo.WarehouseTransactionType (Id),
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    SaleItem_Id uniqueidentifier NULL REFERENCES dbo.SaleItem (Id),
    PurchaseItem_Id uniqueidentifier NULL REFERENCES dbo.PurchaseItem (Id),
    PressDistributionItem_Id uniqueidentifier NULL REFERENCES dbo.PressDistributionItem (Id),
    PressRetractionItem_Id uniqueidentifier NULL REFERENCES dbo.PressRetractionItem (Id),
    TranDate datetime NOT NULL,
    TranSign smallint NOT NULL,
    Quantity decimal(9,2) NOT NULL,
    Notes nvarchar(64) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- The stock balance of a product in a store.
CREATE TABLE dbo.Warehouse (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    QuantityBalance decimal(9,2) NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Store_Id, Product_Id)
)
GO

-- The Argos press distributor's quantity of a product.
CREATE TABLE dbo.ArgosPress (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Product_Id uniqueidentifier NOT NULL UNIQUE REFERENCES dbo.Product (Id),
    Quantity int NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- EditionId: the Argos distributor's own edition id.
CREATE TABLE dbo.ArgosAnalyticSale (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    EditionId int NOT NULL,
    Quantity int NOT NULL,
    TranSign int NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- TopupProduct_Id: the top-up provider's product number (Product.Topup_Id), not a key of this database.
CREATE TABLE dbo.TopupTransaction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    TopupProduct_Id int NOT NULL,
    SaleItem_Id uniqueidentifier NULL REFERENCES dbo.SaleItem (Id),
    TranBeginDate datetime NOT NULL,
    TranSign smallint NOT NULL,
    TopupDate datetime NULL,
    TopupProductDescription nvarchar(64) NULL,
    TopupSerial nvarchar(64) NULL,
    TopupPin nvarchar(64) NULL,
    TopupPrice float NOT NULL,
    TopupExpirationDate datetime NULL,
    TopupTrnId int NOT NULL,
    TopupErrorCode int NOT NULL,
    TopupErrorMessage nvarchar(256) NULL,
    TranEndDate datetime NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- Biller_Id: the bill-payment provider's biller number, not a key of this database.
CREATE TABLE dbo.BillingTransaction (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    Product_Id uniqueidentifier NOT NULL REFERENCES dbo.Product (Id),
    Biller_Id int NOT NULL,
    TranSign smallint NOT NULL,
    Barcode1 nvarchar(256) NULL,
    Barcode2 nvarchar(256) NULL,
    PaymentCode nvarchar(64) NULL,
    PaymentAmount money NOT NULL,
    CustomerName nvarchar(64) NULL,
    CustomerPhone nvarchar(64) NULL,
    ExpirationDateInput datetime NULL,
    ExpirationDateResponse datetime NULL,
    SupplyNumber nvarchar(64) NULL,
    ScanValue money NOT NULL,
    ScanFee money NOT NULL,
    ScanFeeTax money NOT NULL,
    PaidTotal money NOT NULL,
    SaleItem_Id uniqueidentifier NULL REFERENCES dbo.SaleItem (Id),
    TranDate datetime NULL,
    TranId int NULL,
    ErrorCode int NULL,
    ErrorMessage nvarchar(256) NULL,
    PrintedCount int NOT NULL DEFAULT 0,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.CashierDepartment (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    DepartmentNumber int NOT NULL,
    ProductCategory_Id uniqueidentifier NULL REFERENCES dbo.ProductCategory (Id),
    DepartmentDescription nvarchar(64) NULL,
    CashierVatEnum int NULL,
    CashierVatPercent float NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Store_Id, Terminal_Id, DepartmentNumber)
)
GO

CREATE TABLE dbo.CashierDepartmentReverse (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    ProductCategory_Id uniqueidentifier NULL REFERENCES dbo.ProductCategory (Id),
    DepartmentNumber int NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- The cash register department of each VAT category on a terminal (rows made on activation).
CREATE TABLE dbo.CashierDepartmentVat (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NOT NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NOT NULL REFERENCES dbo.Terminal (Id),
    VatCategory_Id uniqueidentifier NOT NULL REFERENCES dbo.VatCategory (Id),
    DepartmentNumber int NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL,
    UNIQUE (Store_Id, Terminal_Id, VatCategory_Id)
)
GO

-- Log tables (Error, SyncLog, UserLogin) have no FKs, so that a log row is never refused.
CREATE TABLE dbo.Error (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    AppName nvarchar(64) NULL,
    AssemblyName nvarchar(256) NULL,
    ClassName nvarchar(256) NULL,
    MethodName nvarchar(256) NULL,
    ExceptionType nvarchar(256) NULL,
    ExceptionMessage nvarchar(max) NULL,
    InnerExceptionType nvarchar(256) NULL,
    InnerExceptionMessage nvarchar(max) NULL,
    InnerInnerExceptionType nvarchar(256) NULL,
    InnerInnerExceptionMessage nvarchar(max) NULL,
    InnerInnerInnerExceptionType nvarchar(256) NULL,
    InnerInnerInnerExceptionMessage nvarchar(max) NULL,
    StackTrace nvarchar(max) NULL,
    Store_Id uniqueidentifier NULL,
    Terminal_Id uniqueidentifier NULL,
    Shift_Id uniqueidentifier NULL,
    User_Id uniqueidentifier NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SyncLog (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    AppName nvarchar(64) NULL,
    AssemblyName nvarchar(256) NULL,
    ClassName nvarchar(256) NULL,
    MethodName nvarchar(256) NULL,
    Store_Id uniqueidentifier NULL,
    Terminal_Id uniqueidentifier NULL,
    Shift_Id uniqueidentifier NULL,
    User_Id uniqueidentifier NULL,
    UserName nvarchar(64) NULL,
    Exception_Id uniqueidentifier NULL,
    SchemaVersion nvarchar(32) NULL,
    SyncScope nvarchar(64) NULL,
    Message nvarchar(max) NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.UserLogin (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    AppName nvarchar(64) NULL,
    User_Id uniqueidentifier NULL,
    Store_Id uniqueidentifier NULL,
    Terminal_Id uniqueidentifier NULL,
    Shift_Id uniqueidentifier NULL,
    Type tinyint NOT NULL,
    ResultCode tinyint NOT NULL,
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.BackupJob (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NULL REFERENCES dbo.[User] (Id),
    FilePath nvarchar(256) NULL,
    Description nvarchar(256) NULL,
    Scheduled bit NOT NULL DEFAULT 0,
    ScheduledFor datetime NULL,
    FileSize bigint NULL,
    BackupsDeleted int NULL,
    Error_Id uniqueidentifier NULL REFERENCES dbo.Error (Id),
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

CREATE TABLE dbo.SyncJob (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL REFERENCES dbo.Store (Id),
    Terminal_Id uniqueidentifier NULL REFERENCES dbo.Terminal (Id),
    User_Id uniqueidentifier NULL REFERENCES dbo.[User] (Id),
    Description nvarchar(256) NULL,
    BatchSize int NULL,
    Error_Id uniqueidentifier NULL REFERENCES dbo.Error (Id),
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

-- ServerSession_Id: the server's Server.SyncSession id (another database), so no FK.
CREATE TABLE dbo.SyncJobStep (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    SyncJob_Id uniqueidentifier NOT NULL REFERENCES dbo.SyncJob (Id),
    ScopeName nvarchar(64) NULL,
    Direction nvarchar(16) NULL,
    ServerSession_Id uniqueidentifier NULL,
    Uploaded int NULL,
    Downloaded int NULL,
    Error_Id uniqueidentifier NULL REFERENCES dbo.Error (Id),
    CreatedBy uniqueidentifier NOT NULL, CreatedOn datetime NOT NULL, ModifiedBy uniqueidentifier NOT NULL, ModifiedOn datetime NOT NULL
)
GO

ALTER TABLE dbo.VatCategory ADD CONSTRAINT FK_VatCategory_Product FOREIGN KEY (Product_Id) REFERENCES dbo.Product (Id)
GO

ALTER TABLE dbo.ProductCategory ADD CONSTRAINT FK_ProductCategory_Product FOREIGN KEY (Product_Id) REFERENCES dbo.Product (Id)
GO
