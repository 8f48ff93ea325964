-- Sync objects of the server: schema Server, its two log tables and their procedures.
-- Runs in one transaction and may run again: tables are created only when missing, procedures are replaced.
IF SCHEMA_ID(N'Server') IS NULL EXEC(N'CREATE SCHEMA Server')
GO
IF OBJECT_ID(N'Server.SyncSession', N'U') IS NULL
CREATE TABLE Server.SyncSession (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    Store_Id uniqueidentifier NULL,
    Terminal_Id uniqueidentifier NULL,
    User_Id uniqueidentifier NULL,
    SchemaVersion nvarchar(32) NULL,
    ScopeName nvarchar(128) NULL,
    BatchSize int NULL,
    ClientAppRunningGuid uniqueidentifier NULL,
    Scheduled bit NOT NULL,
    StartedOn datetime NOT NULL,
    Error_Id uniqueidentifier NULL REFERENCES dbo.Error (Id),
    CreatedBy uniqueidentifier NOT NULL,
    CreatedOn datetime NOT NULL,
    ModifiedBy uniqueidentifier NOT NULL,
    ModifiedOn datetime NOT NULL
)
GO
IF OBJECT_ID(N'Server.SyncSessionRequest', N'U') IS NULL
CREATE TABLE Server.SyncSessionRequest (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    SyncSession_Id uniqueidentifier NOT NULL REFERENCES Server.SyncSession (Id),
    MethodName nvarchar(128) NULL,
    RequestInfo nvarchar(max) NULL,
    ResponseInfo nvarchar(max) NULL,
    Error_Id uniqueidentifier NULL REFERENCES dbo.Error (Id),
    CreatedBy uniqueidentifier NOT NULL,
    CreatedOn datetime NOT NULL,
    ModifiedBy uniqueidentifier NOT NULL,
    ModifiedOn datetime NOT NULL
)
GO
IF OBJECT_ID(N'Server.sSyncSession_GetDetails', N'P') IS NOT NULL DROP PROCEDURE Server.sSyncSession_GetDetails
GO
CREATE PROCEDURE Server.sSyncSession_GetDetails
    @sessionId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    SELECT Id, Store_Id, Terminal_Id, User_Id, SchemaVersion, ScopeName, BatchSize, ClientAppRunningGuid,
        Scheduled, StartedOn, Error_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn
    FROM Server.SyncSession
    WHERE Id = @sessionId
END
GO
IF OBJECT_ID(N'Server.sSyncSession_Insert', N'P') IS NOT NULL DROP PROCEDURE Server.sSyncSession_Insert
GO
CREATE PROCEDURE Server.sSyncSession_Insert
    @storeId uniqueidentifier,
    @terminalId uniqueidentifier,
    @userId uniqueidentifier,
    @schemaVersion nvarchar(32),
    @scopeName nvarchar(128),
    @batchSize int,
    @clientAppRunningGuid uniqueidentifier,
    @scheduled bit
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @by uniqueidentifier, @now datetime;
    SET @id = NEWID();
    SET @by = ISNULL(@userId, 'D629A8C3-3921-4322-96D2-9C57E919C118');
    SET @now = GETDATE();
    INSERT INTO Server.SyncSession (Id, Store_Id, Terminal_Id, User_Id, SchemaVersion, ScopeName, BatchSize,
        ClientAppRunningGuid, Scheduled, StartedOn, Error_Id, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @storeId, @terminalId, @userId, @schemaVersion, @scopeName, @batchSize,
        @clientAppRunningGuid, @scheduled, @now, NULL, @by, @now, @by, @now);
    SELECT @id
END
GO
IF OBJECT_ID(N'Server.sSyncSession_Update', N'P') IS NOT NULL DROP PROCEDURE Server.sSyncSession_Update
GO
-- Ends a session: records its error (NULL when it succeeded).
CREATE PROCEDURE Server.sSyncSession_Update
    @syncSessionId uniqueidentifier,
    @errorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Server.SyncSession
    SET Error_Id = @errorId, ModifiedOn = GETDATE()
    WHERE Id = @syncSessionId
END
GO
IF OBJECT_ID(N'Server.sSyncSessionRequest_Insert', N'P') IS NOT NULL DROP PROCEDURE Server.sSyncSessionRequest_Insert
GO
CREATE PROCEDURE Server.sSyncSessionRequest_Insert
    @syncSessionId uniqueidentifier,
    @methodName nvarchar(128),
    @requestInfo nvarchar(max)
AS
BEGIN
    SET NOCOUNT ON;
    DECLARE @id uniqueidentifier, @now datetime;
    SET @id = NEWID();
    SET @now = GETDATE();
    INSERT INTO Server.SyncSessionRequest (Id, SyncSession_Id, MethodName, RequestInfo, ResponseInfo, Error_Id,
        CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
    VALUES (@id, @syncSessionId, @methodName, @requestInfo, NULL, NULL,
        'D629A8C3-3921-4322-96D2-9C57E919C118', @now, 'D629A8C3-3921-4322-96D2-9C57E919C118', @now);
    SELECT @id
END
GO
IF OBJECT_ID(N'Server.sSyncSessionRequest_Update', N'P') IS NOT NULL DROP PROCEDURE Server.sSyncSessionRequest_Update
GO
CREATE PROCEDURE Server.sSyncSessionRequest_Update
    @syncSessionRequestId uniqueidentifier,
    @responseInfo nvarchar(max),
    @errorId uniqueidentifier
AS
BEGIN
    SET NOCOUNT ON;
    UPDATE Server.SyncSessionRequest
    SET ResponseInfo = @responseInfo, Error_Id = @errorId, ModifiedOn = GETDATE()
    WHERE Id = @syncSessionRequestId
END
GO
