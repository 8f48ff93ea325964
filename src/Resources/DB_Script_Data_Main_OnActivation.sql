-- Rows of a newly activated terminal that no procedure inserts: one cash register department per VAT
-- category (numbered by the category's Enum), which sCashierDepartmentVat_Update then changes.
INSERT INTO dbo.CashierDepartmentVat (Id, Store_Id, Terminal_Id, VatCategory_Id, DepartmentNumber, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
SELECT NEWID(), t.Store_Id, t.Id, c.Id, c.Enum, 'D629A8C3-3921-4322-96D2-9C57E919C118', GETDATE(), 'D629A8C3-3921-4322-96D2-9C57E919C118', GETDATE()
FROM dbo.Terminal t CROSS JOIN dbo.VatCategory c
WHERE t.Id = @TERMINAL_ID_TO_BE_REPLACED
  AND NOT EXISTS (SELECT * FROM dbo.CashierDepartmentVat d WHERE d.Store_Id = t.Store_Id AND d.Terminal_Id = t.Id AND d.VatCategory_Id = c.Id)
GO
