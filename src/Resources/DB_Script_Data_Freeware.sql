-- Freeware edition: it is never activated, so the install brings its one store, terminal (no serial
-- number, licence not yet accepted) and local administrator (admin, empty password) linked to the terminal.

DECLARE @by uniqueidentifier = 'D629A8C3-3921-4322-96D2-9C57E919C118'
DECLARE @now datetime = GETDATE()

INSERT INTO dbo.StoreGroup (Id, Provider_Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A90-0000-4000-8000-000000000001', NULL, N'01', N'Καταστήματα', @by, @now, @by, @now)

INSERT INTO dbo.StoreType (Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A91-0000-4000-8000-000000000001', N'01', N'Λιανική', @by, @now, @by, @now)

INSERT INTO dbo.Store (Id, StoreGroup_Id, StoreType_Id, VatState_Id, Code, Description, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A92-0000-4000-8000-000000000001', '0D3C1A90-0000-4000-8000-000000000001', '0D3C1A91-0000-4000-8000-000000000001', '0D3C1A15-0000-4000-8000-000000000001',
    N'01', N'Κατάστημα', @by, @now, @by, @now)

INSERT INTO dbo.Terminal (Id, Store_Id, SerialNumber, TerminalType, TerminalModel, Active, LicenseAccepted, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A93-0000-4000-8000-000000000001', '0D3C1A92-0000-4000-8000-000000000001', NULL, N'PC', N'PC', 1, 0,
    @by, @now, @by, @now)

INSERT INTO dbo.[User] (Id, Username, Password, LocalUsername, LocalPassword, UserLevel, AdminUser, FirstName, LastName, Active, MasterUser_Id, Permissions, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A94-0000-4000-8000-000000000001', N'admin', NULL, N'admin', N'', NULL, 1, N'Διαχειριστής', N'Συστήματος', 1, NULL, NULL,
    @by, @now, @by, @now)

INSERT INTO dbo.TerminalUser (Id, Terminal_Id, User_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES ('0D3C1A95-0000-4000-8000-000000000001', '0D3C1A93-0000-4000-8000-000000000001', '0D3C1A94-0000-4000-8000-000000000001',
    @by, @now, @by, @now)
GO
