-- Rows every fresh install needs. The Ids of units, VAT categories and product categories are the ones the shipped catalogue names.
-- Each VAT category and its product reference each other, so that FK is checked once all rows exist.

ALTER TABLE dbo.VatCategory NOCHECK CONSTRAINT FK_VatCategory_Product
GO

DECLARE @by uniqueidentifier = 'D629A8C3-3921-4322-96D2-9C57E919C118'
DECLARE @now datetime = GETDATE()

INSERT INTO dbo.Instance (Id, IsCentralDatabase, ProductsVersion, ProductsHash, ProductsUpdatedOn, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A01-0000-4000-8000-000000000001', 0, NULL, NULL, NULL, @by, @now, @by, @now)

INSERT INTO dbo.MeasUnit (Id, Enum, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A10-0000-4000-8000-000000000001', 1, N'ΤΕΜ', N'Τεμάχιο', @by, @now, @by, @now),
    ('0D3C1A10-0000-4000-8000-000000000002', 2, N'ΚΙΛ', N'Κιλό', @by, @now, @by, @now),
    ('0D3C1A10-0000-4000-8000-000000000003', 3, N'ΛΙΤ', N'Λίτρο', @by, @now, @by, @now)

INSERT INTO dbo.VatState (Id, Enum, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A15-0000-4000-8000-000000000001', 1, N'ΚΑΝ', N'Κανονικός', @by, @now, @by, @now),
    ('0D3C1A15-0000-4000-8000-000000000002', 2, N'ΜΕΙ', N'Μειωμένος (νησιά)', @by, @now, @by, @now)

INSERT INTO dbo.ProductCategory (Id, Code, Description, Product_Id, IsPress, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A30-0000-4000-8000-000000000001', N'01', N'Γενικά', NULL, 0, @by, @now, @by, @now),
    ('0D3C1A30-0000-4000-8000-000000000002', N'02', N'Τύπος', NULL, 1, @by, @now, @by, @now),
    ('0D3C1A30-0000-4000-8000-000000000003', N'03', N'Κάρτες ανανέωσης', NULL, 0, @by, @now, @by, @now),
    ('0D3C1A30-0000-4000-8000-000000000004', N'04', N'Πληρωμές λογαριασμών', NULL, 0, @by, @now, @by, @now)

INSERT INTO dbo.VatCategory (Id, Enum, Code, Description, PercentMax, PercentMin, Product_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A20-0000-4000-8000-000000000001', 1, N'24', N'ΦΠΑ 24%', 24.00, 17.00, '0D3C1A21-0000-4000-8000-000000000001', @by, @now, @by, @now),
    ('0D3C1A20-0000-4000-8000-000000000002', 2, N'13', N'ΦΠΑ 13%', 13.00, 9.00, '0D3C1A21-0000-4000-8000-000000000002', @by, @now, @by, @now),
    ('0D3C1A20-0000-4000-8000-000000000003', 3, N'6', N'ΦΠΑ 6%', 6.00, 4.00, '0D3C1A21-0000-4000-8000-000000000003', @by, @now, @by, @now),
    ('0D3C1A20-0000-4000-8000-000000000004', 4, N'0', N'Απαλλαγή ΦΠΑ', 0.00, 0.00, '0D3C1A21-0000-4000-8000-000000000004', @by, @now, @by, @now)

INSERT INTO dbo.Product (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Code, Description, DefaultPrice, Active, Notes, IsTopup, Topup_Id, IsApproved, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A21-0000-4000-8000-000000000001', '0D3C1A10-0000-4000-8000-000000000001', '0D3C1A20-0000-4000-8000-000000000001', '0D3C1A30-0000-4000-8000-000000000001', NULL, N'Είδος ΦΠΑ 24%', 0, 1, NULL, 0, 0, 1, @by, @now, @by, @now),
    ('0D3C1A21-0000-4000-8000-000000000002', '0D3C1A10-0000-4000-8000-000000000001', '0D3C1A20-0000-4000-8000-000000000002', '0D3C1A30-0000-4000-8000-000000000001', NULL, N'Είδος ΦΠΑ 13%', 0, 1, NULL, 0, 0, 1, @by, @now, @by, @now),
    ('0D3C1A21-0000-4000-8000-000000000003', '0D3C1A10-0000-4000-8000-000000000001', '0D3C1A20-0000-4000-8000-000000000003', '0D3C1A30-0000-4000-8000-000000000001', NULL, N'Είδος ΦΠΑ 6%', 0, 1, NULL, 0, 0, 1, @by, @now, @by, @now),
    ('0D3C1A21-0000-4000-8000-000000000004', '0D3C1A10-0000-4000-8000-000000000001', '0D3C1A20-0000-4000-8000-000000000004', '0D3C1A30-0000-4000-8000-000000000001', NULL, N'Είδος απαλλασσόμενο ΦΠΑ', 0, 1, NULL, 0, 0, 1, @by, @now, @by, @now)

-- The rate of each VAT category in each VAT state: normal rates and the reduced island rates.
INSERT INTO dbo.VatStateVatCategory (Id, VatState_Id, VatCategory_Id, VatPercent, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
SELECT NEWID(), s.Id, c.Id, CASE s.Enum WHEN 1 THEN c.PercentMax ELSE c.PercentMin END, @by, @now, @by, @now
FROM dbo.VatState s CROSS JOIN dbo.VatCategory c

INSERT INTO dbo.CashFlowReason (Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A70-0000-4000-8000-000000000001', 1, N'SALE', N'Πώληση', 1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000002', 2, N'SALE_RETURN', N'Επιστροφή πώλησης', -1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000003', 3, N'PURCHASE', N'Αγορά', -1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000004', 4, N'CUSTOMER_PAYMENT', N'Είσπραξη από πελάτη', 1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000005', 5, N'SUPPLIER_PAYMENT', N'Πληρωμή σε προμηθευτή', -1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000006', 6, N'OTHER_INCOME', N'Λοιπά έσοδα', 1, @by, @now, @by, @now),
    ('0D3C1A70-0000-4000-8000-000000000007', 7, N'OTHER_EXPENSE', N'Λοιπά έξοδα', -1, @by, @now, @by, @now)

INSERT INTO dbo.CustomerTransactionType (Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A71-0000-4000-8000-000000000001', 1, N'DEBIT', N'Χρέωση (πώληση επί πιστώσει)', 1, @by, @now, @by, @now),
    ('0D3C1A71-0000-4000-8000-000000000002', 2, N'CREDIT', N'Πίστωση (είσπραξη)', -1, @by, @now, @by, @now)

INSERT INTO dbo.SupplierTransactionType (Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A72-0000-4000-8000-000000000001', 1, N'CREDIT', N'Πίστωση (αγορά επί πιστώσει)', 1, @by, @now, @by, @now),
    ('0D3C1A72-0000-4000-8000-000000000002', 2, N'DEBIT', N'Χρέωση (πληρωμή)', -1, @by, @now, @by, @now)

-- Enum 7 is the inventory count (IxveliaRetailDAL_Local.WAREHOUSE_TRANSACTION_TYPE_INVENTORY).
INSERT INTO dbo.WarehouseTransactionType (Id, Enum, Code, Description, TranSign, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A73-0000-4000-8000-000000000001', 1, N'SALE', N'Πώληση', -1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000002', 2, N'SALE_RETURN', N'Επιστροφή πώλησης', 1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000003', 3, N'PURCHASE', N'Αγορά', 1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000004', 4, N'PURCHASE_RETURN', N'Επιστροφή αγοράς', -1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000005', 5, N'PRESS_DISTRIBUTION', N'Παραλαβή τύπου', 1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000006', 6, N'PRESS_RETRACTION', N'Επιστροφή τύπου', -1, @by, @now, @by, @now),
    ('0D3C1A73-0000-4000-8000-000000000007', 7, N'INVENTORY', N'Απογραφή', 1, @by, @now, @by, @now)

INSERT INTO dbo.DocType (Id, Code, Description, ForSales, ForPurchases, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A60-0000-4000-8000-000000000001', N'ΑΛΠ', N'Απόδειξη λιανικής πώλησης', 1, 0, @by, @now, @by, @now),
    ('0D3C1A60-0000-4000-8000-000000000002', N'ΤΔΑ', N'Τιμολόγιο - δελτίο αποστολής', 1, 0, @by, @now, @by, @now),
    ('0D3C1A60-0000-4000-8000-000000000003', N'ΤΑΓ', N'Τιμολόγιο αγοράς', 0, 1, @by, @now, @by, @now),
    ('0D3C1A60-0000-4000-8000-000000000004', N'ΔΑ', N'Δελτίο αποστολής', 0, 1, @by, @now, @by, @now)

-- One numbering series per sales document type.
INSERT INTO dbo.DocSerie (Id, DocType_Id, Code, LastNumber, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A61-0000-4000-8000-000000000001', '0D3C1A60-0000-4000-8000-000000000001', N'ΑΛΠ', 0, @by, @now, @by, @now),
    ('0D3C1A61-0000-4000-8000-000000000002', '0D3C1A60-0000-4000-8000-000000000002', N'ΤΔΑ', 0, @by, @now, @by, @now)

INSERT INTO dbo.PaymentType (Id, Code, Name, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A62-0000-4000-8000-000000000001', N'CASH', N'Μετρητά', @by, @now, @by, @now),
    ('0D3C1A62-0000-4000-8000-000000000002', N'CARD', N'Κάρτα', @by, @now, @by, @now),
    ('0D3C1A62-0000-4000-8000-000000000003', N'CREDIT', N'Επί πιστώσει', @by, @now, @by, @now)

INSERT INTO dbo.CustomerType (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A63-0000-4000-8000-000000000001', N'ΛΙΑ', N'Λιανικής', @by, @now, @by, @now),
    ('0D3C1A63-0000-4000-8000-000000000002', N'ΧΟΝ', N'Χονδρικής', @by, @now, @by, @now)

INSERT INTO dbo.Doy (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A80-0000-4000-8000-000000000001', N'01', N'Α΄ Αθηνών', @by, @now, @by, @now),
    ('0D3C1A80-0000-4000-8000-000000000002', N'02', N'Α΄ Πειραιά', @by, @now, @by, @now),
    ('0D3C1A80-0000-4000-8000-000000000003', N'03', N'Α΄ Θεσσαλονίκης', @by, @now, @by, @now)

INSERT INTO dbo.Region (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A83-0000-4000-8000-000000000001', N'01', N'Αττική', @by, @now, @by, @now),
    ('0D3C1A83-0000-4000-8000-000000000002', N'02', N'Κεντρική Μακεδονία', @by, @now, @by, @now)

INSERT INTO dbo.County (Id, Region_Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A81-0000-4000-8000-000000000001', '0D3C1A83-0000-4000-8000-000000000001', N'01', N'Αττικής', @by, @now, @by, @now),
    ('0D3C1A81-0000-4000-8000-000000000002', '0D3C1A83-0000-4000-8000-000000000002', N'02', N'Θεσσαλονίκης', @by, @now, @by, @now)

INSERT INTO dbo.City (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES
    ('0D3C1A82-0000-4000-8000-000000000001', N'01', N'Αθήνα', @by, @now, @by, @now),
    ('0D3C1A82-0000-4000-8000-000000000002', N'02', N'Πειραιάς', @by, @now, @by, @now),
    ('0D3C1A82-0000-4000-8000-000000000003', N'03', N'Θεσσαλονίκη', @by, @now, @by, @now)
GO

ALTER TABLE dbo.VatCategory WITH CHECK CHECK CONSTRAINT FK_VatCategory_Product
GO
