-- The views and stored procedures. This script runs on every upgrade: each object is dropped if it
-- exists and then created. Procedures take their values by position, in the order their callers pass them.
-- Procedures whose callers return the count of rows changed leave NOCOUNT off.

-- Report views mapped by the LINQ classes of IxveliaRetailDAL_ReportsDataContext (issue 5).
-- Column names are the mapped property names, spellings included (SaleModifiededBy, Storeemail1).
-- UserUsername is the local user name of the row's creator; an unknown creator gives empty text, not a lost row.
IF OBJECT_ID(N'dbo.vSale', N'V') IS NOT NULL DROP VIEW dbo.vSale
GO
-- One row per sale line. The first cash movement of the sale gives CashFlowId and its shift.
CREATE VIEW dbo.vSale AS
SELECT
    s.Id AS SaleId,
    s.DocType_Id,
    s.Terminal_Id,
    s.Customer_Id,
    s.IssueDate,
    CAST(s.IssueCalendarDate AS datetime) AS IssueCalendarDate,
    s.UserNotes,
    s.InternalNotes,
    ISNULL(s.TaxStampStatus, 0) AS TaxStampStatus,
    s.TaxStampValue,
    s.SentToTaxStampCount,
    s.SentToPrinterCount,
    s.DiscountAmount AS SaleDiscountAmount,
    s.NetAmount AS SaleNetAmount,
    s.VatAmount AS SaleVatAmount,
    s.Amount AS SaleAmount,
    s.CreatedBy AS SaleCreatedBy,
    s.CreatedOn AS SaleCreatedOn,
    s.ModifiedBy AS SaleModifiededBy,
    s.ModifiedOn AS SaleModifiedOn,
    pc.Code AS ProdCatCode,
    pc.Description,
    pc.CreatedBy AS ProdCatCreatedBy,
    pc.CreatedOn AS ProdCatCreatedOn,
    pc.ModifiedBy AS ProdCatModifiedBy,
    pc.ModifiedOn AS ProdCatModifiedOn,
    pp.PurchasePrice,
    pp.SalePrice,
    pp.CreatedBy AS ProdPriceCreatedBy,
    pp.CreatedOn AS ProdPriceCreatedOn,
    pp.ModifiedBy AS ProdPriceModifiedBy,
    pp.ModifiedOn AS ProdPriceModifiedOn,
    si.ProductBarcode_Id,
    si.ProductDescription,
    si.VATPercent,
    si.Quantity,
    si.SalePrice AS SaleItemSalePrice,
    si.DiscountAmount AS SaleItemDiscountAmount,
    si.NetAmount AS SaleItemNetAmount,
    si.VATAmount AS SaleItemVATAmount,
    si.Amount AS SaleItemAmount,
    si.CreatedBy AS SaleItemCreatedBy,
    si.CreatedOn AS SaleItemCreatedOn,
    si.ModifiedBy AS SaleItemModifiedBy,
    si.ModifiedOn AS SaleItemModifiedOn,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS AFM,
    st.Address1,
    st.Address2,
    st.Telephone1,
    st.Telephone2,
    st.Email1 AS email1,
    st.Email2 AS email2,
    st.CreatedBy AS StoreCreatedBy,
    st.CreatedOn AS StoreCreatedOn,
    st.ModifiedBy AS StoreModifiedBy,
    st.ModifiedOn AS StoreModifiedOn,
    p.Code AS ProdCode,
    p.Description AS ProdDescription,
    p.DefaultPrice,
    p.Active,
    p.Notes,
    p.IsTopup,
    p.Topup_Id,
    p.CreatedBy AS ProdCreatedBy,
    p.CreatedOn AS ProdCreatedOn,
    p.ModifiedBy AS ProdModifiedBy,
    p.ModifiedOn AS ProdModifiedOn,
    sty.Description AS StoreTypeDescription,
    sg.Description AS StoreGroupDescription,
    s.Store_Id AS StoreId,
    cf.Id AS CashFlowId,
    sh.Id AS ShiftId,
    sh.Ordinal AS ShiftOrdinal,
    ISNULL(u.LocalUsername, N'') AS UserUsername,
    ISNULL(u.FirstName, N'') AS UserFirstName,
    ISNULL(u.LastName, N'') AS UserLastName,
    ISNULL(u.Active, 0) AS UserActive,
    ISNULL(pt.Name, N'') AS PaymentTypeName
FROM dbo.Sale s
INNER JOIN dbo.SaleItem si ON si.Sale_Id = s.Id
INNER JOIN dbo.Product p ON p.Id = si.Product_Id
INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = s.Store_Id
INNER JOIN dbo.Store st ON st.Id = s.Store_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
OUTER APPLY (SELECT TOP 1 c.Id, c.Shift_Id FROM dbo.CashFlow c WHERE c.Sale_Id = s.Id ORDER BY c.CreatedOn) cf
LEFT JOIN dbo.Shift sh ON sh.Id = cf.Shift_Id
LEFT JOIN dbo.[User] u ON u.Id = s.CreatedBy
LEFT JOIN dbo.PaymentType pt ON pt.Id = s.PaymentType_Id
GO
IF OBJECT_ID(N'dbo.vCashFlow', N'V') IS NOT NULL DROP VIEW dbo.vCashFlow
GO
CREATE VIEW dbo.vCashFlow AS
SELECT
    cf.Id AS CashFlowId,
    cf.CashFlowReason_Id AS CashFlowReasonId,
    cf.Store_Id AS CashFlowStoreId,
    cf.Terminal_Id AS CashFlowTerminalId,
    cf.Shift_Id AS CashFlowShiftId,
    cf.Sale_Id AS CashFlowSaleId,
    cf.TranDate AS CashFlowTranDate,
    cf.TranSign AS CashFlowTranSign,
    cf.Amount AS CashFlowAmount,
    cf.Notes AS CashFlowNotes,
    cf.CreatedBy AS CashFlowCreatedBy,
    cf.CreatedOn AS CashFlowCreatedOn,
    cf.ModifiedBy AS CashFlowModifiedBy,
    cf.ModifiedOn AS CashFlowModifiedOn,
    r.Enum AS CashFlowReasonEnum,
    r.Code AS CashFlowReasonCode,
    r.Description AS CashFlowReasonDescription,
    r.TranSign AS CashFlowReasonTranSign,
    r.CreatedBy AS CashFlowReasonCreatedBy,
    r.CreatedOn AS CashFlowReasonCreatedOn,
    r.ModifiedBy AS CashFlowReasonModifiedBy,
    r.ModifiedOn AS CashFlowReasonModifiedOn,
    sh.Id AS ShiftId,
    sh.Store_Id AS ShiftStoreId,
    sh.Terminal_Id AS ShiftTerminalId,
    sh.Ordinal AS ShiftOrdinal,
    sh.StartDate AS ShiftStartDate,
    sh.EndDate AS ShiftEndDate,
    sh.Active AS ShiftActive,
    sh.OpeningAmount AS ShiftOpeningAmount,
    sh.RevenuesAmount AS ShiftRevenuesAmount,
    sh.PaymentsAmount AS ShiftPaymentsAmount,
    sh.ClosingAmount AS ShiftClosingAmount,
    sh.CreatedBy AS ShiftCreatedBy,
    sh.CreatedOn AS ShiftCreatedOn,
    sh.ModifiedBy AS ShiftModifiedBy,
    sh.ModifiedOn AS ShiftModifiedOn,
    st.Id AS StoreId,
    st.StoreGroup_Id AS StoreGroupId,
    st.StoreType_Id AS StoreTypeId,
    st.VatState_Id AS StoreVatStateId,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS StoreAFM,
    st.Address1 AS StoreAddress1,
    st.Address2 AS StoreAddress2,
    st.Telephone1 AS StoreTelephone1,
    st.Telephone2 AS StoreTelephone2,
    st.Email1 AS Storeemail1,
    st.Email2 AS Storeemail2,
    st.CreatedBy AS StoreCreatedBy,
    st.CreatedOn AS StoreCreatedOn,
    st.ModifiedBy AS StoreModifiedBy,
    st.ModifiedOn AS StoreModifiedOn,
    sg.Description AS StoreGroupDescription,
    sty.Description AS StoreTypeDescription,
    ISNULL(u.LocalUsername, N'') AS UserUsername
FROM dbo.CashFlow cf
INNER JOIN dbo.CashFlowReason r ON r.Id = cf.CashFlowReason_Id
INNER JOIN dbo.Shift sh ON sh.Id = cf.Shift_Id
INNER JOIN dbo.Store st ON st.Id = cf.Store_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
LEFT JOIN dbo.[User] u ON u.Id = cf.CreatedBy
GO
IF OBJECT_ID(N'dbo.vCustomerTrans', N'V') IS NOT NULL DROP VIEW dbo.vCustomerTrans
GO
CREATE VIEW dbo.vCustomerTrans AS
SELECT
    ct.Id AS CustomerTransactionId,
    ct.CustomerTransactionType_Id AS CustomerTransactionTypeId,
    ct.Store_Id AS StoreId,
    ct.Terminal_Id AS TerminalId,
    ct.Sale_Id AS SaleId,
    ct.CashFlow_Id AS CashFlowId,
    ct.TranDate,
    ct.TranSign,
    ct.Amount,
    ct.Notes AS CustomerTransactionNotes,
    ct.CreatedBy AS CustomerTransactionCreatedBy,
    ct.CreatedOn AS CustomerTransactionCreatedOn,
    ct.ModifiedBy AS CustomerTransactionModifiedBy,
    ct.ModifiedOn AS CustomerTransactionModifiedOn,
    tt.Enum AS CustomerTransactionTypeEnum,
    tt.Code AS CustomerTransactionTypeCode,
    tt.Description AS CustomerTransactionTypeDescription,
    tt.CreatedBy AS CustomerTransactionTypeCreatedBy,
    tt.CreatedOn AS CustomerTransactionTypeCreatedOn,
    tt.ModifiedBy AS CustomerTransactionTypeModifiedBy,
    tt.ModifiedOn AS CustomerTransactionTypeModifiedOn,
    st.StoreGroup_Id AS StoreGroupId,
    st.StoreType_Id AS StoreTypeId,
    st.VatState_Id AS VatStateId,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS StoreAFM,
    st.Address1 AS StoreAddress1,
    st.Address2 AS StoreAddress2,
    st.Telephone1 AS StoreTelephone1,
    st.Telephone2 AS StoreTelephone2,
    st.Email1 AS Storeemail1,
    st.Email2 AS Storeemail2,
    sg.Provider_Id AS StoreGroupProviderId,
    sg.Code AS StoreGroupCode,
    sg.Description AS StoreGroupDescription,
    sty.Code AS StoreTypeCode,
    sty.Description AS StoreTypeDescription,
    t.SerialNumber AS TerminalSerialNumber,
    t.TerminalType,
    t.TerminalModel,
    t.Active AS TerminalActive,
    t.ActivationCode,
    t.Topup_User AS TerminalTopup_User,
    c.Id AS CustomerId,
    c.Code AS CustomerCode,
    c.FullName AS CustomerFullName,
    c.Activity AS CustomerActivity,
    c.Address AS CustomerAddress,
    c.Location AS CustomerLocation,
    ISNULL(u.LocalUsername, N'') AS UserUsername
FROM dbo.CustomerTransaction ct
INNER JOIN dbo.CustomerTransactionType tt ON tt.Id = ct.CustomerTransactionType_Id
INNER JOIN dbo.Store st ON st.Id = ct.Store_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
INNER JOIN dbo.Terminal t ON t.Id = ct.Terminal_Id
INNER JOIN dbo.Customer c ON c.Id = ct.Customer_Id
LEFT JOIN dbo.[User] u ON u.Id = ct.CreatedBy
GO
IF OBJECT_ID(N'dbo.vSupplierTrans', N'V') IS NOT NULL DROP VIEW dbo.vSupplierTrans
GO
CREATE VIEW dbo.vSupplierTrans AS
SELECT
    sx.Id AS SupplierTransactionId,
    sx.SupplierTransactionType_Id AS SupplierTransactionTypeId,
    sx.Store_Id AS StoreId,
    sx.Terminal_Id AS TerminalId,
    sx.Purchase_Id AS PurchaseId,
    sx.CashFlow_Id AS CashFlowId,
    sx.TranDate,
    sx.TranSign,
    sx.Amount,
    sx.DocumentNumber,
    sx.Notes AS SupplierTransactionNotes,
    sx.CreatedBy AS SupplierTransactionCreatedBy,
    sx.CreatedOn AS SupplierTransactionCreatedOn,
    sx.ModifiedBy AS SupplierTransactionModifiedBy,
    sx.ModifiedOn AS SupplierTransactionModifiedOn,
    tt.Enum AS SupplierTransactionTypeEnum,
    tt.Code AS SupplierTransactionTypeCode,
    tt.Description AS SupplierTransactionTypeDescription,
    tt.CreatedBy AS SupplierTransactionTypeCreatedBy,
    tt.CreatedOn AS SupplierTransactionTypeCreatedOn,
    tt.ModifiedBy AS SupplierTransactionTypeModifiedBy,
    tt.ModifiedOn AS SupplierTransactionTypeModifiedOn,
    st.StoreGroup_Id AS StoreGroupId,
    st.StoreType_Id AS StoreTypeId,
    st.VatState_Id AS VatStateId,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS StoreAFM,
    st.Address1 AS StoreAddress1,
    st.Address2 AS StoreAddress2,
    st.Telephone1 AS StoreTelephone1,
    st.Telephone2 AS StoreTelephone2,
    st.Email1 AS Storeemail1,
    st.Email2 AS Storeemail2,
    sg.Provider_Id AS StoreGroupProviderId,
    sg.Code AS StoreGroupCode,
    sg.Description AS StoreGroupDescription,
    sty.Code AS StoreTypeCode,
    sty.Description AS StoreTypeDescription,
    t.SerialNumber AS TerminalSerialNumber,
    t.TerminalType,
    t.TerminalModel,
    t.Active AS TerminalActive,
    t.ActivationCode,
    t.Topup_User AS TerminalTopup_User,
    sp.Id AS SupplierId,
    sp.Code AS SupplierCode,
    sp.Description AS SupplierDescription,
    sp.Activity AS SupplierActivity,
    ISNULL(sp.AFM, N'') AS SupplierAFM,
    sp.Address AS SupplierAddress,
    sp.Location AS SupplierLocation,
    ISNULL(u.LocalUsername, N'') AS UserUsername
FROM dbo.SupplierTransaction sx
INNER JOIN dbo.SupplierTransactionType tt ON tt.Id = sx.SupplierTransactionType_Id
INNER JOIN dbo.Store st ON st.Id = sx.Store_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
INNER JOIN dbo.Terminal t ON t.Id = sx.Terminal_Id
INNER JOIN dbo.Supplier sp ON sp.Id = sx.Supplier_Id
LEFT JOIN dbo.[User] u ON u.Id = sx.CreatedBy
GO
IF OBJECT_ID(N'dbo.vWarehouseTrans', N'V') IS NOT NULL DROP VIEW dbo.vWarehouseTrans
GO
CREATE VIEW dbo.vWarehouseTrans AS
SELECT
    wt.Id AS WarehouseTransactionId,
    wt.WarehouseTransactionType_Id AS WarehouseTransactionTypeId,
    wt.Store_Id AS StoreId,
    wt.Terminal_Id AS TerminalId,
    wt.Product_Id AS ProductId,
    wt.SaleItem_Id AS SaleItemId,
    wt.TranDate,
    wt.TranSign,
    wt.Quantity,
    wt.Notes AS WarehouseTransactionNotes,
    wt.CreatedBy AS WarehouseTransactionCreatedBy,
    wt.CreatedOn AS WarehouseTransactionCreatedOn,
    wt.ModifiedBy AS WarehouseTransactionModifiedBy,
    wt.ModifiedOn AS WarehouseTransactionModifiedOn,
    tt.Enum AS WarehouseTransactionTypeEnum,
    tt.Code AS WarehouseTransactionTypeCode,
    tt.Description AS WarehouseTransactionTypeDescription,
    tt.CreatedBy AS WarehouseTransactionTypeCreatedBy,
    tt.CreatedOn AS WarehouseTransactionTypeCreatedOn,
    tt.ModifiedBy AS WarehouseTransactionTypeModifiedBy,
    tt.ModifiedOn AS WarehouseTransactionTypeModifiedOn,
    st.StoreGroup_Id AS StoreGroupId,
    st.StoreType_Id AS StoreTypeId,
    st.VatState_Id AS VatStateId,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS StoreAFM,
    st.Address1 AS StoreAddress1,
    st.Address2 AS StoreAddress2,
    st.Telephone1 AS StoreTelephone1,
    st.Telephone2 AS StoreTelephone2,
    st.Email1 AS Storeemail1,
    st.Email2 AS Storeemail2,
    sg.Provider_Id AS StoreGroupProviderId,
    sg.Code AS StoreGroupCode,
    sg.Description AS StoreGroupDescription,
    sty.Code AS StoreTypeCode,
    sty.Description AS StoreTypeDescription,
    t.SerialNumber AS TerminalSerialNumber,
    t.TerminalType,
    t.TerminalModel,
    t.Active AS TerminalActive,
    t.ActivationCode,
    t.Topup_User AS TerminalTopup_User,
    p.MeasUnit_Id AS MeasUnitId,
    p.ProductCategory_Id AS ProductCategoryId,
    p.Code AS ProductCode,
    p.Description AS ProductDescription,
    p.DefaultPrice AS ProductDefaultPrice,
    p.Active AS ProductActive,
    p.Notes AS ProductNotes,
    pc.Code AS ProductCategoryCode,
    pc.Description AS ProductCategoryDescription,
    mu.Code AS MeasUnitCode,
    mu.Description AS MeasUnitDescription,
    ISNULL(u.LocalUsername, N'') AS UserUsername
FROM dbo.WarehouseTransaction wt
INNER JOIN dbo.WarehouseTransactionType tt ON tt.Id = wt.WarehouseTransactionType_Id
INNER JOIN dbo.Store st ON st.Id = wt.Store_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
INNER JOIN dbo.Terminal t ON t.Id = wt.Terminal_Id
INNER JOIN dbo.Product p ON p.Id = wt.Product_Id
INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
INNER JOIN dbo.MeasUnit mu ON mu.Id = p.MeasUnit_Id
LEFT JOIN dbo.[User] u ON u.Id = wt.CreatedBy
GO
IF OBJECT_ID(N'dbo.vWarehouseStock', N'V') IS NOT NULL DROP VIEW dbo.vWarehouseStock
GO
CREATE VIEW dbo.vWarehouseStock AS
SELECT
    w.Id AS WarehouseId,
    w.Store_Id AS StoreId,
    w.Product_Id AS ProductId,
    w.QuantityBalance,
    w.CreatedBy AS WarehouseCreatedBy,
    w.CreatedOn AS WarehouseCreatedOn,
    w.ModifiedBy AS WarehouseModifiedBy,
    w.ModifiedOn AS WarehouseModifiedOn,
    st.StoreGroup_Id AS StoreGroupId,
    st.StoreType_Id AS StoreTypeId,
    st.Code AS StoreCode,
    st.Description AS StoreDescription,
    ISNULL(st.AFM, N'') AS StoreAFM,
    st.Address1 AS StoreAddress1,
    st.Address2 AS StoreAddress2,
    st.Telephone1 AS StoreTelephone1,
    st.Telephone2 AS StoreTelephone2,
    st.Email1 AS Storeemail1,
    st.Email2 AS Storeemail2,
    sg.Code AS StoreGroupCode,
    sg.Description AS StoreGroupDescription,
    sty.Code AS StoreTypeCode,
    sty.Description AS StoreTypeDescription,
    p.MeasUnit_Id AS MeasUnitId,
    p.VatCategory_Id AS VatCategoryId,
    p.ProductCategory_Id AS ProductCategoryId,
    p.Code AS ProductCode,
    p.Description AS ProductDescription,
    p.DefaultPrice AS ProductDefaultPrice,
    p.Active AS ProductActive,
    p.Notes AS ProductNotes,
    p.IsTopup AS ProductIsTopup,
    p.Topup_Id AS ProductTopupId,
    pp.PurchasePrice AS ProductPricePurchasePrice,
    pp.SalePrice AS ProductPriceSalePrice,
    mu.Code AS MeasUnitCode,
    mu.Description AS MeasUnitDescription,
    vc.Code AS VatCategoryCode,
    vc.Description AS VatCategoryDescription,
    pc.Code AS ProductCategoryCode,
    pc.Description AS ProductCategoryDescription
FROM dbo.Warehouse w
INNER JOIN dbo.Store st ON st.Id = w.Store_Id
INNER JOIN dbo.StoreGroup sg ON sg.Id = st.StoreGroup_Id
INNER JOIN dbo.StoreType sty ON sty.Id = st.StoreType_Id
INNER JOIN dbo.Product p ON p.Id = w.Product_Id
INNER JOIN dbo.MeasUnit mu ON mu.Id = p.MeasUnit_Id
INNER JOIN dbo.VatCategory vc ON vc.Id = p.VatCategory_Id
INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = w.Product_Id AND pp.Store_Id = w.Store_Id
GO
IF OBJECT_ID(N'dbo.vProdCategorySale', N'V') IS NOT NULL DROP VIEW dbo.vProdCategorySale
GO
-- Sales per day, store, product category and VAT category. The purchase cost is the store's current
-- purchase price times the quantity, summed only over lines whose product has one; the net amount
-- of those same lines is SaleItemNetAmountWithKnownPurchase, so the margin compares like with like.
CREATE VIEW dbo.vProdCategorySale AS
SELECT
    CAST(s.IssueCalendarDate AS datetime) AS IssueCalendarDate,
    MAX(s.IssueDate) AS MaxSaleIssueDate,
    MIN(s.IssueDate) AS MinSaleIssueDate,
    SUM(si.NetAmount) AS SaleItemNetAmount,
    SUM(si.VATAmount) AS SaleItemVATAmount,
    SUM(si.Amount) AS SaleItemAmount,
    CAST(SUM(pp.PurchasePrice * si.Quantity) AS money) AS PurchaseNetAmount,
    SUM(CASE WHEN pp.PurchasePrice IS NOT NULL THEN si.NetAmount END) AS SaleItemNetAmountWithKnownPurchase,
    vc.Id AS VatCategoryId,
    pc.Id AS ProductCategoryId,
    vc.Enum AS VatCategoryEnum,
    vc.Description AS VatCategoryDescription,
    pc.Description AS ProductCategoryDescription,
    st.Description AS StoreDescription,
    st.Code AS StoreCode,
    SUM(si.Quantity) AS SaleItemQuantity,
    s.Store_Id
FROM dbo.Sale s
INNER JOIN dbo.SaleItem si ON si.Sale_Id = s.Id
INNER JOIN dbo.Product p ON p.Id = si.Product_Id
INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
INNER JOIN dbo.VatCategory vc ON vc.Id = p.VatCategory_Id
INNER JOIN dbo.Store st ON st.Id = s.Store_Id
LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = s.Store_Id
GROUP BY s.Store_Id, st.Code, st.Description, s.IssueCalendarDate, pc.Id, pc.Description,
    vc.Id, vc.Enum, vc.Description
GO
IF OBJECT_ID(N'dbo.vProduct', N'V') IS NOT NULL DROP VIEW dbo.vProduct
GO
-- One row per product and store price (the class maps no store column).
CREATE VIEW dbo.vProduct AS
SELECT
    p.Code AS ProductCode,
    p.Description AS ProductDescription,
    p.DefaultPrice AS ProductDefaultPrice,
    p.Active AS ProductActive,
    p.Notes AS ProductNotes,
    p.IsTopup AS ProductIsTopup,
    p.IsApproved AS ProductIsApproved,
    mu.Code AS MeasUnitCode,
    mu.Description AS MeasUnitDescription,
    vc.Code AS VatCategoryCode,
    vc.Description AS VatCategoryDescription,
    vc.PercentMax AS VatCategoryPercentMax,
    vc.PercentMin AS VatCategoryPercentMin,
    pc.Code AS ProductCategoryCode,
    pc.Description AS ProductCategoryDescription,
    pp.PurchasePrice,
    ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
    pp.CreatedOn AS ProductPriceCreatedOn,
    pp.ModifiedOn AS ProductPriceModifiedOn
FROM dbo.Product p
INNER JOIN dbo.MeasUnit mu ON mu.Id = p.MeasUnit_Id
INNER JOIN dbo.VatCategory vc ON vc.Id = p.VatCategory_Id
INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
INNER JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id
GO

-- Suppliers, supplier transactions and documents, purchases (issue 6).

IF OBJECT_ID(N'dbo.sSupplier_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_GetDetails
GO
CREATE PROCEDURE dbo.sSupplier_GetDetails
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Code, Description, Activity, AFM, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Supplier
    WHERE Id = @supplierId
END
GO

-- A NULL term lists every supplier of the store.
IF OBJECT_ID(N'dbo.sSupplier_SearchByTerm', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_SearchByTerm
GO
CREATE PROCEDURE dbo.sSupplier_SearchByTerm
    @term nvarchar(64),
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Code, Description, Activity, AFM, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Supplier
    WHERE Store_Id = @storeId
        AND (@term IS NULL
            OR Code LIKE N'%' + @term + N'%'
            OR Description LIKE N'%' + @term + N'%'
            OR AFM LIKE N'%' + @term + N'%'
            OR Activity LIKE N'%' + @term + N'%')
    ORDER BY Description
END
GO

-- The last @maxItems suppliers that the user searched for on this terminal, most recent first.
IF OBJECT_ID(N'dbo.sSupplier_GetList_MostRecentSearch', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_GetList_MostRecentSearch
GO
CREATE PROCEDURE dbo.sSupplier_GetList_MostRecentSearch
    @userId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @maxItems int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (@maxItems) Supplier.Id, Supplier.Store_Id, Supplier.Code, Supplier.Description, Supplier.Activity,
        Supplier.AFM, Supplier.Doy_Id, Supplier.Address, Supplier.Location, Supplier.PostalCode,
        Supplier.City_Id, Supplier.County_Id, Supplier.Telephone1, Supplier.Telephone2, Supplier.Fax,
        Supplier.Email1, Supplier.Email2, Supplier.Notes,
        Supplier.CreatedBy, Supplier.CreatedOn, Supplier.ModifiedBy, Supplier.ModifiedOn,
        LastSearch.SearchStartDate
    FROM dbo.Supplier
    INNER JOIN (
        SELECT Supplier_Id, MAX(SearchStartDate) AS SearchStartDate
        FROM dbo.SupplierSearch
        WHERE User_Id = @userId AND Store_Id = @storeId AND Terminal_Id = @terminalId
        GROUP BY Supplier_Id
    ) AS LastSearch ON LastSearch.Supplier_Id = Supplier.Id
    ORDER BY LastSearch.SearchStartDate DESC
END
GO

IF OBJECT_ID(N'dbo.sSupplier_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_GetList
GO
CREATE PROCEDURE dbo.sSupplier_GetList
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Code, Description, Activity, AFM, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Supplier
    WHERE Store_Id = @storeId
    ORDER BY Description
END
GO

-- The search history goes with the supplier; purchases and transactions block the delete (see _IsDeletable).
IF OBJECT_ID(N'dbo.sSupplier_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_Delete
GO
CREATE PROCEDURE dbo.sSupplier_Delete
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.SupplierSearch WHERE Supplier_Id = @supplierId
    DELETE FROM dbo.Supplier WHERE Id = @supplierId
END
GO

-- Count of purchases and supplier transactions that reference the supplier (0 = deletable).
IF OBJECT_ID(N'dbo.sSupplier_IsDeletable', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_IsDeletable
GO
CREATE PROCEDURE dbo.sSupplier_IsDeletable
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM dbo.Purchase WHERE Supplier_Id = @supplierId)
        + (SELECT COUNT(*) FROM dbo.SupplierTransaction WHERE Supplier_Id = @supplierId)
END
GO

IF OBJECT_ID(N'dbo.sSupplier_GetIdByAFM', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_GetIdByAFM
GO
CREATE PROCEDURE dbo.sSupplier_GetIdByAFM
    @storeId uniqueidentifier,
    @afm nvarchar(9)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id
    FROM dbo.Supplier
    WHERE Store_Id = @storeId AND AFM = @afm
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sSupplier_GetIdByCode', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_GetIdByCode
GO
CREATE PROCEDURE dbo.sSupplier_GetIdByCode
    @storeId uniqueidentifier,
    @code nvarchar(16)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id
    FROM dbo.Supplier
    WHERE Store_Id = @storeId AND Code = @code
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sSupplier_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_Insert
GO
CREATE PROCEDURE dbo.sSupplier_Insert
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @activity nvarchar(64),
    @afm nvarchar(9),
    @doyId uniqueidentifier,
    @address nvarchar(64),
    @location nvarchar(64),
    @postalCode nvarchar(16),
    @cityId uniqueidentifier,
    @countyId uniqueidentifier,
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @fax nvarchar(64),
    @email1 nvarchar(64),
    @email2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.Supplier (Id, Store_Id, Code, Description, Activity, AFM, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @code, @description, @activity, @afm, @doyId, @address, @location, @postalCode,
        @cityId, @countyId, @telephone1, @telephone2, @fax, @email1, @email2, @notes,
        @userId, @now, @userId, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sSupplier_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplier_Update
GO
CREATE PROCEDURE dbo.sSupplier_Update
    @supplierId uniqueidentifier,
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @activity nvarchar(64),
    @afm nvarchar(9),
    @doyId uniqueidentifier,
    @address nvarchar(64),
    @location nvarchar(64),
    @postalCode nvarchar(16),
    @cityId uniqueidentifier,
    @countyId uniqueidentifier,
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @fax nvarchar(64),
    @email1 nvarchar(64),
    @email2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Supplier
    SET Store_Id = @storeId, Code = @code, Description = @description, Activity = @activity, AFM = @afm,
        Doy_Id = @doyId, Address = @address, Location = @location, PostalCode = @postalCode,
        City_Id = @cityId, County_Id = @countyId, Telephone1 = @telephone1, Telephone2 = @telephone2,
        Fax = @fax, Email1 = @email1, Email2 = @email2, Notes = @notes,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @supplierId
END
GO

-- The sixth value (always NULL from the caller) is the search's end date.
IF OBJECT_ID(N'dbo.sSupplierSearch_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierSearch_Insert
GO
CREATE PROCEDURE dbo.sSupplierSearch_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @supplierId uniqueidentifier,
    @searchStartDate datetime,
    @searchEndDate datetime
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.SupplierSearch (Id, Store_Id, Terminal_Id, User_Id, Supplier_Id, SearchStartDate, SearchEndDate,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @userId, @supplierId, @searchStartDate, @searchEndDate,
        @userId, @now, @userId, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransactionType_GetDetailsByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransactionType_GetDetailsByEnum
GO
CREATE PROCEDURE dbo.sSupplierTransactionType_GetDetailsByEnum
    @enumValue tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.SupplierTransactionType
    WHERE Enum = @enumValue
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransaction_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_GetDetails
GO
CREATE PROCEDURE dbo.sSupplierTransaction_GetDetails
    @supplierTransactionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT SupplierTransaction.Id, SupplierTransaction.SupplierTransactionType_Id, SupplierTransaction.Store_Id,
        SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id, SupplierTransaction.Purchase_Id,
        SupplierTransaction.CashFlow_Id, SupplierTransaction.TranDate, SupplierTransaction.TranSign,
        SupplierTransaction.Amount, SupplierTransaction.DocumentNumber, SupplierTransaction.Notes,
        SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn,
        SupplierTransactionType.Enum AS SupplierTransactionType_Enum,
        SupplierTransactionType.Description AS SupplierTransactionType_Description,
        Supplier.Description AS Supplier_Description
    FROM dbo.SupplierTransaction
    INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
    INNER JOIN dbo.Supplier ON Supplier.Id = SupplierTransaction.Supplier_Id
    WHERE SupplierTransaction.Id = @supplierTransactionId
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransaction_GetCountBySupplier', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_GetCountBySupplier
GO
CREATE PROCEDURE dbo.sSupplierTransaction_GetCountBySupplier
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.SupplierTransaction WHERE Supplier_Id = @supplierId
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransaction_GetListByPurchase', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_GetListByPurchase
GO
CREATE PROCEDURE dbo.sSupplierTransaction_GetListByPurchase
    @purchaseId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT SupplierTransaction.Id, SupplierTransaction.SupplierTransactionType_Id, SupplierTransaction.Store_Id,
        SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id, SupplierTransaction.Purchase_Id,
        SupplierTransaction.CashFlow_Id, SupplierTransaction.TranDate, SupplierTransaction.TranSign,
        SupplierTransaction.Amount, SupplierTransaction.DocumentNumber, SupplierTransaction.Notes,
        SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn,
        SupplierTransactionType.Enum AS SupplierTransactionType_Enum,
        SupplierTransactionType.Description AS SupplierTransactionType_Description
    FROM dbo.SupplierTransaction
    INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
    WHERE SupplierTransaction.Purchase_Id = @purchaseId
    ORDER BY SupplierTransaction.TranDate, SupplierTransaction.CreatedOn
END
GO

-- The supplier's account: TranSign > 0 (a purchase on credit) is a credit, < 0 (a payment) a debit;
-- Balance is the running sum of TranSign * Amount, i.e. what is owed to the supplier.
IF OBJECT_ID(N'dbo.sSupplierTransaction_GetListBySupplier_DebitCredit', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_GetListBySupplier_DebitCredit
GO
CREATE PROCEDURE dbo.sSupplierTransaction_GetListBySupplier_DebitCredit
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT SupplierTransaction.Id, SupplierTransaction.SupplierTransactionType_Id, SupplierTransaction.Store_Id,
        SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id, SupplierTransaction.Purchase_Id,
        SupplierTransaction.CashFlow_Id, SupplierTransaction.TranDate, SupplierTransaction.TranSign,
        SupplierTransaction.Amount, SupplierTransaction.DocumentNumber, SupplierTransaction.Notes,
        SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn,
        SupplierTransactionType.Enum AS SupplierTransactionType_Enum,
        SupplierTransactionType.Description AS SupplierTransactionType_Description,
        CAST(CASE WHEN SupplierTransaction.TranSign < 0 THEN SupplierTransaction.Amount ELSE 0 END AS money) AS Debit,
        CAST(CASE WHEN SupplierTransaction.TranSign > 0 THEN SupplierTransaction.Amount ELSE 0 END AS money) AS Credit,
        CAST(SUM(SupplierTransaction.TranSign * SupplierTransaction.Amount) OVER (
            ORDER BY SupplierTransaction.TranDate, SupplierTransaction.CreatedOn, SupplierTransaction.Id
            ROWS UNBOUNDED PRECEDING) AS money) AS Balance
    FROM dbo.SupplierTransaction
    INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
    WHERE SupplierTransaction.Supplier_Id = @supplierId
    ORDER BY SupplierTransaction.TranDate, SupplierTransaction.CreatedOn, SupplierTransaction.Id
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_Insert
GO
CREATE PROCEDURE dbo.sSupplierTransaction_Insert
    @supplierTransactionTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @supplierId uniqueidentifier,
    @purchaseId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @tranSign smallint,
    @amount money,
    @documentNumber nvarchar(64),
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.SupplierTransaction (Id, SupplierTransactionType_Id, Store_Id, Terminal_Id, Supplier_Id,
        Purchase_Id, CashFlow_Id, TranDate, TranSign, Amount, DocumentNumber, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @supplierTransactionTypeId, @storeId, @terminalId, @supplierId,
        @purchaseId, @cashFlowId, ISNULL(@tranDate, @now), @tranSign, @amount, @documentNumber, @notes,
        @userId, @now, @userId, @now)
    SELECT @id
END
GO

-- The sign comes from the type; no row (and no insert) when the Enum is unknown.
IF OBJECT_ID(N'dbo.sSupplierTransaction_InsertByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_InsertByEnum
GO
CREATE PROCEDURE dbo.sSupplierTransaction_InsertByEnum
    @supplierTransactionTypeEnum smallint,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @supplierId uniqueidentifier,
    @purchaseId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @amount money,
    @documentNumber nvarchar(64),
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime, @typeId uniqueidentifier, @tranSign smallint
    SELECT @typeId = Id, @tranSign = TranSign
    FROM dbo.SupplierTransactionType
    WHERE Enum = @supplierTransactionTypeEnum
    IF @typeId IS NULL RETURN

    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.SupplierTransaction (Id, SupplierTransactionType_Id, Store_Id, Terminal_Id, Supplier_Id,
        Purchase_Id, CashFlow_Id, TranDate, TranSign, Amount, DocumentNumber, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @typeId, @storeId, @terminalId, @supplierId,
        @purchaseId, @cashFlowId, ISNULL(@tranDate, @now), @tranSign, @amount, @documentNumber, @notes,
        @userId, @now, @userId, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sSupplierTransaction_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_Update
GO
CREATE PROCEDURE dbo.sSupplierTransaction_Update
    @supplierTransactionId uniqueidentifier,
    @supplierTransactionTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @supplierId uniqueidentifier,
    @purchaseId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @tranSign smallint,
    @amount money,
    @documentNumber nvarchar(64),
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.SupplierTransaction
    SET SupplierTransactionType_Id = @supplierTransactionTypeId, Store_Id = @storeId, Terminal_Id = @terminalId,
        Supplier_Id = @supplierId, Purchase_Id = @purchaseId, CashFlow_Id = @cashFlowId,
        TranDate = ISNULL(@tranDate, TranDate), TranSign = @tranSign, Amount = @amount,
        DocumentNumber = @documentNumber, Notes = @notes,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @supplierTransactionId
END
GO

-- @userId: no audit row remains to stamp; accepted for the caller's positions only.
IF OBJECT_ID(N'dbo.sSupplierTransaction_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierTransaction_Delete
GO
CREATE PROCEDURE dbo.sSupplierTransaction_Delete
    @supplierTransactionId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.SupplierTransaction WHERE Id = @supplierTransactionId
END
GO

-- Supplier documents: every purchase (TranSign 1), and every supplier transaction that belongs to no purchase.
-- Each row names one of Purchase_Id / SupplierTransaction_Id (the other is NULL), the keys of sSupplierDocument_GetDetails.
IF OBJECT_ID(N'dbo.sSupplierDocument_GetListByIssueDate', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierDocument_GetListByIssueDate
GO
CREATE PROCEDURE dbo.sSupplierDocument_GetListByIssueDate
    @issueDate datetime,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Document.*
    FROM (
        SELECT Purchase.Id AS Purchase_Id, CAST(NULL AS uniqueidentifier) AS SupplierTransaction_Id,
            Purchase.Store_Id, Purchase.Terminal_Id, Purchase.Supplier_Id,
            Supplier.Code AS SupplierCode, ISNULL(Purchase.SupplierDescription, Supplier.Description) AS SupplierDescription,
            ISNULL(Purchase.SupplierAFM, Supplier.AFM) AS SupplierAFM,
            DocType.Description AS DocumentDescription, Purchase.InvoiceNumber AS DocumentNumber,
            Purchase.IssueDate, CAST(1 AS smallint) AS TranSign, Purchase.TotalAmount AS Amount, Purchase.Notes,
            Purchase.CreatedBy, Purchase.CreatedOn, Purchase.ModifiedBy, Purchase.ModifiedOn
        FROM dbo.Purchase
        INNER JOIN dbo.Supplier ON Supplier.Id = Purchase.Supplier_Id
        INNER JOIN dbo.DocType ON DocType.Id = Purchase.DocType_Id
        UNION ALL
        SELECT NULL, SupplierTransaction.Id,
            SupplierTransaction.Store_Id, SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id,
            Supplier.Code, Supplier.Description, Supplier.AFM,
            SupplierTransactionType.Description, SupplierTransaction.DocumentNumber,
            SupplierTransaction.TranDate, SupplierTransaction.TranSign, SupplierTransaction.Amount, SupplierTransaction.Notes,
            SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn
        FROM dbo.SupplierTransaction
        INNER JOIN dbo.Supplier ON Supplier.Id = SupplierTransaction.Supplier_Id
        INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
        WHERE SupplierTransaction.Purchase_Id IS NULL
    ) AS Document
    WHERE Document.Store_Id = @storeId
        AND CAST(Document.IssueDate AS date) = CAST(@issueDate AS date)
    ORDER BY Document.IssueDate, Document.CreatedOn
END
GO

-- As sSupplierDocument_GetListByIssueDate, by the day the document was entered (CreatedOn).
IF OBJECT_ID(N'dbo.sSupplierDocument_GetListByDateInserted', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierDocument_GetListByDateInserted
GO
CREATE PROCEDURE dbo.sSupplierDocument_GetListByDateInserted
    @issueDate datetime,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Document.*
    FROM (
        SELECT Purchase.Id AS Purchase_Id, CAST(NULL AS uniqueidentifier) AS SupplierTransaction_Id,
            Purchase.Store_Id, Purchase.Terminal_Id, Purchase.Supplier_Id,
            Supplier.Code AS SupplierCode, ISNULL(Purchase.SupplierDescription, Supplier.Description) AS SupplierDescription,
            ISNULL(Purchase.SupplierAFM, Supplier.AFM) AS SupplierAFM,
            DocType.Description AS DocumentDescription, Purchase.InvoiceNumber AS DocumentNumber,
            Purchase.IssueDate, CAST(1 AS smallint) AS TranSign, Purchase.TotalAmount AS Amount, Purchase.Notes,
            Purchase.CreatedBy, Purchase.CreatedOn, Purchase.ModifiedBy, Purchase.ModifiedOn
        FROM dbo.Purchase
        INNER JOIN dbo.Supplier ON Supplier.Id = Purchase.Supplier_Id
        INNER JOIN dbo.DocType ON DocType.Id = Purchase.DocType_Id
        UNION ALL
        SELECT NULL, SupplierTransaction.Id,
            SupplierTransaction.Store_Id, SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id,
            Supplier.Code, Supplier.Description, Supplier.AFM,
            SupplierTransactionType.Description, SupplierTransaction.DocumentNumber,
            SupplierTransaction.TranDate, SupplierTransaction.TranSign, SupplierTransaction.Amount, SupplierTransaction.Notes,
            SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn
        FROM dbo.SupplierTransaction
        INNER JOIN dbo.Supplier ON Supplier.Id = SupplierTransaction.Supplier_Id
        INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
        WHERE SupplierTransaction.Purchase_Id IS NULL
    ) AS Document
    WHERE Document.Store_Id = @storeId
        AND CAST(Document.CreatedOn AS date) = CAST(@issueDate AS date)
    ORDER BY Document.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sSupplierDocument_GetListBySupplier', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierDocument_GetListBySupplier
GO
CREATE PROCEDURE dbo.sSupplierDocument_GetListBySupplier
    @supplierId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Document.*
    FROM (
        SELECT Purchase.Id AS Purchase_Id, CAST(NULL AS uniqueidentifier) AS SupplierTransaction_Id,
            Purchase.Store_Id, Purchase.Terminal_Id, Purchase.Supplier_Id,
            Supplier.Code AS SupplierCode, ISNULL(Purchase.SupplierDescription, Supplier.Description) AS SupplierDescription,
            ISNULL(Purchase.SupplierAFM, Supplier.AFM) AS SupplierAFM,
            DocType.Description AS DocumentDescription, Purchase.InvoiceNumber AS DocumentNumber,
            Purchase.IssueDate, CAST(1 AS smallint) AS TranSign, Purchase.TotalAmount AS Amount, Purchase.Notes,
            Purchase.CreatedBy, Purchase.CreatedOn, Purchase.ModifiedBy, Purchase.ModifiedOn
        FROM dbo.Purchase
        INNER JOIN dbo.Supplier ON Supplier.Id = Purchase.Supplier_Id
        INNER JOIN dbo.DocType ON DocType.Id = Purchase.DocType_Id
        UNION ALL
        SELECT NULL, SupplierTransaction.Id,
            SupplierTransaction.Store_Id, SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id,
            Supplier.Code, Supplier.Description, Supplier.AFM,
            SupplierTransactionType.Description, SupplierTransaction.DocumentNumber,
            SupplierTransaction.TranDate, SupplierTransaction.TranSign, SupplierTransaction.Amount, SupplierTransaction.Notes,
            SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn
        FROM dbo.SupplierTransaction
        INNER JOIN dbo.Supplier ON Supplier.Id = SupplierTransaction.Supplier_Id
        INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
        WHERE SupplierTransaction.Purchase_Id IS NULL
    ) AS Document
    WHERE Document.Supplier_Id = @supplierId
    ORDER BY Document.IssueDate, Document.CreatedOn
END
GO

-- One document, in the columns of the lists: the purchase when @purchaseId is given, else the transaction.
IF OBJECT_ID(N'dbo.sSupplierDocument_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sSupplierDocument_GetDetails
GO
CREATE PROCEDURE dbo.sSupplierDocument_GetDetails
    @purchaseId uniqueidentifier,
    @supplierTransactionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    IF @purchaseId IS NOT NULL
        SELECT Purchase.Id AS Purchase_Id, CAST(NULL AS uniqueidentifier) AS SupplierTransaction_Id,
            Purchase.Store_Id, Purchase.Terminal_Id, Purchase.Supplier_Id,
            Supplier.Code AS SupplierCode, ISNULL(Purchase.SupplierDescription, Supplier.Description) AS SupplierDescription,
            ISNULL(Purchase.SupplierAFM, Supplier.AFM) AS SupplierAFM,
            DocType.Description AS DocumentDescription, Purchase.InvoiceNumber AS DocumentNumber,
            Purchase.IssueDate, CAST(1 AS smallint) AS TranSign, Purchase.TotalAmount AS Amount, Purchase.Notes,
            Purchase.CreatedBy, Purchase.CreatedOn, Purchase.ModifiedBy, Purchase.ModifiedOn
        FROM dbo.Purchase
        INNER JOIN dbo.Supplier ON Supplier.Id = Purchase.Supplier_Id
        INNER JOIN dbo.DocType ON DocType.Id = Purchase.DocType_Id
        WHERE Purchase.Id = @purchaseId
    ELSE
        SELECT CAST(NULL AS uniqueidentifier) AS Purchase_Id, SupplierTransaction.Id AS SupplierTransaction_Id,
            SupplierTransaction.Store_Id, SupplierTransaction.Terminal_Id, SupplierTransaction.Supplier_Id,
            Supplier.Code AS SupplierCode, Supplier.Description AS SupplierDescription, Supplier.AFM AS SupplierAFM,
            SupplierTransactionType.Description AS DocumentDescription, SupplierTransaction.DocumentNumber,
            SupplierTransaction.TranDate AS IssueDate, SupplierTransaction.TranSign, SupplierTransaction.Amount, SupplierTransaction.Notes,
            SupplierTransaction.CreatedBy, SupplierTransaction.CreatedOn, SupplierTransaction.ModifiedBy, SupplierTransaction.ModifiedOn
        FROM dbo.SupplierTransaction
        INNER JOIN dbo.Supplier ON Supplier.Id = SupplierTransaction.Supplier_Id
        INNER JOIN dbo.SupplierTransactionType ON SupplierTransactionType.Id = SupplierTransaction.SupplierTransactionType_Id
        WHERE SupplierTransaction.Id = @supplierTransactionId
END
GO

-- Records each purchased product's cost in the purchase's store (the last line of a product wins):
-- PurchasePrice = net unit cost (NetAmount / Quantity), PurchaseMixedPrice = UnitPrice, PurchaseDiscountPercent = DiscountPercent.
-- A product without a price row in the store gets one (SalePrice = the product's DefaultPrice).
-- The count returned is that of the price rows changed.
IF OBJECT_ID(N'dbo.sProductPrice_UpdateByPurchase', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductPrice_UpdateByPurchase
GO
CREATE PROCEDURE dbo.sProductPrice_UpdateByPurchase
    @purchaseId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @now datetime, @storeId uniqueidentifier
    SET @now = GETDATE()
    SELECT @storeId = Store_Id FROM dbo.Purchase WHERE Id = @purchaseId

    DECLARE @cost TABLE (Product_Id uniqueidentifier NOT NULL PRIMARY KEY,
        PurchasePrice money NOT NULL, PurchaseMixedPrice money NOT NULL, PurchaseDiscountPercent decimal(9,2) NOT NULL)
    INSERT INTO @cost (Product_Id, PurchasePrice, PurchaseMixedPrice, PurchaseDiscountPercent)
    SELECT Item.Product_Id,
        CASE WHEN Item.Quantity <> 0 THEN Item.NetAmount / Item.Quantity ELSE Item.UnitPrice END,
        Item.UnitPrice, Item.DiscountPercent
    FROM (
        SELECT Product_Id, Quantity, NetAmount, UnitPrice, DiscountPercent,
            ROW_NUMBER() OVER (PARTITION BY Product_Id ORDER BY Ordinal DESC) AS RowNumber
        FROM dbo.PurchaseItem
        WHERE Purchase_Id = @purchaseId
    ) AS Item
    WHERE Item.RowNumber = 1

    SET NOCOUNT OFF;
    UPDATE dbo.ProductPrice
    SET PurchasePrice = Cost.PurchasePrice, PurchaseMixedPrice = Cost.PurchaseMixedPrice,
        PurchaseDiscountPercent = Cost.PurchaseDiscountPercent,
        ModifiedBy = @userId, ModifiedOn = @now
    FROM dbo.ProductPrice
    INNER JOIN @cost AS Cost ON Cost.Product_Id = ProductPrice.Product_Id
    WHERE ProductPrice.Store_Id = @storeId

    INSERT INTO dbo.ProductPrice (Id, Product_Id, Store_Id, PurchasePrice, SalePrice, PressCommissionPercent,
        PurchaseMixedPrice, PurchaseDiscountPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    SELECT NEWID(), Cost.Product_Id, @storeId, Cost.PurchasePrice, Product.DefaultPrice, NULL,
        Cost.PurchaseMixedPrice, Cost.PurchaseDiscountPercent, @userId, @now, @userId, @now
    FROM @cost AS Cost
    INNER JOIN dbo.Product ON Product.Id = Cost.Product_Id
    WHERE @storeId IS NOT NULL
        AND NOT EXISTS (SELECT * FROM dbo.ProductPrice
            WHERE ProductPrice.Product_Id = Cost.Product_Id AND ProductPrice.Store_Id = @storeId)
END
GO

IF OBJECT_ID(N'dbo.sPurchase_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchase_GetDetails
GO
CREATE PROCEDURE dbo.sPurchase_GetDetails
    @purchaseId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Purchase.Id, Purchase.DocType_Id, Purchase.Store_Id, Purchase.Terminal_Id, Purchase.Supplier_Id,
        Purchase.SupplierAFM, Purchase.SupplierDescription, Purchase.SupplierAddress, Purchase.InvoiceNumber,
        Purchase.IssueDate, Purchase.PaymentType_Id, Purchase.DiscountAmount, Purchase.NetAmount,
        Purchase.VatAmount, Purchase.TotalAmount, Purchase.Notes, Purchase.LinearDiscounts,
        Purchase.CreatedBy, Purchase.CreatedOn, Purchase.ModifiedBy, Purchase.ModifiedOn,
        DocType.Code AS DocType_Code, DocType.Description AS DocType_Description,
        PaymentType.Name AS PaymentType_Name, Supplier.Code AS Supplier_Code
    FROM dbo.Purchase
    INNER JOIN dbo.DocType ON DocType.Id = Purchase.DocType_Id
    INNER JOIN dbo.Supplier ON Supplier.Id = Purchase.Supplier_Id
    LEFT JOIN dbo.PaymentType ON PaymentType.Id = Purchase.PaymentType_Id
    WHERE Purchase.Id = @purchaseId
END
GO

IF OBJECT_ID(N'dbo.sPurchase_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchase_Insert
GO
CREATE PROCEDURE dbo.sPurchase_Insert
    @docTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @supplierId uniqueidentifier,
    @supplierAfm nvarchar(9),
    @supplierDescription nvarchar(64),
    @supplierAddress nvarchar(64),
    @invoiceNumber nvarchar(64),
    @issueDate datetime,
    @paymentTypeId uniqueidentifier,
    @discountAmount money,
    @netAmount money,
    @vatAmount money,
    @totalAmount money,
    @notes nvarchar(256),
    @linearDiscounts bit,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.Purchase (Id, DocType_Id, Store_Id, Terminal_Id, Supplier_Id, SupplierAFM, SupplierDescription,
        SupplierAddress, InvoiceNumber, IssueDate, PaymentType_Id, DiscountAmount, NetAmount, VatAmount, TotalAmount,
        Notes, LinearDiscounts, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @docTypeId, @storeId, @terminalId, @supplierId, @supplierAfm, @supplierDescription,
        @supplierAddress, @invoiceNumber, ISNULL(@issueDate, @now), @paymentTypeId, @discountAmount, @netAmount, @vatAmount, @totalAmount,
        @notes, @linearDiscounts, @userId, @now, @userId, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPurchase_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchase_Update
GO
CREATE PROCEDURE dbo.sPurchase_Update
    @purchaseId uniqueidentifier,
    @docTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @supplierId uniqueidentifier,
    @supplierAfm nvarchar(9),
    @supplierDescription nvarchar(64),
    @supplierAddress nvarchar(64),
    @invoiceNumber nvarchar(64),
    @issueDate datetime,
    @paymentTypeId uniqueidentifier,
    @discountAmount money,
    @netAmount money,
    @vatAmount money,
    @totalAmount money,
    @notes nvarchar(256),
    @linearDiscounts bit,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Purchase
    SET DocType_Id = @docTypeId, Store_Id = @storeId, Terminal_Id = @terminalId, Supplier_Id = @supplierId,
        SupplierAFM = @supplierAfm, SupplierDescription = @supplierDescription, SupplierAddress = @supplierAddress,
        InvoiceNumber = @invoiceNumber, IssueDate = ISNULL(@issueDate, IssueDate), PaymentType_Id = @paymentTypeId,
        DiscountAmount = @discountAmount, NetAmount = @netAmount, VatAmount = @vatAmount, TotalAmount = @totalAmount,
        Notes = @notes, LinearDiscounts = @linearDiscounts,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @purchaseId
END
GO

-- Deletes the purchase and its lines. Its stock movements, supplier transactions and cash flows are
-- removed by the caller through their own procedures (they also fix balances); any left over make this fail.
IF OBJECT_ID(N'dbo.sPurchase_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchase_Delete
GO
CREATE PROCEDURE dbo.sPurchase_Delete
    @purchaseId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PurchaseItem WHERE Purchase_Id = @purchaseId
    DELETE FROM dbo.Purchase WHERE Id = @purchaseId
END
GO

IF OBJECT_ID(N'dbo.sPurchaseItem_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchaseItem_Insert
GO
CREATE PROCEDURE dbo.sPurchaseItem_Insert
    @purchaseId uniqueidentifier,
    @ordinal int,
    @productId uniqueidentifier,
    @productDescription nvarchar(64),
    @productBarcodeId uniqueidentifier,
    @quantity decimal(9,2),
    @unitPrice money,
    @mixedAmount money,
    @discountPercent decimal(9,2),
    @discountAmount money,
    @netAmount money,
    @vatPercent decimal(9,2),
    @vatAmount money,
    @totalAmount money,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.PurchaseItem (Id, Purchase_Id, Ordinal, Product_Id, ProductDescription, ProductBarcode_Id,
        Quantity, UnitPrice, MixedAmount, DiscountPercent, DiscountAmount, NetAmount, VatPercent, VatAmount, TotalAmount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @purchaseId, @ordinal, @productId, @productDescription, @productBarcodeId,
        @quantity, @unitPrice, @mixedAmount, @discountPercent, @discountAmount, @netAmount, @vatPercent, @vatAmount, @totalAmount,
        @userId, @now, @userId, @now)
    SELECT @id
END
GO

-- Lines only: their stock movements must be removed first (sWarehouseTransaction_Delete), or this fails.
IF OBJECT_ID(N'dbo.sPurchaseItem_DeleteByPurchase', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchaseItem_DeleteByPurchase
GO
CREATE PROCEDURE dbo.sPurchaseItem_DeleteByPurchase
    @purchaseId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PurchaseItem WHERE Purchase_Id = @purchaseId
END
GO

-- The purchase's lines with the product's code, barcode, unit, and its current prices and stock in @storeId.
IF OBJECT_ID(N'dbo.sPurchaseItem_GetListByPurchase', N'P') IS NOT NULL DROP PROCEDURE dbo.sPurchaseItem_GetListByPurchase
GO
CREATE PROCEDURE dbo.sPurchaseItem_GetListByPurchase
    @purchaseId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT PurchaseItem.Id, PurchaseItem.Purchase_Id, PurchaseItem.Ordinal, PurchaseItem.Product_Id,
        PurchaseItem.ProductDescription, PurchaseItem.ProductBarcode_Id, PurchaseItem.Quantity, PurchaseItem.UnitPrice,
        PurchaseItem.MixedAmount, PurchaseItem.DiscountPercent, PurchaseItem.DiscountAmount, PurchaseItem.NetAmount,
        PurchaseItem.VatPercent, PurchaseItem.VatAmount, PurchaseItem.TotalAmount,
        PurchaseItem.CreatedBy, PurchaseItem.CreatedOn, PurchaseItem.ModifiedBy, PurchaseItem.ModifiedOn,
        Product.Code AS ProductCode, Product.VatCategory_Id, Product.MeasUnit_Id, MeasUnit.Code AS MeasUnitCode,
        ProductBarcode.Barcode,
        ProductPrice.PurchasePrice, ISNULL(ProductPrice.SalePrice, Product.DefaultPrice) AS SalePrice,
        ISNULL(Warehouse.QuantityBalance, 0) AS QuantityBalance
    FROM dbo.PurchaseItem
    INNER JOIN dbo.Product ON Product.Id = PurchaseItem.Product_Id
    INNER JOIN dbo.MeasUnit ON MeasUnit.Id = Product.MeasUnit_Id
    LEFT JOIN dbo.ProductBarcode ON ProductBarcode.Id = PurchaseItem.ProductBarcode_Id
    LEFT JOIN dbo.ProductPrice ON ProductPrice.Product_Id = PurchaseItem.Product_Id AND ProductPrice.Store_Id = @storeId
    LEFT JOIN dbo.Warehouse ON Warehouse.Product_Id = PurchaseItem.Product_Id AND Warehouse.Store_Id = @storeId
    WHERE PurchaseItem.Purchase_Id = @purchaseId
    ORDER BY PurchaseItem.Ordinal
END
GO

-- Issue 7: press agents, distributions, returns, subjects, press products and press sales

-- ===== PressAgent =====

IF OBJECT_ID(N'dbo.sPressAgent_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_GetDetails
GO
CREATE PROCEDURE dbo.sPressAgent_GetDetails
    @pressAgentId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Code, Description, AFM, AFMUnique, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.PressAgent
    WHERE Id = @pressAgentId
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_GetIdByAFM', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_GetIdByAFM
GO
CREATE PROCEDURE dbo.sPressAgent_GetIdByAFM
    @storeId uniqueidentifier,
    @afm nvarchar(9)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id
    FROM dbo.PressAgent
    WHERE Store_Id = @storeId AND AFM = @afm
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_GetIdByCode', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_GetIdByCode
GO
CREATE PROCEDURE dbo.sPressAgent_GetIdByCode
    @storeId uniqueidentifier,
    @code nvarchar(16)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id
    FROM dbo.PressAgent
    WHERE Store_Id = @storeId AND Code = @code
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_GetList
GO
CREATE PROCEDURE dbo.sPressAgent_GetList
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Code, Description, AFM, AFMUnique, Doy_Id, Address, Location, PostalCode,
        City_Id, County_Id, Telephone1, Telephone2, Fax, Email1, Email2, Notes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.PressAgent
    WHERE Store_Id = @storeId
    ORDER BY Description
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_Delete
GO
CREATE PROCEDURE dbo.sPressAgent_Delete
    @pressAgentId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.PressAgent WHERE Id = @pressAgentId
END
GO

-- Counts the distributions and returns that refer to the agent.
IF OBJECT_ID(N'dbo.sPressAgent_IsDeletable', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_IsDeletable
GO
CREATE PROCEDURE dbo.sPressAgent_IsDeletable
    @pressAgentId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM dbo.PressDistribution WHERE PressAgent_Id = @pressAgentId)
         + (SELECT COUNT(*) FROM dbo.PressRetraction WHERE PressAgent_Id = @pressAgentId)
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_Insert
GO
CREATE PROCEDURE dbo.sPressAgent_Insert
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @afm nvarchar(9),
    @doyId uniqueidentifier,
    @address nvarchar(64),
    @location nvarchar(64),
    @postalCode nvarchar(16),
    @cityId uniqueidentifier,
    @countyId uniqueidentifier,
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @fax nvarchar(64),
    @email1 nvarchar(64),
    @email2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressAgent
        (Id, Store_Id, Code, Description, AFM, Doy_Id, Address, Location, PostalCode, City_Id, County_Id,
         Telephone1, Telephone2, Fax, Email1, Email2, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, @storeId, @code, @description, @afm, @doyId, @address, @location, @postalCode, @cityId, @countyId,
         @telephone1, @telephone2, @fax, @email1, @email2, @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressAgent_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressAgent_Update
GO
CREATE PROCEDURE dbo.sPressAgent_Update
    @pressAgentId uniqueidentifier,
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @afm nvarchar(9),
    @doyId uniqueidentifier,
    @address nvarchar(64),
    @location nvarchar(64),
    @postalCode nvarchar(16),
    @cityId uniqueidentifier,
    @countyId uniqueidentifier,
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @fax nvarchar(64),
    @email1 nvarchar(64),
    @email2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PressAgent
    SET Store_Id = @storeId,
        Code = @code,
        Description = @description,
        AFM = @afm,
        Doy_Id = @doyId,
        Address = @address,
        Location = @location,
        PostalCode = @postalCode,
        City_Id = @cityId,
        County_Id = @countyId,
        Telephone1 = @telephone1,
        Telephone2 = @telephone2,
        Fax = @fax,
        Email1 = @email1,
        Email2 = @email2,
        Notes = @notes,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    WHERE Id = @pressAgentId
END
GO

-- ===== PressDistribution =====

IF OBJECT_ID(N'dbo.sPressDistribution_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistribution_GetDetails
GO
CREATE PROCEDURE dbo.sPressDistribution_GetDetails
    @pressDistributionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.Id, d.Store_Id, d.Terminal_Id, d.Shift_Id, d.PressAgent_Id,
        a.Code AS PressAgentCode, a.Description AS PressAgentDescription,
        d.DocumentNumber, d.IssueDate, d.Notes,
        d.CreatedBy, d.CreatedOn, d.ModifiedBy, d.ModifiedOn
    FROM dbo.PressDistribution d
    INNER JOIN dbo.PressAgent a ON a.Id = d.PressAgent_Id
    WHERE d.Id = @pressDistributionId
END
GO

-- A NULL criterion does not filter; the dates are whole days.
IF OBJECT_ID(N'dbo.sPressDistribution_GetListByCriteria', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistribution_GetListByCriteria
GO
CREATE PROCEDURE dbo.sPressDistribution_GetListByCriteria
    @dateFrom datetime,
    @dateTo datetime,
    @pressAgentId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.Id, d.Store_Id, d.Terminal_Id, d.Shift_Id, d.PressAgent_Id,
        a.Code AS PressAgentCode, a.Description AS PressAgentDescription,
        d.DocumentNumber, d.IssueDate, d.Notes,
        ISNULL((SELECT SUM(i.Quantity) FROM dbo.PressDistributionItem i WHERE i.PressDistribution_Id = d.Id), 0) AS TotalQuantity,
        ISNULL((SELECT SUM(i.Quantity * i.UnitPrice) FROM dbo.PressDistributionItem i WHERE i.PressDistribution_Id = d.Id), 0) AS TotalAmount,
        d.CreatedBy, d.CreatedOn, d.ModifiedBy, d.ModifiedOn
    FROM dbo.PressDistribution d
    INNER JOIN dbo.PressAgent a ON a.Id = d.PressAgent_Id
    WHERE (@dateFrom IS NULL OR d.IssueDate >= CAST(@dateFrom AS date))
      AND (@dateTo IS NULL OR d.IssueDate < DATEADD(day, 1, CAST(@dateTo AS date)))
      AND (@pressAgentId IS NULL OR d.PressAgent_Id = @pressAgentId)
      AND (@storeId IS NULL OR d.Store_Id = @storeId)
    ORDER BY d.IssueDate, d.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sPressDistribution_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistribution_Insert
GO
CREATE PROCEDURE dbo.sPressDistribution_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @pressAgentId uniqueidentifier,
    @documentNumber nvarchar(64),
    @date datetime,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressDistribution
        (Id, Store_Id, Terminal_Id, Shift_Id, PressAgent_Id, DocumentNumber, IssueDate, Notes,
         CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, @storeId, @terminalId, @shiftId, @pressAgentId, @documentNumber, @date, @notes,
         @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressDistribution_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistribution_Update
GO
CREATE PROCEDURE dbo.sPressDistribution_Update
    @pressDistributionId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @pressAgentId uniqueidentifier,
    @documentNumber nvarchar(64),
    @date datetime,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PressDistribution
    SET Store_Id = @storeId,
        Terminal_Id = @terminalId,
        Shift_Id = @shiftId,
        PressAgent_Id = @pressAgentId,
        DocumentNumber = @documentNumber,
        IssueDate = @date,
        Notes = @notes,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    WHERE Id = @pressDistributionId
END
GO

-- Deletes the distribution with its items (their stock movements must be deleted first).
IF OBJECT_ID(N'dbo.sPressDistribution_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistribution_Delete
GO
CREATE PROCEDURE dbo.sPressDistribution_Delete
    @pressDistributionId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PressDistributionItem WHERE PressDistribution_Id = @pressDistributionId
    DELETE FROM dbo.PressDistribution WHERE Id = @pressDistributionId
END
GO

-- ===== PressDistributionItem =====

IF OBJECT_ID(N'dbo.sPressDistributionItem_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistributionItem_Insert
GO
CREATE PROCEDURE dbo.sPressDistributionItem_Insert
    @pressDistributionId uniqueidentifier,
    @ordinal int,
    @productId uniqueidentifier,
    @productBarcodeId uniqueidentifier,
    @productDescription nvarchar(64),
    @issueNumber nvarchar(16),
    @quantity decimal(9,2),
    @unitPrice money,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressDistributionItem
        (Id, PressDistribution_Id, Ordinal, Product_Id, ProductBarcode_Id, ProductDescription, IssueNumber,
         Quantity, UnitPrice, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, @pressDistributionId, @ordinal, @productId, @productBarcodeId, @productDescription, @issueNumber,
         @quantity, @unitPrice, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressDistributionItem_DeleteByPressDistribution', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistributionItem_DeleteByPressDistribution
GO
CREATE PROCEDURE dbo.sPressDistributionItem_DeleteByPressDistribution
    @pressDistributionId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PressDistributionItem WHERE PressDistribution_Id = @pressDistributionId
END
GO

IF OBJECT_ID(N'dbo.sPressDistributionItem_GetListByPressDistribution', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressDistributionItem_GetListByPressDistribution
GO
CREATE PROCEDURE dbo.sPressDistributionItem_GetListByPressDistribution
    @pressDistributionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT i.Id, i.PressDistribution_Id, i.Ordinal, i.Product_Id, p.Code AS ProductCode,
        i.ProductBarcode_Id, b.Barcode, i.ProductDescription, i.IssueNumber, i.Quantity, i.UnitPrice,
        i.Quantity * i.UnitPrice AS Amount,
        i.CreatedBy, i.CreatedOn, i.ModifiedBy, i.ModifiedOn
    FROM dbo.PressDistributionItem i
    INNER JOIN dbo.Product p ON p.Id = i.Product_Id
    LEFT JOIN dbo.ProductBarcode b ON b.Id = i.ProductBarcode_Id
    WHERE i.PressDistribution_Id = @pressDistributionId
    ORDER BY i.Ordinal
END
GO

-- ===== PressRetraction =====

IF OBJECT_ID(N'dbo.sPressRetraction_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetraction_GetDetails
GO
CREATE PROCEDURE dbo.sPressRetraction_GetDetails
    @pressRetractionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT r.Id, r.Store_Id, r.Terminal_Id, r.Shift_Id, r.PressAgent_Id,
        a.Code AS PressAgentCode, a.Description AS PressAgentDescription,
        r.DocumentNumber, r.IssueDate, r.RetailAmount, r.CommissionAmount, r.PaymentAmount, r.Notes,
        r.CreatedBy, r.CreatedOn, r.ModifiedBy, r.ModifiedOn
    FROM dbo.PressRetraction r
    INNER JOIN dbo.PressAgent a ON a.Id = r.PressAgent_Id
    WHERE r.Id = @pressRetractionId
END
GO

-- A NULL criterion does not filter; the dates are whole days.
IF OBJECT_ID(N'dbo.sPressRetraction_GetListByCriteria', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetraction_GetListByCriteria
GO
CREATE PROCEDURE dbo.sPressRetraction_GetListByCriteria
    @dateFrom datetime,
    @dateTo datetime,
    @pressAgentId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT r.Id, r.Store_Id, r.Terminal_Id, r.Shift_Id, r.PressAgent_Id,
        a.Code AS PressAgentCode, a.Description AS PressAgentDescription,
        r.DocumentNumber, r.IssueDate, r.RetailAmount, r.CommissionAmount, r.PaymentAmount, r.Notes,
        r.CreatedBy, r.CreatedOn, r.ModifiedBy, r.ModifiedOn
    FROM dbo.PressRetraction r
    INNER JOIN dbo.PressAgent a ON a.Id = r.PressAgent_Id
    WHERE (@dateFrom IS NULL OR r.IssueDate >= CAST(@dateFrom AS date))
      AND (@dateTo IS NULL OR r.IssueDate < DATEADD(day, 1, CAST(@dateTo AS date)))
      AND (@pressAgentId IS NULL OR r.PressAgent_Id = @pressAgentId)
      AND (@storeId IS NULL OR r.Store_Id = @storeId)
    ORDER BY r.IssueDate, r.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sPressRetraction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetraction_Insert
GO
CREATE PROCEDURE dbo.sPressRetraction_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @pressAgentId uniqueidentifier,
    @documentNumber nvarchar(64),
    @date datetime,
    @retailAmount money,
    @commissionAmount money,
    @paymentAmount money,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressRetraction
        (Id, Store_Id, Terminal_Id, Shift_Id, PressAgent_Id, DocumentNumber, IssueDate,
         RetailAmount, CommissionAmount, PaymentAmount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, @storeId, @terminalId, @shiftId, @pressAgentId, @documentNumber, @date,
         @retailAmount, @commissionAmount, @paymentAmount, @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressRetraction_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetraction_Update
GO
CREATE PROCEDURE dbo.sPressRetraction_Update
    @pressRetractionId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @pressAgentId uniqueidentifier,
    @documentNumber nvarchar(64),
    @date datetime,
    @retailAmount money,
    @commissionAmount money,
    @paymentAmount money,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PressRetraction
    SET Store_Id = @storeId,
        Terminal_Id = @terminalId,
        Shift_Id = @shiftId,
        PressAgent_Id = @pressAgentId,
        DocumentNumber = @documentNumber,
        IssueDate = @date,
        RetailAmount = @retailAmount,
        CommissionAmount = @commissionAmount,
        PaymentAmount = @paymentAmount,
        Notes = @notes,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    WHERE Id = @pressRetractionId
END
GO

-- Deletes the return with its items (their stock movements must be deleted first).
IF OBJECT_ID(N'dbo.sPressRetraction_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetraction_Delete
GO
CREATE PROCEDURE dbo.sPressRetraction_Delete
    @pressRetractionId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PressRetractionItem WHERE PressRetraction_Id = @pressRetractionId
    DELETE FROM dbo.PressRetraction WHERE Id = @pressRetractionId
END
GO

-- ===== PressRetractionItem =====

IF OBJECT_ID(N'dbo.sPressRetractionItem_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetractionItem_Insert
GO
CREATE PROCEDURE dbo.sPressRetractionItem_Insert
    @pressRetractionId uniqueidentifier,
    @ordinal int,
    @productId uniqueidentifier,
    @productBarcodeId uniqueidentifier,
    @productDescription nvarchar(64),
    @issueNumber nvarchar(16),
    @distributionDate datetime,
    @distributionQuantity decimal(9,2),
    @salesQuantity decimal(9,2),
    @retractionQuantity decimal(9,2),
    @unitPrice money,
    @commissionPercent decimal(9,2),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressRetractionItem
        (Id, PressRetraction_Id, Ordinal, Product_Id, ProductBarcode_Id, ProductDescription, IssueNumber,
         DistributionDate, DistributionQuantity, SalesQuantity, RetractionQuantity, UnitPrice, CommissionPercent,
         CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, @pressRetractionId, @ordinal, @productId, @productBarcodeId, @productDescription, @issueNumber,
         @distributionDate, @distributionQuantity, @salesQuantity, @retractionQuantity, @unitPrice, @commissionPercent,
         @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressRetractionItem_DeleteByPressRetraction', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetractionItem_DeleteByPressRetraction
GO
CREATE PROCEDURE dbo.sPressRetractionItem_DeleteByPressRetraction
    @pressRetractionId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.PressRetractionItem WHERE PressRetraction_Id = @pressRetractionId
END
GO

IF OBJECT_ID(N'dbo.sPressRetractionItem_GetListByPressRetraction', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressRetractionItem_GetListByPressRetraction
GO
CREATE PROCEDURE dbo.sPressRetractionItem_GetListByPressRetraction
    @pressRetractionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT i.Id, i.PressRetraction_Id, i.Ordinal, i.Product_Id, p.Code AS ProductCode,
        i.ProductBarcode_Id, b.Barcode, i.ProductDescription, i.IssueNumber, i.DistributionDate,
        i.DistributionQuantity, i.SalesQuantity, i.RetractionQuantity, i.UnitPrice, i.CommissionPercent,
        i.CreatedBy, i.CreatedOn, i.ModifiedBy, i.ModifiedOn
    FROM dbo.PressRetractionItem i
    INNER JOIN dbo.Product p ON p.Id = i.Product_Id
    LEFT JOIN dbo.ProductBarcode b ON b.Id = i.ProductBarcode_Id
    WHERE i.PressRetraction_Id = @pressRetractionId
    ORDER BY i.Ordinal
END
GO

-- ===== PressSubject =====

IF OBJECT_ID(N'dbo.sPressSubject_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_GetList
GO
CREATE PROCEDURE dbo.sPressSubject_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Description, IsApproved, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.PressSubject
    ORDER BY Description
END
GO

-- A NULL press type lists every subject; otherwise the subjects of products of that type.
IF OBJECT_ID(N'dbo.sPressSubject_GetListByPressType', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_GetListByPressType
GO
CREATE PROCEDURE dbo.sPressSubject_GetListByPressType
    @pressType tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT s.Id, s.Description, s.IsApproved, s.CreatedBy, s.CreatedOn, s.ModifiedBy, s.ModifiedOn
    FROM dbo.PressSubject s
    WHERE @pressType IS NULL
       OR EXISTS (SELECT * FROM dbo.Product p WHERE p.PressSubject_Id = s.Id AND p.PressType = @pressType)
    ORDER BY s.Description
END
GO

IF OBJECT_ID(N'dbo.sPressSubject_GetIdByDescription', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_GetIdByDescription
GO
CREATE PROCEDURE dbo.sPressSubject_GetIdByDescription
    @description nvarchar(64)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id
    FROM dbo.PressSubject
    WHERE Description = @description
    ORDER BY IsApproved DESC, CreatedOn
END
GO

-- Subjects added here are not approved (only shipped subjects are).
IF OBJECT_ID(N'dbo.sPressSubject_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_Insert
GO
CREATE PROCEDURE dbo.sPressSubject_Insert
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.PressSubject (Id, Description, IsApproved, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @description, 0, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sPressSubject_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_Update
GO
CREATE PROCEDURE dbo.sPressSubject_Update
    @pressSubjectId uniqueidentifier,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.PressSubject
    SET Description = @description,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    WHERE Id = @pressSubjectId
END
GO

IF OBJECT_ID(N'dbo.sPressSubject_DeleteUnusedAndNotApproved', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSubject_DeleteUnusedAndNotApproved
GO
CREATE PROCEDURE dbo.sPressSubject_DeleteUnusedAndNotApproved
AS
BEGIN
    DELETE s
    FROM dbo.PressSubject s
    WHERE s.IsApproved = 0
      AND NOT EXISTS (SELECT * FROM dbo.Product p WHERE p.PressSubject_Id = s.Id)
END
GO

-- ===== PressProductCategory =====

IF OBJECT_ID(N'dbo.sPressProductCategory_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProductCategory_GetList
GO
CREATE PROCEDURE dbo.sPressProductCategory_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, Product_Id, IsPress, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductCategory
    WHERE IsPress = 1
    ORDER BY Description
END
GO

-- ===== PressProduct (products of press categories; prices of the given store) =====

IF OBJECT_ID(N'dbo.sPressProduct_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProduct_GetDetails
GO
CREATE PROCEDURE dbo.sPressProduct_GetDetails
    @productId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.MeasUnit_Id, p.VatCategory_Id, p.ProductCategory_Id, c.Description AS ProductCategoryDescription,
        p.Code, p.Description, p.DefaultPrice, p.Active, p.Notes, p.IsApproved,
        p.PressType, p.PressSubject_Id, s.Description AS PressSubjectDescription, p.PressDefaultCommission,
        ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        ISNULL(pp.PressCommissionPercent, p.PressDefaultCommission) AS PressCommissionPercent,
        p.CreatedBy, p.CreatedOn, p.ModifiedBy, p.ModifiedOn
    FROM dbo.Product p
    INNER JOIN dbo.ProductCategory c ON c.Id = p.ProductCategory_Id
    LEFT JOIN dbo.PressSubject s ON s.Id = p.PressSubject_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    WHERE p.Id = @productId
END
GO

-- A NULL press type or subject does not filter.
IF OBJECT_ID(N'dbo.sPressProduct_GetListBrief', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProduct_GetListBrief
GO
CREATE PROCEDURE dbo.sPressProduct_GetListBrief
    @pressType tinyint,
    @pressSubjectId uniqueidentifier,
    @storeId uniqueidentifier,
    @includeInactive bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.ProductCategory_Id, p.Code, p.Description, p.Active,
        p.PressType, p.PressSubject_Id, s.Description AS PressSubjectDescription,
        ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        ISNULL(pp.PressCommissionPercent, p.PressDefaultCommission) AS PressCommissionPercent
    FROM dbo.Product p
    INNER JOIN dbo.ProductCategory c ON c.Id = p.ProductCategory_Id
    LEFT JOIN dbo.PressSubject s ON s.Id = p.PressSubject_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    WHERE c.IsPress = 1
      AND (@pressType IS NULL OR p.PressType = @pressType)
      AND (@pressSubjectId IS NULL OR p.PressSubject_Id = @pressSubjectId)
      AND (@includeInactive = 1 OR p.Active = 1)
    ORDER BY p.Description
END
GO

-- Matches the term in the description or code, or as an exact barcode; a NULL term matches all.
IF OBJECT_ID(N'dbo.sPressProduct_SearchByTerm', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProduct_SearchByTerm
GO
CREATE PROCEDURE dbo.sPressProduct_SearchByTerm
    @pressType tinyint,
    @pressSubjectId uniqueidentifier,
    @term nvarchar(64),
    @storeId uniqueidentifier,
    @includeInactive bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.ProductCategory_Id, p.Code, p.Description, p.Active,
        p.PressType, p.PressSubject_Id, s.Description AS PressSubjectDescription,
        ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        ISNULL(pp.PressCommissionPercent, p.PressDefaultCommission) AS PressCommissionPercent
    FROM dbo.Product p
    INNER JOIN dbo.ProductCategory c ON c.Id = p.ProductCategory_Id
    LEFT JOIN dbo.PressSubject s ON s.Id = p.PressSubject_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    WHERE c.IsPress = 1
      AND (@pressType IS NULL OR p.PressType = @pressType)
      AND (@pressSubjectId IS NULL OR p.PressSubject_Id = @pressSubjectId)
      AND (@includeInactive = 1 OR p.Active = 1)
      AND (@term IS NULL
           OR p.Description LIKE N'%' + @term + N'%'
           OR p.Code LIKE N'%' + @term + N'%'
           OR EXISTS (SELECT * FROM dbo.ProductBarcode b WHERE b.Product_Id = p.Id AND b.Barcode = @term))
    ORDER BY p.Description
END
GO

-- Press products take the unit Τεμάχιο and the 6% VAT category (the call passes neither).
-- The store's price row and the product's defaults get the price (0 when NULL) and commission; terminalId is not stored.
IF OBJECT_ID(N'dbo.sPressProduct_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProduct_Insert
GO
CREATE PROCEDURE dbo.sPressProduct_Insert
    @productCategoryId uniqueidentifier,
    @description nvarchar(64),
    @salePrice money,
    @active bit,
    @notes nvarchar(64),
    @pressType tinyint,
    @pressSubjectId uniqueidentifier,
    @pressCommissionPercent decimal(9,2),
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SET @salePrice = ISNULL(@salePrice, 0)
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.Product
        (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Code, Description, DefaultPrice, Active, Notes,
         IsTopup, Topup_Id, PressType, PressSubject_Id, PressDefaultCommission,
         CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES
        (@id, '0D3C1A10-0000-4000-8000-000000000001', '0D3C1A20-0000-4000-8000-000000000003', @productCategoryId,
         NULL, @description, @salePrice, @active, @notes,
         0, 0, @pressType, @pressSubjectId, @pressCommissionPercent,
         @userId, GETDATE(), @userId, GETDATE())
    IF @storeId IS NOT NULL
        INSERT INTO dbo.ProductPrice
            (Id, Product_Id, Store_Id, SalePrice, PressCommissionPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES
            (NEWID(), @id, @storeId, @salePrice, @pressCommissionPercent, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- As sPressProduct_Insert: the product's defaults and the store's price row get the price and commission.
IF OBJECT_ID(N'dbo.sPressProduct_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressProduct_Update
GO
CREATE PROCEDURE dbo.sPressProduct_Update
    @productId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @description nvarchar(64),
    @salePrice money,
    @active bit,
    @notes nvarchar(64),
    @pressType tinyint,
    @pressSubjectId uniqueidentifier,
    @pressCommissionPercent decimal(9,2),
    @storeId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SET @salePrice = ISNULL(@salePrice, 0)
    UPDATE dbo.Product
    SET ProductCategory_Id = @productCategoryId,
        Description = @description,
        DefaultPrice = @salePrice,
        Active = @active,
        Notes = @notes,
        PressType = @pressType,
        PressSubject_Id = @pressSubjectId,
        PressDefaultCommission = @pressCommissionPercent,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    WHERE Id = @productId
    IF @storeId IS NOT NULL
    BEGIN
        UPDATE dbo.ProductPrice
        SET SalePrice = @salePrice,
            PressCommissionPercent = @pressCommissionPercent,
            ModifiedBy = @userId,
            ModifiedOn = GETDATE()
        WHERE Product_Id = @productId AND Store_Id = @storeId
        IF @@ROWCOUNT = 0 AND EXISTS (SELECT * FROM dbo.Product WHERE Id = @productId)
            INSERT INTO dbo.ProductPrice
                (Id, Product_Id, Store_Id, SalePrice, PressCommissionPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
            VALUES
                (NEWID(), @productId, @storeId, @salePrice, @pressCommissionPercent, @userId, GETDATE(), @userId, GETDATE())
    END
END
GO

-- ===== PressSale =====

-- Sale lines of press products; a NULL criterion does not filter; the dates are whole days.
IF OBJECT_ID(N'dbo.sPressSale_GetListByCriteria', N'P') IS NOT NULL DROP PROCEDURE dbo.sPressSale_GetListByCriteria
GO
CREATE PROCEDURE dbo.sPressSale_GetListByCriteria
    @dateFrom datetime,
    @dateTo datetime,
    @pressType tinyint,
    @pressSubjectId uniqueidentifier,
    @pressProductId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT si.Id AS SaleItem_Id, si.Sale_Id, sa.Store_Id, sa.Terminal_Id, sa.IssueDate,
        si.Product_Id, p.Code AS ProductCode, si.ProductDescription, si.ProductBarcode_Id,
        p.PressType, p.PressSubject_Id, s.Description AS PressSubjectDescription,
        si.Quantity, si.SalePrice, si.DiscountAmount, si.NetAmount, si.VATAmount, si.Amount
    FROM dbo.SaleItem si
    INNER JOIN dbo.Sale sa ON sa.Id = si.Sale_Id
    INNER JOIN dbo.Product p ON p.Id = si.Product_Id
    INNER JOIN dbo.ProductCategory c ON c.Id = p.ProductCategory_Id
    LEFT JOIN dbo.PressSubject s ON s.Id = p.PressSubject_Id
    WHERE c.IsPress = 1
      AND (@dateFrom IS NULL OR sa.IssueDate >= CAST(@dateFrom AS date))
      AND (@dateTo IS NULL OR sa.IssueDate < DATEADD(day, 1, CAST(@dateTo AS date)))
      AND (@pressType IS NULL OR p.PressType = @pressType)
      AND (@pressSubjectId IS NULL OR p.PressSubject_Id = @pressSubjectId)
      AND (@pressProductId IS NULL OR si.Product_Id = @pressProductId)
      AND (@storeId IS NULL OR sa.Store_Id = @storeId)
    ORDER BY sa.IssueDate, si.ProductDescription
END
GO

-- ===== ProductPrice =====

-- Sets the store's sale price of each distributed product to its unit price in the distribution
-- (the item with the highest ordinal wins when a product appears twice). The count returned is that of the price rows changed.
IF OBJECT_ID(N'dbo.sProductPrice_UpdateByPressDistribution', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductPrice_UpdateByPressDistribution
GO
CREATE PROCEDURE dbo.sProductPrice_UpdateByPressDistribution
    @pressDistributionId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @storeId uniqueidentifier
    DECLARE @prices TABLE (Product_Id uniqueidentifier NOT NULL PRIMARY KEY, UnitPrice money NOT NULL)

    SELECT @storeId = Store_Id FROM dbo.PressDistribution WHERE Id = @pressDistributionId

    INSERT INTO @prices (Product_Id, UnitPrice)
    SELECT Product_Id, UnitPrice
    FROM (SELECT Product_Id, UnitPrice,
              ROW_NUMBER() OVER (PARTITION BY Product_Id ORDER BY Ordinal DESC) AS RowNumber
          FROM dbo.PressDistributionItem
          WHERE PressDistribution_Id = @pressDistributionId) i
    WHERE i.RowNumber = 1

    SET NOCOUNT OFF;
    UPDATE pp
    SET SalePrice = x.UnitPrice,
        ModifiedBy = @userId,
        ModifiedOn = GETDATE()
    FROM dbo.ProductPrice pp
    INNER JOIN @prices x ON x.Product_Id = pp.Product_Id
    WHERE pp.Store_Id = @storeId

    INSERT INTO dbo.ProductPrice
        (Id, Product_Id, Store_Id, SalePrice, PressCommissionPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    SELECT NEWID(), x.Product_Id, @storeId, x.UnitPrice, p.PressDefaultCommission, @userId, GETDATE(), @userId, GETDATE()
    FROM @prices x
    INNER JOIN dbo.Product p ON p.Id = x.Product_Id
    WHERE @storeId IS NOT NULL
      AND NOT EXISTS (SELECT * FROM dbo.ProductPrice pp WHERE pp.Product_Id = x.Product_Id AND pp.Store_Id = @storeId)
END
GO

-- Issue 8: customers, sales, cash flow, shifts, top-up and bill-payment cards
-- Seed values these procedures rely on: CashFlowReason Enum 1 = sale (TranSign 1),
-- WarehouseTransactionType Enum 1 = sale (TranSign -1), one DocSerie per sales DocType.

-- ===== Sale =====

IF OBJECT_ID(N'dbo.sSale_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sSale_GetDetails
GO
CREATE PROCEDURE dbo.sSale_GetDetails
    @saleId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Sale.Id, Sale.DocType_Id, Sale.Serie_Id, Sale.Sale_Number, Sale.Store_Id, Sale.Terminal_Id,
        Sale.Customer_Id, Sale.PaymentType_Id, Sale.IssueDate, Sale.IssueCalendarDate, Sale.UserNotes,
        Sale.InternalNotes, Sale.TaxStampStatus, Sale.TaxStampValue, Sale.SentToTaxStampCount,
        Sale.SentToPrinterCount, Sale.DiscountAmount, Sale.NetAmount, Sale.VatAmount, Sale.Amount,
        Sale.CreatedBy, Sale.CreatedOn, Sale.ModifiedBy, Sale.ModifiedOn,
        DocSerie.Code AS DocSerie_Code
    FROM dbo.Sale
    INNER JOIN dbo.DocSerie ON DocSerie.Id = Sale.Serie_Id
    WHERE Sale.Id = @saleId
END
GO

-- The sale takes the next number of its DocType's series; Guid.Empty as payment type means none.
IF OBJECT_ID(N'dbo.sSale_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSale_Insert
GO
CREATE PROCEDURE dbo.sSale_Insert
    @saleId uniqueidentifier,
    @docTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @customerId uniqueidentifier,
    @issueDate datetime,
    @userNotes nvarchar(64),
    @internalNotes nvarchar(64),
    @taxStampStatus tinyint,
    @taxStampValue nvarchar(64),
    @sentToTaxStampCount tinyint,
    @sentToPrinterCount tinyint,
    @discountAmount money,
    @netAmount money,
    @vatAmount money,
    @amount money,
    @createdBy uniqueidentifier,
    @createdOn datetime,
    @modifiedBy uniqueidentifier,
    @modifiedOn datetime,
    @typeOfPayment uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @serieId uniqueidentifier, @number int
    SELECT TOP 1 @serieId = Id FROM dbo.DocSerie WITH (UPDLOCK) WHERE DocType_Id = @docTypeId ORDER BY Code
    UPDATE dbo.DocSerie
    SET @number = LastNumber = LastNumber + 1, ModifiedBy = @modifiedBy, ModifiedOn = GETDATE()
    WHERE Id = @serieId

    INSERT INTO dbo.Sale (Id, DocType_Id, Serie_Id, Sale_Number, Store_Id, Terminal_Id, Customer_Id,
        PaymentType_Id, IssueDate, UserNotes, InternalNotes, TaxStampStatus, TaxStampValue,
        SentToTaxStampCount, SentToPrinterCount, DiscountAmount, NetAmount, VatAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@saleId, @docTypeId, @serieId, @number, @storeId, @terminalId, @customerId,
        NULLIF(@typeOfPayment, '00000000-0000-0000-0000-000000000000'), @issueDate, @userNotes,
        @internalNotes, @taxStampStatus, @taxStampValue, @sentToTaxStampCount, @sentToPrinterCount,
        @discountAmount, @netAmount, @vatAmount, @amount, @createdBy, @createdOn, @modifiedBy, @modifiedOn)

    SELECT Id, DocType_Id, Serie_Id, Sale_Number, Store_Id, Terminal_Id, Customer_Id, PaymentType_Id,
        IssueDate, IssueCalendarDate, UserNotes, InternalNotes, TaxStampStatus, TaxStampValue,
        SentToTaxStampCount, SentToPrinterCount, DiscountAmount, NetAmount, VatAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Sale
    WHERE Id = @saleId
END
GO

-- Like sSale_Insert (no payment type), and records the sale's amount as a cash receipt
-- (CashFlowReason Enum 1) in the terminal's open shift.
IF OBJECT_ID(N'dbo.sSale_CashFlow_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSale_CashFlow_Insert
GO
CREATE PROCEDURE dbo.sSale_CashFlow_Insert
    @saleId uniqueidentifier,
    @docTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @customerId uniqueidentifier,
    @issueDate datetime,
    @userNotes nvarchar(64),
    @internalNotes nvarchar(64),
    @taxStampStatus tinyint,
    @taxStampValue nvarchar(64),
    @sentToTaxStampCount tinyint,
    @sentToPrinterCount tinyint,
    @discountAmount money,
    @netAmount money,
    @vatAmount money,
    @amount money,
    @createdBy uniqueidentifier,
    @createdOn datetime,
    @modifiedBy uniqueidentifier,
    @modifiedOn datetime
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @serieId uniqueidentifier, @number int
    SELECT TOP 1 @serieId = Id FROM dbo.DocSerie WITH (UPDLOCK) WHERE DocType_Id = @docTypeId ORDER BY Code
    UPDATE dbo.DocSerie
    SET @number = LastNumber = LastNumber + 1, ModifiedBy = @modifiedBy, ModifiedOn = GETDATE()
    WHERE Id = @serieId

    INSERT INTO dbo.Sale (Id, DocType_Id, Serie_Id, Sale_Number, Store_Id, Terminal_Id, Customer_Id,
        PaymentType_Id, IssueDate, UserNotes, InternalNotes, TaxStampStatus, TaxStampValue,
        SentToTaxStampCount, SentToPrinterCount, DiscountAmount, NetAmount, VatAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@saleId, @docTypeId, @serieId, @number, @storeId, @terminalId, @customerId,
        NULL, @issueDate, @userNotes, @internalNotes, @taxStampStatus, @taxStampValue,
        @sentToTaxStampCount, @sentToPrinterCount, @discountAmount, @netAmount, @vatAmount, @amount,
        @createdBy, @createdOn, @modifiedBy, @modifiedOn)

    DECLARE @cashFlowId uniqueidentifier, @reasonId uniqueidentifier, @tranSign smallint, @shiftId uniqueidentifier
    SET @cashFlowId = NEWID()
    SELECT @reasonId = Id, @tranSign = TranSign FROM dbo.CashFlowReason WHERE Enum = 1
    SELECT TOP 1 @shiftId = Id FROM dbo.Shift
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Active = 1
    ORDER BY StartDate DESC

    INSERT INTO dbo.CashFlow (Id, CashFlowReason_Id, Store_Id, Terminal_Id, Shift_Id, Sale_Id, Purchase_Id,
        TranDate, TranSign, Amount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@cashFlowId, @reasonId, @storeId, @terminalId, @shiftId, @saleId, NULL,
        @issueDate, @tranSign, @amount, NULL, @createdBy, @createdOn, @modifiedBy, @modifiedOn)

    SELECT Id, DocType_Id, Serie_Id, Sale_Number, Store_Id, Terminal_Id, Customer_Id, PaymentType_Id,
        IssueDate, IssueCalendarDate, UserNotes, InternalNotes, TaxStampStatus, TaxStampValue,
        SentToTaxStampCount, SentToPrinterCount, DiscountAmount, NetAmount, VatAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn,
        @cashFlowId AS CashFlow_Id, @shiftId AS Shift_Id
    FROM dbo.Sale
    WHERE Id = @saleId
END
GO

-- ===== SaleItem =====

IF OBJECT_ID(N'dbo.sSaleItem_GetListBySale', N'P') IS NOT NULL DROP PROCEDURE dbo.sSaleItem_GetListBySale
GO
CREATE PROCEDURE dbo.sSaleItem_GetListBySale
    @saleId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Sale_Id, Product_Id, ProductBarcode_Id, ProductDescription, VATPercent, Quantity,
        SalePrice, DiscountAmount, NetAmount, VATAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.SaleItem
    WHERE Sale_Id = @saleId
    ORDER BY CreatedOn
END
GO

-- Inserts the line, its stock movement (WarehouseTransactionType Enum 1, sale) and the new
-- stock balance of the product in the sale's store; returns the line.
IF OBJECT_ID(N'dbo.sSaleItem_WarehouseTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSaleItem_WarehouseTransaction_Insert
GO
CREATE PROCEDURE dbo.sSaleItem_WarehouseTransaction_Insert
    @saleItemId uniqueidentifier,
    @saleId uniqueidentifier,
    @productId uniqueidentifier,
    @productBarCodeId uniqueidentifier,
    @productDescription nvarchar(64),
    @vatPercent decimal(9,2),
    @quantity decimal(9,2),
    @salePrice money,
    @discountAmount money,
    @netAmount money,
    @vatAmount money,
    @amount money,
    @createdBy uniqueidentifier,
    @createdOn datetime,
    @modifiedBy uniqueidentifier,
    @modifiedOn datetime
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.SaleItem (Id, Sale_Id, Product_Id, ProductBarcode_Id, ProductDescription, VATPercent,
        Quantity, SalePrice, DiscountAmount, NetAmount, VATAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@saleItemId, @saleId, @productId, @productBarCodeId,
        ISNULL(@productDescription, (SELECT Description FROM dbo.Product WHERE Id = @productId)), @vatPercent,
        @quantity, @salePrice, @discountAmount, @netAmount, @vatAmount, @amount,
        @createdBy, @createdOn, @modifiedBy, @modifiedOn)

    DECLARE @storeId uniqueidentifier, @terminalId uniqueidentifier, @issueDate datetime,
        @typeId uniqueidentifier, @tranSign smallint
    SELECT @storeId = Store_Id, @terminalId = Terminal_Id, @issueDate = IssueDate FROM dbo.Sale WHERE Id = @saleId
    SELECT @typeId = Id, @tranSign = TranSign FROM dbo.WarehouseTransactionType WHERE Enum = 1

    INSERT INTO dbo.WarehouseTransaction (Id, WarehouseTransactionType_Id, Store_Id, Terminal_Id, Product_Id,
        SaleItem_Id, TranDate, TranSign, Quantity, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (NEWID(), @typeId, @storeId, @terminalId, @productId,
        @saleItemId, @issueDate, @tranSign, @quantity, @createdBy, @createdOn, @modifiedBy, @modifiedOn)

    UPDATE dbo.Warehouse
    SET QuantityBalance = QuantityBalance + @tranSign * @quantity, ModifiedBy = @modifiedBy, ModifiedOn = GETDATE()
    WHERE Store_Id = @storeId AND Product_Id = @productId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.Warehouse (Id, Store_Id, Product_Id, QuantityBalance, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @storeId, @productId, @tranSign * @quantity, @createdBy, GETDATE(), @modifiedBy, GETDATE())

    SELECT Id, Sale_Id, Product_Id, ProductBarcode_Id, ProductDescription, VATPercent, Quantity,
        SalePrice, DiscountAmount, NetAmount, VATAmount, Amount,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.SaleItem
    WHERE Id = @saleItemId
END
GO

IF OBJECT_ID(N'dbo.sTopupTransaction_UpdateSaleItemId', N'P') IS NOT NULL DROP PROCEDURE dbo.sTopupTransaction_UpdateSaleItemId
GO
CREATE PROCEDURE dbo.sTopupTransaction_UpdateSaleItemId
    @billingTransactionId uniqueidentifier,
    @saleItemId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.TopupTransaction
    SET SaleItem_Id = @saleItemId, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @billingTransactionId
END
GO

IF OBJECT_ID(N'dbo.sBillingTransaction_UpdateSaleItemId', N'P') IS NOT NULL DROP PROCEDURE dbo.sBillingTransaction_UpdateSaleItemId
GO
CREATE PROCEDURE dbo.sBillingTransaction_UpdateSaleItemId
    @billingTransactionId uniqueidentifier,
    @saleItemId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.BillingTransaction
    SET SaleItem_Id = @saleItemId, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @billingTransactionId
END
GO

-- ===== CashFlowReason =====

IF OBJECT_ID(N'dbo.sCashFlowReason_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlowReason_GetList
GO
CREATE PROCEDURE dbo.sCashFlowReason_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CashFlowReason
    ORDER BY Enum
END
GO

IF OBJECT_ID(N'dbo.sCashFlowReason_GetDetailsByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlowReason_GetDetailsByEnum
GO
CREATE PROCEDURE dbo.sCashFlowReason_GetDetailsByEnum
    @enumValue tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CashFlowReason
    WHERE Enum = @enumValue
END
GO

-- ===== CashFlow =====

IF OBJECT_ID(N'dbo.sCashFlow_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlow_GetDetails
GO
CREATE PROCEDURE dbo.sCashFlow_GetDetails
    @cashFlowId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CashFlow.Id, CashFlow.CashFlowReason_Id, CashFlow.Store_Id, CashFlow.Terminal_Id, CashFlow.Shift_Id,
        CashFlow.Sale_Id, CashFlow.Purchase_Id, CashFlow.TranDate, CashFlow.TranSign, CashFlow.Amount,
        CashFlow.Notes, CashFlow.CreatedBy, CashFlow.CreatedOn, CashFlow.ModifiedBy, CashFlow.ModifiedOn,
        CashFlowReason.Enum AS CashFlowReason_Enum, CashFlowReason.Code AS CashFlowReason_Code,
        CashFlowReason.Description AS CashFlowReason_Description
    FROM dbo.CashFlow
    INNER JOIN dbo.CashFlowReason ON CashFlowReason.Id = CashFlow.CashFlowReason_Id
    WHERE CashFlow.Id = @cashFlowId
END
GO

-- The row goes to the terminal's open shift; a missing date means now.
IF OBJECT_ID(N'dbo.sCashFlow_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlow_Insert
GO
CREATE PROCEDURE dbo.sCashFlow_Insert
    @cashFlowReasonId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @saleId uniqueidentifier,
    @purchaseId uniqueidentifier,
    @tranDate datetime,
    @tranSign int,
    @amount money,
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @shiftId uniqueidentifier
    SET @id = NEWID()
    SELECT TOP 1 @shiftId = Id FROM dbo.Shift
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Active = 1
    ORDER BY StartDate DESC
    INSERT INTO dbo.CashFlow (Id, CashFlowReason_Id, Store_Id, Terminal_Id, Shift_Id, Sale_Id, Purchase_Id,
        TranDate, TranSign, Amount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @cashFlowReasonId, @storeId, @terminalId, @shiftId, @saleId, @purchaseId,
        ISNULL(@tranDate, GETDATE()), @tranSign, @amount, @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- As sCashFlow_Insert; the reason and its sign come from the reason's Enum.
IF OBJECT_ID(N'dbo.sCashFlow_InsertByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlow_InsertByEnum
GO
CREATE PROCEDURE dbo.sCashFlow_InsertByEnum
    @cashFlowReasonEnum tinyint,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @saleId uniqueidentifier,
    @purchaseId uniqueidentifier,
    @tranDate datetime,
    @amount money,
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @shiftId uniqueidentifier, @reasonId uniqueidentifier, @tranSign smallint
    SET @id = NEWID()
    SELECT @reasonId = Id, @tranSign = TranSign FROM dbo.CashFlowReason WHERE Enum = @cashFlowReasonEnum
    SELECT TOP 1 @shiftId = Id FROM dbo.Shift
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Active = 1
    ORDER BY StartDate DESC
    INSERT INTO dbo.CashFlow (Id, CashFlowReason_Id, Store_Id, Terminal_Id, Shift_Id, Sale_Id, Purchase_Id,
        TranDate, TranSign, Amount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @reasonId, @storeId, @terminalId, @shiftId, @saleId, @purchaseId,
        ISNULL(@tranDate, GETDATE()), @tranSign, @amount, @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- The customer and supplier transactions that record this cash movement go with it; the count returned is that of the cash-flow rows.
IF OBJECT_ID(N'dbo.sCashFlow_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashFlow_Delete
GO
CREATE PROCEDURE dbo.sCashFlow_Delete
    @cashFlowId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.CustomerTransaction WHERE CashFlow_Id = @cashFlowId
    DELETE FROM dbo.SupplierTransaction WHERE CashFlow_Id = @cashFlowId
    SET NOCOUNT OFF;
    DELETE FROM dbo.CashFlow WHERE Id = @cashFlowId
END
GO

-- ===== Shift =====

IF OBJECT_ID(N'dbo.sShift_Open', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_Open
GO
CREATE PROCEDURE dbo.sShift_Open
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @amount money,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @ordinal int
    SET @id = NEWID()
    SELECT @ordinal = ISNULL(MAX(Ordinal), 0) + 1 FROM dbo.Shift
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId
    INSERT INTO dbo.Shift (Id, Store_Id, Terminal_Id, Ordinal, StartDate, EndDate, Active, OpeningAmount,
        OpeningNotes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @ordinal, GETDATE(), NULL, 1, @amount,
        @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- Closes the shift and stores its cash totals: receipts (TranSign > 0) and payments (TranSign < 0).
IF OBJECT_ID(N'dbo.sShift_Close', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_Close
GO
CREATE PROCEDURE dbo.sShift_Close
    @shiftId uniqueidentifier,
    @amount money,
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Shift
    SET EndDate = GETDATE(), Active = 0, ClosingAmount = @amount, ClosingNotes = @notes,
        RevenuesAmount = (SELECT ISNULL(SUM(Amount), 0) FROM dbo.CashFlow WHERE Shift_Id = @shiftId AND TranSign > 0),
        PaymentsAmount = (SELECT ISNULL(SUM(Amount), 0) FROM dbo.CashFlow WHERE Shift_Id = @shiftId AND TranSign < 0),
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @shiftId
END
GO

IF OBJECT_ID(N'dbo.sShift_GetCurrent', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_GetCurrent
GO
CREATE PROCEDURE dbo.sShift_GetCurrent
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id FROM dbo.Shift
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Active = 1
    ORDER BY StartDate DESC
END
GO

IF OBJECT_ID(N'dbo.sShift_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_GetDetails
GO
CREATE PROCEDURE dbo.sShift_GetDetails
    @shiftId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, Ordinal, StartDate, EndDate, Active, OpeningAmount, OpeningNotes,
        RevenuesAmount, PaymentsAmount, ClosingAmount, ClosingNotes,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Shift
    WHERE Id = @shiftId
END
GO

-- The shift with its cash totals computed now from its cash flow, and the cash expected in the drawer.
IF OBJECT_ID(N'dbo.sShift_GetDetailsCalculated', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_GetDetailsCalculated
GO
CREATE PROCEDURE dbo.sShift_GetDetailsCalculated
    @shiftId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Shift.Id, Shift.Store_Id, Shift.Terminal_Id, Shift.Ordinal, Shift.StartDate, Shift.EndDate,
        Shift.Active, Shift.OpeningAmount, Shift.OpeningNotes,
        t.RevenuesAmount, t.PaymentsAmount,
        Shift.OpeningAmount + t.RevenuesAmount - t.PaymentsAmount AS CalculatedClosingAmount,
        Shift.ClosingAmount, Shift.ClosingNotes,
        Shift.CreatedBy, Shift.CreatedOn, Shift.ModifiedBy, Shift.ModifiedOn
    FROM dbo.Shift
    CROSS APPLY (
        SELECT ISNULL(SUM(CASE WHEN CashFlow.TranSign > 0 THEN CashFlow.Amount ELSE 0 END), 0) AS RevenuesAmount,
            ISNULL(SUM(CASE WHEN CashFlow.TranSign < 0 THEN CashFlow.Amount ELSE 0 END), 0) AS PaymentsAmount
        FROM dbo.CashFlow WHERE CashFlow.Shift_Id = Shift.Id
    ) t
    WHERE Shift.Id = @shiftId
END
GO

-- The closing amount of the most recently closed shift, 0 when none.
IF OBJECT_ID(N'dbo.sShift_GetLastClosingAmount', N'P') IS NOT NULL DROP PROCEDURE dbo.sShift_GetLastClosingAmount
GO
CREATE PROCEDURE dbo.sShift_GetLastClosingAmount
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ISNULL((SELECT TOP 1 ClosingAmount FROM dbo.Shift
        WHERE Active = 0 AND ClosingAmount IS NOT NULL ORDER BY EndDate DESC), 0)
END
GO

-- ===== TopupTransaction =====

IF OBJECT_ID(N'dbo.sTopupTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sTopupTransaction_Insert
GO
CREATE PROCEDURE dbo.sTopupTransaction_Insert
    @Id uniqueidentifier,
    @Store_Id uniqueidentifier,
    @Terminal_Id uniqueidentifier,
    @Product_Id uniqueidentifier,
    @TopupProduct_Id int,
    @SaleItem_Id uniqueidentifier,
    @TranBeginDate datetime,
    @TranSign smallint,
    @TopupDate datetime = NULL,
    @TopupProductDescription nvarchar(64) = NULL,
    @TopupSerial nvarchar(64) = NULL,
    @TopupPin nvarchar(64) = NULL,
    @TopupPrice float,
    @TopupExpirationDate datetime = NULL,
    @TopupTrnId int,
    @TopupErrorCode int,
    @TopupErrorMessage nvarchar(256) = NULL,
    @TranEndDate datetime,
    @CreatedBy uniqueidentifier,
    @CreatedOn datetime,
    @ModifiedBy uniqueidentifier,
    @ModifiedOn datetime
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.TopupTransaction (Id, Store_Id, Terminal_Id, Product_Id, TopupProduct_Id, SaleItem_Id,
        TranBeginDate, TranSign, TopupDate, TopupProductDescription, TopupSerial, TopupPin, TopupPrice,
        TopupExpirationDate, TopupTrnId, TopupErrorCode, TopupErrorMessage, TranEndDate,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@Id, @Store_Id, @Terminal_Id, @Product_Id, @TopupProduct_Id, @SaleItem_Id,
        @TranBeginDate, @TranSign, @TopupDate, @TopupProductDescription, @TopupSerial, @TopupPin, @TopupPrice,
        @TopupExpirationDate, @TopupTrnId, @TopupErrorCode, @TopupErrorMessage, @TranEndDate,
        @CreatedBy, @CreatedOn, @ModifiedBy, @ModifiedOn)
END
GO

-- Rewrites the row; CreatedBy and CreatedOn keep their stored values.
IF OBJECT_ID(N'dbo.sTopupTransaction_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sTopupTransaction_Update
GO
CREATE PROCEDURE dbo.sTopupTransaction_Update
    @Id uniqueidentifier,
    @Store_Id uniqueidentifier,
    @Terminal_Id uniqueidentifier,
    @Product_Id uniqueidentifier,
    @TopupProduct_Id int,
    @SaleItem_Id uniqueidentifier,
    @TranBeginDate datetime,
    @TranSign smallint,
    @TopupDate datetime = NULL,
    @TopupProductDescription nvarchar(64) = NULL,
    @TopupSerial nvarchar(64) = NULL,
    @TopupPin nvarchar(64) = NULL,
    @TopupPrice float,
    @TopupExpirationDate datetime = NULL,
    @TopupTrnId int,
    @TopupErrorCode int,
    @TopupErrorMessage nvarchar(256) = NULL,
    @TranEndDate datetime,
    @CreatedBy uniqueidentifier,
    @CreatedOn datetime,
    @ModifiedBy uniqueidentifier,
    @ModifiedOn datetime
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.TopupTransaction
    SET Store_Id = @Store_Id, Terminal_Id = @Terminal_Id, Product_Id = @Product_Id,
        TopupProduct_Id = @TopupProduct_Id, SaleItem_Id = @SaleItem_Id, TranBeginDate = @TranBeginDate,
        TranSign = @TranSign, TopupDate = @TopupDate, TopupProductDescription = @TopupProductDescription,
        TopupSerial = @TopupSerial, TopupPin = @TopupPin, TopupPrice = @TopupPrice,
        TopupExpirationDate = @TopupExpirationDate, TopupTrnId = @TopupTrnId, TopupErrorCode = @TopupErrorCode,
        TopupErrorMessage = @TopupErrorMessage, TranEndDate = @TranEndDate,
        ModifiedBy = @ModifiedBy, ModifiedOn = @ModifiedOn
    WHERE Id = @Id
END
GO

-- The latest top-up with this serial.
IF OBJECT_ID(N'dbo.sTopupTransaction_GetDetailsBySerialNumber', N'P') IS NOT NULL DROP PROCEDURE dbo.sTopupTransaction_GetDetailsBySerialNumber
GO
CREATE PROCEDURE dbo.sTopupTransaction_GetDetailsBySerialNumber
    @serialNumber nvarchar(64)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id, Store_Id, Terminal_Id, Product_Id, TopupProduct_Id, SaleItem_Id, TranBeginDate, TranSign,
        TopupDate, TopupProductDescription, TopupSerial, TopupPin, TopupPrice, TopupExpirationDate,
        TopupTrnId, TopupErrorCode, TopupErrorMessage, TranEndDate,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.TopupTransaction
    WHERE TopupSerial = @serialNumber
    ORDER BY TranBeginDate DESC
END
GO

IF OBJECT_ID(N'dbo.sProduct_GetIdByTopupId', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_GetIdByTopupId
GO
CREATE PROCEDURE dbo.sProduct_GetIdByTopupId
    @topupId int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id FROM dbo.Product
    WHERE Topup_Id = @topupId
    ORDER BY Active DESC, IsTopup DESC
END
GO

-- ===== BillingTransaction =====

IF OBJECT_ID(N'dbo.sBillingTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sBillingTransaction_Insert
GO
CREATE PROCEDURE dbo.sBillingTransaction_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productId uniqueidentifier,
    @billerId int,
    @tranSign smallint,
    @barcode1 nvarchar(256),
    @barcode2 nvarchar(256),
    @paymentCode nvarchar(64),
    @paymentAmount money,
    @customerName nvarchar(64),
    @customerPhone nvarchar(64),
    @expirationDateInput datetime,
    @expirationDateResponse datetime,
    @supplyNumber nvarchar(64),
    @scanValue money,
    @scanFee money,
    @scanFeeTax money,
    @paidTotal money,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.BillingTransaction (Id, Store_Id, Terminal_Id, Product_Id, Biller_Id, TranSign,
        Barcode1, Barcode2, PaymentCode, PaymentAmount, CustomerName, CustomerPhone,
        ExpirationDateInput, ExpirationDateResponse, SupplyNumber, ScanValue, ScanFee, ScanFeeTax, PaidTotal,
        PrintedCount, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @productId, @billerId, @tranSign,
        @barcode1, @barcode2, @paymentCode, @paymentAmount, @customerName, @customerPhone,
        @expirationDateInput, @expirationDateResponse, @supplyNumber, @scanValue, @scanFee, @scanFeeTax, @paidTotal,
        0, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- Stores the provider's answer.
IF OBJECT_ID(N'dbo.sBillingTransaction_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sBillingTransaction_Update
GO
CREATE PROCEDURE dbo.sBillingTransaction_Update
    @billingTransactionId uniqueidentifier,
    @saleItemId uniqueidentifier,
    @tranDate datetime,
    @tranId int,
    @errorCode int,
    @errorMessage nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.BillingTransaction
    SET SaleItem_Id = @saleItemId, TranDate = @tranDate, TranId = @tranId, ErrorCode = @errorCode,
        ErrorMessage = @errorMessage, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @billingTransactionId
END
GO

IF OBJECT_ID(N'dbo.sBillingTransaction_PrintedCountIncrement', N'P') IS NOT NULL DROP PROCEDURE dbo.sBillingTransaction_PrintedCountIncrement
GO
CREATE PROCEDURE dbo.sBillingTransaction_PrintedCountIncrement
    @billingTransactionId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.BillingTransaction
    SET PrintedCount = PrintedCount + 1, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @billingTransactionId
END
GO

-- ===== CustomerType, Customer, CustomerSearch =====

IF OBJECT_ID(N'dbo.sCustomerType_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerType_GetList
GO
CREATE PROCEDURE dbo.sCustomerType_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CustomerType
    ORDER BY Description
END
GO

IF OBJECT_ID(N'dbo.sCustomer_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_GetDetails
GO
CREATE PROCEDURE dbo.sCustomer_GetDetails
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Customer.Id, Customer.Store_Id, Customer.CustomerType_Id, Customer.Code, Customer.FullName,
        Customer.Activity, Customer.DiscountPercent, Customer.Address, Customer.Location,
        Customer.Telephone1, Customer.Telephone2, Customer.Notes,
        Customer.CreatedBy, Customer.CreatedOn, Customer.ModifiedBy, Customer.ModifiedOn,
        CustomerType.Description AS CustomerType_Description
    FROM dbo.Customer
    LEFT JOIN dbo.CustomerType ON CustomerType.Id = Customer.CustomerType_Id
    WHERE Customer.Id = @customerId
END
GO

-- A NULL type or term does not filter; the term matches code, name, activity or telephones.
IF OBJECT_ID(N'dbo.sCustomer_SearchByTerm', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_SearchByTerm
GO
CREATE PROCEDURE dbo.sCustomer_SearchByTerm
    @customerTypeId uniqueidentifier,
    @term nvarchar(64) = NULL,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Customer.Id, Customer.Store_Id, Customer.CustomerType_Id, Customer.Code, Customer.FullName,
        Customer.Activity, Customer.DiscountPercent, Customer.Address, Customer.Location,
        Customer.Telephone1, Customer.Telephone2, Customer.Notes,
        Customer.CreatedBy, Customer.CreatedOn, Customer.ModifiedBy, Customer.ModifiedOn,
        CustomerType.Description AS CustomerType_Description
    FROM dbo.Customer
    LEFT JOIN dbo.CustomerType ON CustomerType.Id = Customer.CustomerType_Id
    WHERE Customer.Store_Id = @storeId
        AND (@customerTypeId IS NULL OR Customer.CustomerType_Id = @customerTypeId)
        AND (@term IS NULL OR @term = N''
            OR Customer.Code LIKE N'%' + @term + N'%'
            OR Customer.FullName LIKE N'%' + @term + N'%'
            OR Customer.Activity LIKE N'%' + @term + N'%'
            OR Customer.Telephone1 LIKE N'%' + @term + N'%'
            OR Customer.Telephone2 LIKE N'%' + @term + N'%')
    ORDER BY Customer.FullName
END
GO

-- The customers this user last picked on this terminal, newest first.
IF OBJECT_ID(N'dbo.sCustomer_GetList_MostRecentSearch', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_GetList_MostRecentSearch
GO
CREATE PROCEDURE dbo.sCustomer_GetList_MostRecentSearch
    @userId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @maxItems int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (@maxItems) Customer.Id, Customer.Store_Id, Customer.CustomerType_Id, Customer.Code,
        Customer.FullName, Customer.Activity, Customer.DiscountPercent, Customer.Address, Customer.Location,
        Customer.Telephone1, Customer.Telephone2, Customer.Notes,
        Customer.CreatedBy, Customer.CreatedOn, Customer.ModifiedBy, Customer.ModifiedOn,
        s.LastSearchDate
    FROM dbo.Customer
    INNER JOIN (
        SELECT Customer_Id, MAX(SearchStartDate) AS LastSearchDate
        FROM dbo.CustomerSearch
        WHERE User_Id = @userId AND Store_Id = @storeId AND Terminal_Id = @terminalId
        GROUP BY Customer_Id
    ) s ON s.Customer_Id = Customer.Id
    ORDER BY s.LastSearchDate DESC
END
GO

IF OBJECT_ID(N'dbo.sCustomer_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_GetList
GO
CREATE PROCEDURE dbo.sCustomer_GetList
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Customer.Id, Customer.Store_Id, Customer.CustomerType_Id, Customer.Code, Customer.FullName,
        Customer.Activity, Customer.DiscountPercent, Customer.Address, Customer.Location,
        Customer.Telephone1, Customer.Telephone2, Customer.Notes,
        Customer.CreatedBy, Customer.CreatedOn, Customer.ModifiedBy, Customer.ModifiedOn,
        CustomerType.Description AS CustomerType_Description
    FROM dbo.Customer
    LEFT JOIN dbo.CustomerType ON CustomerType.Id = Customer.CustomerType_Id
    WHERE Customer.Store_Id = @storeId
    ORDER BY Customer.FullName
END
GO

-- The customer's search history goes with it (it does not block deletion).
IF OBJECT_ID(N'dbo.sCustomer_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_Delete
GO
CREATE PROCEDURE dbo.sCustomer_Delete
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.CustomerSearch WHERE Customer_Id = @customerId
    DELETE FROM dbo.Customer WHERE Id = @customerId
END
GO

IF OBJECT_ID(N'dbo.sCustomer_IsDeletable', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_IsDeletable
GO
CREATE PROCEDURE dbo.sCustomer_IsDeletable
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM dbo.Sale WHERE Customer_Id = @customerId)
        + (SELECT COUNT(*) FROM dbo.CustomerTransaction WHERE Customer_Id = @customerId)
END
GO

IF OBJECT_ID(N'dbo.sCustomer_GetIdByCode', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_GetIdByCode
GO
CREATE PROCEDURE dbo.sCustomer_GetIdByCode
    @storeId uniqueidentifier,
    @code nvarchar(16)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id FROM dbo.Customer
    WHERE Store_Id = @storeId AND Code = @code
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sCustomer_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_Insert
GO
CREATE PROCEDURE dbo.sCustomer_Insert
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @customerTypeId uniqueidentifier,
    @fullName nvarchar(64),
    @activity nvarchar(64),
    @discountPercent decimal(9,2),
    @address nvarchar(64),
    @location nvarchar(64),
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.Customer (Id, Store_Id, CustomerType_Id, Code, FullName, Activity, DiscountPercent,
        Address, Location, Telephone1, Telephone2, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @customerTypeId, @code, @fullName, @activity, @discountPercent,
        @address, @location, @telephone1, @telephone2, @notes, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sCustomer_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomer_Update
GO
CREATE PROCEDURE dbo.sCustomer_Update
    @customerId uniqueidentifier,
    @storeId uniqueidentifier,
    @code nvarchar(16),
    @customerTypeId uniqueidentifier,
    @fullName nvarchar(64),
    @activity nvarchar(64),
    @discountPercent decimal(9,2),
    @address nvarchar(64),
    @location nvarchar(64),
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @notes nvarchar(256),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Customer
    SET Store_Id = @storeId, Code = @code, CustomerType_Id = @customerTypeId, FullName = @fullName,
        Activity = @activity, DiscountPercent = @discountPercent, Address = @address, Location = @location,
        Telephone1 = @telephone1, Telephone2 = @telephone2, Notes = @notes,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @customerId
END
GO

-- The last argument (always NULL from the caller) is the search's end date.
IF OBJECT_ID(N'dbo.sCustomerSearch_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerSearch_Insert
GO
CREATE PROCEDURE dbo.sCustomerSearch_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @customerId uniqueidentifier,
    @searchStartDate datetime,
    @searchEndDate datetime
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.CustomerSearch (Id, Store_Id, Terminal_Id, User_Id, Customer_Id, SearchStartDate,
        SearchEndDate, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @userId, @customerId, @searchStartDate,
        @searchEndDate, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- ===== CustomerTransactionType, CustomerTransaction =====

IF OBJECT_ID(N'dbo.sCustomerTransactionType_GetDetailsByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransactionType_GetDetailsByEnum
GO
CREATE PROCEDURE dbo.sCustomerTransactionType_GetDetailsByEnum
    @enumValue tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CustomerTransactionType
    WHERE Enum = @enumValue
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_GetDetails
GO
CREATE PROCEDURE dbo.sCustomerTransaction_GetDetails
    @customerTransactionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ct.Id, ct.CustomerTransactionType_Id, ct.Store_Id, ct.Terminal_Id, ct.Customer_Id, ct.Sale_Id,
        ct.CashFlow_Id, ct.TranDate, ct.TranSign, ct.Amount, ct.Notes,
        ct.CreatedBy, ct.CreatedOn, ct.ModifiedBy, ct.ModifiedOn,
        ctt.Enum AS CustomerTransactionType_Enum, ctt.Code AS CustomerTransactionType_Code,
        ctt.Description AS CustomerTransactionType_Description
    FROM dbo.CustomerTransaction ct
    INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
    WHERE ct.Id = @customerTransactionId
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_GetCountByCustomer', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_GetCountByCustomer
GO
CREATE PROCEDURE dbo.sCustomerTransaction_GetCountByCustomer
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.CustomerTransaction WHERE Customer_Id = @customerId
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_GetListBySale', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_GetListBySale
GO
CREATE PROCEDURE dbo.sCustomerTransaction_GetListBySale
    @saleId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ct.Id, ct.CustomerTransactionType_Id, ct.Store_Id, ct.Terminal_Id, ct.Customer_Id, ct.Sale_Id,
        ct.CashFlow_Id, ct.TranDate, ct.TranSign, ct.Amount, ct.Notes,
        ct.CreatedBy, ct.CreatedOn, ct.ModifiedBy, ct.ModifiedOn,
        ctt.Enum AS CustomerTransactionType_Enum, ctt.Code AS CustomerTransactionType_Code,
        ctt.Description AS CustomerTransactionType_Description
    FROM dbo.CustomerTransaction ct
    INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
    WHERE ct.Sale_Id = @saleId
    ORDER BY ct.TranDate, ct.CreatedOn
END
GO

-- The customer's account: TranSign 1 is a debit (the customer owes), -1 a credit (the customer pays);
-- Balance is the running debt after each row.
IF OBJECT_ID(N'dbo.sCustomerTransaction_GetListByCustomer_DebitCredit', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_GetListByCustomer_DebitCredit
GO
CREATE PROCEDURE dbo.sCustomerTransaction_GetListByCustomer_DebitCredit
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT ct.Id, ct.CustomerTransactionType_Id, ct.Store_Id, ct.Terminal_Id, ct.Customer_Id, ct.Sale_Id,
        ct.CashFlow_Id, ct.TranDate, ct.TranSign, ct.Amount, ct.Notes,
        ct.CreatedBy, ct.CreatedOn, ct.ModifiedBy, ct.ModifiedOn,
        ctt.Enum AS CustomerTransactionType_Enum, ctt.Code AS CustomerTransactionType_Code,
        ctt.Description AS CustomerTransactionType_Description,
        CASE WHEN ct.TranSign > 0 THEN ct.Amount ELSE CAST(0 AS money) END AS Debit,
        CASE WHEN ct.TranSign < 0 THEN ct.Amount ELSE CAST(0 AS money) END AS Credit,
        SUM(ct.TranSign * ct.Amount) OVER (ORDER BY ct.TranDate, ct.CreatedOn, ct.Id
            ROWS UNBOUNDED PRECEDING) AS Balance
    FROM dbo.CustomerTransaction ct
    INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
    WHERE ct.Customer_Id = @customerId
    ORDER BY ct.TranDate, ct.CreatedOn, ct.Id
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_Insert
GO
CREATE PROCEDURE dbo.sCustomerTransaction_Insert
    @customerTransactionTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @customerId uniqueidentifier,
    @saleId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @tranSign smallint,
    @amount money,
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.CustomerTransaction (Id, CustomerTransactionType_Id, Store_Id, Terminal_Id, Customer_Id,
        Sale_Id, CashFlow_Id, TranDate, TranSign, Amount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @customerTransactionTypeId, @storeId, @terminalId, @customerId,
        @saleId, @cashFlowId, ISNULL(@tranDate, GETDATE()), @tranSign, @amount, @notes,
        @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- The type and its sign come from the type's Enum; no row (and no insert) when the Enum is unknown.
IF OBJECT_ID(N'dbo.sCustomerTransaction_InsertByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_InsertByEnum
GO
CREATE PROCEDURE dbo.sCustomerTransaction_InsertByEnum
    @customerTransactionTypeEnum smallint,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @customerId uniqueidentifier,
    @saleId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @amount money,
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @typeId uniqueidentifier, @tranSign smallint
    SET @id = NEWID()
    SELECT @typeId = Id, @tranSign = TranSign FROM dbo.CustomerTransactionType
    WHERE Enum = @customerTransactionTypeEnum
    IF @typeId IS NULL RETURN
    INSERT INTO dbo.CustomerTransaction (Id, CustomerTransactionType_Id, Store_Id, Terminal_Id, Customer_Id,
        Sale_Id, CashFlow_Id, TranDate, TranSign, Amount, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @typeId, @storeId, @terminalId, @customerId,
        @saleId, @cashFlowId, ISNULL(@tranDate, GETDATE()), @tranSign, @amount, @notes,
        @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_Update
GO
CREATE PROCEDURE dbo.sCustomerTransaction_Update
    @customerTransactionId uniqueidentifier,
    @customerTransactionTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @customerId uniqueidentifier,
    @saleId uniqueidentifier,
    @cashFlowId uniqueidentifier,
    @tranDate datetime,
    @tranSign smallint,
    @amount money,
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.CustomerTransaction
    SET CustomerTransactionType_Id = @customerTransactionTypeId, Store_Id = @storeId, Terminal_Id = @terminalId,
        Customer_Id = @customerId, Sale_Id = @saleId, CashFlow_Id = @cashFlowId,
        TranDate = ISNULL(@tranDate, TranDate), TranSign = @tranSign, Amount = @amount, Notes = @notes,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @customerTransactionId
END
GO

IF OBJECT_ID(N'dbo.sCustomerTransaction_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerTransaction_Delete
GO
CREATE PROCEDURE dbo.sCustomerTransaction_Delete
    @customerTransactionId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.CustomerTransaction WHERE Id = @customerTransactionId
END
GO

-- ===== CustomerDocument =====
-- A customer's documents: the sales issued to the customer, and the customer transactions that
-- belong to no sale. A row has either Sale_Id or CustomerTransaction_Id.

IF OBJECT_ID(N'dbo.sCustomerDocument_GetListByIssueDate', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerDocument_GetListByIssueDate
GO
CREATE PROCEDURE dbo.sCustomerDocument_GetListByIssueDate
    @issueDate datetime,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.* FROM (
        SELECT Sale.Id AS Sale_Id, CAST(NULL AS uniqueidentifier) AS CustomerTransaction_Id,
            Sale.Customer_Id, Customer.Code AS CustomerCode, Customer.FullName AS CustomerFullName,
            Sale.Store_Id, Sale.Terminal_Id, DocType.Description AS DocumentDescription,
            DocSerie.Code + N'-' + CONVERT(nvarchar(16), Sale.Sale_Number) AS DocumentNumber,
            Sale.IssueDate, CAST(1 AS smallint) AS TranSign, Sale.Amount, Sale.UserNotes AS Notes,
            Sale.CreatedBy, Sale.CreatedOn
        FROM dbo.Sale
        INNER JOIN dbo.Customer ON Customer.Id = Sale.Customer_Id
        INNER JOIN dbo.DocType ON DocType.Id = Sale.DocType_Id
        INNER JOIN dbo.DocSerie ON DocSerie.Id = Sale.Serie_Id
        WHERE Sale.Store_Id = @storeId AND Sale.IssueCalendarDate = CAST(@issueDate AS date)
        UNION ALL
        SELECT NULL, ct.Id, ct.Customer_Id, Customer.Code, Customer.FullName,
            ct.Store_Id, ct.Terminal_Id, ctt.Description, NULL,
            ct.TranDate, ct.TranSign, ct.Amount, ct.Notes, ct.CreatedBy, ct.CreatedOn
        FROM dbo.CustomerTransaction ct
        INNER JOIN dbo.Customer ON Customer.Id = ct.Customer_Id
        INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
        WHERE ct.Sale_Id IS NULL AND ct.Store_Id = @storeId AND CAST(ct.TranDate AS date) = CAST(@issueDate AS date)
    ) d
    ORDER BY d.IssueDate
END
GO

IF OBJECT_ID(N'dbo.sCustomerDocument_GetListByDateInserted', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerDocument_GetListByDateInserted
GO
CREATE PROCEDURE dbo.sCustomerDocument_GetListByDateInserted
    @issueDate datetime,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.* FROM (
        SELECT Sale.Id AS Sale_Id, CAST(NULL AS uniqueidentifier) AS CustomerTransaction_Id,
            Sale.Customer_Id, Customer.Code AS CustomerCode, Customer.FullName AS CustomerFullName,
            Sale.Store_Id, Sale.Terminal_Id, DocType.Description AS DocumentDescription,
            DocSerie.Code + N'-' + CONVERT(nvarchar(16), Sale.Sale_Number) AS DocumentNumber,
            Sale.IssueDate, CAST(1 AS smallint) AS TranSign, Sale.Amount, Sale.UserNotes AS Notes,
            Sale.CreatedBy, Sale.CreatedOn
        FROM dbo.Sale
        INNER JOIN dbo.Customer ON Customer.Id = Sale.Customer_Id
        INNER JOIN dbo.DocType ON DocType.Id = Sale.DocType_Id
        INNER JOIN dbo.DocSerie ON DocSerie.Id = Sale.Serie_Id
        WHERE Sale.Store_Id = @storeId AND CAST(Sale.CreatedOn AS date) = CAST(@issueDate AS date)
        UNION ALL
        SELECT NULL, ct.Id, ct.Customer_Id, Customer.Code, Customer.FullName,
            ct.Store_Id, ct.Terminal_Id, ctt.Description, NULL,
            ct.TranDate, ct.TranSign, ct.Amount, ct.Notes, ct.CreatedBy, ct.CreatedOn
        FROM dbo.CustomerTransaction ct
        INNER JOIN dbo.Customer ON Customer.Id = ct.Customer_Id
        INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
        WHERE ct.Sale_Id IS NULL AND ct.Store_Id = @storeId AND CAST(ct.CreatedOn AS date) = CAST(@issueDate AS date)
    ) d
    ORDER BY d.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sCustomerDocument_GetListByCustomer', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerDocument_GetListByCustomer
GO
CREATE PROCEDURE dbo.sCustomerDocument_GetListByCustomer
    @customerId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.* FROM (
        SELECT Sale.Id AS Sale_Id, CAST(NULL AS uniqueidentifier) AS CustomerTransaction_Id,
            Sale.Customer_Id, Customer.Code AS CustomerCode, Customer.FullName AS CustomerFullName,
            Sale.Store_Id, Sale.Terminal_Id, DocType.Description AS DocumentDescription,
            DocSerie.Code + N'-' + CONVERT(nvarchar(16), Sale.Sale_Number) AS DocumentNumber,
            Sale.IssueDate, CAST(1 AS smallint) AS TranSign, Sale.Amount, Sale.UserNotes AS Notes,
            Sale.CreatedBy, Sale.CreatedOn
        FROM dbo.Sale
        INNER JOIN dbo.Customer ON Customer.Id = Sale.Customer_Id
        INNER JOIN dbo.DocType ON DocType.Id = Sale.DocType_Id
        INNER JOIN dbo.DocSerie ON DocSerie.Id = Sale.Serie_Id
        WHERE Sale.Customer_Id = @customerId
        UNION ALL
        SELECT NULL, ct.Id, ct.Customer_Id, Customer.Code, Customer.FullName,
            ct.Store_Id, ct.Terminal_Id, ctt.Description, NULL,
            ct.TranDate, ct.TranSign, ct.Amount, ct.Notes, ct.CreatedBy, ct.CreatedOn
        FROM dbo.CustomerTransaction ct
        INNER JOIN dbo.Customer ON Customer.Id = ct.Customer_Id
        INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
        WHERE ct.Sale_Id IS NULL AND ct.Customer_Id = @customerId
    ) d
    ORDER BY d.IssueDate
END
GO

IF OBJECT_ID(N'dbo.sCustomerDocument_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sCustomerDocument_GetDetails
GO
CREATE PROCEDURE dbo.sCustomerDocument_GetDetails
    @saleId uniqueidentifier,
    @customerTransactionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Sale.Id AS Sale_Id, CAST(NULL AS uniqueidentifier) AS CustomerTransaction_Id,
        Sale.Customer_Id, Customer.Code AS CustomerCode, Customer.FullName AS CustomerFullName,
        Sale.Store_Id, Sale.Terminal_Id, DocType.Description AS DocumentDescription,
        DocSerie.Code + N'-' + CONVERT(nvarchar(16), Sale.Sale_Number) AS DocumentNumber,
        Sale.IssueDate, CAST(1 AS smallint) AS TranSign, Sale.Amount, Sale.UserNotes AS Notes,
        Sale.CreatedBy, Sale.CreatedOn
    FROM dbo.Sale
    INNER JOIN dbo.Customer ON Customer.Id = Sale.Customer_Id
    INNER JOIN dbo.DocType ON DocType.Id = Sale.DocType_Id
    INNER JOIN dbo.DocSerie ON DocSerie.Id = Sale.Serie_Id
    WHERE Sale.Id = @saleId
    UNION ALL
    SELECT NULL, ct.Id, ct.Customer_Id, Customer.Code, Customer.FullName,
        ct.Store_Id, ct.Terminal_Id, ctt.Description, NULL,
        ct.TranDate, ct.TranSign, ct.Amount, ct.Notes, ct.CreatedBy, ct.CreatedOn
    FROM dbo.CustomerTransaction ct
    INNER JOIN dbo.Customer ON Customer.Id = ct.Customer_Id
    INNER JOIN dbo.CustomerTransactionType ctt ON ctt.Id = ct.CustomerTransactionType_Id
    WHERE @saleId IS NULL AND ct.Id = @customerTransactionId
END
GO

-- Issue 9: products, barcodes, categories, VAT, units, document and payment types, Argos press.

-- VatCategory_Percent is the rate of the product's VAT category in the store's VAT state.
IF OBJECT_ID(N'dbo.sProduct_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_GetDetails
GO
CREATE PROCEDURE dbo.sProduct_GetDetails
    @productId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.Code, p.Description,
        p.MeasUnit_Id, mu.Code AS MeasUnit_Code, mu.Description AS MeasUnit_Description,
        p.VatCategory_Id, vc.Enum AS VatCategory_Enum, vc.Code AS VatCategory_Code, vc.Description AS VatCategory_Description,
        vsvc.VatPercent AS VatCategory_Percent,
        p.ProductCategory_Id, pc.Code AS ProductCategory_Code, pc.Description AS ProductCategory_Description,
        p.DefaultPrice, pp.PurchasePrice, ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        p.Active, p.Notes, p.IsTopup, p.Topup_Id, p.Biller_Id, p.IsApproved,
        p.PressType, p.PressSubject_Id, p.ArgosPress_Id,
        p.CreatedBy, p.CreatedOn, p.ModifiedBy, p.ModifiedOn
    FROM dbo.Product p
    INNER JOIN dbo.MeasUnit mu ON mu.Id = p.MeasUnit_Id
    INNER JOIN dbo.VatCategory vc ON vc.Id = p.VatCategory_Id
    INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
    LEFT JOIN dbo.Store s ON s.Id = @storeId
    LEFT JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = s.VatState_Id AND vsvc.VatCategory_Id = p.VatCategory_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    WHERE p.Id = @productId
END
GO

-- The product's prices in the store and its stock balance there.
IF OBJECT_ID(N'dbo.sProduct_GetDetails_Financial', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_GetDetails_Financial
GO
CREATE PROCEDURE dbo.sProduct_GetDetails_Financial
    @productId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.Code, p.Description, p.DefaultPrice,
        pp.PurchasePrice, ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        pp.PurchaseMixedPrice, pp.PurchaseDiscountPercent, pp.PressCommissionPercent,
        vsvc.VatPercent AS VatCategory_Percent,
        ISNULL(w.QuantityBalance, 0) AS QuantityBalance
    FROM dbo.Product p
    LEFT JOIN dbo.Store s ON s.Id = @storeId
    LEFT JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = s.VatState_Id AND vsvc.VatCategory_Id = p.VatCategory_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    LEFT JOIN dbo.Warehouse w ON w.Product_Id = p.Id AND w.Store_Id = @storeId
    WHERE p.Id = @productId
END
GO

IF OBJECT_ID(N'dbo.sProduct_GetIdByActiveBarcode', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_GetIdByActiveBarcode
GO
CREATE PROCEDURE dbo.sProduct_GetIdByActiveBarcode
    @barcode nvarchar(64)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Product_Id
    FROM dbo.ProductBarcode
    WHERE Barcode = @barcode AND Active = 1
    ORDER BY CreatedOn DESC
END
GO

-- Term matches the code, the description or a barcode; a NULL category or term does not filter.
IF OBJECT_ID(N'dbo.sProduct_SearchByTerm', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_SearchByTerm
GO
CREATE PROCEDURE dbo.sProduct_SearchByTerm
    @categoryId uniqueidentifier,
    @term nvarchar(64),
    @storeId uniqueidentifier,
    @includeInactive bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT p.Id, p.Code, p.Description,
        p.MeasUnit_Id, mu.Code AS MeasUnit_Code, mu.Description AS MeasUnit_Description,
        p.VatCategory_Id, vc.Enum AS VatCategory_Enum, vc.Code AS VatCategory_Code, vc.Description AS VatCategory_Description,
        vsvc.VatPercent AS VatCategory_Percent,
        p.ProductCategory_Id, pc.Code AS ProductCategory_Code, pc.Description AS ProductCategory_Description,
        p.DefaultPrice, pp.PurchasePrice, ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        p.Active, p.Notes, p.IsTopup, p.Topup_Id, p.Biller_Id,
        p.CreatedBy, p.CreatedOn, p.ModifiedBy, p.ModifiedOn
    FROM dbo.Product p
    INNER JOIN dbo.MeasUnit mu ON mu.Id = p.MeasUnit_Id
    INNER JOIN dbo.VatCategory vc ON vc.Id = p.VatCategory_Id
    INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
    LEFT JOIN dbo.Store s ON s.Id = @storeId
    LEFT JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = s.VatState_Id AND vsvc.VatCategory_Id = p.VatCategory_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    WHERE (@categoryId IS NULL OR p.ProductCategory_Id = @categoryId)
      AND (@includeInactive = 1 OR p.Active = 1)
      AND (@term IS NULL
        OR p.Description LIKE N'%' + @term + N'%'
        OR p.Code LIKE N'%' + @term + N'%'
        OR EXISTS (SELECT * FROM dbo.ProductBarcode b WHERE b.Product_Id = p.Id AND b.Barcode = @term))
    ORDER BY p.Description
END
GO

IF OBJECT_ID(N'dbo.sProductCategory_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductCategory_GetList
GO
CREATE PROCEDURE dbo.sProductCategory_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, Product_Id, IsPress, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductCategory
    ORDER BY Description
END
GO

IF OBJECT_ID(N'dbo.sProductCategory_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductCategory_GetDetails
GO
CREATE PROCEDURE dbo.sProductCategory_GetDetails
    @productCategoryId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, Product_Id, IsPress, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductCategory
    WHERE Id = @productCategoryId
END
GO

-- The last maxItems distinct products searched by the user at the terminal, newest first.
IF OBJECT_ID(N'dbo.sProduct_GetList_MostRecentSearch', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_GetList_MostRecentSearch
GO
CREATE PROCEDURE dbo.sProduct_GetList_MostRecentSearch
    @userId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @maxItems int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (@maxItems) p.Id, p.Code, p.Description,
        p.MeasUnit_Id, p.VatCategory_Id, vsvc.VatPercent AS VatCategory_Percent,
        p.ProductCategory_Id, pc.Description AS ProductCategory_Description,
        p.DefaultPrice, pp.PurchasePrice, ISNULL(pp.SalePrice, p.DefaultPrice) AS SalePrice,
        p.Active, p.Notes, p.IsTopup, p.Topup_Id, p.Biller_Id,
        ps.SearchStartDate
    FROM (SELECT Product_Id, MAX(SearchStartDate) AS SearchStartDate
          FROM dbo.ProductSearch
          WHERE User_Id = @userId AND Store_Id = @storeId AND Terminal_Id = @terminalId
          GROUP BY Product_Id) ps
    INNER JOIN dbo.Product p ON p.Id = ps.Product_Id
    INNER JOIN dbo.ProductCategory pc ON pc.Id = p.ProductCategory_Id
    LEFT JOIN dbo.Store s ON s.Id = @storeId
    LEFT JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = s.VatState_Id AND vsvc.VatCategory_Id = p.VatCategory_Id
    LEFT JOIN dbo.ProductPrice pp ON pp.Product_Id = p.Id AND pp.Store_Id = @storeId
    ORDER BY ps.SearchStartDate DESC
END
GO

IF OBJECT_ID(N'dbo.sProductSearch_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductSearch_Insert
GO
CREATE PROCEDURE dbo.sProductSearch_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @productId uniqueidentifier,
    @searchStartDate datetime,
    @searchEndDate datetime
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @by uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @by = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118')
    SET @now = GETDATE()
    INSERT INTO dbo.ProductSearch (Id, Store_Id, Terminal_Id, User_Id, Product_Id, SearchStartDate, SearchEndDate,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @userId, @productId, @searchStartDate, @searchEndDate,
        @by, @now, @by, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sMeasUnit_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sMeasUnit_GetList
GO
CREATE PROCEDURE dbo.sMeasUnit_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.MeasUnit
    ORDER BY Enum
END
GO

IF OBJECT_ID(N'dbo.sVatCategory_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sVatCategory_GetList
GO
CREATE PROCEDURE dbo.sVatCategory_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, PercentMax, PercentMin, Product_Id,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.VatCategory
    ORDER BY Enum
END
GO

-- The categories with their rate (VatPercent) in the store's VAT state.
IF OBJECT_ID(N'dbo.sVatCategory_GetListByStore', N'P') IS NOT NULL DROP PROCEDURE dbo.sVatCategory_GetListByStore
GO
CREATE PROCEDURE dbo.sVatCategory_GetListByStore
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT vc.Id, vc.Enum, vc.Code, vc.Description, vc.PercentMax, vc.PercentMin, vc.Product_Id,
        vsvc.VatState_Id, vsvc.VatPercent,
        vc.CreatedBy, vc.CreatedOn, vc.ModifiedBy, vc.ModifiedOn
    FROM dbo.Store s
    INNER JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = s.VatState_Id
    INNER JOIN dbo.VatCategory vc ON vc.Id = vsvc.VatCategory_Id
    WHERE s.Id = @storeId
    ORDER BY vc.Enum
END
GO

IF OBJECT_ID(N'dbo.sVatCategory_GetListByVatState', N'P') IS NOT NULL DROP PROCEDURE dbo.sVatCategory_GetListByVatState
GO
CREATE PROCEDURE dbo.sVatCategory_GetListByVatState
    @vatStateId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT vc.Id, vc.Enum, vc.Code, vc.Description, vc.PercentMax, vc.PercentMin, vc.Product_Id,
        vsvc.VatState_Id, vsvc.VatPercent,
        vc.CreatedBy, vc.CreatedOn, vc.ModifiedBy, vc.ModifiedOn
    FROM dbo.VatStateVatCategory vsvc
    INNER JOIN dbo.VatCategory vc ON vc.Id = vsvc.VatCategory_Id
    WHERE vsvc.VatState_Id = @vatStateId
    ORDER BY vc.Enum
END
GO

-- vatStateEnum is the Enum of the VAT state.
IF OBJECT_ID(N'dbo.sVatCategory_GetListByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sVatCategory_GetListByEnum
GO
CREATE PROCEDURE dbo.sVatCategory_GetListByEnum
    @vatStateEnum tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT vc.Id, vc.Enum, vc.Code, vc.Description, vc.PercentMax, vc.PercentMin, vc.Product_Id,
        vsvc.VatState_Id, vsvc.VatPercent,
        vc.CreatedBy, vc.CreatedOn, vc.ModifiedBy, vc.ModifiedOn
    FROM dbo.VatState vs
    INNER JOIN dbo.VatStateVatCategory vsvc ON vsvc.VatState_Id = vs.Id
    INNER JOIN dbo.VatCategory vc ON vc.Id = vsvc.VatCategory_Id
    WHERE vs.Enum = @vatStateEnum
    ORDER BY vc.Enum
END
GO

IF OBJECT_ID(N'dbo.sVatState_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sVatState_GetList
GO
CREATE PROCEDURE dbo.sVatState_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.VatState
    ORDER BY Enum
END
GO

-- The prices go to the store's ProductPrice row; DefaultPrice (catalogue price) keeps its default
-- and is the row's sale price where none is given.
IF OBJECT_ID(N'dbo.sProduct_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_Insert
GO
CREATE PROCEDURE dbo.sProduct_Insert
    @measUnitId uniqueidentifier,
    @vatCategoryId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @purchasePrice money,
    @salePrice money,
    @active bit,
    @notes nvarchar(64),
    @isTopup bit,
    @topupId int,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.Product (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Code, Description,
        Active, Notes, IsTopup, Topup_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @measUnitId, @vatCategoryId, @productCategoryId, @code, @description,
        @active, @notes, @isTopup, @topupId, @userId, @now, @userId, @now)
    IF @storeId IS NOT NULL
        INSERT INTO dbo.ProductPrice (Id, Product_Id, Store_Id, PurchasePrice, SalePrice, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        SELECT NEWID(), @id, @storeId, @purchasePrice, ISNULL(@salePrice, DefaultPrice), @userId, @now, @userId, @now
        FROM dbo.Product WHERE Id = @id
    SELECT @id
END
GO

-- As sProduct_Insert, plus the press type (0 = none) and the Argos distributor's title id.
IF OBJECT_ID(N'dbo.sProduct_InsertArgos', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_InsertArgos
GO
CREATE PROCEDURE dbo.sProduct_InsertArgos
    @measUnitId uniqueidentifier,
    @vatCategoryId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @purchasePrice money,
    @salePrice money,
    @active bit,
    @notes nvarchar(64),
    @isTopup bit,
    @topupId int,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @pressType int,
    @ArgosPress_Id int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.Product (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Code, Description,
        Active, Notes, IsTopup, Topup_Id, PressType, ArgosPress_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @measUnitId, @vatCategoryId, @productCategoryId, @code, @description,
        @active, @notes, @isTopup, @topupId, CAST(NULLIF(@pressType, 0) AS tinyint), @ArgosPress_Id,
        @userId, @now, @userId, @now)
    IF @storeId IS NOT NULL
        INSERT INTO dbo.ProductPrice (Id, Product_Id, Store_Id, PurchasePrice, SalePrice, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        SELECT NEWID(), @id, @storeId, @purchasePrice, ISNULL(@salePrice, DefaultPrice), @userId, @now, @userId, @now
        FROM dbo.Product WHERE Id = @id
    SELECT @id
END
GO

-- Argos press stock movement: transId is the WarehouseTransactionType, distId the PressDistributionItem;
-- a NULL quantity is that item's quantity.
IF OBJECT_ID(N'dbo.sWarehouse_InsertTransactionArgos', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouse_InsertTransactionArgos
GO
CREATE PROCEDURE dbo.sWarehouse_InsertTransactionArgos
    @storeId uniqueidentifier,
    @prodId uniqueidentifier,
    @distId uniqueidentifier,
    @quantity decimal(9,2),
    @createBy uniqueidentifier,
    @transId uniqueidentifier,
    @termId uniqueidentifier,
    @tranSign int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    IF @quantity IS NULL
        SELECT @quantity = Quantity FROM dbo.PressDistributionItem WHERE Id = @distId
    INSERT INTO dbo.WarehouseTransaction (Id, WarehouseTransactionType_Id, Store_Id, Terminal_Id, Product_Id,
        PressDistributionItem_Id, TranDate, TranSign, Quantity, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @transId, @storeId, @termId, @prodId,
        @distId, @now, @tranSign, @quantity, @createBy, @now, @createBy, @now)

    UPDATE dbo.Warehouse
    SET QuantityBalance = QuantityBalance + @tranSign * @quantity, ModifiedBy = @createBy, ModifiedOn = @now
    WHERE Store_Id = @storeId AND Product_Id = @prodId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.Warehouse (Id, Store_Id, Product_Id, QuantityBalance, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @storeId, @prodId, @tranSign * @quantity, @createBy, @now, @createBy, @now)
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sArgos_InsertArgosAnalyticSale', N'P') IS NOT NULL DROP PROCEDURE dbo.sArgos_InsertArgosAnalyticSale
GO
CREATE PROCEDURE dbo.sArgos_InsertArgosAnalyticSale
    @editionId int,
    @qty int,
    @Sign int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.ArgosAnalyticSale (Id, EditionId, Quantity, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @editionId, @qty, @Sign,
        'D629A8C3-3921-4322-96D2-9C57E919C118', @now, 'D629A8C3-3921-4322-96D2-9C57E919C118', @now)
    SELECT @id
END
GO

-- Sets the product's Argos quantity, creating its ArgosPress row the first time.
IF OBJECT_ID(N'dbo.sArgos_UpdateArgosPressQty', N'P') IS NOT NULL DROP PROCEDURE dbo.sArgos_UpdateArgosPressQty
GO
CREATE PROCEDURE dbo.sArgos_UpdateArgosPressQty
    @qty int,
    @prodId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @now datetime
    SET @now = GETDATE()
    UPDATE dbo.ArgosPress
    SET Quantity = @qty, ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = @now
    WHERE Product_Id = @prodId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.ArgosPress (Id, Product_Id, Quantity, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @prodId, @qty,
            'D629A8C3-3921-4322-96D2-9C57E919C118', @now, 'D629A8C3-3921-4322-96D2-9C57E919C118', @now)
END
GO

IF OBJECT_ID(N'dbo.sGet_TopUp_Id', N'P') IS NOT NULL DROP PROCEDURE dbo.sGet_TopUp_Id
GO
CREATE PROCEDURE dbo.sGet_TopUp_Id
    @prodId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Topup_Id FROM dbo.Product WHERE Id = @prodId
END
GO

IF OBJECT_ID(N'dbo.sProduct_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_Update
GO
CREATE PROCEDURE dbo.sProduct_Update
    @productId uniqueidentifier,
    @measUnitId uniqueidentifier,
    @vatCategoryId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @code nvarchar(16),
    @description nvarchar(64),
    @purchasePrice money,
    @salePrice money,
    @active bit,
    @notes nvarchar(64),
    @storeId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @now datetime
    SET @now = GETDATE()
    UPDATE dbo.Product
    SET MeasUnit_Id = @measUnitId, VatCategory_Id = @vatCategoryId, ProductCategory_Id = @productCategoryId,
        Code = @code, Description = @description, Active = @active, Notes = @notes,
        ModifiedBy = @userId, ModifiedOn = @now
    WHERE Id = @productId
    IF @storeId IS NOT NULL
    BEGIN
        UPDATE dbo.ProductPrice
        SET PurchasePrice = @purchasePrice,
            SalePrice = ISNULL(@salePrice, (SELECT DefaultPrice FROM dbo.Product WHERE Id = @productId)),
            ModifiedBy = @userId, ModifiedOn = @now
        WHERE Product_Id = @productId AND Store_Id = @storeId
        IF @@ROWCOUNT = 0
            INSERT INTO dbo.ProductPrice (Id, Product_Id, Store_Id, PurchasePrice, SalePrice, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
            SELECT NEWID(), @productId, @storeId, @purchasePrice, ISNULL(@salePrice, DefaultPrice), @userId, @now, @userId, @now
            FROM dbo.Product WHERE Id = @productId
    END
END
GO

-- Mass edit: a NULL unit, VAT category or category leaves that column unchanged.
IF OBJECT_ID(N'dbo.sProduct_Update_Mass', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_Update_Mass
GO
CREATE PROCEDURE dbo.sProduct_Update_Mass
    @productId uniqueidentifier,
    @measUnitId uniqueidentifier,
    @vatCategoryId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Product
    SET MeasUnit_Id = ISNULL(@measUnitId, MeasUnit_Id),
        VatCategory_Id = ISNULL(@vatCategoryId, VatCategory_Id),
        ProductCategory_Id = ISNULL(@productCategoryId, ProductCategory_Id),
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @productId
END
GO

IF OBJECT_ID(N'dbo.sProduct_UpdatePrice', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_UpdatePrice
GO
CREATE PROCEDURE dbo.sProduct_UpdatePrice
    @productId uniqueidentifier,
    @salePrice money,
    @storeId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @now datetime
    SET @now = GETDATE()
    UPDATE dbo.ProductPrice
    SET SalePrice = ISNULL(@salePrice, (SELECT DefaultPrice FROM dbo.Product WHERE Id = @productId)),
        ModifiedBy = @userId, ModifiedOn = @now
    WHERE Product_Id = @productId AND Store_Id = @storeId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.ProductPrice (Id, Product_Id, Store_Id, SalePrice, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        SELECT NEWID(), @productId, @storeId, ISNULL(@salePrice, DefaultPrice), @userId, @now, @userId, @now
        FROM dbo.Product WHERE Id = @productId
END
GO

-- Removes the product with its own rows (menu buttons, barcodes, prices, searches, stock balance,
-- Argos quantity). Rows counted by sProduct_IsDeletable block it through their foreign keys.
IF OBJECT_ID(N'dbo.sProduct_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_Delete
GO
CREATE PROCEDURE dbo.sProduct_Delete
    @productId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DELETE FROM dbo.EasyProduct WHERE Product_Id = @productId
    DELETE FROM dbo.ProductBarcode WHERE Product_Id = @productId
    DELETE FROM dbo.ProductPrice WHERE Product_Id = @productId
    DELETE FROM dbo.ProductSearch WHERE Product_Id = @productId
    DELETE FROM dbo.Warehouse WHERE Product_Id = @productId
    DELETE FROM dbo.ArgosPress WHERE Product_Id = @productId
    DELETE FROM dbo.Product WHERE Id = @productId
END
GO

-- Counts the documents, stock movements and VAT/category links that reference the product.
IF OBJECT_ID(N'dbo.sProduct_IsDeletable', N'P') IS NOT NULL DROP PROCEDURE dbo.sProduct_IsDeletable
GO
CREATE PROCEDURE dbo.sProduct_IsDeletable
    @productId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT (SELECT COUNT(*) FROM dbo.SaleItem WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.PurchaseItem WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.PressDistributionItem WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.PressRetractionItem WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.WarehouseTransaction WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.TopupTransaction WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.BillingTransaction WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.VatCategory WHERE Product_Id = @productId)
        + (SELECT COUNT(*) FROM dbo.ProductCategory WHERE Product_Id = @productId)
END
GO

-- An active row first when the same barcode text exists more than once.
IF OBJECT_ID(N'dbo.sProductBarcode_GetDetailsByBarcode', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductBarcode_GetDetailsByBarcode
GO
CREATE PROCEDURE dbo.sProductBarcode_GetDetailsByBarcode
    @barcode nvarchar(64)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductBarcode
    WHERE Barcode = @barcode
    ORDER BY Active DESC, CreatedOn DESC
END
GO

IF OBJECT_ID(N'dbo.sProductBarcode_GetDetailsByActiveBarcode', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductBarcode_GetDetailsByActiveBarcode
GO
CREATE PROCEDURE dbo.sProductBarcode_GetDetailsByActiveBarcode
    @barcode nvarchar(64)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductBarcode
    WHERE Barcode = @barcode AND Active = 1
    ORDER BY CreatedOn DESC
END
GO

IF OBJECT_ID(N'dbo.sProductBarcode_GetListActiveByProductId', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductBarcode_GetListActiveByProductId
GO
CREATE PROCEDURE dbo.sProductBarcode_GetListActiveByProductId
    @productId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.ProductBarcode
    WHERE Product_Id = @productId AND Active = 1
    ORDER BY Quantity, Barcode
END
GO

IF OBJECT_ID(N'dbo.sProductBarcode_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductBarcode_Insert
GO
CREATE PROCEDURE dbo.sProductBarcode_Insert
    @productId uniqueidentifier,
    @barcode nvarchar(64),
    @quantity decimal(9,2),
    @active bit,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime
    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.ProductBarcode (Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @productId, @barcode, @quantity, @active, @userId, @now, @userId, @now)
    SELECT @id
END
GO

-- The caller passes no barcode Id: the row is the product's barcode with this text.
IF OBJECT_ID(N'dbo.sProductBarcode_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sProductBarcode_Update
GO
CREATE PROCEDURE dbo.sProductBarcode_Update
    @productId uniqueidentifier,
    @barcode nvarchar(64),
    @quantity decimal(9,2),
    @active bit,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.ProductBarcode
    SET Quantity = @quantity, Active = @active, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Product_Id = @productId AND Barcode = @barcode
END
GO

-- The types usable for sales (forSales = 1) and/or for purchases (forPurchases = 1).
IF OBJECT_ID(N'dbo.sDocType_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sDocType_GetList
GO
CREATE PROCEDURE dbo.sDocType_GetList
    @forSales bit,
    @forPurchases bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, ForSales, ForPurchases, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.DocType
    WHERE (@forSales = 1 AND ForSales = 1) OR (@forPurchases = 1 AND ForPurchases = 1)
    ORDER BY Code
END
GO

IF OBJECT_ID(N'dbo.sDocType_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sDocType_GetDetails
GO
CREATE PROCEDURE dbo.sDocType_GetDetails
    @docTypeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, ForSales, ForPurchases, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.DocType
    WHERE Id = @docTypeId
END
GO

IF OBJECT_ID(N'dbo.sPaymentType_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sPaymentType_GetList
GO
CREATE PROCEDURE dbo.sPaymentType_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Name, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.PaymentType
    ORDER BY Code
END
GO

IF OBJECT_ID(N'dbo.sPaymentType_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sPaymentType_GetDetails
GO
CREATE PROCEDURE dbo.sPaymentType_GetDetails
    @paymentTypeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Name, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.PaymentType
    WHERE Id = @paymentTypeId
END
GO

-- Issue 10: quick-sale menus, stock movements, cash-register departments

-- ===== EasyMenu =====

IF OBJECT_ID(N'dbo.sEasyMenu_GetListByPage', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_GetListByPage
GO
CREATE PROCEDURE dbo.sEasyMenu_GetListByPage
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @page int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, Page, Ordinal, Description, ResourceName,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.EasyMenu
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Page = @page
    ORDER BY Ordinal
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_GetDetailsByPageAndOrdinal', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_GetDetailsByPageAndOrdinal
GO
CREATE PROCEDURE dbo.sEasyMenu_GetDetailsByPageAndOrdinal
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @pageNumber int,
    @ordinal int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, Page, Ordinal, Description, ResourceName,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.EasyMenu
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND Page = @pageNumber AND Ordinal = @ordinal
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_GetDetails
GO
CREATE PROCEDURE dbo.sEasyMenu_GetDetails
    @easyMenuId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, Page, Ordinal, Description, ResourceName,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.EasyMenu
    WHERE Id = @easyMenuId
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_Exists
GO
CREATE PROCEDURE dbo.sEasyMenu_Exists
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.EasyMenu WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_GetProductsCount', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_GetProductsCount
GO
CREATE PROCEDURE dbo.sEasyMenu_GetProductsCount
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.EasyProduct WHERE EasyMenu_Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_Insert
GO
CREATE PROCEDURE dbo.sEasyMenu_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @page int,
    @ordinal int,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.EasyMenu (Id, Store_Id, Terminal_Id, Page, Ordinal, Description,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @page, @ordinal, @description,
        @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sEasyMenu_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_Update
GO
CREATE PROCEDURE dbo.sEasyMenu_Update
    @id uniqueidentifier,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.EasyMenu
    SET Description = @description, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @id
END
GO

-- Removes the menu's buttons first, then the menu.
IF OBJECT_ID(N'dbo.sEasyMenu_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyMenu_Delete
GO
CREATE PROCEDURE dbo.sEasyMenu_Delete
    @id uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.EasyProduct WHERE EasyMenu_Id = @id
    DELETE FROM dbo.EasyMenu WHERE Id = @id
END
GO

-- ===== EasyProduct =====

IF OBJECT_ID(N'dbo.sEasyProduct_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_GetList
GO
CREATE PROCEDURE dbo.sEasyProduct_GetList
    @easyMenuId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT EasyProduct.Id, EasyProduct.EasyMenu_Id, EasyProduct.Product_Id, EasyProduct.Ordinal,
        EasyProduct.ProductBarcode_Id, EasyProduct.Description, EasyProduct.ResourceName,
        EasyProduct.CreatedBy, EasyProduct.CreatedOn, EasyProduct.ModifiedBy, EasyProduct.ModifiedOn,
        Product.Description AS Product_Description
    FROM dbo.EasyProduct
    INNER JOIN dbo.Product ON Product.Id = EasyProduct.Product_Id
    WHERE EasyProduct.EasyMenu_Id = @easyMenuId
    ORDER BY EasyProduct.Ordinal
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_Exists
GO
CREATE PROCEDURE dbo.sEasyProduct_Exists
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.EasyProduct WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_GetIdByParentIdAndOrdinal', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_GetIdByParentIdAndOrdinal
GO
CREATE PROCEDURE dbo.sEasyProduct_GetIdByParentIdAndOrdinal
    @easyMenuId uniqueidentifier,
    @ordinal int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id FROM dbo.EasyProduct
    WHERE EasyMenu_Id = @easyMenuId AND Ordinal = @ordinal
    ORDER BY CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_Insert
GO
CREATE PROCEDURE dbo.sEasyProduct_Insert
    @easyMenyId uniqueidentifier,
    @productId uniqueidentifier,
    @ordinal int,
    @barcodeId uniqueidentifier,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.EasyProduct (Id, EasyMenu_Id, Product_Id, Ordinal, ProductBarcode_Id, Description,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @easyMenyId, @productId, @ordinal, @barcodeId, @description,
        @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_Update
GO
CREATE PROCEDURE dbo.sEasyProduct_Update
    @id uniqueidentifier,
    @productId uniqueidentifier,
    @barcodeId uniqueidentifier,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.EasyProduct
    SET Product_Id = @productId, ProductBarcode_Id = @barcodeId, Description = @description,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_UpdateDescription', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_UpdateDescription
GO
CREATE PROCEDURE dbo.sEasyProduct_UpdateDescription
    @id uniqueidentifier,
    @description nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.EasyProduct
    SET Description = @description, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_Delete
GO
CREATE PROCEDURE dbo.sEasyProduct_Delete
    @id uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.EasyProduct WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sEasyProduct_DeleteByParentId', N'P') IS NOT NULL DROP PROCEDURE dbo.sEasyProduct_DeleteByParentId
GO
CREATE PROCEDURE dbo.sEasyProduct_DeleteByParentId
    @easyMenuId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.EasyProduct WHERE EasyMenu_Id = @easyMenuId
END
GO

-- ===== WarehouseTransactionType =====

IF OBJECT_ID(N'dbo.sWarehouseTransactionType_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransactionType_GetList
GO
CREATE PROCEDURE dbo.sWarehouseTransactionType_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.WarehouseTransactionType
    ORDER BY Enum
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransactionType_GetDetailsByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransactionType_GetDetailsByEnum
GO
CREATE PROCEDURE dbo.sWarehouseTransactionType_GetDetailsByEnum
    @enumValue tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.WarehouseTransactionType
    WHERE Enum = @enumValue
END
GO

-- ===== WarehouseTransaction =====
-- Each change also moves the stock balance (Warehouse, one row per store and product):
-- an ordinary movement adds TranSign * Quantity; an inventory count (type Enum 7) sets the balance to Quantity;
-- a corrected quantity, of any type, shifts the balance by TranSign * the change.

IF OBJECT_ID(N'dbo.sWarehouseTransaction_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_Insert
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_Insert
    @warehouseTransactionTypeId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productId uniqueidentifier,
    @saleItemId uniqueidentifier,
    @purchaseItemId uniqueidentifier,
    @pressDistributionItemId uniqueidentifier,
    @pressRetractionItemId uniqueidentifier,
    @tranDate datetime,
    @tranSign smallint,
    @quantity decimal(9,2),
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime, @isInventory bit
    SET @id = NEWID()
    SET @now = GETDATE()
    SET @isInventory = CASE WHEN EXISTS (SELECT * FROM dbo.WarehouseTransactionType
        WHERE Id = @warehouseTransactionTypeId AND Enum = 7) THEN 1 ELSE 0 END

    INSERT INTO dbo.WarehouseTransaction (Id, WarehouseTransactionType_Id, Store_Id, Terminal_Id, Product_Id,
        SaleItem_Id, PurchaseItem_Id, PressDistributionItem_Id, PressRetractionItem_Id,
        TranDate, TranSign, Quantity, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @warehouseTransactionTypeId, @storeId, @terminalId, @productId,
        @saleItemId, @purchaseItemId, @pressDistributionItemId, @pressRetractionItemId,
        ISNULL(@tranDate, @now), @tranSign, @quantity, @notes, @userId, @now, @userId, @now)

    UPDATE dbo.Warehouse
    SET QuantityBalance = CASE WHEN @isInventory = 1 THEN @quantity ELSE QuantityBalance + @tranSign * @quantity END,
        ModifiedBy = @userId, ModifiedOn = @now
    WHERE Store_Id = @storeId AND Product_Id = @productId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.Warehouse (Id, Store_Id, Product_Id, QuantityBalance, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @storeId, @productId,
            CASE WHEN @isInventory = 1 THEN @quantity ELSE @tranSign * @quantity END,
            @userId, @now, @userId, @now)

    SELECT @id
END
GO

-- The sign comes from the type; no row (and no insert) when the Enum is unknown.
IF OBJECT_ID(N'dbo.sWarehouseTransaction_InsertByEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_InsertByEnum
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_InsertByEnum
    @warehouseTransactionTypeEnum tinyint,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productId uniqueidentifier,
    @saleItemId uniqueidentifier,
    @purchaseItemId uniqueidentifier,
    @pressDistributionItemId uniqueidentifier,
    @pressRetractionItemId uniqueidentifier,
    @tranDate datetime,
    @quantity decimal(9,2),
    @notes nvarchar(64),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime, @typeId uniqueidentifier, @tranSign smallint
    SELECT @typeId = Id, @tranSign = TranSign
    FROM dbo.WarehouseTransactionType
    WHERE Enum = @warehouseTransactionTypeEnum
    IF @typeId IS NULL RETURN

    SET @id = NEWID()
    SET @now = GETDATE()
    INSERT INTO dbo.WarehouseTransaction (Id, WarehouseTransactionType_Id, Store_Id, Terminal_Id, Product_Id,
        SaleItem_Id, PurchaseItem_Id, PressDistributionItem_Id, PressRetractionItem_Id,
        TranDate, TranSign, Quantity, Notes, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @typeId, @storeId, @terminalId, @productId,
        @saleItemId, @purchaseItemId, @pressDistributionItemId, @pressRetractionItemId,
        ISNULL(@tranDate, @now), @tranSign, @quantity, @notes, @userId, @now, @userId, @now)

    UPDATE dbo.Warehouse
    SET QuantityBalance = CASE WHEN @warehouseTransactionTypeEnum = 7 THEN @quantity ELSE QuantityBalance + @tranSign * @quantity END,
        ModifiedBy = @userId, ModifiedOn = @now
    WHERE Store_Id = @storeId AND Product_Id = @productId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.Warehouse (Id, Store_Id, Product_Id, QuantityBalance, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @storeId, @productId,
            CASE WHEN @warehouseTransactionTypeEnum = 7 THEN @quantity ELSE @tranSign * @quantity END,
            @userId, @now, @userId, @now)

    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_Exists
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_Exists
    @id uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.WarehouseTransaction WHERE Id = @id
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_ExistsByProduct', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_ExistsByProduct
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_ExistsByProduct
    @productId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.WarehouseTransaction WHERE Product_Id = @productId AND Store_Id = @storeId
END
GO

-- A given @quantityBalance becomes the new stock balance; without it the movement is undone
-- (an inventory count without it leaves the balance as it is).
IF OBJECT_ID(N'dbo.sWarehouseTransaction_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_Delete
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_Delete
    @warehouseTransactionId uniqueidentifier,
    @quantityBalance decimal(9,2),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Warehouse
    SET QuantityBalance = CASE
            WHEN @quantityBalance IS NOT NULL THEN @quantityBalance
            WHEN WarehouseTransactionType.Enum = 7 THEN Warehouse.QuantityBalance
            ELSE Warehouse.QuantityBalance - WarehouseTransaction.TranSign * WarehouseTransaction.Quantity END,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    FROM dbo.Warehouse
    INNER JOIN dbo.WarehouseTransaction ON WarehouseTransaction.Store_Id = Warehouse.Store_Id
        AND WarehouseTransaction.Product_Id = Warehouse.Product_Id
    INNER JOIN dbo.WarehouseTransactionType ON WarehouseTransactionType.Id = WarehouseTransaction.WarehouseTransactionType_Id
    WHERE WarehouseTransaction.Id = @warehouseTransactionId

    DELETE FROM dbo.WarehouseTransaction WHERE Id = @warehouseTransactionId
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_UpdateQuantity', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_UpdateQuantity
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_UpdateQuantity
    @warehouseTransactionId uniqueidentifier,
    @quantity decimal(9,2),
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Warehouse
    SET QuantityBalance = Warehouse.QuantityBalance + WarehouseTransaction.TranSign * (@quantity - WarehouseTransaction.Quantity),
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    FROM dbo.Warehouse
    INNER JOIN dbo.WarehouseTransaction ON WarehouseTransaction.Store_Id = Warehouse.Store_Id
        AND WarehouseTransaction.Product_Id = Warehouse.Product_Id
    WHERE WarehouseTransaction.Id = @warehouseTransactionId

    UPDATE dbo.WarehouseTransaction
    SET Quantity = @quantity, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Id = @warehouseTransactionId
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_GetListByPurchase', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_GetListByPurchase
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_GetListByPurchase
    @purchaseId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT WarehouseTransaction.Id, WarehouseTransaction.WarehouseTransactionType_Id, WarehouseTransaction.Store_Id,
        WarehouseTransaction.Terminal_Id, WarehouseTransaction.Product_Id, WarehouseTransaction.SaleItem_Id,
        WarehouseTransaction.PurchaseItem_Id, WarehouseTransaction.PressDistributionItem_Id,
        WarehouseTransaction.PressRetractionItem_Id, WarehouseTransaction.TranDate, WarehouseTransaction.TranSign,
        WarehouseTransaction.Quantity, WarehouseTransaction.Notes,
        WarehouseTransaction.CreatedBy, WarehouseTransaction.CreatedOn, WarehouseTransaction.ModifiedBy, WarehouseTransaction.ModifiedOn,
        WarehouseTransactionType.Enum AS WarehouseTransactionType_Enum,
        WarehouseTransactionType.Description AS WarehouseTransactionType_Description
    FROM dbo.WarehouseTransaction
    INNER JOIN dbo.WarehouseTransactionType ON WarehouseTransactionType.Id = WarehouseTransaction.WarehouseTransactionType_Id
    INNER JOIN dbo.PurchaseItem ON PurchaseItem.Id = WarehouseTransaction.PurchaseItem_Id
    WHERE PurchaseItem.Purchase_Id = @purchaseId
    ORDER BY WarehouseTransaction.TranDate, WarehouseTransaction.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_GetListByPressDistribution', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_GetListByPressDistribution
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_GetListByPressDistribution
    @pressDistributionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT WarehouseTransaction.Id, WarehouseTransaction.WarehouseTransactionType_Id, WarehouseTransaction.Store_Id,
        WarehouseTransaction.Terminal_Id, WarehouseTransaction.Product_Id, WarehouseTransaction.SaleItem_Id,
        WarehouseTransaction.PurchaseItem_Id, WarehouseTransaction.PressDistributionItem_Id,
        WarehouseTransaction.PressRetractionItem_Id, WarehouseTransaction.TranDate, WarehouseTransaction.TranSign,
        WarehouseTransaction.Quantity, WarehouseTransaction.Notes,
        WarehouseTransaction.CreatedBy, WarehouseTransaction.CreatedOn, WarehouseTransaction.ModifiedBy, WarehouseTransaction.ModifiedOn,
        WarehouseTransactionType.Enum AS WarehouseTransactionType_Enum,
        WarehouseTransactionType.Description AS WarehouseTransactionType_Description
    FROM dbo.WarehouseTransaction
    INNER JOIN dbo.WarehouseTransactionType ON WarehouseTransactionType.Id = WarehouseTransaction.WarehouseTransactionType_Id
    INNER JOIN dbo.PressDistributionItem ON PressDistributionItem.Id = WarehouseTransaction.PressDistributionItem_Id
    WHERE PressDistributionItem.PressDistribution_Id = @pressDistributionId
    ORDER BY WarehouseTransaction.TranDate, WarehouseTransaction.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_GetListByPressRetraction', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_GetListByPressRetraction
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_GetListByPressRetraction
    @pressRetractionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT WarehouseTransaction.Id, WarehouseTransaction.WarehouseTransactionType_Id, WarehouseTransaction.Store_Id,
        WarehouseTransaction.Terminal_Id, WarehouseTransaction.Product_Id, WarehouseTransaction.SaleItem_Id,
        WarehouseTransaction.PurchaseItem_Id, WarehouseTransaction.PressDistributionItem_Id,
        WarehouseTransaction.PressRetractionItem_Id, WarehouseTransaction.TranDate, WarehouseTransaction.TranSign,
        WarehouseTransaction.Quantity, WarehouseTransaction.Notes,
        WarehouseTransaction.CreatedBy, WarehouseTransaction.CreatedOn, WarehouseTransaction.ModifiedBy, WarehouseTransaction.ModifiedOn,
        WarehouseTransactionType.Enum AS WarehouseTransactionType_Enum,
        WarehouseTransactionType.Description AS WarehouseTransactionType_Description
    FROM dbo.WarehouseTransaction
    INNER JOIN dbo.WarehouseTransactionType ON WarehouseTransactionType.Id = WarehouseTransaction.WarehouseTransactionType_Id
    INNER JOIN dbo.PressRetractionItem ON PressRetractionItem.Id = WarehouseTransaction.PressRetractionItem_Id
    WHERE PressRetractionItem.PressRetraction_Id = @pressRetractionId
    ORDER BY WarehouseTransaction.TranDate, WarehouseTransaction.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sWarehouseTransaction_GetListByProduct', N'P') IS NOT NULL DROP PROCEDURE dbo.sWarehouseTransaction_GetListByProduct
GO
CREATE PROCEDURE dbo.sWarehouseTransaction_GetListByProduct
    @productId uniqueidentifier,
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT WarehouseTransaction.Id, WarehouseTransaction.WarehouseTransactionType_Id, WarehouseTransaction.Store_Id,
        WarehouseTransaction.Terminal_Id, WarehouseTransaction.Product_Id, WarehouseTransaction.SaleItem_Id,
        WarehouseTransaction.PurchaseItem_Id, WarehouseTransaction.PressDistributionItem_Id,
        WarehouseTransaction.PressRetractionItem_Id, WarehouseTransaction.TranDate, WarehouseTransaction.TranSign,
        WarehouseTransaction.Quantity, WarehouseTransaction.Notes,
        WarehouseTransaction.CreatedBy, WarehouseTransaction.CreatedOn, WarehouseTransaction.ModifiedBy, WarehouseTransaction.ModifiedOn,
        WarehouseTransactionType.Enum AS WarehouseTransactionType_Enum,
        WarehouseTransactionType.Description AS WarehouseTransactionType_Description
    FROM dbo.WarehouseTransaction
    INNER JOIN dbo.WarehouseTransactionType ON WarehouseTransactionType.Id = WarehouseTransaction.WarehouseTransactionType_Id
    WHERE WarehouseTransaction.Product_Id = @productId AND WarehouseTransaction.Store_Id = @storeId
    ORDER BY WarehouseTransaction.TranDate, WarehouseTransaction.CreatedOn
END
GO

-- ===== CashierDepartment =====

IF OBJECT_ID(N'dbo.sCashierDepartment_GetDepartmentByCategory', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_GetDepartmentByCategory
GO
CREATE PROCEDURE dbo.sCashierDepartment_GetDepartmentByCategory
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 DepartmentNumber
    FROM dbo.CashierDepartment
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND ProductCategory_Id = @productCategoryId
    ORDER BY DepartmentNumber
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartment_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_GetList
GO
CREATE PROCEDURE dbo.sCashierDepartment_GetList
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, DepartmentNumber, ProductCategory_Id, DepartmentDescription,
        CashierVatEnum, CashierVatPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CashierDepartment
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId
    ORDER BY DepartmentNumber
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartment_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_GetDetails
GO
CREATE PROCEDURE dbo.sCashierDepartment_GetDetails
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @departmentNumber int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, DepartmentNumber, ProductCategory_Id, DepartmentDescription,
        CashierVatEnum, CashierVatPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.CashierDepartment
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND DepartmentNumber = @departmentNumber
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartment_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_Exists
GO
CREATE PROCEDURE dbo.sCashierDepartment_Exists
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @departmentNumber int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.CashierDepartment
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND DepartmentNumber = @departmentNumber
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartment_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_Insert
GO
CREATE PROCEDURE dbo.sCashierDepartment_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @departmentNumber int,
    @productCategoryId uniqueidentifier,
    @departmentDescription nvarchar(64),
    @cashierVatEnum int,
    @cashierVatPercent float,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.CashierDepartment (Id, Store_Id, Terminal_Id, DepartmentNumber, ProductCategory_Id,
        DepartmentDescription, CashierVatEnum, CashierVatPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @departmentNumber, @productCategoryId,
        @departmentDescription, @cashierVatEnum, @cashierVatPercent, @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

-- The department is found by store, terminal and number; the other values are replaced.
IF OBJECT_ID(N'dbo.sCashierDepartment_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartment_Update
GO
CREATE PROCEDURE dbo.sCashierDepartment_Update
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @departmentNumber int,
    @productCategoryId uniqueidentifier,
    @departmentDescription nvarchar(64),
    @cashierVatEnum int,
    @cashierVatPercent float,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.CashierDepartment
    SET ProductCategory_Id = @productCategoryId, DepartmentDescription = @departmentDescription,
        CashierVatEnum = @cashierVatEnum, CashierVatPercent = @cashierVatPercent,
        ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND DepartmentNumber = @departmentNumber
END
GO

-- ===== CashierDepartmentVat =====

IF OBJECT_ID(N'dbo.sCashierDepartmentVat_GetDepartmentByVatCategoryEnum', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentVat_GetDepartmentByVatCategoryEnum
GO
CREATE PROCEDURE dbo.sCashierDepartmentVat_GetDepartmentByVatCategoryEnum
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @vatCategoryEnum tinyint
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 CashierDepartmentVat.DepartmentNumber
    FROM dbo.CashierDepartmentVat
    INNER JOIN dbo.VatCategory ON VatCategory.Id = CashierDepartmentVat.VatCategory_Id
    WHERE CashierDepartmentVat.Store_Id = @storeId AND CashierDepartmentVat.Terminal_Id = @terminalId
        AND VatCategory.Enum = @vatCategoryEnum
END
GO

-- One row per VAT category; DepartmentNumber is NULL where none is set for this store and terminal.
IF OBJECT_ID(N'dbo.sCashierDepartmentVat_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentVat_GetList
GO
CREATE PROCEDURE dbo.sCashierDepartmentVat_GetList
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CashierDepartmentVat.Id, @storeId AS Store_Id, @terminalId AS Terminal_Id,
        VatCategory.Id AS VatCategory_Id, CashierDepartmentVat.DepartmentNumber,
        VatCategory.Enum AS VatCategory_Enum, VatCategory.Code AS VatCategory_Code,
        VatCategory.Description AS VatCategory_Description,
        CashierDepartmentVat.CreatedBy, CashierDepartmentVat.CreatedOn,
        CashierDepartmentVat.ModifiedBy, CashierDepartmentVat.ModifiedOn
    FROM dbo.VatCategory
    LEFT JOIN dbo.CashierDepartmentVat ON CashierDepartmentVat.VatCategory_Id = VatCategory.Id
        AND CashierDepartmentVat.Store_Id = @storeId AND CashierDepartmentVat.Terminal_Id = @terminalId
    ORDER BY VatCategory.Enum
END
GO

-- No insert procedure exists, so this one adds the row when it is missing.
IF OBJECT_ID(N'dbo.sCashierDepartmentVat_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentVat_Update
GO
CREATE PROCEDURE dbo.sCashierDepartmentVat_Update
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @vatCategoryId uniqueidentifier,
    @departmentNumber int,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.CashierDepartmentVat
    SET DepartmentNumber = @departmentNumber, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND VatCategory_Id = @vatCategoryId
    IF @@ROWCOUNT = 0
        INSERT INTO dbo.CashierDepartmentVat (Id, Store_Id, Terminal_Id, VatCategory_Id, DepartmentNumber,
            CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @storeId, @terminalId, @vatCategoryId, @departmentNumber,
            @userId, GETDATE(), @userId, GETDATE())
END
GO

-- ===== CashierDepartmentReverse =====

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_GetDepartmentByCategory', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_GetDepartmentByCategory
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_GetDepartmentByCategory
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 DepartmentNumber
    FROM dbo.CashierDepartmentReverse
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND ProductCategory_Id = @productCategoryId
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_GetList
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_GetList
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CashierDepartmentReverse.Id, CashierDepartmentReverse.Store_Id, CashierDepartmentReverse.Terminal_Id,
        CashierDepartmentReverse.ProductCategory_Id, CashierDepartmentReverse.DepartmentNumber,
        ProductCategory.Code AS ProductCategory_Code, ProductCategory.Description AS ProductCategory_Description,
        CashierDepartmentReverse.CreatedBy, CashierDepartmentReverse.CreatedOn,
        CashierDepartmentReverse.ModifiedBy, CashierDepartmentReverse.ModifiedOn
    FROM dbo.CashierDepartmentReverse
    LEFT JOIN dbo.ProductCategory ON ProductCategory.Id = CashierDepartmentReverse.ProductCategory_Id
    WHERE CashierDepartmentReverse.Store_Id = @storeId AND CashierDepartmentReverse.Terminal_Id = @terminalId
    ORDER BY CashierDepartmentReverse.DepartmentNumber
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_Exists
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_Exists
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.CashierDepartmentReverse
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND ProductCategory_Id = @productCategoryId
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_Insert
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @departmentNumber int,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier
    SET @id = NEWID()
    INSERT INTO dbo.CashierDepartmentReverse (Id, Store_Id, Terminal_Id, ProductCategory_Id, DepartmentNumber,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @productCategoryId, @departmentNumber,
        @userId, GETDATE(), @userId, GETDATE())
    SELECT @id
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_Update
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_Update
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier,
    @departmentNumber int,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.CashierDepartmentReverse
    SET DepartmentNumber = @departmentNumber, ModifiedBy = @userId, ModifiedOn = GETDATE()
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND ProductCategory_Id = @productCategoryId
END
GO

IF OBJECT_ID(N'dbo.sCashierDepartmentReverse_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sCashierDepartmentReverse_Delete
GO
CREATE PROCEDURE dbo.sCashierDepartmentReverse_Delete
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @productCategoryId uniqueidentifier
AS
BEGIN
    DELETE FROM dbo.CashierDepartmentReverse
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId AND ProductCategory_Id = @productCategoryId
END
GO

-- Issue 11: users and logins, terminals, stores, schema version, backups, sync jobs, errors and logs.
-- Audit columns take the userId argument, or the installer id where there is none.
-- Logins compare serial numbers, user names and passwords exactly (as varbinary with equal DATALENGTH:
-- no case folding, no padding, no truncation). A blank or NULL serial number or user name never matches;
-- a local password matches only what is stored (the freeware admin's stored empty password included).

-- ===== Backup =====

IF OBJECT_ID(N'dbo.sBackupJob_GetDetails_Last', N'P') IS NOT NULL DROP PROCEDURE dbo.sBackupJob_GetDetails_Last
GO
CREATE PROCEDURE dbo.sBackupJob_GetDetails_Last
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id, Store_Id, Terminal_Id, User_Id, FilePath, Description, Scheduled, ScheduledFor,
        FileSize, BackupsDeleted, Error_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.BackupJob
    WHERE Store_Id = @storeId AND Terminal_Id = @terminalId
    ORDER BY CreatedOn DESC
END
GO

IF OBJECT_ID(N'dbo.sBackupJob_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sBackupJob_Insert
GO
CREATE PROCEDURE dbo.sBackupJob_Insert
    @backupJobId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @filePath nvarchar(256),
    @description nvarchar(256),
    @scheduled bit,
    @scheduledFor datetime
AS
BEGIN
    SET NOCOUNT ON;
    INSERT INTO dbo.BackupJob (Id, Store_Id, Terminal_Id, User_Id, FilePath, Description, Scheduled, ScheduledFor,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@backupJobId, @storeId, @terminalId, @userId, @filePath, @description, @scheduled, @scheduledFor,
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE(),
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE());
    SELECT @backupJobId;
END
GO

IF OBJECT_ID(N'dbo.sBackupJob_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sBackupJob_Update
GO
CREATE PROCEDURE dbo.sBackupJob_Update
    @backupJobId uniqueidentifier,
    @fileSize bigint,
    @backupsDeleted int,
    @errorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.BackupJob
    SET FileSize = @fileSize, BackupsDeleted = @backupsDeleted, Error_Id = @errorId,
        ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = GETDATE()
    WHERE Id = @backupJobId
END
GO

IF OBJECT_ID(N'dbo.sBackupJob_GetList_TopN', N'P') IS NOT NULL DROP PROCEDURE dbo.sBackupJob_GetList_TopN
GO
CREATE PROCEDURE dbo.sBackupJob_GetList_TopN
    @topRows int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP (@topRows) Id, Store_Id, Terminal_Id, User_Id, FilePath, Description, Scheduled, ScheduledFor,
        FileSize, BackupsDeleted, Error_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.BackupJob
    ORDER BY CreatedOn DESC
END
GO

-- ===== Schema version =====

IF OBJECT_ID(N'dbo.sSchemaVersion_Exists', N'P') IS NOT NULL DROP PROCEDURE dbo.sSchemaVersion_Exists
GO
CREATE PROCEDURE dbo.sSchemaVersion_Exists
    @version nvarchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.SchemaVersion WHERE Version = @version
END
GO

IF OBJECT_ID(N'dbo.sSchemaVersion_GetSyncUpdated', N'P') IS NOT NULL DROP PROCEDURE dbo.sSchemaVersion_GetSyncUpdated
GO
CREATE PROCEDURE dbo.sSchemaVersion_GetSyncUpdated
    @version nvarchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 SyncUpdated FROM dbo.SchemaVersion WHERE Version = @version ORDER BY InstallDateStart DESC
END
GO

IF OBJECT_ID(N'dbo.sSchemaVersion_SetSyncUpdated', N'P') IS NOT NULL DROP PROCEDURE dbo.sSchemaVersion_SetSyncUpdated
GO
CREATE PROCEDURE dbo.sSchemaVersion_SetSyncUpdated
    @version nvarchar(32)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.SchemaVersion
    SET SyncUpdated = 1, ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = GETDATE()
    WHERE Version = @version
END
GO

IF OBJECT_ID(N'dbo.sSchemaVersion_GetCurrentVersion', N'P') IS NOT NULL DROP PROCEDURE dbo.sSchemaVersion_GetCurrentVersion
GO
CREATE PROCEDURE dbo.sSchemaVersion_GetCurrentVersion
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Version FROM dbo.SchemaVersion ORDER BY InstallDateStart DESC, CreatedOn DESC
END
GO

-- ===== SyncJob =====

IF OBJECT_ID(N'dbo.sSyncJob_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSyncJob_Insert
GO
CREATE PROCEDURE dbo.sSyncJob_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @description nvarchar(256),
    @batchSize int
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier;
    SET @id = NEWID();
    INSERT INTO dbo.SyncJob (Id, Store_Id, Terminal_Id, User_Id, Description, BatchSize,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @userId, @description, @batchSize,
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE(),
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE());
    SELECT @id;
END
GO

IF OBJECT_ID(N'dbo.sSyncJob_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sSyncJob_Update
GO
CREATE PROCEDURE dbo.sSyncJob_Update
    @syncJobId uniqueidentifier,
    @errorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.SyncJob
    SET Error_Id = @errorId, ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = GETDATE()
    WHERE Id = @syncJobId
END
GO

IF OBJECT_ID(N'dbo.sSyncJobStep_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSyncJobStep_Insert
GO
CREATE PROCEDURE dbo.sSyncJobStep_Insert
    @syncJobId uniqueidentifier,
    @scopeName nvarchar(64),
    @direction nvarchar(16)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier;
    SET @id = NEWID();
    INSERT INTO dbo.SyncJobStep (Id, SyncJob_Id, ScopeName, Direction, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @syncJobId, @scopeName, @direction,
        'D629A8C3-3921-4322-96D2-9C57E919C118', GETDATE(), 'D629A8C3-3921-4322-96D2-9C57E919C118', GETDATE());
    SELECT @id;
END
GO

IF OBJECT_ID(N'dbo.sSyncJobStep_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sSyncJobStep_Update
GO
CREATE PROCEDURE dbo.sSyncJobStep_Update
    @syncJobStepId uniqueidentifier,
    @serverSessionId uniqueidentifier,
    @uploaded int,
    @downloaded int,
    @errorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.SyncJobStep
    SET ServerSession_Id = @serverSessionId, Uploaded = @uploaded, Downloaded = @downloaded, Error_Id = @errorId,
        ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = GETDATE()
    WHERE Id = @syncJobStepId
END
GO

-- ===== Local logins =====

-- One row for an active user whose LocalUsername and LocalPassword match exactly; the terminal is the
-- user's active terminal (NULL columns when there is none).
IF OBJECT_ID(N'dbo.sUser_LoginLocal_Soft', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_LoginLocal_Soft
GO
CREATE PROCEDURE dbo.sUser_LoginLocal_Soft
    @username nvarchar(max),
    @password nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 u.Id AS User_Id, t.Id AS Terminal_Id, t.Store_Id AS Store_Id, t.SerialNumber, t.Appendix2
    FROM dbo.[User] u
    OUTER APPLY (
        SELECT TOP 1 tt.Id, tt.Store_Id, tt.SerialNumber, tt.Appendix2
        FROM dbo.TerminalUser tu
        INNER JOIN dbo.Terminal tt ON tt.Id = tu.Terminal_Id
        WHERE tu.User_Id = u.Id AND tt.Active = 1
        ORDER BY tt.CreatedOn
    ) t
    WHERE u.Active = 1
        AND LEN(u.LocalUsername) > 0 AND CAST(u.LocalUsername AS varbinary(max)) = CAST(@username AS varbinary(max))
            AND DATALENGTH(u.LocalUsername) = DATALENGTH(@username)
        AND CAST(u.LocalPassword AS varbinary(max)) = CAST(@password AS varbinary(max))
            AND DATALENGTH(u.LocalPassword) = DATALENGTH(@password)
    ORDER BY u.CreatedOn
END
GO

-- As _Soft, but the terminal must be one of the user's active terminals whose serial number equals one
-- of the six given exactly; with none, the user's row comes back with a NULL Terminal_Id (activation needed).
IF OBJECT_ID(N'dbo.sUser_LoginLocal_Hard_Five', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_LoginLocal_Hard_Five
GO
CREATE PROCEDURE dbo.sUser_LoginLocal_Hard_Five
    @username nvarchar(max),
    @password nvarchar(max),
    @serialNumber0 nvarchar(max),
    @serialNumber1 nvarchar(max),
    @serialNumber2 nvarchar(max),
    @serialNumber3 nvarchar(max),
    @serialNumber4 nvarchar(max),
    @serialNumber5 nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 u.Id AS User_Id, t.Id AS Terminal_Id, t.Store_Id AS Store_Id, t.SerialNumber, t.Appendix2
    FROM dbo.[User] u
    OUTER APPLY (
        SELECT TOP 1 tt.Id, tt.Store_Id, tt.SerialNumber, tt.Appendix2
        FROM dbo.TerminalUser tu
        INNER JOIN dbo.Terminal tt ON tt.Id = tu.Terminal_Id
        INNER JOIN (VALUES (@serialNumber0), (@serialNumber1), (@serialNumber2), (@serialNumber3),
            (@serialNumber4), (@serialNumber5)) AS g (SerialNumber)
            ON CAST(tt.SerialNumber AS varbinary(max)) = CAST(g.SerialNumber AS varbinary(max))
            AND DATALENGTH(tt.SerialNumber) = DATALENGTH(g.SerialNumber)
        WHERE tu.User_Id = u.Id AND tt.Active = 1 AND LEN(tt.SerialNumber) > 0
        ORDER BY tt.CreatedOn
    ) t
    WHERE u.Active = 1
        AND LEN(u.LocalUsername) > 0 AND CAST(u.LocalUsername AS varbinary(max)) = CAST(@username AS varbinary(max))
            AND DATALENGTH(u.LocalUsername) = DATALENGTH(@username)
        AND CAST(u.LocalPassword AS varbinary(max)) = CAST(@password AS varbinary(max))
            AND DATALENGTH(u.LocalPassword) = DATALENGTH(@password)
    ORDER BY u.CreatedOn
END
GO

-- A row only for an active terminal whose serial number equals the given one exactly, with an active
-- user of that terminal (an admin first).
IF OBJECT_ID(N'dbo.sUser_LoginLocal_Force', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_LoginLocal_Force
GO
CREATE PROCEDURE dbo.sUser_LoginLocal_Force
    @serialNumber nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 u.Id AS User_Id, t.Id AS Terminal_Id, t.Store_Id AS Store_Id, t.SerialNumber, t.Appendix2
    FROM dbo.Terminal t
    INNER JOIN dbo.TerminalUser tu ON tu.Terminal_Id = t.Id
    INNER JOIN dbo.[User] u ON u.Id = tu.User_Id
    WHERE t.Active = 1 AND u.Active = 1 AND LEN(t.SerialNumber) > 0
        AND CAST(t.SerialNumber AS varbinary(max)) = CAST(@serialNumber AS varbinary(max))
            AND DATALENGTH(t.SerialNumber) = DATALENGTH(@serialNumber)
    ORDER BY u.AdminUser DESC, u.CreatedOn, t.CreatedOn
END
GO

IF OBJECT_ID(N'dbo.sSystem_GetDate', N'P') IS NOT NULL DROP PROCEDURE dbo.sSystem_GetDate
GO
CREATE PROCEDURE dbo.sSystem_GetDate
AS
BEGIN
    SET NOCOUNT ON;
    SELECT GETDATE()
END
GO

-- ===== Errors and logs =====

IF OBJECT_ID(N'dbo.sError_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sError_Insert
GO
CREATE PROCEDURE dbo.sError_Insert
    @appName nvarchar(64),
    @assemblyName nvarchar(256),
    @className nvarchar(256),
    @methodName nvarchar(256),
    @exceptionType nvarchar(256),
    @exceptionMessage nvarchar(max),
    @innerExceptionType nvarchar(256),
    @innerExceptionMessage nvarchar(max),
    @innerInnerExceptionType nvarchar(256),
    @innerInnerExceptionMessage nvarchar(max),
    @innerInnerInnerExceptionType nvarchar(256),
    @innerInnerInnerExceptionMessage nvarchar(max),
    @stackTrace nvarchar(max),
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier;
    SET @id = NEWID();
    INSERT INTO dbo.Error (Id, AppName, AssemblyName, ClassName, MethodName, ExceptionType, ExceptionMessage,
        InnerExceptionType, InnerExceptionMessage, InnerInnerExceptionType, InnerInnerExceptionMessage,
        InnerInnerInnerExceptionType, InnerInnerInnerExceptionMessage, StackTrace,
        Store_Id, Terminal_Id, Shift_Id, User_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @appName, @assemblyName, @className, @methodName, @exceptionType, @exceptionMessage,
        @innerExceptionType, @innerExceptionMessage, @innerInnerExceptionType, @innerInnerExceptionMessage,
        @innerInnerInnerExceptionType, @innerInnerInnerExceptionMessage, @stackTrace,
        @storeId, @terminalId, @shiftId, @userId,
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE(),
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE());
    SELECT @id;
END
GO

IF OBJECT_ID(N'dbo.sSyncLog_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sSyncLog_Insert
GO
CREATE PROCEDURE dbo.sSyncLog_Insert
    @appName nvarchar(64),
    @assemblyName nvarchar(256),
    @className nvarchar(256),
    @methodName nvarchar(256),
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @userId uniqueidentifier,
    @userName nvarchar(64),
    @exceptionId uniqueidentifier,
    @schemaVersion nvarchar(32),
    @syncScope nvarchar(64),
    @message nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier;
    SET @id = NEWID();
    INSERT INTO dbo.SyncLog (Id, AppName, AssemblyName, ClassName, MethodName, Store_Id, Terminal_Id, Shift_Id,
        User_Id, UserName, Exception_Id, SchemaVersion, SyncScope, Message, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @appName, @assemblyName, @className, @methodName, @storeId, @terminalId, @shiftId,
        @userId, @userName, @exceptionId, @schemaVersion, @syncScope, @message,
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE(),
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE());
    SELECT @id;
END
GO

IF OBJECT_ID(N'dbo.sUserLogin_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sUserLogin_Insert
GO
CREATE PROCEDURE dbo.sUserLogin_Insert
    @appName nvarchar(64),
    @userId uniqueidentifier,
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @shiftId uniqueidentifier,
    @type tinyint,
    @resultCode tinyint
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier;
    SET @id = NEWID();
    INSERT INTO dbo.UserLogin (Id, AppName, User_Id, Store_Id, Terminal_Id, Shift_Id, Type, ResultCode,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @appName, @userId, @storeId, @terminalId, @shiftId, @type, @resultCode,
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE(),
        ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), GETDATE());
    SELECT @id;
END
GO

-- ===== TerminalUser =====

IF OBJECT_ID(N'dbo.sTerminalUser_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminalUser_GetDetails
GO
CREATE PROCEDURE dbo.sTerminalUser_GetDetails
    @terminalId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Terminal_Id, User_Id, LookAndFeelSkinName, NavBarViewName, SaleCartsCount, SalesGridShowStock,
        GroupSimilarProductsInSalesGrid, PurchasesGridShowStock, ShowCardsTab, ShowBillingTab, ShowAcsTab,
        RememberWindowsState, ModalWindowsMinimize, ModalWindowsMaximize, ShowEasyMenuSalesTab,
        ArgosControlEnabled, ArgosControlUsername, ArgosControlPassword, ArgosAutoUpdates,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.TerminalUser
    WHERE Terminal_Id = @terminalId AND User_Id = @userId
END
GO

IF OBJECT_ID(N'dbo.sTerminalUser_UpdateSettings', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminalUser_UpdateSettings
GO
CREATE PROCEDURE dbo.sTerminalUser_UpdateSettings
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @lookAndFeelSkinName nvarchar(64),
    @navBarViewName nvarchar(64),
    @saleCartsCount int,
    @salesGridShowStock bit,
    @groupSimilarProductsInSalesGrid bit,
    @purchasesGridShowStock bit,
    @showCardsTab bit,
    @showBillingTab bit,
    @showAcsTab bit,
    @rememberWindowsState bit,
    @modalWindowsMinimize bit,
    @modalWindowsMaximize bit,
    @showEasyMenuSalesTab bit,
    @argosControlEnabled bit,
    @argosControlUsername nvarchar(64),
    @argosControlPassword nvarchar(64),
    @argosAutoUpdates int
AS
BEGIN
    UPDATE dbo.TerminalUser
    SET LookAndFeelSkinName = @lookAndFeelSkinName, NavBarViewName = @navBarViewName,
        SaleCartsCount = @saleCartsCount, SalesGridShowStock = @salesGridShowStock,
        GroupSimilarProductsInSalesGrid = @groupSimilarProductsInSalesGrid,
        PurchasesGridShowStock = @purchasesGridShowStock, ShowCardsTab = @showCardsTab,
        ShowBillingTab = @showBillingTab, ShowAcsTab = @showAcsTab, RememberWindowsState = @rememberWindowsState,
        ModalWindowsMinimize = @modalWindowsMinimize, ModalWindowsMaximize = @modalWindowsMaximize,
        ShowEasyMenuSalesTab = @showEasyMenuSalesTab, ArgosControlEnabled = @argosControlEnabled,
        ArgosControlUsername = @argosControlUsername, ArgosControlPassword = @argosControlPassword,
        ArgosAutoUpdates = @argosAutoUpdates,
        ModifiedBy = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), ModifiedOn = GETDATE()
    WHERE Terminal_Id = @terminalId AND User_Id = @userId
END
GO

-- ===== Terminal =====

IF OBJECT_ID(N'dbo.sTerminal_Count', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_Count
GO
CREATE PROCEDURE dbo.sTerminal_Count
AS
BEGIN
    SET NOCOUNT ON;
    SELECT COUNT(*) FROM dbo.Terminal
END
GO

IF OBJECT_ID(N'dbo.sTerminal_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_GetDetails
GO
CREATE PROCEDURE dbo.sTerminal_GetDetails
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, SerialNumber, TerminalType, TerminalModel, Active, ActivationCode, Topup_User,
        LicenseAccepted, Appendix, Appendix2, BarcodeScannerSupported, BillingScannerSupported,
        BarcodeScanner_SendsPrefixSuffix, BarcodeScanner_Prefix, BarcodeScanner_Suffix, BarcodeScanner_Timeout,
        FiscalType, FiscalModel, FiscalComPort, FiscalBaudRate, FiscalOperator, FiscalPassword, FiscalPath,
        FiscalPrinter, FiscalDepartmentType, TopupPrinter, TopupPrinterMargin, TopupPrinterScaleFactor,
        TopupSecondReceipt, TopupPhoneInReceipt, CashDrawerSupported, CashDrawerType, CashDrawerPath,
        BackupEvery, BackupTime, BackupKeepHistory, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Terminal
    WHERE Id = @terminalId
END
GO

-- Activation: creates or updates the store, its terminal, the user and their lookups. Refuses a blank
-- serial number, an existing terminal whose stored serial differs, and a serial held by another terminal.
IF OBJECT_ID(N'dbo.sStoreTerminal_Creation', N'P') IS NOT NULL DROP PROCEDURE dbo.sStoreTerminal_Creation
GO
CREATE PROCEDURE dbo.sStoreTerminal_Creation
    @storeId uniqueidentifier,
    @storeAddress1 nvarchar(64),
    @storeAddress2 nvarchar(64),
    @storeAFM nvarchar(9),
    @storeCode nvarchar(16),
    @storeGroupCode nvarchar(16),
    @storeGroupDescr nvarchar(64),
    @storeTypeCode nvarchar(16),
    @storeTypeDescr nvarchar(64),
    @storeDescription nvarchar(64),
    @storeEmail1 nvarchar(64),
    @storeEmail2 nvarchar(64),
    @storeGroupId uniqueidentifier,
    @storeTypeId uniqueidentifier,
    @storeTelephone1 nvarchar(64),
    @storeTelephone2 nvarchar(64),
    @storeVatStateId uniqueidentifier,
    @storeRate varbinary(max),
    @terminalId uniqueidentifier,
    @terminalType nvarchar(64),
    @terminalModel nvarchar(64),
    @barcodeScannerPrefix nchar(1),
    @barcodeScannerSendsPrefixSuffix bit,
    @barcodeScannerSuffix nchar(1),
    @barcodeScannerSupported bit,
    @billingScannerSupported bit,
    @barcodeScannerTimeout int,
    @fiscalBaudRate nvarchar(16),
    @fiscalComPort nvarchar(16),
    @fiscalModel nvarchar(64),
    @fiscalOperator nvarchar(64),
    @fiscalPassword nvarchar(64),
    @fiscalPath nvarchar(256),
    @fiscalPrinter nvarchar(256),
    @fiscalType nvarchar(64),
    @fiscalDepartmentType tinyint,
    @serialNumber nvarchar(max),
    @appendix varbinary(max),
    @usrId uniqueidentifier,
    @username nvarchar(30),
    @userPassword nvarchar(64),
    @localUsername nvarchar(30),
    @localPassword nvarchar(64),
    @firstName nvarchar(20),
    @lastName nvarchar(40),
    @adminUser int,
    @userLevel nvarchar(16),
    @topupPrinter nvarchar(256),
    @storePostalCode nvarchar(16),
    @doyId uniqueidentifier,
    @doyCode nvarchar(16),
    @doyDescr nvarchar(64),
    @countyId uniqueidentifier,
    @countyCode nvarchar(16),
    @countyDescr nvarchar(64),
    @regionId uniqueidentifier,
    @regionCode nvarchar(16),
    @regionDescr nvarchar(64),
    @cityId uniqueidentifier,
    @cityCode nvarchar(16),
    @cityDescr nvarchar(64),
    @terminalUserId uniqueidentifier,
    @cashDrawerSupported bit,
    @cashDrawerType nvarchar(64),
    @cashDrawerPath nvarchar(256)
AS
BEGIN
    SET XACT_ABORT ON;
    DECLARE @by uniqueidentifier, @now datetime;
    SET @by = 'D629A8C3-3921-4322-96D2-9C57E919C118';
    SET @now = GETDATE();

    IF @terminalId IS NULL OR @storeId IS NULL OR ISNULL(LEN(@serialNumber), 0) = 0
    BEGIN
        RAISERROR(N'sStoreTerminal_Creation: terminal, store and serial number are required.', 16, 1);
        RETURN;
    END
    IF EXISTS (SELECT 1 FROM dbo.Terminal WHERE Id = @terminalId)
        AND NOT EXISTS (SELECT 1 FROM dbo.Terminal WHERE Id = @terminalId
            AND CAST(SerialNumber AS varbinary(max)) = CAST(@serialNumber AS varbinary(max))
                AND DATALENGTH(SerialNumber) = DATALENGTH(@serialNumber))
    BEGIN
        RAISERROR(N'sStoreTerminal_Creation: the serial number does not match the stored terminal.', 16, 1);
        RETURN;
    END
    IF EXISTS (SELECT 1 FROM dbo.Terminal WHERE Id <> @terminalId
            AND CAST(SerialNumber AS varbinary(max)) = CAST(@serialNumber AS varbinary(max))
                AND DATALENGTH(SerialNumber) = DATALENGTH(@serialNumber))
    BEGIN
        RAISERROR(N'sStoreTerminal_Creation: the serial number belongs to another terminal.', 16, 1);
        RETURN;
    END

    BEGIN TRANSACTION;

    IF @regionId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.Region WHERE Id = @regionId)
        INSERT INTO dbo.Region (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@regionId, @regionCode, @regionDescr, @by, @now, @by, @now);
    IF @countyId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.County WHERE Id = @countyId)
        INSERT INTO dbo.County (Id, Region_Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@countyId, @regionId, @countyCode, @countyDescr, @by, @now, @by, @now);
    IF @cityId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.City WHERE Id = @cityId)
        INSERT INTO dbo.City (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@cityId, @cityCode, @cityDescr, @by, @now, @by, @now);
    IF @doyId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.Doy WHERE Id = @doyId)
        INSERT INTO dbo.Doy (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@doyId, @doyCode, @doyDescr, @by, @now, @by, @now);
    IF @storeGroupId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.StoreGroup WHERE Id = @storeGroupId)
        INSERT INTO dbo.StoreGroup (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@storeGroupId, @storeGroupCode, @storeGroupDescr, @by, @now, @by, @now);
    IF @storeTypeId IS NOT NULL AND NOT EXISTS (SELECT 1 FROM dbo.StoreType WHERE Id = @storeTypeId)
        INSERT INTO dbo.StoreType (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@storeTypeId, @storeTypeCode, @storeTypeDescr, @by, @now, @by, @now);

    IF EXISTS (SELECT 1 FROM dbo.Store WHERE Id = @storeId)
        UPDATE dbo.Store
        SET StoreGroup_Id = @storeGroupId, StoreType_Id = @storeTypeId, VatState_Id = @storeVatStateId,
            Code = @storeCode, Description = @storeDescription, AFM = @storeAFM, Doy_Id = @doyId,
            Address1 = @storeAddress1, Address2 = @storeAddress2, PostalCode = @storePostalCode,
            City_Id = @cityId, County_Id = @countyId, Telephone1 = @storeTelephone1, Telephone2 = @storeTelephone2,
            Email1 = @storeEmail1, Email2 = @storeEmail2, Rate = @storeRate, ModifiedBy = @by, ModifiedOn = @now
        WHERE Id = @storeId;
    ELSE
        INSERT INTO dbo.Store (Id, StoreGroup_Id, StoreType_Id, VatState_Id, Code, Description, AFM, Doy_Id,
            Address1, Address2, PostalCode, City_Id, County_Id, Telephone1, Telephone2, Email1, Email2, Rate,
            CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@storeId, @storeGroupId, @storeTypeId, @storeVatStateId, @storeCode, @storeDescription, @storeAFM, @doyId,
            @storeAddress1, @storeAddress2, @storePostalCode, @cityId, @countyId, @storeTelephone1, @storeTelephone2,
            @storeEmail1, @storeEmail2, @storeRate, @by, @now, @by, @now);

    -- The C# sends char 0 for "no prefix/suffix" and 0 for "no timeout", as Terminal_UpdateSettings stores NULL.
    IF EXISTS (SELECT 1 FROM dbo.Terminal WHERE Id = @terminalId)
        UPDATE dbo.Terminal
        SET Store_Id = @storeId, TerminalType = @terminalType, TerminalModel = @terminalModel, Appendix = @appendix,
            BarcodeScanner_Prefix = NULLIF(@barcodeScannerPrefix, NCHAR(0)),
            BarcodeScanner_SendsPrefixSuffix = @barcodeScannerSendsPrefixSuffix,
            BarcodeScanner_Suffix = NULLIF(@barcodeScannerSuffix, NCHAR(0)),
            BarcodeScannerSupported = @barcodeScannerSupported, BillingScannerSupported = @billingScannerSupported,
            BarcodeScanner_Timeout = NULLIF(@barcodeScannerTimeout, 0),
            FiscalBaudRate = @fiscalBaudRate, FiscalComPort = @fiscalComPort, FiscalModel = @fiscalModel,
            FiscalOperator = @fiscalOperator, FiscalPassword = @fiscalPassword, FiscalPath = @fiscalPath,
            FiscalPrinter = @fiscalPrinter, FiscalType = @fiscalType,
            FiscalDepartmentType = ISNULL(@fiscalDepartmentType, FiscalDepartmentType),
            TopupPrinter = @topupPrinter, CashDrawerSupported = @cashDrawerSupported,
            CashDrawerType = @cashDrawerType, CashDrawerPath = @cashDrawerPath, ModifiedBy = @by, ModifiedOn = @now
        WHERE Id = @terminalId;
    ELSE
        INSERT INTO dbo.Terminal (Id, Store_Id, SerialNumber, TerminalType, TerminalModel, Active, LicenseAccepted,
            Appendix, BarcodeScanner_Prefix, BarcodeScanner_SendsPrefixSuffix, BarcodeScanner_Suffix,
            BarcodeScannerSupported, BillingScannerSupported, BarcodeScanner_Timeout, FiscalBaudRate, FiscalComPort,
            FiscalModel, FiscalOperator, FiscalPassword, FiscalPath, FiscalPrinter, FiscalType, FiscalDepartmentType,
            TopupPrinter, CashDrawerSupported, CashDrawerType, CashDrawerPath, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (@terminalId, @storeId, @serialNumber, @terminalType, @terminalModel, 1, 0,
            @appendix, NULLIF(@barcodeScannerPrefix, NCHAR(0)), @barcodeScannerSendsPrefixSuffix,
            NULLIF(@barcodeScannerSuffix, NCHAR(0)), @barcodeScannerSupported, @billingScannerSupported,
            NULLIF(@barcodeScannerTimeout, 0), @fiscalBaudRate, @fiscalComPort, @fiscalModel, @fiscalOperator,
            @fiscalPassword, @fiscalPath, @fiscalPrinter, @fiscalType, ISNULL(@fiscalDepartmentType, 0),
            @topupPrinter, @cashDrawerSupported, @cashDrawerType, @cashDrawerPath, @by, @now, @by, @now);

    IF @usrId IS NOT NULL
    BEGIN
        IF EXISTS (SELECT 1 FROM dbo.[User] WHERE Id = @usrId)
            UPDATE dbo.[User]
            SET Username = @username, Password = @userPassword, LocalUsername = @localUsername,
                LocalPassword = @localPassword, FirstName = @firstName, LastName = @lastName,
                AdminUser = @adminUser, UserLevel = @userLevel, ModifiedBy = @by, ModifiedOn = @now
            WHERE Id = @usrId;
        ELSE
            INSERT INTO dbo.[User] (Id, Username, Password, LocalUsername, LocalPassword, UserLevel, AdminUser,
                FirstName, LastName, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
            VALUES (@usrId, @username, @userPassword, @localUsername, @localPassword, @userLevel, @adminUser,
                @firstName, @lastName, 1, @by, @now, @by, @now);

        IF NOT EXISTS (SELECT 1 FROM dbo.TerminalUser WHERE Terminal_Id = @terminalId AND User_Id = @usrId)
            INSERT INTO dbo.TerminalUser (Id, Terminal_Id, User_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
            VALUES (ISNULL(@terminalUserId, NEWID()), @terminalId, @usrId, @by, @now, @by, @now);
    END

    COMMIT TRANSACTION;
END
GO

-- Writes the given appendices only into the given terminal, only when its serial number matches exactly
-- and its Appendix2 is still unset (NULL or equal to the given neutral value); then returns what is stored.
IF OBJECT_ID(N'dbo.sTerminal_FixAppendix', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_FixAppendix
GO
CREATE PROCEDURE dbo.sTerminal_FixAppendix
    @terminalId uniqueidentifier,
    @serialNumber nvarchar(max),
    @appendix varbinary(max),
    @appendix2 varbinary(max),
    @neutral varbinary(max)
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE dbo.Terminal
    SET Appendix = @appendix, Appendix2 = @appendix2,
        ModifiedBy = 'D629A8C3-3921-4322-96D2-9C57E919C118', ModifiedOn = GETDATE()
    WHERE Id = @terminalId AND LEN(SerialNumber) > 0
        AND CAST(SerialNumber AS varbinary(max)) = CAST(@serialNumber AS varbinary(max))
            AND DATALENGTH(SerialNumber) = DATALENGTH(@serialNumber)
        AND (Appendix2 IS NULL OR (Appendix2 = @neutral AND DATALENGTH(Appendix2) = DATALENGTH(@neutral)));

    SELECT SerialNumber, Appendix2
    FROM dbo.Terminal
    WHERE Id = @terminalId AND LEN(SerialNumber) > 0
        AND CAST(SerialNumber AS varbinary(max)) = CAST(@serialNumber AS varbinary(max))
            AND DATALENGTH(SerialNumber) = DATALENGTH(@serialNumber)
END
GO

IF OBJECT_ID(N'dbo.sTerminal_UpdateSettings', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_UpdateSettings
GO
CREATE PROCEDURE dbo.sTerminal_UpdateSettings
    @terminalId uniqueidentifier,
    @barcodeScannerSupported bit,
    @billingScannerSupported bit,
    @barcodeScannerSendsPrefixSuffix bit,
    @barcodeScannerPrefix nchar(1),
    @barcodeScannerSuffix nchar(1),
    @barcodeScannerTimeout int,
    @fiscalType nvarchar(64),
    @fiscalModel nvarchar(64),
    @fiscalComPort nvarchar(16),
    @fiscalBaudRate nvarchar(16),
    @fiscalOperator nvarchar(64),
    @fiscalPassword nvarchar(64),
    @fiscalPath nvarchar(256),
    @fiscalPrinter nvarchar(256),
    @fiscalDepartmentType tinyint,
    @topupPrinter nvarchar(256),
    @topupPrinterMargin int,
    @topupPrinterScaleFactor int,
    @topupSecondReceipt bit,
    @topupPhoneInReceipt bit,
    @userId uniqueidentifier,
    @cashDrawerSupported bit,
    @cashDrawerType nvarchar(64),
    @cashDrawerPath nvarchar(256)
AS
BEGIN
    UPDATE dbo.Terminal
    SET BarcodeScannerSupported = @barcodeScannerSupported, BillingScannerSupported = @billingScannerSupported,
        BarcodeScanner_SendsPrefixSuffix = @barcodeScannerSendsPrefixSuffix,
        BarcodeScanner_Prefix = @barcodeScannerPrefix, BarcodeScanner_Suffix = @barcodeScannerSuffix,
        BarcodeScanner_Timeout = @barcodeScannerTimeout, FiscalType = @fiscalType, FiscalModel = @fiscalModel,
        FiscalComPort = @fiscalComPort, FiscalBaudRate = @fiscalBaudRate, FiscalOperator = @fiscalOperator,
        FiscalPassword = @fiscalPassword, FiscalPath = @fiscalPath, FiscalPrinter = @fiscalPrinter,
        FiscalDepartmentType = @fiscalDepartmentType, TopupPrinter = @topupPrinter,
        TopupPrinterMargin = @topupPrinterMargin, TopupPrinterScaleFactor = @topupPrinterScaleFactor,
        TopupSecondReceipt = @topupSecondReceipt, TopupPhoneInReceipt = @topupPhoneInReceipt,
        CashDrawerSupported = @cashDrawerSupported, CashDrawerType = @cashDrawerType, CashDrawerPath = @cashDrawerPath,
        ModifiedBy = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), ModifiedOn = GETDATE()
    WHERE Id = @terminalId
END
GO

IF OBJECT_ID(N'dbo.sTerminal_UpdateSettings_Backup', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_UpdateSettings_Backup
GO
CREATE PROCEDURE dbo.sTerminal_UpdateSettings_Backup
    @terminalId uniqueidentifier,
    @backupEvery nvarchar(16),
    @backupTime datetime,
    @backupKeepHistory int,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Terminal
    SET BackupEvery = @backupEvery, BackupTime = @backupTime, BackupKeepHistory = @backupKeepHistory,
        ModifiedBy = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), ModifiedOn = GETDATE()
    WHERE Id = @terminalId
END
GO

-- The terminal row as the sync service needs it (the schema holds no other sync settings).
IF OBJECT_ID(N'dbo.sTerminal_GetSyncSettings', N'P') IS NOT NULL DROP PROCEDURE dbo.sTerminal_GetSyncSettings
GO
CREATE PROCEDURE dbo.sTerminal_GetSyncSettings
    @terminalId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, SerialNumber, TerminalType, TerminalModel, Active
    FROM dbo.Terminal
    WHERE Id = @terminalId
END
GO

-- ===== Store =====

IF OBJECT_ID(N'dbo.sStore_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sStore_GetDetails
GO
CREATE PROCEDURE dbo.sStore_GetDetails
    @storeId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, StoreGroup_Id, StoreType_Id, VatState_Id, Code, Description, Activity, AFM, Doy_Id,
        Address1, Address2, PostalCode, City_Id, County_Id, Telephone1, Telephone2, Email1, Email2, Rate,
        QuantityDecimals, ShowCustomersUI, CustomersDiscountPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Store
    WHERE Id = @storeId
END
GO

IF OBJECT_ID(N'dbo.sStore_UpdateSettings', N'P') IS NOT NULL DROP PROCEDURE dbo.sStore_UpdateSettings
GO
CREATE PROCEDURE dbo.sStore_UpdateSettings
    @storeId uniqueidentifier,
    @vatStateId uniqueidentifier,
    @description nvarchar(64),
    @activity nvarchar(64),
    @afm nvarchar(9),
    @doyId uniqueidentifier,
    @address1 nvarchar(64),
    @address2 nvarchar(64),
    @postalCode nvarchar(16),
    @cityId uniqueidentifier,
    @countyId uniqueidentifier,
    @telephone1 nvarchar(64),
    @telephone2 nvarchar(64),
    @email1 nvarchar(64),
    @email2 nvarchar(64),
    @quantityDecimals int,
    @showCustomersUI bit,
    @customersDiscountPercent bit,
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.Store
    SET VatState_Id = @vatStateId, Description = @description, Activity = @activity, AFM = @afm,
        Doy_Id = @doyId, Address1 = @address1, Address2 = @address2, PostalCode = @postalCode,
        City_Id = @cityId, County_Id = @countyId, Telephone1 = @telephone1, Telephone2 = @telephone2,
        Email1 = @email1, Email2 = @email2, QuantityDecimals = @quantityDecimals,
        ShowCustomersUI = @showCustomersUI, CustomersDiscountPercent = @customersDiscountPercent,
        ModifiedBy = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), ModifiedOn = GETDATE()
    WHERE Id = @storeId
END
GO

-- ===== User =====
-- Passwords are not returned by the lists and details.

IF OBJECT_ID(N'dbo.sUser_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_GetList
GO
CREATE PROCEDURE dbo.sUser_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Username, LocalUsername, UserLevel, AdminUser, FirstName, LastName, Active, MasterUser_Id,
        Permissions, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.[User]
    ORDER BY LocalUsername
END
GO

IF OBJECT_ID(N'dbo.sUser_GetDetails', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_GetDetails
GO
CREATE PROCEDURE dbo.sUser_GetDetails
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Username, LocalUsername, UserLevel, AdminUser, FirstName, LastName, Active, MasterUser_Id,
        Permissions, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.[User]
    WHERE Id = @userId
END
GO

IF OBJECT_ID(N'dbo.sUser_GetIdByLocalUsername', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_GetIdByLocalUsername
GO
CREATE PROCEDURE dbo.sUser_GetIdByLocalUsername
    @username nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 Id FROM dbo.[User] WHERE LocalUsername = @username ORDER BY CreatedOn
END
GO

-- A given terminal also gets the user's TerminalUser row (default settings).
IF OBJECT_ID(N'dbo.sUser_Insert', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_Insert
GO
CREATE PROCEDURE dbo.sUser_Insert
    @localUsername nvarchar(30),
    @localPassword nvarchar(64),
    @userLevel nvarchar(16),
    @firstName nvarchar(20),
    @lastName nvarchar(40),
    @masterUserId uniqueidentifier,
    @active bit,
    @permissions varbinary(max),
    @terminalId uniqueidentifier,
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SET XACT_ABORT ON;
    DECLARE @id uniqueidentifier, @by uniqueidentifier;
    SET @id = NEWID();
    SET @by = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118');
    BEGIN TRANSACTION;
    INSERT INTO dbo.[User] (Id, LocalUsername, LocalPassword, UserLevel, FirstName, LastName, MasterUser_Id,
        Active, Permissions, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @localUsername, @localPassword, @userLevel, @firstName, @lastName, @masterUserId,
        @active, @permissions, @by, GETDATE(), @by, GETDATE());
    IF @terminalId IS NOT NULL
        INSERT INTO dbo.TerminalUser (Id, Terminal_Id, User_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
        VALUES (NEWID(), @terminalId, @id, @by, GETDATE(), @by, GETDATE());
    COMMIT TRANSACTION;
    SELECT @id;
END
GO

-- A NULL password leaves the stored one unchanged.
IF OBJECT_ID(N'dbo.sUser_Update', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_Update
GO
CREATE PROCEDURE dbo.sUser_Update
    @id uniqueidentifier,
    @localUsername nvarchar(30),
    @localPassword nvarchar(64),
    @userLevel nvarchar(16),
    @firstName nvarchar(20),
    @lastName nvarchar(40),
    @active bit,
    @permissions varbinary(max),
    @userId uniqueidentifier
AS
BEGIN
    UPDATE dbo.[User]
    SET LocalUsername = @localUsername, LocalPassword = ISNULL(@localPassword, LocalPassword),
        UserLevel = @userLevel, FirstName = @firstName, LastName = @lastName, Active = @active,
        Permissions = @permissions,
        ModifiedBy = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118'), ModifiedOn = GETDATE()
    WHERE Id = @id
END
GO

-- Removes the user's own rows (terminal settings, search history) and unlinks backup and sync jobs.
IF OBJECT_ID(N'dbo.sUser_Delete', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_Delete
GO
CREATE PROCEDURE dbo.sUser_Delete
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SET XACT_ABORT ON;
    BEGIN TRANSACTION;
    DELETE FROM dbo.TerminalUser WHERE User_Id = @userId;
    DELETE FROM dbo.ProductSearch WHERE User_Id = @userId;
    DELETE FROM dbo.CustomerSearch WHERE User_Id = @userId;
    DELETE FROM dbo.SupplierSearch WHERE User_Id = @userId;
    UPDATE dbo.BackupJob SET User_Id = NULL WHERE User_Id = @userId;
    UPDATE dbo.SyncJob SET User_Id = NULL WHERE User_Id = @userId;
    DELETE FROM dbo.[User] WHERE Id = @userId;
    COMMIT TRANSACTION;
END
GO

-- Blocking references: the documents and movements the user created.
IF OBJECT_ID(N'dbo.sUser_IsDeletable', N'P') IS NOT NULL DROP PROCEDURE dbo.sUser_IsDeletable
GO
CREATE PROCEDURE dbo.sUser_IsDeletable
    @userId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT
        (SELECT COUNT(*) FROM dbo.Sale WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.Purchase WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.Shift WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.CashFlow WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.CustomerTransaction WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.SupplierTransaction WHERE CreatedBy = @userId)
        + (SELECT COUNT(*) FROM dbo.WarehouseTransaction WHERE CreatedBy = @userId)
END
GO

-- ===== Lookups =====

IF OBJECT_ID(N'dbo.sDoy_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sDoy_GetList
GO
CREATE PROCEDURE dbo.sDoy_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.Doy
    ORDER BY Description
END
GO

IF OBJECT_ID(N'dbo.sCounty_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCounty_GetList
GO
CREATE PROCEDURE dbo.sCounty_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Region_Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.County
    ORDER BY Description
END
GO

IF OBJECT_ID(N'dbo.sCity_GetList', N'P') IS NOT NULL DROP PROCEDURE dbo.sCity_GetList
GO
CREATE PROCEDURE dbo.sCity_GetList
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM dbo.City
    ORDER BY Description
END
GO

-- ===== Server login (Windows service) =====

-- Server login: the master Username and (non-blank) Password of an active user, exactly, on one of the user's active
-- terminals whose serial number equals the client's exactly.
IF OBJECT_ID(N'dbo.sLoginUser', N'P') IS NOT NULL DROP PROCEDURE dbo.sLoginUser
GO
CREATE PROCEDURE dbo.sLoginUser
    @pUser nvarchar(max),
    @pPassword nvarchar(max),
    @pClientSerialNumber nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT TOP 1 u.Id, t.Id AS TerminalId, t.Store_Id AS StoreId
    FROM dbo.[User] u
    INNER JOIN dbo.TerminalUser tu ON tu.User_Id = u.Id
    INNER JOIN dbo.Terminal t ON t.Id = tu.Terminal_Id
    WHERE u.Active = 1 AND t.Active = 1
        AND LEN(u.Username) > 0 AND CAST(u.Username AS varbinary(max)) = CAST(@pUser AS varbinary(max))
            AND DATALENGTH(u.Username) = DATALENGTH(@pUser)
        AND LEN(u.Password) > 0 AND CAST(u.Password AS varbinary(max)) = CAST(@pPassword AS varbinary(max))
            AND DATALENGTH(u.Password) = DATALENGTH(@pPassword)
        AND LEN(t.SerialNumber) > 0
        AND CAST(t.SerialNumber AS varbinary(max)) = CAST(@pClientSerialNumber AS varbinary(max))
            AND DATALENGTH(t.SerialNumber) = DATALENGTH(@pClientSerialNumber)
    ORDER BY u.CreatedOn, t.CreatedOn
END
GO
