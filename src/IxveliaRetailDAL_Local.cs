/*
 * Wraps one static pair of SQL Server database handles for the local retail database and exposes a
 * static method for each stored procedure or ad hoc query the program runs, covering suppliers,
 * press products, sales, products, cash flow, shifts, terminals, users, customers, billing, sync
 * and backup records. Init must succeed once before anything else: it stores the connection
 * string, derives a second one that points at master, builds both handles, records the database
 * and server names, and optionally runs the schema create/update step. Terminate clears the
 * application handle again. Most methods fill an object[] whose order must match the stored
 * procedure's parameter order, because Enterprise Library assigns those values to discovered
 * parameters by position. The Convert helpers at the end turn markers such as Guid.Empty,
 * DateTime.MinValue, empty strings and caller-chosen numbers into DBNull on the way in, and turn
 * DBNull or wrong-typed values into defaults on the way out.
 */
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using IxveliaRetail_Common;

namespace MiriLio
{
    /// <summary>
    /// Holds only static state, so every caller in the process shares the same two database
    /// handles, the same IsInit flag and the same handle on which some methods set
    /// NextStoredProcTimeout just before their call.
    /// </summary>
    public static class IxveliaRetailDAL_Local
    {

        /// <summary>
        /// Subscribers receive a progress message and a percent value; the event can only be raised
        /// through OnInitilizationEvent, which is internal, so only code inside this assembly
        /// reports progress through it.
        /// </summary>
        public static event InitilizationEventHandler InitilizationEvent;
        /// <summary>
        /// Builds an InitilizationEventArgs from message and percentDone and hands it to every
        /// subscriber; when nobody has subscribed the call does nothing at all.
        /// </summary>
        internal static void OnInitilizationEvent(string message, int percentDone)
        {
            // Invoking a field-like event that has no subscribers would throw
            // NullReferenceException, so the null test guards the call.
            if (InitilizationEvent != null)
            {
                InitilizationEvent(new InitilizationEventArgs(message, percentDone));
            }
        }

        /// <summary>
        /// Raised only through OnNewVersionInstalled; nothing in this class calls that method, so
        /// the event fires only when other assembly code does.
        /// </summary>
        public static event NewVersionInstalledEventHandler NewVersionInstalled;
        /// <summary>
        /// Wraps the given Version in NewVersionInstalledEventArgs and invokes the subscribers;
        /// with no subscribers the call is a no-op.
        /// </summary>
        internal static void OnNewVersionInstalled(Version version)
        {
            // Skips the invoke when there are no handlers, which would otherwise throw
            // NullReferenceException.
            if (NewVersionInstalled != null)
            {
                NewVersionInstalled(new NewVersionInstalledEventArgs(version));
            }
        }

        /// <summary>
        /// Handle to the application database named in the connection string passed to Init; null
        /// before Init and again after Terminate, and almost every method below dereferences it
        /// without a check.
        /// </summary>
        private static SqlDatabaseEx _Database = null;
        /// <summary>
        /// Handle to the master database on the same server, built from ConnectionString with its
        /// database name replaced; assigned only by Init.
        /// </summary>
        private static SqlDatabaseEx _MasterDatabase = null;
        /// <summary>
        /// Returns the shared handle as it is, so a caller gets null before Init or after Terminate
        /// and must test for that itself.
        /// </summary>
        public static SqlDatabaseEx GetDatabase()
        {
            return _Database;
        }
        /// <summary>
        /// Internal accessor for the master handle, for assembly code that needs a handle on master
        /// rather than on the application database; null until Init has built it.
        /// </summary>
        internal static SqlDatabaseEx GetMasterDatabase()
        {
            return _MasterDatabase;
        }
        /// <summary>
        /// Set to true only as the very last step of a successful Init and back to false only by
        /// Terminate; both methods consult it to reject a repeated call.
        /// </summary>
        private static bool _IsInit = false;
        /// <summary>
        /// Read-only view of _IsInit, so outside code can test readiness without being able to
        /// change it.
        /// </summary>
        public static bool IsInit
        {
            get
            {
                return _IsInit;
            }
        }

        /// <summary>
        /// The exact string passed to Init, kept unchanged; it is assigned before the handles are
        /// built, so it remains set even when a later step of Init throws.
        /// </summary>
        public static string ConnectionString { get; private set; }
        /// <summary>
        /// ConnectionString with its Database or Initial Catalog value replaced by master, produced
        /// by ChangeDatabaseName during Init.
        /// </summary>
        public static string MasterConnectionString { get; private set; }
        /// <summary>
        /// Returns a fresh connection from the shared handle, or null rather than an exception when
        /// Init has not run or Terminate has cleared the handle.
        /// </summary>
        public static DbConnection CreateConnection()
        {
            // This is the only method that tests _Database before use; the others throw
            // NullReferenceException when it is null.
            if (_Database != null)
            {
                return _Database.CreateConnection();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds a text command on the application database for callers that compose their own
        /// SQL; parameters are added with AddInParameter and the command is run with ExecuteScalar
        /// or the caller's own code.
        /// </summary>
        public static DbCommand GetSqlStringCommand(string commandText)
        {
            return _Database.GetSqlStringCommand(commandText);
        }

        /// <summary>
        /// Same as GetSqlStringCommand but the command is built by the master handle instead of the
        /// application one; _MasterDatabase must already exist, so Init must have run.
        /// </summary>
        public static DbCommand GetSqlStringCommand_MasterDatabase(string commandText)
        {
            return _MasterDatabase.GetSqlStringCommand(commandText);
        }

        public static void AddInParameter(DbCommand command, string name, DbType dbType, object value)
        {
            _Database.AddInParameter(command, name, dbType, value);
        }

        /// <summary>
        /// Runs a command built by the caller and returns the first column of the first row;
        /// ADO.NET gives null when no row comes back and DBNull.Value when that cell is NULL, so
        /// callers must handle both.
        /// </summary>
        public static object ExecuteScalar(DbCommand command)
        {
            return _Database.ExecuteScalar(command);
        }

        /// <summary>
        /// Taken from the connection object created in Init, so it reflects the database named in
        /// ConnectionString rather than master.
        /// </summary>
        public static string DatabaseName { get; private set; }
        /// <summary>
        /// The server name reported by the same connection object in Init.
        /// </summary>
        public static string DataSourceName { get; private set; }

        /// <summary>
        /// A byte constant, the same type as the warehouseTransactionTypeEnum argument of
        /// WarehouseTransaction_InsertByEnum; what the number selects is decided by the stored
        /// procedures.
        /// </summary>
        public const byte WAREHOUSE_TRANSACTION_TYPE_INVENTORY = 7;

        /// <summary>
        /// A public, non-readonly static field holding the one-character string produced from the
        /// char 'v'; any caller can reassign it.
        /// </summary>
        public static string IsFresh = Convert.ToString('v');

        /// <summary>
        /// Runs once per process: stores both connection strings, builds the two handles, reads the
        /// database and server names, and when databaseCreateUpdate is true runs the create/update
        /// procedures. Every failure inside the try, including a second call, surfaces as an
        /// ApplicationException with the message "DB Connection Failure" whose InnerException holds
        /// the real cause.
        /// </summary>
        public static void Init(string connectionString, bool databaseCreateUpdate)
        {
            // Checked before the try block, so a null argument reaches the caller as a plain
            // ArgumentNullException instead of being wrapped by the catch below.
            if (connectionString == null)
                throw new ArgumentNullException("connectionString");

            try
            {
                // On a second call the else branch throws inside the try; the catch then rewraps
                // it, so callers find the double-call message only in InnerException.
                if (!IsInit)
                {
                    // Assigned before anything can fail, so after a failed Init this property
                    // still holds the rejected string while _IsInit stays false.
                    ConnectionString = connectionString;
                    // Computed before any handle exists; a connection string with neither a
                    // Database nor an Initial Catalog key makes ChangeDatabaseName throw, and Init
                    // then fails without building either handle.
                    MasterConnectionString = ChangeDatabaseName(connectionString, "master");

                    // Both handles get the same second constructor argument, 45; what that number
                    // controls is defined inside SqlDatabaseEx.
                    _Database = new SqlDatabaseEx(connectionString, 45);
                    // Built from the master string so that commands created through
                    // GetMasterDatabase target master on the same server.
                    _MasterDatabase = new SqlDatabaseEx(MasterConnectionString, 45);

                    // A connection object is created only so its Database and DataSource
                    // properties can be read; nothing here opens it.
                    DbConnection conn = _Database.CreateConnection();
                    DatabaseName = conn.Database;
                    DataSourceName = conn.DataSource;

                    // When false the schema is used exactly as found and neither create/update
                    // procedure runs.
                    if (databaseCreateUpdate)
                    {
                        bool wasCreated, wasCreatedOrUpdated;
                        // wasCreated reports whether the database was created from scratch; it
                        // decides below whether the products update also runs, while
                        // wasCreatedOrUpdated is received and not read.
                        IxveliaRetailDAL_DBCreateUpdate.DatabaseCreateUpdate(out wasCreated, out wasCreatedOrUpdated);
                        // A freshly created database skips DatabaseProductsUpdate; an already
                        // existing one gets that update after the create/update pass.
                        if (!wasCreated)
                        {
                            bool wasUpdated;
                            IxveliaRetailDAL_DBCreateUpdate.DatabaseProductsUpdate(out wasUpdated);
                        }
                    }

                    // If everything was successfull set the flag
                    _IsInit = true;
                }
                else
                {
                    // Thrown inside the try, so the catch directly below rewraps this exception
                    // before the caller sees it.
                    throw new ApplicationException("IxveliaRetailDAL_Local: Double call to Init");
                }
            }
            catch (Exception ex)
            {
                // Wraps every failure in the try, the double-call error included, with the
                // original exception kept as InnerException.
                throw new ApplicationException("IxveliaRetailDAL_Local: DB Connection Failure", ex);
            }
        }
        /// <summary>
        /// Convenience overload that always runs the database create/update step.
        /// </summary>
        public static void Init(string connectionString)
        {
            Init(connectionString, true);
        }
        /// <summary>
        /// Clears the application handle and the init flag so Init may run again; _MasterDatabase
        /// and the connection-string and name properties keep their values until the next Init
        /// overwrites them. Calling it when not initialised throws, wrapped the same way as Init's
        /// errors.
        /// </summary>
        public static void Terminate()
        {
            try
            {
                if (IsInit)
                {
                    // After this, CreateConnection returns null and the procedure wrappers throw
                    // NullReferenceException until Init runs again.
                    _Database = null;

                    _IsInit = false;
                }
                else
                {
                    // Thrown inside the try, so callers receive it as the InnerException of the
                    // "Terminate Failure" exception.
                    throw new ApplicationException("IxveliaRetailDAL_Local: Double call to Terminate");
                }
            }
            catch (Exception ex)
            {
                throw new ApplicationException("IxveliaRetailDAL_Local: Terminate Failure", ex);
            }
        }
        /// <summary>
        /// Rewrites the value of every Database or Initial Catalog key in the connection string to
        /// newDatabaseName, matching key names case-insensitively, and throws when no key matched.
        /// Example: "Data Source=srv;Initial Catalog=Shop;Integrated Security=True" with "master"
        /// becomes "Data Source=srv;Initial Catalog=master;Integrated Security=True".
        /// </summary>
        private static string ChangeDatabaseName(string connectionString, string newDatabaseName)
        {
            bool found = false;
            // The pattern needs a word boundary before the key; Initial Catalog may have spaces
            // before the equals sign, which group 1 keeps, and the old value, everything up to the
            // next semicolon or the end, is replaced.
            connectionString = System.Text.RegularExpressions.Regex.Replace(
                connectionString,
                "\\b(Database|Initial Catalog\\s*)=([^;]+)",
                match => {
                    // Set inside the evaluator, which runs once per match, so a string that
                    // carries both keys has both rewritten and found becomes true on the first.
                    found = true;
                    return match.Groups[1].Value + "=" + newDatabaseName;
                },
                System.Text.RegularExpressions.RegexOptions.IgnoreCase
            );
            // Without a matched key the returned string would still name the original database, so
            // the method throws instead of returning it.
            if (!found)
            {
                throw new ApplicationException("Changing database name in connection string to '" + newDatabaseName + "' failed.");
            }
            return connectionString;
        }

        #region Supplier procedures

        /// <summary>
        /// Returns the first row the procedure yields for the supplier, or null when it yields
        /// none; a Guid.Empty id is sent as NULL by ConvertFromGuid.
        /// </summary>
        public static DataRow Supplier_GetDetails(Guid supplierId)
        {
            // Enterprise Library assigns these values to the discovered procedure parameters by
            // position, so the order here must follow the procedure's parameter list exactly.
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };
            // The overload taking a procedure name and a value array is used throughout; it runs
            // on a connection of its own, outside any caller transaction.
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplier_GetDetails", parameterValues);

            // Tables[0] must exist; a procedure that returns no result set at all makes this index
            // throw rather than returning null.
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// term is passed without ConvertFromString, so an empty search term reaches the procedure
        /// as an empty string rather than as NULL, while an empty store id does become NULL.
        /// </summary>
        public static DataTable Supplier_SearchByTerm(string term, Guid storeId)
        {
            object[] parameterValues = {
                term,
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplier_SearchByTerm", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns up to maxItems recently searched suppliers for the user, store and terminal;
        /// maxItems goes as a plain int and each id equal to Guid.Empty goes as NULL.
        /// </summary>
        public static DataTable Supplier_GetList_MostRecentSearch(Guid userId, Guid storeId, Guid terminalId, int maxItems)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId),
                ConvertFromGuid(storeId),ConvertFromGuid(terminalId),
                maxItems
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplier_GetList_MostRecentSearch", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns the whole first result table for the store; the caller gets an empty table, not
        /// null, when the store has no suppliers.
        /// </summary>
        public static DataTable Supplier_GetList(Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplier_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Deletes the supplier through its procedure and returns nothing, so the caller cannot
        /// tell whether a row was removed.
        /// </summary>
        public static void Supplier_Delete(Guid supplierId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };

            // 300 is written to the shared handle's NextStoredProcTimeout immediately before the
            // call; the same assignment precedes other long deletes and listings in this class.
            _Database.NextStoredProcTimeout = 300;
            _Database.ExecuteNonQuery(
                "sSupplier_Delete", parameterValues);
        }

        /// <summary>
        /// Treats the scalar as a count of records that block deletion, with 0 meaning deletable. A
        /// missing row gives null, which Convert.ToInt32 turns into 0, so an unknown supplier also
        /// reports true; a NULL cell would make the conversion throw.
        /// </summary>
        public static bool Supplier_IsDeletable(Guid supplierId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sSupplier_IsDeletable", parameterValues));

            return count == 0;
        }

        /// <summary>
        /// Looks up a supplier id by store and AFM; an empty afm is sent as NULL, and a missing row
        /// or a non-Guid result comes back as Guid.Empty through ConvertToGuid.
        /// </summary>
        public static Guid Supplier_GetIdByAfm(Guid storeId, string afm)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(afm)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sSupplier_GetIdByAFM", parameterValues));
        }

        /// <summary>
        /// Looks up a supplier id by store and code; callers test the result against Guid.Empty to
        /// detect a code that is not in use.
        /// </summary>
        public static Guid Supplier_GetIdByCode(Guid storeId, string code)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sSupplier_GetIdByCode", parameterValues));
        }

        /// <summary>
        /// Inserts a supplier inside the caller's transaction and returns the id the procedure
        /// selects; the direct (Guid) cast throws when the procedure returns no row or NULL, unlike
        /// the lookups above that use ConvertToGuid.
        /// </summary>
        public static Guid Supplier_Insert(
            DbTransaction transaction,
            Guid storeId,
            string code, 
            string description,
            string activity,
            string afm, 
            Guid doyId, 
            string address, 
            string location, 
            string postalCode, 
            Guid cityId, 
            Guid countyId, 
            string telephone1, 
            string telephone2, 
            string fax, 
            string email1, 
            string email2, 
            string notes,
            Guid userId)
        {
            // Eighteen values in the procedure's order; strings that are null or empty and ids
            // equal to Guid.Empty are all stored as NULL.
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code), 
                ConvertFromString(description),
                ConvertFromString(activity),
                ConvertFromString(afm), 
                ConvertFromGuid(doyId), 
                ConvertFromString(address), 
                ConvertFromString(location), 
                ConvertFromString(postalCode), 
                ConvertFromGuid(cityId), 
                ConvertFromGuid(countyId), 
                ConvertFromString(telephone1), 
                ConvertFromString(telephone2), 
                ConvertFromString(fax), 
                ConvertFromString(email1), 
                ConvertFromString(email2), 
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                transaction, "sSupplier_Insert", parameterValues);
        }

        /// <summary>
        /// Rewrites an existing supplier inside the caller's transaction and returns
        /// ExecuteNonQuery's count, which ADO.NET reports as -1 when the procedure sets NOCOUNT on.
        /// </summary>
        public static int Supplier_Update(
            DbTransaction transaction,
            Guid supplierId, 
            Guid storeId,
            string code, 
            string description,
            string activity,
            string afm, 
            Guid doyId, 
            string address, string location, 
            string postalCode, 
            Guid cityId, 
            Guid countyId, 
            string telephone1, 
            string telephone2, 
            string fax, 
            string email1, 
            string email2, 
            string notes,
            Guid userId)
        {
            // The same values as Supplier_Insert preceded by supplierId, nineteen in all, each
            // converted the same way.
            object[] parameterValues = {
                ConvertFromGuid(supplierId),
                ConvertFromGuid(storeId),
                ConvertFromString(code), 
                ConvertFromString(description),
                ConvertFromString(activity),
                ConvertFromString(afm), 
                ConvertFromGuid(doyId), 
                ConvertFromString(address), 
                ConvertFromString(location), 
                ConvertFromString(postalCode), 
                ConvertFromGuid(cityId), 
                ConvertFromGuid(countyId), 
                ConvertFromString(telephone1), 
                ConvertFromString(telephone2), 
                ConvertFromString(fax), 
                ConvertFromString(email1), 
                ConvertFromString(email2), 
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                transaction, "sSupplier_Update", parameterValues);
        }

        // SupplierSearch

        public static Guid SupplierSearch_Insert(Guid storeId, Guid terminalId, Guid userId,
            Guid supplierId, DateTime searchStartDate)
        {
            // Six values: the fifth is the search start time sent exactly as given, and the sixth
            // fills a procedure parameter for which the method has no argument with DBNull.Value.
            object[] parameterValues = {
                ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(userId), ConvertFromGuid(supplierId), searchStartDate, DBNull.Value
                                   };
            // Returns the new search record id; the cast throws if the procedure returns anything
            // other than a Guid.
            return (Guid)_Database.ExecuteScalar(
                "sSupplierSearch_Insert", parameterValues);
        }

        #endregion Supplier procedures 

        #region Supplier Transaction procedures

        /// <summary>
        /// Looks up a supplier transaction type by its enum byte; the byte goes as is, so 0 is sent
        /// as the value 0 rather than NULL.
        /// </summary>
        public static DataRow SupplierTransactionType_GetDetailsByEnum(byte enumValue)
        {
            object[] parameterValues = {
                enumValue
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierTransactionType_GetDetailsByEnum", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the transaction's first row, or null when no row matches the id.
        /// </summary>
        public static DataRow SupplierTransaction_GetDetails(Guid supplierTransactionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierTransactionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierTransaction_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Count of transactions for one supplier; a procedure that returns no row reads as 0
        /// through Convert.ToInt32(null).
        /// </summary>
        public static int SupplierTransaction_GetCountBySupplier(Guid supplierId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };
            return Convert.ToInt32(
                    _Database.ExecuteScalar(
                        "sSupplierTransaction_GetCountBySupplier", parameterValues));
        }

        /// <summary>
        /// All supplier transactions linked to one purchase; the first result table is returned
        /// even when it has no rows.
        /// </summary>
        public static DataTable SupplierTransaction_GetListByPurchase(Guid purchaseId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierTransaction_GetListByPurchase", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Debit and credit listing for one supplier, preceded by setting NextStoredProcTimeout to
        /// 300 on the shared handle.
        /// </summary>
        public static DataTable SupplierTransaction_GetListBySupplier_DebitCredit(Guid supplierId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };

            _Database.NextStoredProcTimeout = 300;
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierTransaction_GetListBySupplier_DebitCredit", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Inserts a supplier transaction inside the caller's transaction; tranSign and amount pass
        /// through unchanged, a tranDate of DateTime.MinValue becomes NULL, and the returned id is
        /// Guid.Empty rather than an exception when the procedure yields no Guid.
        /// </summary>
        public static Guid SupplierTransaction_Insert(
                    DbTransaction transaction,
                    Guid supplierTransactionTypeId,
                    Guid storeId,
                    Guid terminalId,
                    Guid supplierId,
                    Guid purchaseId,
                    Guid cashFlowId,
                    DateTime tranDate,
                    short tranSign,
                    decimal amount,
                    string documentNumber,
                    string notes,
                    Guid userId)
        {
            // Twelve values; purchaseId and cashFlowId may each be Guid.Empty, which leaves that
            // link NULL in the stored row.
            object[] parameterValues = {
                ConvertFromGuid(supplierTransactionTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(supplierId),
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                tranSign,
                amount,
                ConvertFromString(documentNumber),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    transaction, "sSupplierTransaction_Insert", parameterValues));
        }

        /// <summary>
        /// Variant that sends the transaction type as a short enum value instead of a type id and
        /// has no tranSign argument, so the procedure receives no sign; returns Guid.Empty when no
        /// Guid comes back.
        /// </summary>
        public static Guid SupplierTransaction_InsertByEnum(
            DbTransaction transaction,
            short supplierTransactionTypeEnum,
            Guid storeId,
            Guid terminalId,
            Guid supplierId,
            Guid purchaseId,
            Guid cashFlowId,
            DateTime tranDate,
            decimal amount,
            string documentNumber,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                supplierTransactionTypeEnum,
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(supplierId),
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                amount,
                ConvertFromString(documentNumber),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    transaction, "sSupplierTransaction_InsertByEnum", parameterValues));
        }

        /// <summary>
        /// Rewrites every column of an existing supplier transaction with thirteen values, the
        /// transaction id first, and returns the affected-row count.
        /// </summary>
        public static int SupplierTransaction_Update(
            DbTransaction transaction,
            Guid supplierTransactionId,
            Guid supplierTransactionTypeId,
            Guid storeId,
            Guid terminalId,
            Guid supplierId,
            Guid purchaseId,
            Guid cashFlowId,
            DateTime tranDate,
            short tranSign,
            decimal amount,
            string documentNumber,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierTransactionId),
                ConvertFromGuid(supplierTransactionTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(supplierId),
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                tranSign,
                amount,
                ConvertFromString(documentNumber),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                transaction, "sSupplierTransaction_Update", parameterValues);
        }

        /// <summary>
        /// Deletes one supplier transaction inside the caller's transaction, sending the acting
        /// userId alongside, after setting the 300 timeout value.
        /// </summary>
        public static int SupplierTransaction_Delete(DbTransaction transaction, Guid supplierTransactionId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierTransactionId),
                ConvertFromGuid(userId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                transaction, "sSupplierTransaction_Delete", parameterValues);
        }

        /// <summary>
        /// Supplier documents issued on a date for a store; an issueDate of DateTime.MinValue is
        /// sent as NULL and the procedure decides what a NULL date selects.
        /// </summary>
        public static DataTable SupplierDocument_GetListByIssueDate(DateTime issueDate, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromDate(issueDate),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierDocument_GetListByIssueDate", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Same shape as the issue-date listing but keyed on the date the documents were inserted.
        /// </summary>
        public static DataTable SupplierDocument_GetListByDateInserted(DateTime dateInserted, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromDate(dateInserted),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierDocument_GetListByDateInserted", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// All documents for one supplier as the procedure's first result table.
        /// </summary>
        public static DataTable SupplierDocument_GetListBySupplier(Guid supplierId)
        {
            object[] parameterValues = {
                ConvertFromGuid(supplierId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierDocument_GetListBySupplier", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Takes both a purchase id and a supplier transaction id; either may be Guid.Empty and is
        /// then sent as NULL, leaving the procedure to match on the other.
        /// </summary>
        public static DataRow SupplierDocument_GetDetails(Guid purchaseId, Guid supplierTransactionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(supplierTransactionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSupplierDocument_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion Supplier Transaction procedures

        #region Backup

        /// <summary>
        /// The most recent backup job row for the store and terminal, or null when none has been
        /// recorded.
        /// </summary>
        public static DataRow BackupJob_GetDetails_Last(Guid storeId, Guid terminalId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sBackupJob_GetDetails_Last", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Records a backup job under an id chosen by the caller, so the same id can be passed to
        /// BackupJob_Update later; ExecuteScalar is called but its result is discarded.
        /// </summary>
        public static void BackupJob_Insert(
            Guid backupJobId,
            Guid storeId,
            Guid terminalId,
            Guid userId,
            string filePath,
            string description,
            bool scheduled,
            DateTime scheduledFor
            )
        {
            // A scheduledFor of DateTime.MinValue goes in as NULL; scheduled is sent as a plain
            // bool.
            object[] parameterValues = {
                ConvertFromGuid(backupJobId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId),
                ConvertFromString(filePath),
                ConvertFromString(description),
                scheduled,
                ConvertFromDate(scheduledFor)
            };

            _Database.ExecuteScalar(
                "sBackupJob_Insert", parameterValues);
        }

        /// <summary>
        /// Completes a backup record: a fileSize of long.MinValue and a backupsDeleted of
        /// int.MinValue are the caller's markers for unknown and are sent as NULL, and an errorId
        /// of Guid.Empty, meaning no error id, is sent as NULL.
        /// </summary>
        public static void BackupJob_Update(
            Guid backupJobId,
            long fileSize,
            int backupsDeleted,
            Guid errorId
            )
        {
            // Only the marker values become NULL; a fileSize of 0 is stored as 0 and a
            // backupsDeleted of 0 as 0.
            object[] parameterValues = {
                ConvertFromGuid(backupJobId),
                ConvertFromInt64(fileSize, long.MinValue),
                ConvertFromInt(backupsDeleted, int.MinValue),
                ConvertFromGuid(errorId)
            };

            _Database.ExecuteNonQuery(
                "sBackupJob_Update", parameterValues);
        }

        /// <summary>
        /// topRows is sent as a plain int; how many rows actually come back is decided by the
        /// procedure.
        /// </summary>
        public static DataTable BackupJob_GetList_TopN(int topRows)
        {
            object[] parameterValues = {
                topRows
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sBackupJob_GetList_TopN", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion Backup

        #region PressAgent procedures

        /// <summary>
        /// Returns the agent's first row, or null when the id matches nothing.
        /// </summary>
        public static DataRow PressAgent_GetDetails(Guid pressAgentId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressAgentId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressAgent_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up a press agent id by store and AFM; Guid.Empty when nothing matches or the
        /// result is NULL.
        /// </summary>
        public static Guid PressAgent_GetIdByAfm(Guid storeId, string afm)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(afm)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sPressAgent_GetIdByAFM", parameterValues));
        }

        /// <summary>
        /// Looks up a press agent id by store and code, with the same Guid.Empty result for no
        /// match.
        /// </summary>
        public static Guid PressAgent_GetIdByCode(Guid storeId, string code)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sPressAgent_GetIdByCode", parameterValues));
        }

        /// <summary>
        /// All press agents of one store as the first result table.
        /// </summary>
        public static DataTable PressAgent_GetList(Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressAgent_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Deletes a press agent without setting NextStoredProcTimeout first, unlike
        /// Supplier_Delete; nothing is returned.
        /// </summary>
        public static void PressAgent_Delete(Guid pressAgentId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressAgentId)
            };

            _Database.ExecuteNonQuery(
                "sPressAgent_Delete", parameterValues);
        }

        /// <summary>
        /// Reports deletable when the procedure's count is 0; a missing result converts to 0 and
        /// therefore also reports true.
        /// </summary>
        public static bool PressAgent_IsDeletable(Guid pressAgentId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressAgentId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sPressAgent_IsDeletable", parameterValues));

            return count == 0;
        }

        /// <summary>
        /// Inserts a press agent outside any transaction with seventeen values and returns the new
        /// id through a direct cast, which throws on a NULL or missing result.
        /// </summary>
        public static Guid PressAgent_Insert(
                    Guid storeId,
                    string code,
                    string description,
                    string afm,
                    Guid doyId,
                    string address,
                    string location,
                    string postalCode,
                    Guid cityId,
                    Guid countyId,
                    string telephone1,
                    string telephone2,
                    string fax,
                    string email1,
                    string email2,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code),
                ConvertFromString(description),
                ConvertFromString(afm),
                ConvertFromGuid(doyId),
                ConvertFromString(address),
                ConvertFromString(location),
                ConvertFromString(postalCode),
                ConvertFromGuid(cityId),
                ConvertFromGuid(countyId),
                ConvertFromString(telephone1),
                ConvertFromString(telephone2),
                ConvertFromString(fax),
                ConvertFromString(email1),
                ConvertFromString(email2),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    "sPressAgent_Insert", parameterValues);
        }

        /// <summary>
        /// Updates a press agent with eighteen values, the agent id first, and returns the
        /// affected-row count.
        /// </summary>
        public static int PressAgent_Update(
                    Guid pressAgentId,
                    Guid storeId,
                    string code,
                    string description,
                    string afm,
                    Guid doyId,
                    string address,
                    string location,
                    string postalCode,
                    Guid cityId,
                    Guid countyId,
                    string telephone1,
                    string telephone2,
                    string fax,
                    string email1,
                    string email2,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressAgentId),
                ConvertFromGuid(storeId),
                ConvertFromString(code),
                ConvertFromString(description),
                ConvertFromString(afm),
                ConvertFromGuid(doyId),
                ConvertFromString(address),
                ConvertFromString(location),
                ConvertFromString(postalCode),
                ConvertFromGuid(cityId),
                ConvertFromGuid(countyId),
                ConvertFromString(telephone1),
                ConvertFromString(telephone2),
                ConvertFromString(fax),
                ConvertFromString(email1),
                ConvertFromString(email2),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    "sPressAgent_Update", parameterValues);
        }

        #endregion PressAgent procedures 

        #region PressDistribution procedures

        /// <summary>
        /// Returns the distribution header row, or null when the id matches nothing.
        /// </summary>
        public static DataRow PressDistribution_GetDetails(Guid pressDistributionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressDistribution_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Both date bounds become NULL when left at DateTime.MinValue, as do empty agent and store
        /// ids, so a caller can send NULL for any criterion it leaves at its default.
        /// </summary>
        public static DataTable PressDistribution_GetListByCriteria(
            DateTime dateFrom,
            DateTime dateTo,
            Guid pressAgentId,
            Guid storeId
            )
        {
            object[] parameterValues = {
                ConvertFromDate(dateFrom),
                ConvertFromDate(dateTo),
                ConvertFromGuid(pressAgentId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressDistribution_GetListByCriteria", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Inserts a distribution header inside the caller's transaction and returns its id; the
        /// lines are written separately through PressDistributionItem_Insert with that id.
        /// </summary>
        public static Guid PressDistribution_Insert(
                    DbTransaction transaction,
                    Guid storeId,
                    Guid terminalId,
                    Guid shiftId,
                    Guid pressAgentId,
                    string documentNumber,
                    DateTime date,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(shiftId),
                ConvertFromGuid(pressAgentId),
                ConvertFromString(documentNumber),
                ConvertFromDate(date),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    transaction, "sPressDistribution_Insert", parameterValues);
        }

        /// <summary>
        /// Rewrites a distribution header inside the caller's transaction and returns the
        /// affected-row count.
        /// </summary>
        public static int PressDistribution_Update(
            DbTransaction transaction,
            Guid pressDistributionId,
            Guid storeId,
            Guid terminalId,
            Guid shiftId,
            Guid pressAgentId,
            string documentNumber,
            DateTime date,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(shiftId),
                ConvertFromGuid(pressAgentId),
                ConvertFromString(documentNumber),
                ConvertFromDate(date),
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressDistribution_Update", parameterValues);
        }

        /// <summary>
        /// Deletes the header through its own procedure;
        /// PressDistributionItem_DeleteByPressDistribution is a separate call for the lines.
        /// </summary>
        public static int PressDistribution_Delete(DbTransaction transaction, Guid pressDistributionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressDistribution_Delete", parameterValues);
        }

        #region PressDistributionItem procedures

        /// <summary>
        /// Adds one line under a distribution; productDescription is passed without conversion, so
        /// an empty description stays an empty string, while an empty issueNumber becomes NULL.
        /// </summary>
        public static Guid PressDistributionItem_Insert(
                    DbTransaction transaction,
                    Guid pressDistributionId,
                    int ordinal,
                    Guid productId,
                    Guid productBarcodeId,
                    string productDescription,
                    string issueNumber,
                    decimal quantity,
                    decimal unitPrice,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId),
                ordinal,
                ConvertFromGuid(productId),
                ConvertFromGuid(productBarcodeId),
                productDescription,
                ConvertFromString(issueNumber),
                quantity,
                unitPrice,
                ConvertFromGuid(userId)
            };
            // The direct cast requires the procedure to return the new line id as a Guid.
            return (Guid)_Database.ExecuteScalar(
                    transaction, "sPressDistributionItem_Insert", parameterValues);
        }

        /// <summary>
        /// Removes every line of one distribution inside the caller's transaction and returns the
        /// affected-row count.
        /// </summary>
        public static int PressDistributionItem_DeleteByPressDistribution(DbTransaction transaction, Guid pressDistributionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressDistributionItem_DeleteByPressDistribution", parameterValues);
        }

        /// <summary>
        /// All lines of one distribution as the first result table.
        /// </summary>
        public static DataTable PressDistributionItem_GetListByPressDistribution(Guid pressDistributionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressDistributionItem_GetListByPressDistribution", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion PressDistributionItem procedures

        #endregion PressDistribution procedures

        #region PressRetraction procedures

        /// <summary>
        /// Returns the retraction header row, or null when the id matches nothing.
        /// </summary>
        public static DataRow PressRetraction_GetDetails(Guid pressRetractionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressRetraction_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same filters and NULL handling as PressDistribution_GetListByCriteria, applied to
        /// retractions.
        /// </summary>
        public static DataTable PressRetraction_GetListByCriteria(
            DateTime dateFrom,
            DateTime dateTo,
            Guid pressAgentId,
            Guid storeId
            )
        {
            object[] parameterValues = {
                ConvertFromDate(dateFrom),
                ConvertFromDate(dateTo),
                ConvertFromGuid(pressAgentId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressRetraction_GetListByCriteria", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Inserts a retraction header with retail, commission and payment amounts passed
        /// unchanged, and returns the new id through a direct cast.
        /// </summary>
        public static Guid PressRetraction_Insert(
                    DbTransaction transaction,
                    Guid storeId,
                    Guid terminalId,
                    Guid shiftId,
                    Guid pressAgentId,
                    string documentNumber,
                    DateTime date,
                    decimal retailAmount,
                    decimal commissionAmount,
                    decimal paymentAmount,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(shiftId),
                ConvertFromGuid(pressAgentId),
                ConvertFromString(documentNumber),
                ConvertFromDate(date),
                retailAmount,
                commissionAmount,
                paymentAmount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    transaction, "sPressRetraction_Insert", parameterValues);
        }

        /// <summary>
        /// Rewrites a retraction header with twelve values, the id first, and returns the
        /// affected-row count.
        /// </summary>
        public static int PressRetraction_Update(
            DbTransaction transaction,
            Guid pressRetractionId,
            Guid storeId,
            Guid terminalId,
            Guid shiftId,
            Guid pressAgentId,
            string documentNumber,
            DateTime date,
            decimal retailAmount,
            decimal commissionAmount,
            decimal paymentAmount,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(shiftId),
                ConvertFromGuid(pressAgentId),
                ConvertFromString(documentNumber),
                ConvertFromDate(date),
                retailAmount,
                commissionAmount,
                paymentAmount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressRetraction_Update", parameterValues);
        }

        /// <summary>
        /// Deletes the header only; its lines are removed by
        /// PressRetractionItem_DeleteByPressRetraction.
        /// </summary>
        public static int PressRetraction_Delete(DbTransaction transaction, Guid pressRetractionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressRetraction_Delete", parameterValues);
        }

        #region PressRetractionItem procedures

        /// <summary>
        /// Adds one retraction line; distributionDate is not passed through ConvertFromDate, so it
        /// is sent as the date given and never turned into NULL.
        /// </summary>
        public static Guid PressRetractionItem_Insert(
                    DbTransaction transaction,
                    Guid pressRetractionId,
                    int ordinal,
                    Guid productId,
                    Guid productBarcodeId,
                    string productDescription,
                    string issueNumber,
                    DateTime distributionDate,
                    decimal distributionQuantity,
                    decimal salesQuantity,
                    decimal retractionQuantity,
                    decimal unitPrice,
                    decimal commissionPercent,
                    Guid userId)
        {
            // Thirteen values; the three quantities, the unit price and the commission percent go
            // through unchanged.
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId),
                ordinal,
                ConvertFromGuid(productId),
                ConvertFromGuid(productBarcodeId),
                productDescription,
                ConvertFromString(issueNumber),
                distributionDate,
                distributionQuantity,
                salesQuantity,
                retractionQuantity,
                unitPrice,
                commissionPercent,
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    transaction, "sPressRetractionItem_Insert", parameterValues);
        }

        /// <summary>
        /// Removes every line of one retraction inside the caller's transaction and returns the
        /// affected-row count.
        /// </summary>
        public static int PressRetractionItem_DeleteByPressRetraction(DbTransaction transaction, Guid pressRetractionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressRetractionItem_DeleteByPressRetraction", parameterValues);
        }

        /// <summary>
        /// All lines of one retraction as the first result table.
        /// </summary>
        public static DataTable PressRetractionItem_GetListByPressRetraction(Guid pressRetractionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressRetractionItem_GetListByPressRetraction", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion PressRetractionItem procedures

        #endregion PressRetraction procedures

        #region PressSubject

        /// <summary>
        /// The empty value array matches a procedure that takes no parameters.
        /// </summary>
        public static DataTable PressSubject_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressSubject_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Lists subjects for one press type; any nonzero pressType is sent as its byte value.
        /// </summary>
        public static DataTable PressSubject_GetListByPressType(byte pressType)
        {
            object[] parameterValues = {
                ConvertFromByte(pressType, 0)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressSubject_GetListByPressType", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Looks up a subject id by description; a null or empty description goes as NULL, and an
        /// unmatched one returns Guid.Empty.
        /// </summary>
        public static Guid PressSubject_GetIdByDescription(string description)
        {
            object[] parameterValues = {
                ConvertFromString(description)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sPressSubject_GetIdByDescription", parameterValues));
        }

        /// <summary>
        /// Inserts a subject and returns its id through a direct cast.
        /// </summary>
        public static Guid PressSubject_Insert(string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromString(description),
            ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    "sPressSubject_Insert", parameterValues);
        }

        /// <summary>
        /// Updates a subject's description and returns the affected-row count.
        /// </summary>
        public static int PressSubject_Update(Guid pressSubjectId, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressSubjectId),
                ConvertFromString(description),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    "sPressSubject_Update", parameterValues);
        }

        /// <summary>
        /// Runs inside the caller's transaction with no parameters and returns the count the
        /// procedure reports as affected.
        /// </summary>
        public static int PressSubject_DeleteUnusedAndNotApproved(DbTransaction transaction)
        {
            object[] parameterValues = {
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPressSubject_DeleteUnusedAndNotApproved", parameterValues);
        }

        #endregion PressSubject

        #region PressProductCategory

        /// <summary>
        /// All press product categories as the first result table.
        /// </summary>
        public static DataTable PressProductCategory_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressProductCategory_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion PressProductCategory

        #region PressProduct

        /// <summary>
        /// Press product detail for a store; a store id of Guid.Empty goes as NULL.
        /// </summary>
        public static DataRow PressProduct_GetDetails(Guid productId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressProduct_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// includeInactive goes as a bool; pressType 0 and an empty pressSubjectId or storeId reach
        /// the procedure as NULL.
        /// </summary>
        public static DataTable PressProduct_GetListBrief(
                                    byte pressType,
                                    Guid pressSubjectId,
                                    Guid storeId,
                                    Boolean includeInactive)
        {
            object[] parameterValues = {
                ConvertFromByte(pressType, 0),
                ConvertFromGuid(pressSubjectId),
                ConvertFromGuid(storeId),
                includeInactive
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressProduct_GetListBrief", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// term is sent without conversion; the other filters behave as in
        /// PressProduct_GetListBrief.
        /// </summary>
        public static DataTable PressProduct_SearchByTerm(
                    byte pressType,
                    Guid pressSubjectId,
                    string term,
                    Guid storeId,
                    bool includeInactive)
        {
            object[] parameterValues = {
                ConvertFromByte(pressType, 0),
                ConvertFromGuid(pressSubjectId),
                term,
                ConvertFromGuid(storeId),
                includeInactive
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressProduct_SearchByTerm", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// salePrice and pressCommissionPercent use -1 as the no-value marker, so -1 is stored as
        /// NULL while 0 is stored as 0. Returns the new product id through a direct cast.
        /// </summary>
        public static Guid PressProduct_Insert(
            DbTransaction transaction,
            Guid productCategoryId,
            string description,
            decimal salePrice,
            bool active,
            string notes,
            byte pressType,
            Guid pressSubjectId,
            decimal pressCommissionPercent,
            Guid storeId,
            Guid terminalId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productCategoryId),
                ConvertFromString(description),
                ConvertFromDecimal(salePrice, -1),
                active,
                ConvertFromString(notes),
                ConvertFromByte(pressType, 0),
                ConvertFromGuid(pressSubjectId),
                ConvertFromDecimal(pressCommissionPercent, -1),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                transaction, "sPressProduct_Insert", parameterValues);
        }

        /// <summary>
        /// Same conversions as PressProduct_Insert, keyed by productId and without a terminal id;
        /// the affected-row count is discarded.
        /// </summary>
        public static void PressProduct_Update(
            DbTransaction transaction,
            Guid productId,
            Guid productCategoryId,
            string description,
            decimal salePrice,
            bool active,
            string notes,
            byte pressType,
            Guid pressSubjectId,
            decimal pressCommissionPercent,
            Guid storeId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(productCategoryId),
                ConvertFromString(description),
                ConvertFromDecimal(salePrice, -1),
                active,
                ConvertFromString(notes),
                ConvertFromByte(pressType,0),
                ConvertFromGuid(pressSubjectId),
                ConvertFromDecimal(pressCommissionPercent, -1),
                ConvertFromGuid(storeId),
                ConvertFromGuid(userId)
            };
            _Database.ExecuteNonQuery(
                transaction, "sPressProduct_Update", parameterValues);
        }

        #endregion PressProduct

        #region PressSale

        /// <summary>
        /// Six filters; dates at DateTime.MinValue, pressType 0 and empty ids all reach the
        /// procedure as NULL.
        /// </summary>
        public static DataTable PressSale_GetListByCriteria(
            DateTime dateFrom,
            DateTime dateTo,
            byte pressType,
            Guid pressSubjectId,
            Guid pressProductId,
            Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromDate(dateFrom),
                ConvertFromDate(dateTo),
                ConvertFromByte(pressType,0),
                ConvertFromGuid(pressSubjectId),
                ConvertFromGuid(pressProductId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPressSale_GetListByCriteria", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion PressSale

        #region Sale procedures

        /// <summary>
        /// Returns the sale header row, or null when the id matches nothing.
        /// </summary>
        public static DataRow Sale_GetDetails(Guid saleId)
        {
            object[] parameterValues = {
                ConvertFromGuid(saleId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSale_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inserts a sale inside the caller's transaction and returns the first row the procedure
        /// selects, or null when it selects none; ExecuteDataSet is used so the caller gets a whole
        /// row back instead of one scalar.
        /// </summary>
        public static DataRow Sale_Insert(
            DbTransaction transaction,
            Guid saleId, 
            Guid docTypeId,
            Guid storeId, 
            Guid terminalId,
            Guid customerId, 
            DateTime issueDate, 
            string userNotes,
            string internalNotes,
            byte taxStampStatus,
            string taxStampValue,
            byte sentToTaxStampCount,
            byte sentToPrinterCount,
            decimal discountAmount,
            decimal netAmount,
            decimal vatAmount,
            decimal amount,
            Guid createdBy,
            DateTime createdOn,
            Guid modifiedBy,
            DateTime modifiedOn,
            Guid typeOfPayment)
        {
            // issueDate, createdOn and modifiedOn are sent unconverted, as are the byte counters
            // and typeOfPayment, so a Guid.Empty typeOfPayment is stored as that value rather than
            // as NULL. Twenty-one values in order.
            object[] parameterValues = {
                ConvertFromGuid(saleId),
                ConvertFromGuid(docTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(customerId),
                issueDate,
                ConvertFromString(userNotes),
                ConvertFromString(internalNotes),
                taxStampStatus,
                ConvertFromString(taxStampValue),
                sentToTaxStampCount,
                sentToPrinterCount,
                discountAmount,
                netAmount,
                vatAmount,
                amount,
                ConvertFromGuid(createdBy),
                createdOn,
                ConvertFromGuid(modifiedBy),
                modifiedOn,
                typeOfPayment
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                        transaction, "sSale_Insert", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Same twenty values as Sale_Insert minus typeOfPayment, sent to a different procedure;
        /// returns its first row or null.
        /// </summary>
        public static DataRow Sale_CashFlow_Insert(
            DbTransaction transaction,
            Guid saleId,
            Guid docTypeId,
            Guid storeId,
            Guid terminalId,
            Guid customerId,
            DateTime issueDate,
            string userNotes,
            string internalNotes,
            byte taxStampStatus,
            string taxStampValue,
            byte sentToTaxStampCount,
            byte sentToPrinterCount,
            decimal discountAmount,
            decimal netAmount,
            decimal vatAmount,
            decimal amount,
            Guid createdBy,
            DateTime createdOn,
            Guid modifiedBy,
            DateTime modifiedOn)
        {
            object[] parameterValues = {
                ConvertFromGuid(saleId),
                ConvertFromGuid(docTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(customerId),
                issueDate,
                ConvertFromString(userNotes),
                ConvertFromString(internalNotes),
                taxStampStatus,
                ConvertFromString(taxStampValue),
                sentToTaxStampCount,
                sentToPrinterCount,
                discountAmount,
                netAmount,
                vatAmount,
                amount,
                ConvertFromGuid(createdBy),
                createdOn,
                ConvertFromGuid(modifiedBy),
                modifiedOn
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                        transaction, "sSale_CashFlow_Insert", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #region SaleItem procedures

        /// <summary>
        /// Returns the sale's lines with an added computed MixedAmount column; for a row with
        /// NetAmount 8.50 and DiscountAmount 1.50 it reads 10.00, and it is DBNull when either
        /// source is DBNull.
        /// </summary>
        public static DataTable SaleItem_GetListBySale(Guid saleId)
        {
            object[] parameterValues = {
                ConvertFromGuid(saleId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sSaleItem_GetListBySale", parameterValues);

            // The DataTable evaluates the expression, so MixedAmount follows any later edit of
            // NetAmount or DiscountAmount; Add throws if the result already has a MixedAmount
            // column or lacks either source column.
            dataSet.Tables[0].Columns.Add("MixedAmount", typeof(decimal), "NetAmount + DiscountAmount");

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Inserts a sale line inside the caller's transaction and returns the first row the
        /// procedure selects, or null.
        /// </summary>
        public static DataRow SaleItem_WarehouseTransaction_Insert(
            DbTransaction transaction,
            Guid saleItemId,
            Guid saleId,
            Guid productId,
            Guid productBarCodeId,
            string productDescription,
            decimal vatPercent,
            decimal quantity,
            decimal salePrice,
            decimal discountAmount,
            decimal netAmount,
            decimal vatAmount,
            decimal amount,
            Guid createdBy,
            DateTime createdOn,
            Guid modifiedBy,
            DateTime modifiedOn
            )
        {
            // Sixteen values; the VAT percent, quantity, price and amounts go through unchanged,
            // and createdOn and modifiedOn are not converted.
            object[] parameterValues = {
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(productId),
                ConvertFromGuid(productBarCodeId),
                ConvertFromString(productDescription),
                vatPercent,
                quantity,
                salePrice,
                discountAmount,
                netAmount,
                vatAmount,
                amount,
                ConvertFromGuid(createdBy),
                createdOn,
                ConvertFromGuid(modifiedBy),
                modifiedOn
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                        transaction, "sSaleItem_WarehouseTransaction_Insert", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }

        }

        #endregion SaleItem procedures

        #region Integration with Billing Cards procedures

        /// <summary>
        /// Links a top-up transaction to a sale item outside any transaction and returns the
        /// affected-row count; a later overload does the same inside a DbTransaction.
        /// </summary>
        public static int TopupTransaction_UpdateSaleItemId(
                    Guid topupTransactionId,
                    Guid saleItemId,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(topupTransactionId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sTopupTransaction_UpdateSaleItemId", parameterValues);
        }
        /// <summary>
        /// Links a billing transaction to a sale item outside any transaction; the overload near
        /// the billing procedures takes a DbTransaction.
        /// </summary>
        public static int BillingTransaction_UpdateSaleItemId(
                    Guid billingTransactionId,
                    Guid saleItemId,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(billingTransactionId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sBillingTransaction_UpdateSaleItemId", parameterValues);
        }
        #endregion Integration with Billing Cards procedures

        #endregion Sale procedures

        #region Argos Integration

        /// <summary>
        /// Casts the scalar straight to int, so the procedure must return an int; a missing row or
        /// NULL result throws instead of yielding false.
        /// </summary>
        public static bool SchemaVersion_Exists(string version)
        {
            object[] parameterValues = {
                version
            };
            return (int)_Database.ExecuteScalar(
                    "sSchemaVersion_Exists", parameterValues) > 0;
        }

        /// <summary>
        /// Returns false when the scalar is NULL, missing or not a bool, because ConvertToBoolean
        /// falls back to its second argument.
        /// </summary>
        public static bool SchemaVersion_GetSyncUpdated(string version)
        {
            object[] parameterValues = {
                version
            };
            return ConvertToBoolean(_Database.ExecuteScalar(
                    "sSchemaVersion_GetSyncUpdated", parameterValues), false);
        }

        /// <summary>
        /// Marks the version as sync-updated; nothing is returned.
        /// </summary>
        public static void SchemaVersion_SetSyncUpdated(string version)
        {
            object[] parameterValues = {
                version
            };
            _Database.ExecuteNonQuery("sSchemaVersion_SetSyncUpdated", parameterValues);
        }

        #endregion Argos Integration

        #region SyncJob

        /// <summary>
        /// Creates a sync job and returns its id; a batchSize of int.MinValue is sent as NULL.
        /// </summary>
        public static Guid SyncJob_Insert(
            Guid storeId,
            Guid terminalId,
            Guid userId,
            string description,
            int batchSize
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId),
                ConvertFromString(description),
                ConvertFromInt(batchSize, int.MinValue)
            };

            return (Guid)_Database.ExecuteScalar(
                "sSyncJob_Insert", parameterValues);
        }

        /// <summary>
        /// An errorId of Guid.Empty is stored as NULL, so a job closed without an error carries no
        /// error id.
        /// </summary>
        public static void SyncJob_Update(
            Guid syncJobId,
            Guid errorId
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncJobId),
                ConvertFromGuid(errorId)
            };

            _Database.ExecuteNonQuery(
                "sSyncJob_Update", parameterValues);
        }

        /// <summary>
        /// Creates one step of a sync job for a scope and direction and returns the step id through
        /// a direct cast.
        /// </summary>
        public static Guid SyncJobStep_Insert(
            Guid syncJobId,
            string scopeName,
            string direction
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncJobId),
                ConvertFromString(scopeName),
                ConvertFromString(direction)
            };

            return (Guid)_Database.ExecuteScalar(
                "sSyncJobStep_Insert", parameterValues);
        }

        /// <summary>
        /// uploaded and downloaded map int.MinValue to NULL, so a real count of 0 is stored as 0.
        /// </summary>
        public static void SyncJobStep_Update(
            Guid syncJobStepId,
            Guid serverSessionId,
            int uploaded,
            int downloaded,           
            Guid errorId
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncJobStepId),
                ConvertFromGuid(serverSessionId),
                ConvertFromInt(uploaded, int.MinValue),
                ConvertFromInt(downloaded, int.MinValue),           
                ConvertFromGuid(errorId)
            };

            _Database.ExecuteNonQuery(
                "sSyncJobStep_Update", parameterValues);
        }

        #endregion SyncJob

        /// <summary>
        /// Reads Id, Code, Description and the audit columns from the table named by aTable. The
        /// name is wrapped in brackets with each closing bracket doubled: "Doy" gives FROM [Doy],
        /// "a]b" gives FROM [a]]b], and null is treated as an empty name.
        /// </summary>
        public static DataRow GeneralParameter_GetDetails(string aTable, Guid Id)
        {
            DbCommand dbCommand = _Database.GetSqlStringCommand(
                string.Format("SELECT Id,Code,Description,CreatedBy,CreatedOn,ModifiedBy,ModifiedOn FROM [{0}] where Id=@Id"
                    ,(aTable ?? string.Empty).Replace("]", "]]")));
            // The id travels as a parameter; Guid.Empty becomes NULL, and Id=NULL matches no row
            // under the default ANSI_NULLS setting, so the method then returns null.
            _Database.AddInParameter(dbCommand, "@Id", DbType.Guid, ConvertFromGuid(Id));
            DataSet dataSet = _Database.ExecuteDataSet(dbCommand);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the tax stamp status and value of one sale by plain SQL and returns the affected
        /// rows; a status of 0 is written as NULL through ConvertFromInt, and a null stamp value is
        /// written as an empty string.
        /// </summary>
        public static int Update_SaleTaxStamp(Guid id, string aTaxStamp, int aStatus)
        {
            DbCommand dbCommand = _Database.GetSqlStringCommand(
                "update Sale set TaxStampStatus=@TaxStampStatus, TaxStampValue=@TaxStampValue where Id=@Id");
            _Database.AddInParameter(dbCommand, "@TaxStampStatus", DbType.Int32, ConvertFromInt(aStatus, 0));
            _Database.AddInParameter(dbCommand, "@TaxStampValue", DbType.String, aTaxStamp ?? string.Empty);
            _Database.AddInParameter(dbCommand, "@Id", DbType.Guid, ConvertFromGuid(id));
            return _Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Returns Sale_Number for the sale, or 0 when no sale has that id; a NULL Sale_Number
        /// makes Convert.ToInt32 throw InvalidCastException.
        /// </summary>
        public static int GetDocument_Number(Guid Id)
        {
            int Result = 0;

            DbCommand dbCommand = _Database.GetSqlStringCommand(
                "SELECT Sale_Number FROM [dbo].[Sale] where Id=@Id");
            _Database.AddInParameter(dbCommand, "@Id", DbType.Guid, ConvertFromGuid(Id));
            DataSet dataSet = _Database.ExecuteDataSet(dbCommand);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row != null)
            {
                Result = Convert.ToInt32(row["Sale_Number"]);
            }
            return Result;

        }

        /// <summary>
        /// Returns the product's category id, or Guid.Empty when the product is missing or its
        /// category is NULL.
        /// </summary>
        public static Guid GetProductCategoryId(Guid ProductId)
        {
            Guid Result = Guid.Empty;

            DbCommand dbCommand = _Database.GetSqlStringCommand(
                "SELECT ProductCategory_Id FROM [dbo].[Product] where Id=@Id");
            _Database.AddInParameter(dbCommand, "@Id", DbType.Guid, ConvertFromGuid(ProductId));
            DataSet dataSet = _Database.ExecuteDataSet(dbCommand);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row != null)
            {
                Result = ConvertToGuid(row["ProductCategory_Id"]);
            }
            return Result;

        }

        //Store
        public static byte[] Store_GetRate()
        {
            // Reads the row for the configured store from IxveliaRetailSettings, not a passed-in
            // id.
            const string commandText = @"SELECT Rate FROM Store WHERE Id = @Store_Id";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            _Database.AddInParameter(dbCommand, "@Store_Id", DbType.Guid,
                IxveliaRetailSettings.StoreId);

            // IfNull maps both a missing row and a NULL Rate to null before the cast, so the
            // method returns null in either case; a value that is not a byte array would make the
            // cast throw.
            return (byte[])IfNull(_Database.ExecuteScalar(dbCommand), null);
        }

        /// <summary>
        /// Writes the rate of the configured store; a null array is refused up front, and nothing
        /// reports whether any row was updated.
        /// </summary>
        public static void Store_SetRate(byte[] rate)
        {
            if (rate == null)
                throw new ArgumentNullException("rate");

            const string commandText = @"UPDATE Store SET Rate = @Rate WHERE Id = @Store_Id";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            _Database.AddInParameter(dbCommand, "@Store_Id", DbType.Guid,
                IxveliaRetailSettings.StoreId);
            // Sent as DbType.Binary, so the array's bytes are stored exactly as given.
            _Database.AddInParameter(dbCommand, "@Rate", DbType.Binary,
                rate);

            _Database.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Checks a local username and password through the procedure; with a row it fills the ids,
        /// the serial number and Appendix2 from named columns and returns true, otherwise every out
        /// value is empty or null and it returns false.
        /// </summary>
        public static bool User_LoginLocal_Soft(string username, string password,
            out Guid userId, out Guid terminalId, out Guid storeId, out string dbSerialNumber, out byte[] appendix)
        {
            object[] parameterValues = {
                username,
                password
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sUser_LoginLocal_Soft", parameterValues);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null)
            {
                userId = Guid.Empty;
                terminalId = Guid.Empty;
                storeId = Guid.Empty;
                dbSerialNumber = null;
                appendix = null;
                return false;
            }

            // ConvertToGuid turns a NULL id column into Guid.Empty, so a true result can still
            // carry empty ids that callers must test.
            userId = ConvertToGuid(row["User_Id"]);
            terminalId = ConvertToGuid(row["Terminal_Id"]);
            storeId = ConvertToGuid(row["Store_Id"]);
            // ConvertToString returns null for a NULL serial, and ConvertToByteArray below returns
            // null for anything that is not a byte array.
            dbSerialNumber = ConvertToString(row["SerialNumber"], null);
            appendix = ConvertToByteArray(row["Appendix2"]);
            return true;
        }

        /// <summary>
        /// Overload that discards every out value and keeps only the match result.
        /// </summary>
        public static bool User_LoginLocal_Soft(string username, string password)
        {
            Guid userId, terminalId, storeId;
            string dbSerialNumber;
            byte[] appendix;
            return User_LoginLocal_Soft(username, password, out userId, out terminalId, out storeId, out dbSerialNumber, out appendix);
        }

        /// <summary>
        /// Like the soft login but also sends six serial number strings, each null or empty one as
        /// NULL, and reports whether the account still needs activation.
        /// </summary>
        public static bool User_LoginLocal_Hard_Five(string username, string password,
            string serialNumber0, string serialNumber1, string serialNumber2, string serialNumber3, string serialNumber4, string serialNumber5,
            out Guid userId, out Guid terminalId, out Guid storeId, out string dbSerialNumber, out bool activationNeeded, out byte[] appendix)
        {
            object[] parameterValues = {
                username,
                password,
                ConvertFromString(serialNumber0), 
                ConvertFromString(serialNumber1), 
                ConvertFromString(serialNumber2), 
                ConvertFromString(serialNumber3), 
                ConvertFromString(serialNumber4), 
                ConvertFromString(serialNumber5)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sUser_LoginLocal_Hard_Five", parameterValues);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null)
            {
                userId = Guid.Empty;
                terminalId = Guid.Empty;
                storeId = Guid.Empty;
                dbSerialNumber = null;
                activationNeeded = false;
                appendix = null;
                return false;
            }

            userId = ConvertToGuid(row["User_Id"]);
            terminalId = ConvertToGuid(row["Terminal_Id"]);
            storeId = ConvertToGuid(row["Store_Id"]);
            dbSerialNumber = ConvertToString(row["SerialNumber"], null);
            // Derived rather than read: true exactly when Terminal_Id came back NULL or not as a
            // Guid, for example a matched user with no terminal assigned yet.
            activationNeeded = (terminalId == Guid.Empty);
            appendix = ConvertToByteArray(row["Appendix2"]);
            return true;
        }

        /// <summary>
        /// Looks up the same fields by serial number alone, with no username or password.
        /// </summary>
        public static bool User_LoginLocal_Force(string serialNumber,
            out Guid userId, out Guid terminalId, out Guid storeId, out string dbSerialNumber, out byte[] appendix)
        {
            object[] parameterValues = {
                serialNumber
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sUser_LoginLocal_Force", parameterValues);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null)
            {
                userId = Guid.Empty;
                terminalId = Guid.Empty;
                storeId = Guid.Empty;
                dbSerialNumber = null;
                appendix = null;
                return false;
            }

            userId = ConvertToGuid(row["User_Id"]);
            terminalId = ConvertToGuid(row["Terminal_Id"]);
            storeId = ConvertToGuid(row["Store_Id"]);
            dbSerialNumber = ConvertToString(row["SerialNumber"], null);
            appendix = ConvertToByteArray(row["Appendix2"]);
            return true;
        }

        /// <summary>
        /// Database date from the procedure; a missing result gives DateTime.MinValue because
        /// Convert.ToDateTime(null) returns that, while a NULL cell makes it throw.
        /// </summary>
        public static DateTime System_GetDate()
        {
            object[] parameterValues = {
            };
            return Convert.ToDateTime(
                _Database.ExecuteScalar(
                    "sSystem_GetDate", parameterValues));
        }

        #region EasyMenu procedures

        /// <summary>
        /// Menu entries of one page for the store and terminal; page goes as a plain int.
        /// </summary>
        public static DataTable EasyMenu_GetListByPage(Guid storeId, Guid terminalId, int page)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                page
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sEasyMenu_GetListByPage", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// One menu cell addressed by page number and ordinal, or null when that slot is empty.
        /// </summary>
        public static DataRow EasyMenu_GetDetailsByPageAndOrdinal(Guid storeId, Guid terminalId, int pageNumber, int ordinal)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                pageNumber,
                ordinal
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sEasyMenu_GetDetailsByPageAndOrdinal", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the menu entry's first row, or null when the id matches nothing.
        /// </summary>
        public static DataRow EasyMenu_GetDetails(Guid easyMenuId)
        {
            object[] parameterValues = {
                ConvertFromGuid(easyMenuId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sEasyMenu_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True when the procedure's count is positive; a missing result converts to 0 and gives
        /// false.
        /// </summary>
        public static bool EasyMenu_Exists(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sEasyMenu_Exists", parameterValues));

            return count > 0;
        }

        /// <summary>
        /// Convert.ToInt32 turns a missing result into 0 products.
        /// </summary>
        public static int EasyMenu_GetProductsCount(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            return Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sEasyMenu_GetProductsCount", parameterValues));
        }

        /// <summary>
        /// True when EasyMenu_GetProductsCount is above 0, so each call costs one round trip to the
        /// database.
        /// </summary>
        public static bool EasyMenu_HasProducts(Guid id)
        {
            return EasyMenu_GetProductsCount(id) > 0;
        }

        /// <summary>
        /// description is sent without conversion; the returned id needs a Guid result or the cast
        /// throws.
        /// </summary>
        public static Guid EasyMenu_Insert(Guid storeId, Guid terminalId, int page, int ordinal, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                page,
                ordinal,
                description,
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                "sEasyMenu_Insert", parameterValues);
        }

        /// <summary>
        /// Changes the description of an entry and returns the affected-row count; description is
        /// not converted, so an empty one stays empty.
        /// </summary>
        public static int EasyMenu_Update(Guid id, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(id),
                description,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sEasyMenu_Update", parameterValues);
        }

        /// <summary>
        /// Deletes a menu entry after setting the 300 timeout value; EasyProduct_DeleteByParentId
        /// exists separately for clearing its products.
        /// </summary>
        public static int EasyMenu_Delete(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                "sEasyMenu_Delete", parameterValues);
        }

        #endregion EasyMenu procedures

        #region EasyProduct procedures

        /// <summary>
        /// All products under one menu entry as the first result table.
        /// </summary>
        public static DataTable EasyProduct_GetList(Guid easyMenuId)
        {
            object[] parameterValues = {
                ConvertFromGuid(easyMenuId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sEasyProduct_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// True when the procedure's count is positive; a missing result counts as 0.
        /// </summary>
        public static bool EasyProduct_Exists(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sEasyProduct_Exists", parameterValues));

            return count > 0;
        }

        /// <summary>
        /// Finds the product sitting at an ordinal inside a menu entry; Guid.Empty when that slot
        /// is free.
        /// </summary>
        public static Guid EasyProduct_GetIdByParentIdAndOrdinal(Guid easyMenuId, int ordinal)
        {
            object[] parameterValues = {
                ConvertFromGuid(easyMenuId),
                ordinal
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sEasyProduct_GetIdByParentIdAndOrdinal", parameterValues));
        }

        /// <summary>
        /// An empty menu id becomes NULL; description goes unconverted; the new id comes back
        /// through a direct cast.
        /// </summary>
        public static Guid EasyProduct_Insert(Guid easyMenyId, Guid productId, int ordinal, Guid barcodeId, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(easyMenyId),
                ConvertFromGuid(productId),
                ordinal,
                ConvertFromGuid(barcodeId),
                description,
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                "sEasyProduct_Insert", parameterValues);
        }

        /// <summary>
        /// Replaces the product and barcode of an entry; either id equal to Guid.Empty is sent as
        /// NULL.
        /// </summary>
        public static int EasyProduct_Update(Guid id, Guid productId, Guid barcodeId, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(id),
                ConvertFromGuid(productId),
                ConvertFromGuid(barcodeId),
                description,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sEasyProduct_Update", parameterValues);
        }

        /// <summary>
        /// Sends only the id, the description and the user, so no product or barcode value reaches
        /// the procedure.
        /// </summary>
        public static int EasyProduct_UpdateDescription(Guid id, string description, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(id),
                description,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sEasyProduct_UpdateDescription", parameterValues);
        }

        /// <summary>
        /// Deletes one menu product after setting the 300 timeout value and returns the
        /// affected-row count.
        /// </summary>
        public static int EasyProduct_Delete(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                "sEasyProduct_Delete", parameterValues);
        }

        /// <summary>
        /// Deletes every product under a menu entry after setting the 300 timeout value.
        /// </summary>
        public static int EasyProduct_DeleteByParentId(Guid easyMenuId)
        {
            object[] parameterValues = {
                ConvertFromGuid(easyMenuId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                "sEasyProduct_DeleteByParentId", parameterValues);
        }

        #endregion EasyProduct procedures

        #region Product procedures

        /// <summary>
        /// Adds VatCategory_Ratio = VatCategory_Percent / 100 before checking for rows, so the
        /// column exists even on an empty result; a decimal percent of 24.00 yields 0.24.
        /// </summary>
        public static DataRow Product_GetDetails(Guid productId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProduct_GetDetails", parameterValues);

            dataSet.Tables[0].Columns.Add("VatCategory_Ratio", typeof(decimal), "VatCategory_Percent / 100");

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Financial details of a product in a store; returns the first row or null.
        /// </summary>
        public static DataRow Product_GetDetails_Financial(Guid productId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProduct_GetDetails_Financial", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the full product details with a store id of Guid.Empty, which is sent as NULL, and
        /// returns Topup_Id, or 0 when the product is missing or the column is NULL.
        /// </summary>
        public static int Product_GetTopUpId(Guid productId)
        {
            DataRow row = Product_GetDetails(productId, Guid.Empty);
            if (row == null || row.IsNull("Topup_Id"))
            {
                return 0;
            }
            return Convert.ToInt32(row["Topup_Id"]);
        }

        /// <summary>
        /// barcode goes unconverted; Guid.Empty when no product matches.
        /// </summary>
        public static Guid Product_GetIdByActiveBarcode(string barcode)
        {
            object[] parameterValues = {
                barcode
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                "sProduct_GetIdByActiveBarcode", parameterValues));
        }

        /// <summary>
        /// Adds the same VatCategory_Ratio computed column as Product_GetDetails to every returned
        /// row.
        /// </summary>
        public static DataTable Product_SearchByTerm(
            Guid categoryId,
            string term,
            Guid storeId,
            bool includeInactive)
        {
            object[] parameterValues = {
                ConvertFromGuid(categoryId),
                term,
                ConvertFromGuid(storeId),
                includeInactive
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProduct_SearchByTerm", parameterValues);

            dataSet.Tables[0].Columns.Add("VatCategory_Ratio", typeof(decimal), "VatCategory_Percent / 100");

            return dataSet.Tables[0];
        }

        #region ProductCategory procedures

        /// <summary>
        /// All product categories as the first result table.
        /// </summary>
        public static DataTable ProductCategory_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProductCategory_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns the category's first row, or null when the id matches nothing.
        /// </summary>
        public static DataRow ProductCategory_GetDetails(Guid productCategoryId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productCategoryId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProductCategory_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion ProductCategory procedures

        #region ProductSearch procedures

        /// <summary>
        /// Up to maxItems recently searched products for the user, store and terminal.
        /// </summary>
        public static DataTable Product_GetList_MostRecentSearch(Guid userId, Guid storeId, Guid terminalId, int maxItems)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId),
                ConvertFromGuid(storeId),ConvertFromGuid(terminalId), 
                maxItems
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProduct_GetList_MostRecentSearch", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// The sixth value, DBNull.Value, fills a procedure parameter for which the method has no
        /// argument.
        /// </summary>
        public static Guid ProductSearch_Insert(Guid storeId, Guid terminalId, Guid userId,
            Guid productId, DateTime searchStartDate)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(userId), ConvertFromGuid(productId), searchStartDate, DBNull.Value
                                       };
            return (Guid)_Database.ExecuteScalar(
                "sProductSearch_Insert", parameterValues);
        }

        #endregion ProductSearch procedures

        /// <summary>
        /// Runs the price update for a whole purchase inside the caller's transaction and returns
        /// the affected-row count.
        /// </summary>
        public static int ProductPrice_UpdateByPurchase(DbTransaction transaction, Guid purchaseId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sProductPrice_UpdateByPurchase", parameterValues);
        }

        /// <summary>
        /// Same as the purchase variant but driven by a press distribution.
        /// </summary>
        public static int ProductPrice_UpdateByPressDistribution(DbTransaction transaction, Guid pressDistributionId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sProductPrice_UpdateByPressDistribution", parameterValues);
        }

        #endregion Product procedures

        #region  CashFlowReason procedures

        /// <summary>
        /// All cash flow reasons as the first result table.
        /// </summary>
        public static DataTable CashFlowReason_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashFlowReason_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Looks up a reason by its enum byte; returns the first row or null.
        /// </summary>
        public static DataRow CashFlowReason_GetDetailsByEnum(byte enumValue)
        {
            object[] parameterValues = {
                enumValue
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashFlowReason_GetDetailsByEnum", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion CashFlowReason procedures

        #region CashFlow procedures

        /// <summary>
        /// Returns the cash flow row, or null when the id matches nothing.
        /// </summary>
        public static DataRow CashFlow_GetDetails(Guid cashFlowId)
        {
            object[] parameterValues = {
                ConvertFromGuid(cashFlowId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashFlow_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Inserts a cash movement; tranSign here is an int where the supplier and customer inserts
        /// use short, and the method also accepts a null transaction.
        /// </summary>
        public static Guid CashFlow_Insert(
                    DbTransaction transaction, 
                    Guid cashFlowReasonId,
                    Guid storeId, 
                    Guid terminalId,
                    Guid saleId,
                    Guid purchaseId,
                    DateTime tranDate,
                    int tranSign,
                    decimal amount,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(cashFlowReasonId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(purchaseId),
                ConvertFromDate(tranDate),
                tranSign,
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            // Chooses the overload by whether a transaction exists, so a caller may pass null for
            // a standalone insert that runs on its own connection.
            if (transaction != null)
            {
                return (Guid)_Database.ExecuteScalar(transaction, "sCashFlow_Insert", parameterValues);
            }
            else
            {
                return (Guid)_Database.ExecuteScalar("sCashFlow_Insert", parameterValues);
            }
        }

        /// <summary>
        /// The reason is chosen by a byte enum instead of an id, and no sign is sent; a null
        /// transaction is accepted as in CashFlow_Insert.
        /// </summary>
        public static Guid CashFlow_InsertByEnum(
                    DbTransaction transaction,
                    byte cashFlowReasonEnum,
                    Guid storeId,
                    Guid terminalId,
                    Guid saleId,
                    Guid purchaseId,
                    DateTime tranDate,
                    decimal amount,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                cashFlowReasonEnum,
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(purchaseId),
                ConvertFromDate(tranDate),
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return (Guid)_Database.ExecuteScalar(transaction, "sCashFlow_InsertByEnum", parameterValues);
            }
            else
            {
                return (Guid)_Database.ExecuteScalar("sCashFlow_InsertByEnum", parameterValues);
            }
        }

        /// <summary>
        /// Passes the transaction straight through after setting the 300 timeout value and returns
        /// the affected-row count.
        /// </summary>
        public static int CashFlow_Delete(DbTransaction transaction, Guid cashFlowId)
        {
            object[] parameterValues = {
                ConvertFromGuid(cashFlowId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                transaction, "sCashFlow_Delete", parameterValues);
        }

        #endregion CashFlow procedures

        #region Shift procedures

        /// <summary>
        /// Opens a shift with an opening amount and returns its id through a direct cast.
        /// </summary>
        public static Guid Shift_Open(Guid storeId, Guid terminalId, decimal amount, string notes, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                "sShift_Open", parameterValues);
        }

        /// <summary>
        /// Closes the shift with a closing amount; ExecuteScalar is called and its result dropped.
        /// </summary>
        public static void Shift_Close(Guid shiftId, decimal amount, string notes, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(shiftId),
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            _Database.ExecuteScalar(
                "sShift_Close", parameterValues);
        }

        /// <summary>
        /// The open shift's id for the terminal, or Guid.Empty when the procedure returns none.
        /// </summary>
        public static Guid Shift_GetCurrent(Guid storeId, Guid terminalId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId)
            };
            return ConvertToGuid(
                _Database.ExecuteScalar(
                    "sShift_GetCurrent", parameterValues));
        }

        /// <summary>
        /// Returns the shift's stored row, or null.
        /// </summary>
        public static DataRow Shift_GetDetails(Guid shiftId)
        {
            object[] parameterValues = {
                ConvertFromGuid(shiftId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sShift_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the row the calculated-details procedure yields for the shift, or null.
        /// </summary>
        public static DataRow Shift_GetDetailsCalculated(Guid shiftId)
        {
            object[] parameterValues = {
                ConvertFromGuid(shiftId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sShift_GetDetailsCalculated", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Convert.ToDecimal(null) gives 0, so no result reads as 0; a NULL cell makes the
        /// conversion throw instead.
        /// </summary>
        public static decimal Shift_GetLastClosingAmount()
        {
            object[] parameterValues = {
            };
            return Convert.ToDecimal(
                _Database.ExecuteScalar(
                    "sShift_GetLastClosingAmount", parameterValues));
        }

        #endregion Shift procedures

        #region Error procedures

        /// <summary>
        /// Logs an exception together with up to three nested inner exceptions as separate type and
        /// message pairs; the strings go unconverted and the four ids through ConvertFromGuid.
        /// </summary>
        public static Guid Error_Insert(
            string appName,
            string assemblyName,
            string className,
            string methodName,
            string exceptionType,
            string exceptionMessage,
            string innerExceptionType,
            string innerExceptionMessage,
            string innerInnerExceptionType,
            string innerInnerExceptionMessage,
            string innerInnerInnerExceptionType,
            string innerInnerInnerExceptionMessage,
            string stackTrace,
            Guid storeId,
            Guid terminalId,
            Guid shiftId,
            Guid userId)
        {
            object[] parameterValues = {
                appName,
                assemblyName,
                className,
                methodName,
                exceptionType,
                exceptionMessage,
                innerExceptionType,
                innerExceptionMessage,
                innerInnerExceptionType,
                innerInnerExceptionMessage,
                innerInnerInnerExceptionType,
                innerInnerInnerExceptionMessage,
                stackTrace,
                ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(shiftId), ConvertFromGuid(userId)
            };
            // 5 rather than 300 is written to NextStoredProcTimeout on the shared handle just
            // before this insert.
            _Database.NextStoredProcTimeout = 5;
            return (Guid)_Database.ExecuteScalar(
                "sError_Insert", parameterValues);
        }

        #endregion Error procedures

        #region Log Procedures
        /// <summary>
        /// Writes a sync log line; an exceptionId of Guid.Empty becomes NULL for lines that carry
        /// no error.
        /// </summary>
        public static Guid SyncLog_Insert(
            string appName,
            string assemblyName,
            string className,
            string methodName,
            Guid storeId,
            Guid terminalId,
            Guid shiftId,
            Guid userId,
            string userName,
            Guid exceptionId,
            string schemaVersion,
            string SyncScope,
            string Message)
        {
            object[] parameterValues = {
                appName,
                assemblyName,
                className,
                methodName,
                ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(shiftId), 
                ConvertFromGuid(userId), 
                userName, 
                ConvertFromGuid(exceptionId), 
                schemaVersion, SyncScope, Message
            };
            return (Guid)_Database.ExecuteScalar(
                "sSyncLog_Insert", parameterValues);
        }

        /// <summary>
        /// Records a login attempt; type and resultCode are bytes passed unchanged.
        /// </summary>
        public static Guid UserLogin_Insert(string appName,
            Guid userId, Guid storeId, Guid terminalId, Guid shiftId,
            byte type, byte resultCode)
        {
            object[] parameterValues = {
                appName,
                ConvertFromGuid(userId), ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(shiftId),
                type,
                resultCode
            };
            return (Guid)_Database.ExecuteScalar(
                "sUserLogin_Insert", parameterValues);
        }

        #endregion  Log Procedures

        #region MeasUnit

        /// <summary>
        /// All measurement units as the first result table.
        /// </summary>
        public static DataTable MeasUnit_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sMeasUnit_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion MeasUnit

        #region VatCategory

        /// <summary>
        /// Adds RatioMax and RatioMin as PercentMax / 100 and PercentMin / 100; decimal percents
        /// 24.00 and 13.00 give 0.24 and 0.13.
        /// </summary>
        public static DataTable VatCategory_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sVatCategory_GetList", parameterValues);

            dataSet.Tables[0].Columns.Add("RatioMax", typeof(decimal), "PercentMax / 100");
            dataSet.Tables[0].Columns.Add("RatioMin", typeof(decimal), "PercentMin / 100");

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Adds VatRatio = VatPercent / 100 to each category row of the store.
        /// </summary>
        public static DataTable VatCategory_GetListByStore(Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sVatCategory_GetListByStore", parameterValues);

            dataSet.Tables[0].Columns.Add("VatRatio", typeof(decimal), "VatPercent / 100");

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Same computed VatRatio column, with the categories chosen by VAT state id.
        /// </summary>
        public static DataTable VatCategory_GetListByVatState(Guid vatStateId)
        {
            object[] parameterValues = {
                ConvertFromGuid(vatStateId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sVatCategory_GetListByVatState", parameterValues);

            dataSet.Tables[0].Columns.Add("VatRatio", typeof(decimal), "VatPercent / 100");

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Same computed VatRatio column, with the categories chosen by a VAT state enum byte.
        /// </summary>
        public static DataTable VatCategory_GetListByEnum(byte vatStateEnum)
        {
            object[] parameterValues = {
                vatStateEnum
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sVatCategory_GetListByEnum", parameterValues);

            dataSet.Tables[0].Columns.Add("VatRatio", typeof(decimal), "VatPercent / 100");

            return dataSet.Tables[0];
        }

        #endregion VatCategory

        #region VatState

        /// <summary>
        /// All VAT states as the first result table.
        /// </summary>
        public static DataTable VatState_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sVatState_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion VatState

        /// <summary>
        /// Inserts a product with -1 as the no-price marker for both purchase and sale price;
        /// isTopup and topupId go unchanged and description unconverted. Fourteen values; the new
        /// id comes back through a direct cast.
        /// </summary>
        public static Guid Product_Insert(
            DbTransaction transaction,
            Guid measUnitId,
            Guid vatCategoryId,
            Guid productCategoryId,
            string code,
            string description,
            decimal purchasePrice,
            decimal salePrice,
            bool active,
            string notes,
            bool isTopup,
            int topupId,
            Guid storeId,
            Guid terminalId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(measUnitId),
                ConvertFromGuid(vatCategoryId),
                ConvertFromGuid(productCategoryId),
                ConvertFromString(code),
                description,
                ConvertFromDecimal(purchasePrice, -1),
                ConvertFromDecimal(salePrice, -1),
                active,
                ConvertFromString(notes),
                isTopup,
                topupId,
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                        transaction, "sProduct_Insert", parameterValues);
        }

        /// <summary>
        /// Same fourteen values as Product_Insert followed by pressType and ArgosPress_Id, sixteen
        /// in all, sent to a different procedure.
        /// </summary>
        public static Guid Product_InsertForArgos(
            DbTransaction transaction,
            Guid measUnitId,
            Guid vatCategoryId,
            Guid productCategoryId,
            string code,
            string description,
            decimal purchasePrice,
            decimal salePrice,
            bool active,
            string notes,
            bool isTopup,
            int topupId,
            Guid storeId,
            Guid terminalId,
            Guid userId,
            int pressType,
            int ArgosPress_Id)
        {
            object[] parameterValues = {
                ConvertFromGuid(measUnitId),
                ConvertFromGuid(vatCategoryId),
                ConvertFromGuid(productCategoryId),
                ConvertFromString(code),
                description,
                ConvertFromDecimal(purchasePrice, -1),
                ConvertFromDecimal(salePrice, -1),
                active,
                ConvertFromString(notes),
                isTopup,
                topupId,
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId),
                pressType,
                ArgosPress_Id
            };
            return (Guid)_Database.ExecuteScalar(
                        transaction, "sProduct_InsertArgos", parameterValues);
        }

        /// <summary>
        /// Writes a warehouse movement inside the caller's transaction; a quantity of -1 is sent as
        /// NULL, any other quantity as given, and tranSign as a plain int.
        /// </summary>
        public static void PressToWareHouse(
            DbTransaction transaction,
            Guid storeId,
            Guid prodId,
            Guid distId,
            decimal quantity,
            Guid createBy,
            Guid transId,
            Guid termId,
            int tranSign)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId),
                ConvertFromGuid(prodId),
                ConvertFromGuid(distId),
                ConvertFromDecimal(quantity, -1),
                ConvertFromGuid(createBy),
                ConvertFromGuid(transId),
                ConvertFromGuid(termId),
                tranSign
            };
            
            _Database.ExecuteScalar(
                      transaction, "sWarehouse_InsertTransactionArgos", parameterValues);
        }

        /// <summary>
        /// Three plain ints run inside the caller's transaction; the scalar result is discarded.
        /// </summary>
        public static void ArgosToAnaliticSale(
            DbTransaction transaction,
            int editionId,
            int qty,
            int Sign)
        {
            object[] parameterValues ={
                editionId,
                qty,
                Sign

            };

            _Database.ExecuteScalar(
                      transaction, "sArgos_InsertArgosAnalyticSale", parameterValues);
        }

        /// <summary>
        /// Sends a quantity and a product id inside the caller's transaction; nothing is returned.
        /// </summary>
        public static void ArgosUpdateQty(
            DbTransaction transaction,
            int qty,
            Guid prodId)
        {
            object[] parameterValues ={
                qty,
                ConvertFromGuid(prodId)
               };

            _Database.ExecuteScalar(transaction, "sArgos_UpdateArgosPressQty", parameterValues);
        }

        /// <summary>
        /// Accepts a null transaction; Convert.ToInt32 maps a missing result to 0.
        /// </summary>
        public static int get_TopUp_Id(
            DbTransaction transaction,
            Guid prodId)
        {
            object[] parameterValues = {
                ConvertFromGuid(prodId)
                
                
            };
            
            if (transaction != null)
                return Convert.ToInt32(_Database.ExecuteScalar(transaction, "sGet_TopUp_Id", parameterValues));
            else
                return Convert.ToInt32(_Database.ExecuteScalar("sGet_TopUp_Id", parameterValues));
        
        }

        /// <summary>
        /// Twelve values with -1 prices sent as NULL; the affected-row count is discarded.
        /// </summary>
        public static void Product_Update(
            DbTransaction transaction,
            Guid productId,
            Guid measUnitId,
            Guid vatCategoryId,
            Guid productCategoryId,
            string code,
            string description,
            decimal purchasePrice,
            decimal salePrice,
            bool active,
            string notes,
            Guid storeId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(measUnitId),
                ConvertFromGuid(vatCategoryId),
                ConvertFromGuid(productCategoryId),
                ConvertFromString(code),
                description,
                ConvertFromDecimal(purchasePrice, -1),
                ConvertFromDecimal(salePrice, -1),
                active,
                ConvertFromString(notes),
                ConvertFromGuid(storeId),
                ConvertFromGuid(userId)
            };
            _Database.ExecuteNonQuery(
                        transaction, "sProduct_Update", parameterValues);
        }

        /// <summary>
        /// Sends only the unit, VAT category and category ids with the user, each Guid.Empty as
        /// NULL.
        /// </summary>
        public static void Product_Update_Mass(
            DbTransaction transaction,
            Guid productId,
            Guid measUnitId,
            Guid vatCategoryId,
            Guid productCategoryId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromGuid(measUnitId),
                ConvertFromGuid(vatCategoryId),
                ConvertFromGuid(productCategoryId),
                ConvertFromGuid(userId)
            };
            _Database.ExecuteNonQuery(
                        transaction, "sProduct_Update_Mass", parameterValues);
        }

        /// <summary>
        /// Runs outside any transaction; a salePrice of -1 is sent as NULL.
        /// </summary>
        public static void Product_UpdatePrice(
            Guid productId,
            decimal salePrice,
            Guid storeId,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromDecimal(salePrice, -1),
                ConvertFromGuid(storeId),
                ConvertFromGuid(userId)
            };
            _Database.ExecuteNonQuery(
                        "sProduct_UpdatePrice", parameterValues);
        }

        /// <summary>
        /// Sets the 300 timeout value, then picks the overload with or without the transaction, so
        /// null is accepted.
        /// </summary>
        public static void Product_Delete(DbTransaction transaction, Guid productId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId)
            };

            _Database.NextStoredProcTimeout = 300;
            if (transaction != null)
            {
                _Database.ExecuteNonQuery(
                    transaction, "sProduct_Delete", parameterValues);
            }
            else
            {
                _Database.ExecuteNonQuery(
                    "sProduct_Delete", parameterValues);
            }
        }

        /// <summary>
        /// Deletable when the procedure's count is 0; a missing result also counts as 0.
        /// </summary>
        public static bool Product_IsDeletable(Guid productId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sProduct_IsDeletable", parameterValues));

            return count == 0;
        }

        #region ProductBarcode

        /// <summary>
        /// First row for the barcode string, or null.
        /// </summary>
        public static DataRow ProductBarcode_GetDetailsByBarcode(string barcode)
        {
            object[] parameterValues = {
                barcode
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProductBarcode_GetDetailsByBarcode", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// First row the active-barcode procedure returns for the string, or null.
        /// </summary>
        public static DataRow ProductBarcode_GetDetailsByActiveBarcode(string barcode)
        {
            object[] parameterValues = {
                barcode
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProductBarcode_GetDetailsByActiveBarcode", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Barcodes the procedure lists for one product as the first result table.
        /// </summary>
        public static DataTable ProductBarcode_GetListActiveByProductId(Guid productId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sProductBarcode_GetListActiveByProductId", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Accepts a null transaction; returns the new barcode id through a direct cast.
        /// </summary>
        public static Guid ProductBarcode_Insert(DbTransaction transaction, Guid productId, string barcode, decimal quantity, bool active, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromString(barcode),
                quantity,
                active,
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return (Guid)_Database.ExecuteScalar(transaction, "sProductBarcode_Insert", parameterValues);
            }
            else
            {
                return (Guid)_Database.ExecuteScalar("sProductBarcode_Insert", parameterValues);
            }
        }

        /// <summary>
        /// Keyed by productId and barcode text rather than a barcode id; accepts a null transaction
        /// and returns nothing.
        /// </summary>
        public static void ProductBarcode_Update(DbTransaction transaction, Guid productId, string barcode, decimal quantity, bool active, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId),
                ConvertFromString(barcode),
                quantity,
                active,
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                _Database.ExecuteNonQuery(
                    transaction, "sProductBarcode_Update", parameterValues);
            }
            else
            {
                _Database.ExecuteNonQuery(
                    "sProductBarcode_Update", parameterValues);
            }
        }

        #endregion ProductBarcode

        #region TerminalUser procedures

        /// <summary>
        /// Per-user settings row for the terminal and user, or null.
        /// </summary>
        public static DataRow TerminalUser_GetDetails(Guid terminalId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sTerminalUser_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Nineteen values in order; the skin, view and Argos strings go through ConvertFromString
        /// and the counts and flags go unchanged.
        /// </summary>
        public static int TerminalUser_UpdateSettings(
            Guid terminalId,
            Guid userId,
            string lookAndFeelSkinName,
            string navBarViewName,
            int saleCartsCount,
            bool salesGridShowStock,
            bool groupSimilarProductsInSalesGrid,
            bool purchasesGridShowStock,
            bool showCardsTab,
            bool showBillingTab,
            bool showAcsTab,
            bool rememberWindowsState,
            bool modalWindowsMinimize,
            bool modalWindowsMaximize,
            bool showEasyMenuSalesTab,
            bool ArgosControlEnabled,
            string ArgosControlUsername,
            string ArgosControlPassword,
            int ArgosAutoUpdates
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId),
                ConvertFromString(lookAndFeelSkinName),
                ConvertFromString(navBarViewName),
                saleCartsCount,
                salesGridShowStock,
                groupSimilarProductsInSalesGrid,
                purchasesGridShowStock,
                showCardsTab,
                showBillingTab,
                showAcsTab,
                rememberWindowsState,
                modalWindowsMinimize,
                modalWindowsMaximize,
                showEasyMenuSalesTab,
                ArgosControlEnabled,
                ConvertFromString(ArgosControlUsername),
                ConvertFromString(ArgosControlPassword),
                ArgosAutoUpdates
            };
            return _Database.ExecuteNonQuery(
                "sTerminalUser_UpdateSettings", parameterValues);
        }

        #endregion TerminalUser procedures

        #region Terminal procedures

        /// <summary>
        /// True when Terminal_GetCount is above 0.
        /// </summary>
        public static bool Terminal_Exists()
        {
            return Terminal_GetCount() > 0;
        }

        /// <summary>
        /// Convert.ToInt32(null) gives 0, so a missing result reads as no terminals.
        /// </summary>
        public static int Terminal_GetCount()
        {
            object[] parameterValues = {
            };
            return Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sTerminal_Count", parameterValues));
        }

        /// <summary>
        /// Returns the terminal's row, or null.
        /// </summary>
        public static DataRow Terminal_GetDetails(Guid terminalId)
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sTerminal_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sends store, terminal, user, tax office and location values to one procedure from
        /// sixty-four arguments and returns the affected-row count. Strings and the scanner prefix
        /// and suffix chars go unconverted here, unlike Terminal_UpdateSettings, so '\0' is not
        /// turned into NULL.
        /// </summary>
        public static int StoreTerminal_Creation(

            Guid Store_Id,
            string Store_Address1,
            string Store_Address2,
            string Store_AFM,
            string Store_Code,
            string Store_Group_Code,
            string Store_Group_Descr,
            string Store_Type_Code,
            string Store_Type_Descr,
            string Store_Description,
            string Store_Email1,
            string Store_Email2,
            Guid StoreGroup_Id,
            Guid StoreType_Id,
            string Store_Telephone1,
            string Store_Telephone2,
            Guid Store_VatState_Id,
            byte[] Store_Rate,
            Guid Terminal_Id,
            string TerminalType,
            string TerminalModel,
            char BarcodeScanner_Prefix,
            bool BarcodeScanner_SendsPrefixSuffix,
            char BarcodeScanner_Suffix,
            bool BarcodeScannerSupported,
            bool BillingScannerSupported,
            int BarcodeScanner_Timeout,
            string FiscalBaudRate,
            string FiscalComPor,
            string FiscalModel,
            string FiscalOperator,
            string FiscalPassword,
            string fiscalPath,
            string fiscalPrinter,
            string FiscalType,
            string SerialNumber,
            byte[] appendix,
            Guid Usr_Id,
            string Username,
            string UserPassword,
            string Local_Username,
            string Local_Password,
            string FirstName,
            string LastName,
            int AdminUser,
            string User_Level,
            string TopupPrinter,
            string Store_PostalCode,
            Guid Doy_Id,
            string Doy_Code,
            string Doy_Descr,
            Guid County_Id,
            string County_Code,
            string County_Descr,
            Guid Region_Id,
            string Region_Code,
            string Region_Descr,
            Guid City_Id,
            string City_Code,
            string City_Descr, 
            Guid TerminalUserId,
            bool CashDrawerSupported,
            string CashDrawerType,
            string cashDrawerPath
            )
        {
            // This array has 65 values. The DBNull after FiscalType fills a procedure parameter
            // that has no method argument. Inserting or removing a value shifts every value after
            // it.
            object[] parameterValues = { 
                                        ConvertFromGuid(Store_Id) ,
                                        Store_Address1, 
                                        Store_Address2, 
                                        Store_AFM, 
                                        Store_Code, 
                                        Store_Group_Code, 
                                        Store_Group_Descr, 
                                        Store_Type_Code, 
                                        Store_Type_Descr, 
                                        Store_Description, 
                                        Store_Email1,
                                        Store_Email2,
                                        ConvertFromGuid(StoreGroup_Id) ,
                                        ConvertFromGuid(StoreType_Id) ,
                                        Store_Telephone1, 
                                        Store_Telephone2, 
                                        ConvertFromGuid(Store_VatState_Id),
                                        Store_Rate, 
                                        ConvertFromGuid(Terminal_Id) , 
                                        TerminalType, 
                                        TerminalModel, 
                                        BarcodeScanner_Prefix,
                                        BarcodeScanner_SendsPrefixSuffix,
                                        BarcodeScanner_Suffix,
                                        BarcodeScannerSupported,
                                        BillingScannerSupported,
                                        BarcodeScanner_Timeout , 
                                        FiscalBaudRate, 
                                        FiscalComPor, 
                                        FiscalModel, 
                                        FiscalOperator, 
                                        FiscalPassword, 
                                        fiscalPath, 
                                        fiscalPrinter, 
                                        FiscalType, 
                                        DBNull.Value, 
                                        SerialNumber, 
                                        appendix, 
                                        ConvertFromGuid(Usr_Id) , 
                                        Username, 
                                        UserPassword, 
                                        Local_Username, 
                                        Local_Password,
                                        FirstName, 
                                        LastName, 
                                        AdminUser , 
                                        User_Level, 
                                        TopupPrinter, 
                                        Store_PostalCode , 
                                        ConvertFromGuid(Doy_Id) , 
                                        Doy_Code, 
                                        Doy_Descr, 
                                        ConvertFromGuid(County_Id) , 
                                        County_Code, 
                                        County_Descr, 
                                        ConvertFromGuid(Region_Id) , 
                                        Region_Code, 
                                        Region_Descr, 
                                        ConvertFromGuid(City_Id) , 
                                        City_Code, 
                                        City_Descr ,
                                        ConvertFromGuid(TerminalUserId) ,
                                        CashDrawerSupported,
                                        CashDrawerType,
                                        cashDrawerPath
               };    

            return _Database.ExecuteNonQuery(
                "sStoreTerminal_Creation", parameterValues);
        }

        /// <summary>
        /// Sends the serial and three byte arrays, each null array as NULL, and reads back
        /// SerialNumber and Appendix2 from the first row; both out values are null when no row
        /// comes back.
        /// </summary>
        public static void Terminal_FixAppendix(Guid terminalId, string serialNumber, byte[] appendix, byte[] appendix2, byte[] neutral, out string outSerialNumber, out byte[] outAppendix)
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId),
                ConvertFromString(serialNumber),
                ConvertFromByteArray(appendix),
                ConvertFromByteArray(appendix2),
                ConvertFromByteArray(neutral)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sTerminal_FixAppendix", parameterValues);

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null)
            {
                outSerialNumber = null;
                outAppendix = null;
            }
            else
            {
                outSerialNumber = ConvertToString(row["SerialNumber"], null);
                outAppendix = ConvertToByteArray(row["Appendix2"]);
            }
        }

        /// <summary>
        /// Twenty-five values; the prefix and suffix chars go through ConvertFromChar so '\0'
        /// becomes NULL, a barcodeScannerTimeout of 0 becomes NULL, and the fiscal strings become
        /// NULL when empty.
        /// </summary>
        public static int Terminal_UpdateSettings(
            Guid terminalId,
            bool barcodeScannerSupported,
            bool billingScannerSupported,
            bool barcodeScannerSendsPrefixSuffix,
            char barcodeScannerPrefix,
            char barcodeScannerSuffix,
            int barcodeScannerTimeout,
            string FiscalType,
            string FiscalModel,
            string FiscalComPort,
            string FiscalBaudRate,
            string FiscalOperator,
            string FiscalPassword,
            string fiscalPath,
            string fiscalPrinter,
            byte FiscalDepartmentType,
            string TopupPrinter,
            int topupPrinterMargin,
            int topupPrinterScaleFactor,
            bool topupSecondReceipt,
            bool topupPhoneInReceipt,
            Guid userId, 
            bool cashDrawerSupported,
            string cashDrawerType,
            string cashDrawerPath)
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId),
                barcodeScannerSupported,
                billingScannerSupported,
                barcodeScannerSendsPrefixSuffix,
                ConvertFromChar(barcodeScannerPrefix),
                ConvertFromChar(barcodeScannerSuffix),
                ConvertFromInt(barcodeScannerTimeout, 0),
                ConvertFromString(FiscalType), 
                ConvertFromString(FiscalModel), 
                ConvertFromString(FiscalComPort),
                ConvertFromString(FiscalBaudRate), 
                ConvertFromString(FiscalOperator), 
                ConvertFromString(FiscalPassword),              
                ConvertFromString(fiscalPath),
                ConvertFromString(fiscalPrinter),
                FiscalDepartmentType,
                ConvertFromString(TopupPrinter),
                topupPrinterMargin,
                topupPrinterScaleFactor,
                topupSecondReceipt,
                topupPhoneInReceipt,
                ConvertFromGuid(userId), 
                cashDrawerSupported,
                ConvertFromString(cashDrawerType),
                ConvertFromString(cashDrawerPath)
            };
            return _Database.ExecuteNonQuery(
                "sTerminal_UpdateSettings", parameterValues);
        }

        /// <summary>
        /// A backupTime of DateTime.MinValue is sent as NULL; backupKeepHistory goes unchanged.
        /// </summary>
        public static int Terminal_UpdateSettings_Backup(
            Guid terminalId,
            string backupEvery,
            DateTime backupTime,
            int backupKeepHistory,
            Guid userId           
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId),
                ConvertFromString(backupEvery),
                ConvertFromDate(backupTime),
                backupKeepHistory,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sTerminal_UpdateSettings_Backup", parameterValues);
        }

        #endregion Terminal procedures

        #region WarehouseTransactionType

        /// <summary>
        /// All warehouse transaction types as the first result table.
        /// </summary>
        public static DataTable WarehouseTransactionType_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransactionType_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Looks up a warehouse transaction type by its enum byte; returns the first row or null.
        /// </summary>
        public static DataRow WarehouseTransactionType_GetDetailsByEnum(byte enumValue)
        {
            object[] parameterValues = {
                enumValue
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransactionType_GetDetailsByEnum", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion WarehouseTransactionType

        #region WarehouseTransaction procedures

        /// <summary>
        /// Each of the four source line ids is NULL when Guid.Empty; the new id comes back through
        /// ConvertToGuid, so a missing result gives Guid.Empty rather than an exception, and a null
        /// transaction is accepted.
        /// </summary>
        public static Guid WarehouseTransaction_Insert(
            DbTransaction transaction,
            Guid warehouseTransactionTypeId,
            Guid storeId,
            Guid terminalId,
            Guid productId,
            Guid saleItemId,
            Guid purchaseItemId,
            Guid pressDistributionItemId,
            Guid pressRetractionItemId,
            DateTime tranDate,
            short tranSign,
            decimal quantity,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(warehouseTransactionTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(productId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(purchaseItemId),
                ConvertFromGuid(pressDistributionItemId),
                ConvertFromGuid(pressRetractionItemId),
                ConvertFromDate(tranDate),
                tranSign,
                quantity,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return ConvertToGuid(_Database.ExecuteScalar(transaction, "sWarehouseTransaction_Insert", parameterValues));
            }
            else
            {
                return ConvertToGuid(_Database.ExecuteScalar("sWarehouseTransaction_Insert", parameterValues));
            }
        }

        /// <summary>
        /// Takes a byte enum instead of a type id and sends no sign;
        /// WAREHOUSE_TRANSACTION_TYPE_INVENTORY has the same byte type as this argument.
        /// </summary>
        public static Guid WarehouseTransaction_InsertByEnum(
            DbTransaction transaction,
            byte warehouseTransactionTypeEnum,
            Guid storeId,
            Guid terminalId,
            Guid productId,
            Guid saleItemId,
            Guid purchaseItemId,
            Guid pressDistributionItemId,
            Guid pressRetractionItemId,
            DateTime tranDate,
            decimal quantity,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                warehouseTransactionTypeEnum,
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(productId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(purchaseItemId),
                ConvertFromGuid(pressDistributionItemId),
                ConvertFromGuid(pressRetractionItemId),
                ConvertFromDate(tranDate),
                quantity,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return ConvertToGuid(_Database.ExecuteScalar(transaction, "sWarehouseTransaction_InsertByEnum", parameterValues));
            }
            else
            {
                return ConvertToGuid(_Database.ExecuteScalar("sWarehouseTransaction_InsertByEnum", parameterValues));
            }
        }

        /// <summary>
        /// True when the procedure's count for the id is positive.
        /// </summary>
        public static bool WarehouseTransaction_Exists(Guid id)
        {
            object[] parameterValues = {
                ConvertFromGuid(id)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sWarehouseTransaction_Exists", parameterValues));

            return count > 0;
        }

        /// <summary>
        /// True when any movement exists for the product in the store, per the procedure's count.
        /// </summary>
        public static bool WarehouseTransaction_ExistsByProduct(Guid productId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId), ConvertFromGuid(storeId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sWarehouseTransaction_ExistsByProduct", parameterValues));

            return count > 0;
        }

        /// <summary>
        /// A quantityBalance of -1 is sent as NULL; accepts a null transaction and sets the 300
        /// timeout value first.
        /// </summary>
        public static void WarehouseTransaction_Delete(DbTransaction transaction, Guid warehouseTransactionId, decimal quantityBalance, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(warehouseTransactionId),
                ConvertFromDecimal(quantityBalance, -1),
                ConvertFromGuid(userId)
            };

            _Database.NextStoredProcTimeout = 300;
            if (transaction != null)
            {
                _Database.ExecuteNonQuery(
                    transaction, "sWarehouseTransaction_Delete", parameterValues);
            }
            else
            {
                _Database.ExecuteNonQuery(
                    "sWarehouseTransaction_Delete", parameterValues);
            }
        }

        /// <summary>
        /// Passes the transaction straight through; quantity goes unchanged.
        /// </summary>
        public static void WarehouseTransaction_UpdateQuantity(DbTransaction transaction, Guid warehouseTransactionId, decimal quantity, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(warehouseTransactionId),
                quantity,
                ConvertFromGuid(userId)
            };
            _Database.ExecuteNonQuery(
                        transaction, "sWarehouseTransaction_UpdateQuantity", parameterValues);
        }

        /// <summary>
        /// Sets the 300 timeout value before listing the movements of a purchase.
        /// </summary>
        public static DataTable WarehouseTransaction_GetListByPurchase(Guid purchaseId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId)
            };
            _Database.NextStoredProcTimeout = 300;
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransaction_GetListByPurchase", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Movements created from one press distribution.
        /// </summary>
        public static DataTable WarehouseTransaction_GetListByPressDistribution(Guid pressDistributionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressDistributionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransaction_GetListByPressDistribution", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Movements created from one press retraction.
        /// </summary>
        public static DataTable WarehouseTransaction_GetListByPressRetraction(Guid pressRetractionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(pressRetractionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransaction_GetListByPressRetraction", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Sets 60 rather than 300 before listing a product's movements in a store.
        /// </summary>
        public static DataTable WarehouseTransaction_GetListByProduct(Guid productId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(productId), ConvertFromGuid(storeId)
            };
            _Database.NextStoredProcTimeout = 60;
            DataSet dataSet = _Database.ExecuteDataSet(
                "sWarehouseTransaction_GetListByProduct", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion WarehouseTransaction

        #region Store procedures

        /// <summary>
        /// Returns the store's row, or null.
        /// </summary>
        public static DataRow Store_GetDetails(Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sStore_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Nineteen values in order; quantityDecimals and the two flags go unchanged, and empty
        /// strings become NULL.
        /// </summary>
        public static int Store_UpdateSettings(
            Guid storeId, 
            Guid vatStateId, 
            string description, 
            string activity,
            string afm, 
            Guid doyId, 
            string address1, 
            string address2, 
            string postalCode, 
            Guid cityId, 
            Guid countyId, 
            string telephone1, 
            string telephone2, 
            string email1, 
            string email2,
            int quantityDecimals,
            bool showCustomersUI,
            bool customersDiscountPercent,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId), 
                ConvertFromGuid(vatStateId), 
                ConvertFromString(description),
                ConvertFromString(activity),
                ConvertFromString(afm), 
                ConvertFromGuid(doyId), 
                ConvertFromString(address1), 
                ConvertFromString(address2), 
                ConvertFromString(postalCode), 
                ConvertFromGuid(cityId), 
                ConvertFromGuid(countyId), 
                ConvertFromString(telephone1), 
                ConvertFromString(telephone2), 
                ConvertFromString(email1), 
                ConvertFromString(email2),
                quantityDecimals,
                showCustomersUI,
                customersDiscountPercent,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sStore_UpdateSettings", parameterValues);
        }

        #endregion Store procedures

        #region User procedures

        /// <summary>
        /// All users as the first result table.
        /// </summary>
        public static DataTable User_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sUser_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns the user's row, or null.
        /// </summary>
        public static DataRow User_GetDetails(Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sUser_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// username goes unconverted; Guid.Empty when no user matches.
        /// </summary>
        public static Guid User_GetIdByLocalUsername(string username)
        {
            object[] parameterValues = {
                username
            };
            return ConvertToGuid(
                _Database.ExecuteScalar(
                    "sUser_GetIdByLocalUsername", parameterValues));
        }

        /// <summary>
        /// Ten values; the names and level go unconverted, a null permissions array is sent as
        /// NULL, and the new id comes back through a direct cast.
        /// </summary>
        public static Guid User_Insert(string localUsername, string localPassword, string userLevel, string firstName, string lastName, Guid masterUserId, bool active, byte[] permissions, Guid terminalId, Guid userId)
        {
            object[] parameterValues = {
                localUsername, localPassword, userLevel, firstName, lastName, ConvertFromGuid(masterUserId), active, ConvertFromByteArray(permissions), ConvertFromGuid(terminalId), ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                "sUser_Insert", parameterValues);
        }

        /// <summary>
        /// Nine values; only the password passes through ConvertFromString, so an empty password is
        /// also sent as NULL.
        /// </summary>
        public static int User_Update(
            Guid id,
            string localUsername,
            string localPassword,
            string userLevel,
            string firstName,
            string lastName,
            bool active,
            byte[] permissions,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(id),
                localUsername,
                ConvertFromString(localPassword), // null if no update
                userLevel,
                firstName,
                lastName,
                active,
                ConvertFromByteArray(permissions),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sUser_Update", parameterValues);
        }

        /// <summary>
        /// Accepts a null transaction and sets the 300 timeout value before deleting.
        /// </summary>
        public static void User_Delete(DbTransaction transaction, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId)
            };

            _Database.NextStoredProcTimeout = 300;
            if (transaction != null)
            {
                _Database.ExecuteNonQuery(
                    transaction, "sUser_Delete", parameterValues);
            }
            else
            {
                _Database.ExecuteNonQuery(
                    "sUser_Delete", parameterValues);
            }
        }

        /// <summary>
        /// Deletable when the procedure's count is 0; a missing result also counts as 0.
        /// </summary>
        public static bool User_IsDeletable(Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sUser_IsDeletable", parameterValues));

            return count == 0;
        }

        #endregion User procedures

        #region DocType procedures

        /// <summary>
        /// Both flags go as bools; how they combine is decided by the procedure.
        /// </summary>
        public static DataTable DocType_GetList(bool forSales, bool forPurchases)
        {
            object[] parameterValues = {
                forSales,
                forPurchases
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sDocType_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns the document type row, or null.
        /// </summary>
        public static DataRow DocType_GetDetails(Guid docTypeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(docTypeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sDocType_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion DocType procedures

        #region PaymentType procedures

        /// <summary>
        /// All payment types as the first result table.
        /// </summary>
        public static DataTable PaymentType_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPaymentType_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Returns the payment type row, or null.
        /// </summary>
        public static DataRow PaymentType_GetDetails(Guid paymentTypeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(paymentTypeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPaymentType_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion PaymentType procedures

        #region Purchase procedures

        /// <summary>
        /// Returns the purchase header row, or null.
        /// </summary>
        public static DataRow Purchase_GetDetails(Guid purchaseId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPurchase_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Seventeen values; the supplier's AFM, description and address are sent next to
        /// supplierId, amounts go unchanged, and the new id comes back through a direct cast.
        /// </summary>
        public static Guid Purchase_Insert(
                    DbTransaction transaction,
                    Guid docTypeId,
                    Guid storeId,
                    Guid terminalId,
                    Guid supplierId,
                    string supplierAfm,
                    string supplierDescription,
                    string supplierAddress,
                    string invoiceNumber,
                    DateTime issueDate,
                    Guid paymentTypeId,
                    decimal discountAmount,
                    decimal netAmount,
                    decimal vatAmount,
                    decimal totalAmount,
                    string notes,
                    bool linearDiscounts,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(docTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(supplierId),
                ConvertFromString(supplierAfm),
                ConvertFromString(supplierDescription),
                ConvertFromString(supplierAddress),
                ConvertFromString(invoiceNumber),
                ConvertFromDate(issueDate),
                ConvertFromGuid(paymentTypeId),
                discountAmount,
                netAmount,
                vatAmount,
                totalAmount,
                ConvertFromString(notes),
                linearDiscounts,
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                    transaction, "sPurchase_Insert", parameterValues);
        }

        /// <summary>
        /// The same values as Purchase_Insert preceded by purchaseId, eighteen in all; returns the
        /// affected-row count.
        /// </summary>
        public static int Purchase_Update(
            DbTransaction transaction,
            Guid purchaseId,
            Guid docTypeId,
            Guid storeId,
            Guid terminalId,
            Guid supplierId,
            string supplierAfm,
            string supplierDescription,
            string supplierAddress,
            string invoiceNumber,
            DateTime issueDate,
            Guid paymentTypeId,
            decimal discountAmount,
            decimal netAmount,
            decimal vatAmount,
            decimal totalAmount,
            string notes,
            bool linearDiscounts,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId),
                ConvertFromGuid(docTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(supplierId),
                ConvertFromString(supplierAfm),
                ConvertFromString(supplierDescription),
                ConvertFromString(supplierAddress),
                ConvertFromString(invoiceNumber),
                ConvertFromDate(issueDate),
                ConvertFromGuid(paymentTypeId),
                discountAmount,
                netAmount,
                vatAmount,
                totalAmount,
                ConvertFromString(notes),
                linearDiscounts,
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sPurchase_Update", parameterValues);
        }

        /// <summary>
        /// Deletes the header after setting the 300 timeout value; lines are removed by
        /// PurchaseItem_DeleteByPurchase.
        /// </summary>
        public static int Purchase_Delete(DbTransaction transaction, Guid purchaseId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                    transaction, "sPurchase_Delete", parameterValues);
        }

        #region PurchaseItem procedures

        /// <summary>
        /// purchaseId and productId are boxed as plain Guids, so Guid.Empty is sent as that value
        /// rather than NULL, while productBarcodeId and userId map Guid.Empty to NULL.
        /// </summary>
        public static Guid PurchaseItem_Insert(
                    DbTransaction transaction, 
                    Guid purchaseId, 
                    int ordinal, 
                    Guid productId,
                    string productDescription,
                    Guid productBarcodeId,
                    decimal quantity,
                    decimal unitPrice,
                    decimal mixedAmount,
                    decimal discountPercent,
                    decimal discountAmount,
                    decimal netAmount,
                    decimal vatPercent,
                    decimal vatAmount,
                    decimal totalAmount,
                    Guid userId)
        {
            object[] parameterValues = {
                purchaseId,
                ordinal,
                productId,
                productDescription,
                ConvertFromGuid(productBarcodeId),
                quantity,
                unitPrice,
                mixedAmount,
                discountPercent,
                discountAmount,
                netAmount,
                vatPercent,
                vatAmount,
                totalAmount,
                ConvertFromGuid(userId)
            };
            // The direct cast needs the procedure to return the new line id as a Guid.
            return (Guid)_Database.ExecuteScalar(
            transaction, "sPurchaseItem_Insert", parameterValues);

        }

        /// <summary>
        /// Sets the 300 timeout value, removes every line of the purchase and returns the
        /// affected-row count.
        /// </summary>
        public static int PurchaseItem_DeleteByPurchase(DbTransaction transaction, Guid purchaseId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                    transaction, "sPurchaseItem_DeleteByPurchase", parameterValues);
        }

        /// <summary>
        /// Lines of a purchase with store-specific data, as the first result table.
        /// </summary>
        public static DataTable PurchaseItem_GetListByPurchase(Guid purchaseId, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(purchaseId), ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sPurchaseItem_GetListByPurchase", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion PurchaseItem procedures

        #endregion Purchase procedures

        #region Argos Integration

        #region Terminal

        /// <summary>
        /// Reads LicenseAccepted from the Terminal table with no filter, so the first row returned
        /// decides; no row gives 0 and false, a bit true converts to 1, and a NULL value makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public static bool Terminal_GetLicenseAccepted()
        {
            const string commandText =
@"SELECT LicenseAccepted FROM Terminal";

            return Convert.ToInt32(
                _Database.ExecuteScalar(CommandType.Text, commandText)) == 1;
        }

        /// <summary>
        /// Sets the flag on every Terminal row, since the statement has no WHERE clause.
        /// </summary>
        public static void Terminal_SetLicenseAccepted()
        {
            const string commandText =
@"UPDATE Terminal SET LicenseAccepted = 1";

            _Database.ExecuteNonQuery(CommandType.Text, commandText);
        }

        #endregion Terminal

        #region TopupTransaction procedures

        /// <summary>
        /// Inserts a top-up record with twenty-two values; TopupDate and TopupExpirationDate equal
        /// to DateTime.MinValue are replaced by null in the array, and the audit ids and dates go
        /// unconverted.
        /// </summary>
        public static void TopupTransaction_Insert(
            Guid Id,
            Guid Store_Id,
            Guid Terminal_Id,
            Guid Product_Id,
            int TopupProduct_Id,
            Guid SaleItem_Id,
            DateTime TranBeginDate,
            short TranSign,
            DateTime TopupDate,
            string TopupProductDescription,
            string TopupSerial,
            string TopupPin,
            double TopupPrice,
            DateTime TopupExpirationDate,
            int TopupTrnId,
            int TopupErrorCode,
            string TopupErrorMessage,
            DateTime TranEndDate,
            Guid CreatedBy,
            DateTime CreatedOn,
            Guid ModifiedBy,
            DateTime ModifiedOn)
        {
            object dateValue;
            // Stores a C# null, not DBNull.Value, in this slot when the date is DateTime.MinValue.
            if(TopupDate != DateTime.MinValue)
            {
                dateValue = TopupDate;
            }
            else
            {
                dateValue = null;
            }
            object expirationValue;
            // Same rule for the expiration date: DateTime.MinValue becomes a C# null in the array.
            if(TopupExpirationDate != DateTime.MinValue)
            {
                expirationValue = TopupExpirationDate;
            }
            else
            {
                expirationValue = null;
            }
            object[] parameterValues ={
                    ConvertFromGuid(Id), 
                    ConvertFromGuid(Store_Id), 
                    ConvertFromGuid(Terminal_Id), 
                    ConvertFromGuid(Product_Id), 
                    TopupProduct_Id,
                    ConvertFromGuid(SaleItem_Id),
                    TranBeginDate,
                    TranSign,
                    dateValue,
                    TopupProductDescription,
                    TopupSerial,
                    TopupPin,
                    TopupPrice,
                    expirationValue,
                    TopupTrnId,
                    TopupErrorCode,
                    TopupErrorMessage,
                    TranEndDate,
                    CreatedBy, 
                    CreatedOn, 
                    ModifiedBy, 
                    ModifiedOn
               }; 
            _Database.ExecuteNonQuery(
                "sTopupTransaction_Insert", parameterValues);
        }


        /// <summary>
        /// Same twenty-two values and conversions as TopupTransaction_Insert, sent to the update
        /// procedure.
        /// </summary>
        public static void TopupTransaction_Update(
            Guid Id,
            Guid Store_Id,
            Guid Terminal_Id,
            Guid Product_Id,
            int TopupProduct_Id,
            Guid SaleItem_Id,
            DateTime TranBeginDate,
            short TranSign,
            DateTime TopupDate,
            string TopupProductDescription,
            string TopupSerial,
            string TopupPin,
            double TopupPrice,
            DateTime TopupExpirationDate,
            int TopupTrnId,
            int TopupErrorCode,
            string TopupErrorMessage,
            DateTime TranEndDate, 
            Guid CreatedBy, 
            DateTime CreatedOn, 
            Guid ModifiedBy, 
            DateTime ModifiedOn)
        {
            object dateValue;
            if(TopupDate != DateTime.MinValue)
            {
                dateValue = TopupDate;
            }
            else
            {
                dateValue = null;
            }
            object expirationValue;
            if(TopupExpirationDate != DateTime.MinValue)
            {
                expirationValue = TopupExpirationDate;
            }
            else
            {
                expirationValue = null;
            }
            object[] parameterValues ={
                    ConvertFromGuid(Id), 
                    ConvertFromGuid(Store_Id), 
                    ConvertFromGuid(Terminal_Id), 
                    ConvertFromGuid(Product_Id), 
                    TopupProduct_Id,
                    ConvertFromGuid(SaleItem_Id),
                    TranBeginDate,
                    TranSign,
                    dateValue,
                    TopupProductDescription,
                    TopupSerial,
                    TopupPin,
                    TopupPrice,
                    expirationValue,
                    TopupTrnId,
                    TopupErrorCode,
                    TopupErrorMessage,
                    TranEndDate,
                    CreatedBy, 
                    CreatedOn, 
                    ModifiedBy, 
                    ModifiedOn
               }; 
            _Database.ExecuteNonQuery(
                "sTopupTransaction_Update", parameterValues);
        }

        /// <summary>
        /// Overload of the earlier method that runs inside the caller's transaction.
        /// </summary>
        public static int TopupTransaction_UpdateSaleItemId(
            DbTransaction transaction,
                    Guid topupTransactionId,
                    Guid saleItemId,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(topupTransactionId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                transaction, "sTopupTransaction_UpdateSaleItemId", parameterValues);
        }

        #endregion TopupTransaction procedures

        #region BillingTransaction procedures

        /// <summary>
        /// Nineteen values; both expiration dates map DateTime.MinValue to NULL, empty strings
        /// become NULL, and the new id comes back through a direct cast.
        /// </summary>
        public static Guid BillingTransaction_Insert(
            Guid storeId,
            Guid terminalId,
            Guid productId,
            int billerId,
            short tranSign,
            string barcode1,
            string barcode2,
            string paymentCode,
            decimal paymentAmount,
            string customerName,
            string customerPhone,
            DateTime expirationDateInput,
            DateTime expirationDateResponse,
            string supplyNumber,
            decimal scanValue,
            decimal scanFee,
            decimal scanFeeTax,
            decimal paidTotal,
            Guid userId)
        {
            object[] parameterValues ={
                    ConvertFromGuid(storeId), 
                    ConvertFromGuid(terminalId), 
                    ConvertFromGuid(productId), 
                    billerId,
                    tranSign,
                    ConvertFromString(barcode1),
                    ConvertFromString(barcode2),
                    ConvertFromString(paymentCode),
                    paymentAmount,
                    ConvertFromString(customerName),
                    ConvertFromString(customerPhone),
                    ConvertFromDate(expirationDateInput),
                    ConvertFromDate(expirationDateResponse),
                    ConvertFromString(supplyNumber),
                    scanValue,
                    scanFee,
                    scanFeeTax,
                    paidTotal, 
                    ConvertFromGuid(userId)
               };
            return (Guid)_Database.ExecuteScalar(
                "sBillingTransaction_Insert", parameterValues);
        }

        /// <summary>
        /// tranId and errorCode use int.MinValue as the no-value marker; an empty errorMessage
        /// becomes NULL.
        /// </summary>
        public static int BillingTransaction_Update(
            Guid billingTransactionId,
                    Guid saleItemId,
                    DateTime tranDate,
                    int tranId,
                    int errorCode,
                    string errorMessage,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(billingTransactionId),
                ConvertFromGuid(saleItemId),
                ConvertFromDate(tranDate),
                ConvertFromInt(tranId, int.MinValue),
                ConvertFromInt(errorCode, int.MinValue),
                ConvertFromString(errorMessage),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sBillingTransaction_Update", parameterValues);
        }

        /// <summary>
        /// Overload of the earlier method that runs inside the caller's transaction.
        /// </summary>
        public static int BillingTransaction_UpdateSaleItemId(DbTransaction transaction,
                    Guid billingTransactionId,
                    Guid saleItemId,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(billingTransactionId),
                ConvertFromGuid(saleItemId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                transaction, "sBillingTransaction_UpdateSaleItemId", parameterValues);
        }

        /// <summary>
        /// Returns the affected-row count of the print-count procedure.
        /// </summary>
        public static int BillingTransaction_PrintedCountIncrement(Guid billingTransactionId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(billingTransactionId),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                "sBillingTransaction_PrintedCountIncrement", parameterValues);
        }

        #endregion BillingTransaction procedures

        #region CashierDepartment Procedures

        /// <summary>
        /// Department number for the category, or 0 when no row comes back or DepartmentNumber is
        /// NULL, so callers cannot tell a stored 0 from a missing mapping.
        /// </summary>
        public static int CashierDepartment_GetDepartmentByCategory(Guid storeId, Guid terminalId, Guid productCategoryId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId)
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartment_GetDepartmentByCategory", parameterValues);
            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null || row.IsNull("DepartmentNumber"))
            {
                return 0;
            }
            return Convert.ToInt32(row["DepartmentNumber"]);
        }

        /// <summary>
        /// Departments of the store and terminal as the first result table.
        /// </summary>
        public static DataTable CashierDepartment_GetList(Guid storeId, Guid terminalId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId)
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartment_GetList", parameterValues);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// One department by number, or null.
        /// </summary>
        public static DataRow CashierDepartment_GetDetails(Guid storeId, Guid terminalId, int departmentNumber)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                departmentNumber
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartment_GetDetails", parameterValues);
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// True when the procedure's count is positive.
        /// </summary>
        public static bool CashierDepartment_Exists(Guid storeId, Guid terminalId, int departmentNumber)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                departmentNumber
                                      };
            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sCashierDepartment_Exists", parameterValues));
            return count > 0;
        }

        /// <summary>
        /// A cashierVatEnum of int.MinValue and a cashierVatPercent of NaN are sent as NULL; NaN is
        /// detected because ConvertFromDouble compares with Equals.
        /// </summary>
        public static Guid CashierDepartment_Insert(Guid storeId, Guid terminalId, int departmentNumber,
            Guid productCategoryId, string departmentDescription, int cashierVatEnum, double cashierVatPercent,
                      Guid userId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                departmentNumber, 
                ConvertFromGuid(productCategoryId), 
                ConvertFromString(departmentDescription), 
                ConvertFromInt(cashierVatEnum,int.MinValue), 
                ConvertFromDouble(cashierVatPercent,double.NaN), 
                ConvertFromGuid(userId)
                                      };
            return (Guid)_Database.ExecuteScalar(
                    "sCashierDepartment_Insert", parameterValues);
        }

        /// <summary>
        /// Same values and markers as CashierDepartment_Insert; returns the affected-row count.
        /// </summary>
        public static int CashierDepartment_Update(Guid storeId, Guid terminalId, int departmentNumber,
            Guid productCategoryId, string departmentDescription, int cashierVatEnum, double cashierVatPercent,
                      Guid userId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                departmentNumber, 
                ConvertFromGuid(productCategoryId), 
                ConvertFromString(departmentDescription), 
                ConvertFromInt(cashierVatEnum,int.MinValue), 
                ConvertFromDouble(cashierVatPercent,double.NaN), 
                ConvertFromGuid(userId)
                                      };
            return _Database.ExecuteNonQuery(
                    "sCashierDepartment_Update", parameterValues);
        }

        #endregion CashierDepartment Procedures

        #region CashierDepartmentVat Procedures

        /// <summary>
        /// Department number mapped to a VAT category enum, or 0 when unmapped or NULL.
        /// </summary>
        public static int CashierDepartmentVat_GetDepartmentByVatCategoryEnum(Guid storeId, Guid terminalId, byte vatCategoryEnum)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                vatCategoryEnum
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartmentVat_GetDepartmentByVatCategoryEnum", parameterValues);
            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null || row.IsNull("DepartmentNumber"))
            {
                return 0;
            }
            return Convert.ToInt32(row["DepartmentNumber"]);
        }

        /// <summary>
        /// VAT department mappings of the store and terminal.
        /// </summary>
        public static DataTable CashierDepartmentVat_GetList(Guid storeId, Guid terminalId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId)
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartmentVat_GetList", parameterValues);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// Sets the department number for a VAT category and returns the affected-row count.
        /// </summary>
        public static int CashierDepartmentVat_Update(Guid storeId, Guid terminalId, 
            Guid vatCategoryId, int departmentNumber, Guid userId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(vatCategoryId), 
                departmentNumber, 
                ConvertFromGuid(userId)
                                      };
            return _Database.ExecuteNonQuery(
                    "sCashierDepartmentVat_Update", parameterValues);
        }

        #endregion CashierDepartmentVat Procedures

        #region CashierDepartmentReverse procedures

        /// <summary>
        /// Reverse department for a category, or 0 when no row comes back or the value is NULL.
        /// </summary>
        public static int CashierDepartmentReverse_GetDepartmentByCategory(Guid storeId, Guid terminalId, Guid productCategoryId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId)
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartmentReverse_GetDepartmentByCategory", parameterValues);
            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            if (row == null || row.IsNull("DepartmentNumber"))
            {
                return 0;
            }
            return Convert.ToInt32(row["DepartmentNumber"]);
        }

        /// <summary>
        /// Reverse mappings of the store and terminal.
        /// </summary>
        public static DataTable CashierDepartmentReverse_GetList(Guid storeId, Guid terminalId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId)
                                      };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCashierDepartmentReverse_GetList", parameterValues);
            return dataSet.Tables[0];
        }

        /// <summary>
        /// True when the procedure's count is positive.
        /// </summary>
        public static bool CashierDepartmentReverse_Exists(Guid storeId, Guid terminalId, Guid productCategoryId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId)
                                      };
            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sCashierDepartmentReverse_Exists", parameterValues));
            return count > 0;
        }

        /// <summary>
        /// Inserts a reverse mapping and returns its id through a direct cast.
        /// </summary>
        public static Guid CashierDepartmentReverse_Insert(Guid storeId, Guid terminalId, 
            Guid productCategoryId, int departmentNumber, 
                      Guid userId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId), 
                departmentNumber, 
                ConvertFromGuid(userId)
                                      };
            return (Guid)_Database.ExecuteScalar(
                    "sCashierDepartmentReverse_Insert", parameterValues);
        }

        /// <summary>
        /// Updates the department of a reverse mapping.
        /// </summary>
        public static int CashierDepartmentReverse_Update(Guid storeId, Guid terminalId,
            Guid productCategoryId, int departmentNumber, 
                      Guid userId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId), 
                departmentNumber, 
                ConvertFromGuid(userId)
                                      };
            return _Database.ExecuteNonQuery(
                    "sCashierDepartmentReverse_Update", parameterValues);
        }

        /// <summary>
        /// Deletes the reverse mapping identified by store, terminal and category.
        /// </summary>
        public static int CashierDepartmentReverse_Delete(Guid storeId, Guid terminalId,
            Guid productCategoryId)
        {
            object[] parameterValues ={
                ConvertFromGuid(storeId), 
                ConvertFromGuid(terminalId), 
                ConvertFromGuid(productCategoryId)
                                      };
            return _Database.ExecuteNonQuery(
                    "sCashierDepartmentReverse_Delete", parameterValues);
        }

        #endregion CashierDepartmentReverse procedures

        #region Generic procedures

        /// <summary>
        /// Runs arbitrary SQL text, inside the transaction when one is given, and returns the
        /// affected-row count.
        /// </summary>
        public static int ExecuteNonQuery(DbTransaction transaction, string commandText)
        {
            if (transaction != null)
            {
                return _Database.ExecuteNonQuery(transaction, CommandType.Text, commandText);
            }
            else
            {
                return _Database.ExecuteNonQuery(CommandType.Text, commandText);
            }
        }

        /// <summary>
        /// Runs arbitrary SQL text and returns the whole DataSet, inside the transaction when one
        /// is given.
        /// </summary>
        public static DataSet ExecuteDataSet(DbTransaction transaction, string commandText)
        {
            if (transaction != null)
            {
                return _Database.ExecuteDataSet(transaction, CommandType.Text, commandText);
            }
            else
            {
                return _Database.ExecuteDataSet(CommandType.Text, commandText);
            }
        }

        /// <summary>
        /// The timeout is set on the command itself rather than through NextStoredProcTimeout; the
        /// reader is returned open, so the caller owns it and must dispose it.
        /// </summary>
        public static IDataReader ExecuteDataReader(DbTransaction transaction, string commandText, int commandTimeout)
        {
            DbCommand command = _Database.GetSqlStringCommand(commandText);
            command.CommandTimeout = commandTimeout;
            if (transaction != null)
            {
                return _Database.ExecuteReader(command, transaction);
            }
            else
            {
                return _Database.ExecuteReader(command);
            }
        }

        #endregion Generic procedures

        #endregion Argos Integration

        /// <summary>
        /// All tax offices as the first result table.
        /// </summary>
        public static DataTable Doy_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sDoy_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// All counties as the first result table.
        /// </summary>
        public static DataTable County_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCounty_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// All cities as the first result table.
        /// </summary>
        public static DataTable City_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCity_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Convert.ToString turns a missing or NULL result into an empty string.
        /// </summary>
        public static string SchemaVersion_GetCurrentVersion()
        {
            object[] parameterValues = {
            };
            return Convert.ToString(
                _Database.ExecuteScalar(
                    "sSchemaVersion_GetCurrentVersion", parameterValues));
        }

        /// <summary>
        /// Earliest IssueDate for the configured store and terminal, or DateTime.MinValue when
        /// there are no sales, because MIN over no rows yields NULL and ConvertToDate maps that.
        /// </summary>
        public static DateTime SyncSales_GetSalesMinDate()
        {
            const string commandText = @"
SELECT MIN(IssueDate) FROM Sale
WHERE Store_Id = @Store_Id AND Terminal_Id = @Terminal_Id
            ";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            _Database.AddInParameter(dbCommand, "@Store_Id", DbType.Guid,
                IxveliaRetailSettings.StoreId);
            _Database.AddInParameter(dbCommand, "@Terminal_Id", DbType.Guid,
                IxveliaRetailSettings.TerminalId);

            return ConvertToDate(
                _Database.ExecuteScalar(dbCommand), DateTime.MinValue);
        }

        /// <summary>
        /// Builds one row per sale line for the configured store and terminal on the calendar day
        /// of date, with SaleNumber formed from the series code, a dash and the sale number, so
        /// code A and number 15 give A-15. Lines without a barcode keep NULL barcode columns
        /// through the LEFT JOIN.
        /// </summary>
        public static DataTable SyncSales_GetDailyList(DateTime date)
        {
            const string commandText = @"
SELECT
  DocSerie.Code + '-' + CONVERT(varchar, Sale.Sale_Number) AS SaleNumber,
  Sale.IssueDate,
  SaleItem.Product_Id AS ProductId,
  SaleItem.ProductDescription AS ProductDescription,
  Product.ProductCategory_Id AS ProductCategoryId,
  ProductCategory.Description AS ProductCategoryDescription,
  ProductBarcode.Id AS ProductBarcodeId,
  ProductBarcode.Barcode AS ProductBarcodeValue,
  ProductBarcode.Quantity AS ProductBarcodeQuantity,
  SaleItem.Quantity AS Quantity,
  SaleItem.SalePrice AS SalePrice,
  SaleItem.VATPercent AS VatPercent,
  SaleItem.NetAmount AS NetAmount,
  SaleItem.VATAmount AS VatAmount,
  SaleItem.Amount AS TotalAmount
FROM SaleItem
INNER JOIN Sale ON Sale.Id = SaleItem.Sale_Id
INNER JOIN Store ON Store.Id = Sale.Store_Id
INNER JOIN DocSerie ON DocSerie.Id = Sale.Serie_Id
INNER JOIN Product ON Product.Id = SaleItem.Product_Id
INNER JOIN ProductCategory ON ProductCategory.Id = Product.ProductCategory_Id
LEFT JOIN ProductBarcode ON ProductBarcode.Id = SaleItem.ProductBarcode_Id
WHERE Sale.IssueCalendarDate = @Date
  AND Sale.Store_Id = @Store_Id AND Sale.Terminal_Id = @Terminal_Id
ORDER BY Sale.IssueDate
            ";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            // date.Date drops the time part so the parameter matches IssueCalendarDate.
            _Database.AddInParameter(dbCommand, "@Date", DbType.Date,
                date.Date);
            _Database.AddInParameter(dbCommand, "@Store_Id", DbType.Guid,
                IxveliaRetailSettings.StoreId);
            _Database.AddInParameter(dbCommand, "@Terminal_Id", DbType.Guid,
                IxveliaRetailSettings.TerminalId);

            DataSet dataSet = _Database.ExecuteDataSet(dbCommand);

            // The first table holds the query result; the DataSet itself is not returned.
            DataTable dataTable = dataSet.Tables[0];
            dataSet.Tables.Remove(dataTable); // Okean to den xreiazomai pleon
            return dataTable;
        }

        /// <summary>
        /// Returns warehouse rows of the configured store whose product or stock row changed after
        /// dateFrom, each with one barcode, the one with the lowest Quantity and the newest
        /// CreatedOn among ties, and with the store price falling back to Product.DefaultPrice.
        /// </summary>
        public static DataTable SyncSales_GetWarehouse(DateTime dateFrom)
        {
            const string commandText = @"
SELECT
  Product.Id AS ProductId,
  Product.Description AS ProductDescription,
  ProductCategory.Id AS ProductCategoryId,
  ProductCategory.Description AS ProductCategoryDescription,
  ProductBarcode.Id AS ProductBarcodeId,
  ProductBarcode.Barcode AS ProductBarcodeValue,
  ProductBarcode.Quantity AS ProductBarcodeQuantity,
  ISNULL(ProductPrice.SalePrice, Product.DefaultPrice) AS SalePrice,
  ProductPrice.PurchasePrice AS PurchasePrice,
  VatCategory.Enum AS VatCategoryEnum,
  Warehouse.QuantityBalance AS QuantityBalance,
  Product.ModifiedBy AS ProductModifiedBy,
  Product.ModifiedOn AS ProductModifiedOn,
  Warehouse.ModifiedBy AS WarehouseModifiedBy,
  Warehouse.ModifiedOn AS WarehouseModifiedOn
FROM Warehouse
INNER JOIN Product ON Product.Id = Warehouse.Product_Id
INNER JOIN ProductCategory ON ProductCategory.Id = Product.ProductCategory_Id
INNER JOIN VatCategory ON VatCategory.Id = Product.VatCategory_Id
LEFT JOIN ProductPrice ON ProductPrice.Product_Id = Product.Id AND ProductPrice.Store_Id = @Store_Id
LEFT JOIN ProductBarcode ON ProductBarcode.Id = (
  SELECT TOP 1 Id FROM ProductBarcode WHERE Product_Id = Product.Id
  ORDER BY Quantity ASC, CreatedOn DESC
)
WHERE Warehouse.Store_Id = @Store_Id
  AND (Product.ModifiedOn > @DateFrom OR Warehouse.ModifiedOn > @DateFrom)
ORDER BY Warehouse.ModifiedOn
            ";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            // Sent as DbType.Date, so any time part of dateFrom is not kept in the comparison.
            _Database.AddInParameter(dbCommand, "@DateFrom", DbType.Date,
                dateFrom);
            _Database.AddInParameter(dbCommand, "@Store_Id", DbType.Guid,
                IxveliaRetailSettings.StoreId);

            DataSet dataSet = _Database.ExecuteDataSet(dbCommand);

            DataTable dataTable = dataSet.Tables[0];
            // Detached from its DataSet so the caller can add it to another DataSet, which a table
            // still owned by one cannot join.
            dataSet.Tables.Remove(dataTable);
            return dataTable;
        }

        #region Customers

        #region CustomerType procedures

        /// <summary>
        /// All customer types as the first result table.
        /// </summary>
        public static DataTable CustomerType_GetList()
        {
            object[] parameterValues = {
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerType_GetList", parameterValues);

            return dataSet.Tables[0];
        }

        #endregion CustomerType procedures

        #region Customer procedures

        /// <summary>
        /// Adds DiscountRatio = DiscountPercent / 100 before reading the first row, so a decimal
        /// percent of 10.00 reads 0.10; returns null when no customer matches.
        /// </summary>
        public static DataRow Customer_GetDetails(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomer_GetDetails", parameterValues);

            dataSet.Tables[0].Columns.Add("DiscountRatio", typeof(decimal), "DiscountPercent / 100");

            DataRow row = dataSet.Tables[0].Rows.Count > 0 ? dataSet.Tables[0].Rows[0] : null;
            return row;
        }

        /// <summary>
        /// term is sent unconverted; each returned row gets the computed DiscountRatio column.
        /// </summary>
        public static DataTable Customer_SearchByTerm(
            Guid customerTypeId,
            string term,
            Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerTypeId),
                term,
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomer_SearchByTerm", parameterValues);

            DataTable dataTable = dataSet.Tables[0];
            dataTable.Columns.Add("DiscountRatio", typeof(decimal), "DiscountPercent / 100");

            return dataTable;
        }

        /// <summary>
        /// Recently searched customers, each with the computed DiscountRatio column.
        /// </summary>
        public static DataTable Customer_GetList_MostRecentSearch(Guid userId, Guid storeId, Guid terminalId, int maxItems)
        {
            object[] parameterValues = {
                ConvertFromGuid(userId),
                ConvertFromGuid(storeId),ConvertFromGuid(terminalId),
                maxItems
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomer_GetList_MostRecentSearch", parameterValues);

            DataTable dataTable = dataSet.Tables[0];
            dataTable.Columns.Add("DiscountRatio", typeof(decimal), "DiscountPercent / 100");

            return dataTable;
        }

        /// <summary>
        /// All customers of the store, each with the computed DiscountRatio column.
        /// </summary>
        public static DataTable Customer_GetList(Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomer_GetList", parameterValues);

            DataTable dataTable = dataSet.Tables[0];
            dataTable.Columns.Add("DiscountRatio", typeof(decimal), "DiscountPercent / 100");

            return dataTable;
        }

        /// <summary>
        /// Sets the 300 timeout value and deletes the customer; nothing is returned.
        /// </summary>
        public static void Customer_Delete(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };

            _Database.NextStoredProcTimeout = 300;
            _Database.ExecuteNonQuery(
                "sCustomer_Delete", parameterValues);
        }

        /// <summary>
        /// Deletable when the procedure's count is 0; a missing result also counts as 0.
        /// </summary>
        public static bool Customer_IsDeletable(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };

            int count = Convert.ToInt32(
                _Database.ExecuteScalar(
                    "sCustomer_IsDeletable", parameterValues));

            return count == 0;
        }

        /// <summary>
        /// Looks up a customer id by store and code; Guid.Empty when no match.
        /// </summary>
        public static Guid Customer_GetIdByCode(Guid storeId, string code)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code)
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sCustomer_GetIdByCode", parameterValues));
        }

        /// <summary>
        /// A discountPercent of -1 is stored as NULL; twelve values, and the new id comes back
        /// through a direct cast.
        /// </summary>
        public static Guid Customer_Insert(
            DbTransaction transaction,
            Guid storeId,
            string code, 
            Guid customerTypeId,
            string fullName,
            string activity,
            decimal discountPercent, 
            string address, 
            string location, 
            string telephone1, 
            string telephone2, 
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromString(code), 
                ConvertFromGuid(customerTypeId),
                ConvertFromString(fullName),
                ConvertFromString(activity),
                ConvertFromDecimal(discountPercent, -1),
                ConvertFromString(address), 
                ConvertFromString(location), 
                ConvertFromString(telephone1), 
                ConvertFromString(telephone2), 
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return (Guid)_Database.ExecuteScalar(
                transaction, "sCustomer_Insert", parameterValues);
        }

        /// <summary>
        /// The same values as Customer_Insert preceded by customerId, thirteen in all; returns the
        /// affected-row count.
        /// </summary>
        public static int Customer_Update(
            DbTransaction transaction,
            Guid customerId, 
            Guid storeId,
            string code, 
            Guid customerTypeId,
            string fullName,
            string activity,
            decimal discountPercent, 
            string address, 
            string location, 
            string telephone1, 
            string telephone2, 
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId),
                ConvertFromGuid(storeId),
                ConvertFromString(code), 
                ConvertFromGuid(customerTypeId),
                ConvertFromString(fullName),
                ConvertFromString(activity),
                ConvertFromDecimal(discountPercent, -1),
                ConvertFromString(address), 
                ConvertFromString(location), 
                ConvertFromString(telephone1), 
                ConvertFromString(telephone2), 
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                transaction, "sCustomer_Update", parameterValues);
        }

        #endregion Customer procedures 

        #region CustomerSearch procedures

        public static Guid CustomerSearch_Insert(Guid storeId, Guid terminalId, Guid userId,
            Guid customerId, DateTime searchStartDate)
        {
            // The sixth value, DBNull.Value, fills a procedure parameter for which the method has
            // no argument.
            object[] parameterValues = {
                ConvertFromGuid(storeId), ConvertFromGuid(terminalId), ConvertFromGuid(userId), ConvertFromGuid(customerId), searchStartDate, DBNull.Value
                                   };
            return (Guid)_Database.ExecuteScalar(
                "sCustomerSearch_Insert", parameterValues);
        }

        #endregion CustomerSearch procedures 

        #region Customer Transaction procedures

        /// <summary>
        /// Looks up a customer transaction type by its enum byte; returns the first row or null.
        /// </summary>
        public static DataRow CustomerTransactionType_GetDetailsByEnum(byte enumValue)
        {
            object[] parameterValues = {
                enumValue
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerTransactionType_GetDetailsByEnum", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the transaction row, or null.
        /// </summary>
        public static DataRow CustomerTransaction_GetDetails(Guid customerTransactionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerTransactionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerTransaction_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Count of transactions for the customer; a missing result converts to 0.
        /// </summary>
        public static int CustomerTransaction_GetCountByCustomer(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };
            return Convert.ToInt32(
                    _Database.ExecuteScalar(
                        "sCustomerTransaction_GetCountByCustomer", parameterValues));
        }

        /// <summary>
        /// Customer transactions linked to one sale.
        /// </summary>
        public static DataTable CustomerTransaction_GetListBySale(Guid saleId)
        {
            object[] parameterValues = {
                ConvertFromGuid(saleId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerTransaction_GetListBySale", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Sets the 300 timeout value before the debit and credit listing.
        /// </summary>
        public static DataTable CustomerTransaction_GetListByCustomer_DebitCredit(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };

            _Database.NextStoredProcTimeout = 300;
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerTransaction_GetListByCustomer_DebitCredit", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Accepts a null transaction; returns Guid.Empty when the procedure yields no Guid.
        /// </summary>
        public static Guid CustomerTransaction_Insert(
                    DbTransaction transaction,
                    Guid customerTransactionTypeId,
                    Guid storeId,
                    Guid terminalId,
                    Guid customerId,
                    Guid saleId,
                    Guid cashFlowId,
                    DateTime tranDate,
                    short tranSign,
                    decimal amount,
                    string notes,
                    Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerTransactionTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(customerId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                tranSign,
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return ConvertToGuid(_Database.ExecuteScalar(
                    transaction, "sCustomerTransaction_Insert", parameterValues));
            }
            else
            {
                return ConvertToGuid(_Database.ExecuteScalar(
                    "sCustomerTransaction_Insert", parameterValues));
            }
        }

        /// <summary>
        /// Takes a short enum instead of a type id and sends no sign; accepts a null transaction.
        /// </summary>
        public static Guid CustomerTransaction_InsertByEnum(
            DbTransaction transaction,
            short customerTransactionTypeEnum,
            Guid storeId,
            Guid terminalId,
            Guid customerId,
            Guid saleId,
            Guid cashFlowId,
            DateTime tranDate,
            decimal amount,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                customerTransactionTypeEnum,
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(customerId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            if (transaction != null)
            {
                return ConvertToGuid(_Database.ExecuteScalar(
                    transaction, "sCustomerTransaction_InsertByEnum", parameterValues));
            }
            else
            {
                return ConvertToGuid(_Database.ExecuteScalar(
                    "sCustomerTransaction_InsertByEnum", parameterValues));
            }
        }

        /// <summary>
        /// Twelve values with the transaction id first; returns the affected-row count.
        /// </summary>
        public static int CustomerTransaction_Update(
            DbTransaction transaction,
            Guid customerTransactionId,
            Guid customerTransactionTypeId,
            Guid storeId,
            Guid terminalId,
            Guid customerId,
            Guid saleId,
            Guid cashFlowId,
            DateTime tranDate,
            short tranSign,
            decimal amount,
            string notes,
            Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerTransactionId),
                ConvertFromGuid(customerTransactionTypeId),
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(customerId),
                ConvertFromGuid(saleId),
                ConvertFromGuid(cashFlowId),
                ConvertFromDate(tranDate),
                tranSign,
                amount,
                ConvertFromString(notes),
                ConvertFromGuid(userId)
            };
            return _Database.ExecuteNonQuery(
                    transaction, "sCustomerTransaction_Update", parameterValues);
        }

        /// <summary>
        /// Sets the 300 timeout value and deletes inside the caller's transaction.
        /// </summary>
        public static int CustomerTransaction_Delete(DbTransaction transaction, Guid customerTransactionId, Guid userId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerTransactionId),
                ConvertFromGuid(userId)
            };

            _Database.NextStoredProcTimeout = 300;
            return _Database.ExecuteNonQuery(
                    transaction, "sCustomerTransaction_Delete", parameterValues);
        }

        /// <summary>
        /// An issueDate of DateTime.MinValue is sent as NULL.
        /// </summary>
        public static DataTable CustomerDocument_GetListByIssueDate(DateTime issueDate, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromDate(issueDate),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerDocument_GetListByIssueDate", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Same as the issue-date listing but keyed on the insertion date.
        /// </summary>
        public static DataTable CustomerDocument_GetListByDateInserted(DateTime dateInserted, Guid storeId)
        {
            object[] parameterValues = {
                ConvertFromDate(dateInserted),
                ConvertFromGuid(storeId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerDocument_GetListByDateInserted", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// All documents of one customer.
        /// </summary>
        public static DataTable CustomerDocument_GetListByCustomer(Guid customerId)
        {
            object[] parameterValues = {
                ConvertFromGuid(customerId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerDocument_GetListByCustomer", parameterValues);

            return dataSet.Tables[0];
        }

        /// <summary>
        /// Either id may be Guid.Empty and is then sent as NULL.
        /// </summary>
        public static DataRow CustomerDocument_GetDetails(Guid saleId, Guid customerTransactionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(saleId),
                ConvertFromGuid(customerTransactionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sCustomerDocument_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #endregion Customer Transaction procedures

        #endregion Customers

        #region procedures for Windows Service and Server

        /// <summary>
        /// Validates a user, password and client serial through sLoginUser and reads Id, TerminalId
        /// and StoreId from the first row; returns true only when all three are present and not
        /// Guid.Empty, and the out values keep whatever was read even when the result is false.
        /// </summary>
        public static bool Server_LoginUser(string pUser, string pPassword, string pClientSerialNumber, out Guid pStore_Id, out Guid pTerminal_Id, out Guid pUser_Id)
        {
            bool Result = false;
            pUser_Id = Guid.Empty;
            pTerminal_Id = Guid.Empty;
            pStore_Id = Guid.Empty;
            
            object[] parameterValues = { pUser, pPassword, pClientSerialNumber};
            // The using block disposes the reader when the block ends, whether or not a row was
            // read.
            using (IDataReader reader = _Database.ExecuteReader("sLoginUser",parameterValues))
            {
                bool isDataAvailable = reader.Read();
                if (isDataAvailable)
                {
                    int ordinal = reader.GetOrdinal("Id");
                    if (!reader.IsDBNull(ordinal)) pUser_Id = reader.GetGuid(ordinal);
                    ordinal = reader.GetOrdinal("TerminalId");
                    if (!reader.IsDBNull(ordinal)) pTerminal_Id = reader.GetGuid(ordinal);
                    ordinal = reader.GetOrdinal("StoreId");
                    if (!reader.IsDBNull(ordinal)) pStore_Id = reader.GetGuid(ordinal);
                    // One missing id is enough to fail the login, e.g. a user with no TerminalId
                    // returns false.
                    if (pUser_Id != Guid.Empty && pTerminal_Id != Guid.Empty && pStore_Id != Guid.Empty)
                    {
                        Result = true;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Sync settings row for the terminal, or null.
        /// </summary>
        public static DataRow Terminal_GetSyncSettings(Guid terminalId)
        {
            object[] parameterValues = {
                ConvertFromGuid(terminalId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sTerminal_GetSyncSettings", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Convert.ToString gives an empty string when no terminal matches or the value is NULL.
        /// </summary>
        public static string Terminal_GetTerminalType(Guid terminalId)
        {
            const string commandText = @"SELECT TerminalType FROM Terminal WHERE Id = @Terminal_Id";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            _Database.AddInParameter(dbCommand, "@Terminal_Id", DbType.Guid,
                terminalId);

            return Convert.ToString(_Database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// The procedure name carries the Server schema prefix.
        /// </summary>
        public static DataRow ServerSyncSession_GetDetails(Guid sessionId)
        {
            object[] parameterValues = {
                ConvertFromGuid(sessionId)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "Server.sSyncSession_GetDetails", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// MAX over no rows yields NULL, which ConvertToDate turns into DateTime.MinValue; only
        /// sessions whose Error_Id is NULL count.
        /// </summary>
        public static DateTime ServerSyncSession_GetPreviousStartDate_NoError(Guid terminalId, string scopeName)
        {
            const string commandText = @"SELECT MAX(StartedOn) AS Max_StartedOn FROM Server.SyncSession WHERE Terminal_Id = @Terminal_Id AND ScopeName = @ScopeName AND Error_Id IS NULL";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            _Database.AddInParameter(dbCommand, "@Terminal_Id", DbType.Guid,
                terminalId);
            _Database.AddInParameter(dbCommand, "@ScopeName", DbType.String,
                scopeName);

            return ConvertToDate(
                _Database.ExecuteScalar(dbCommand), DateTime.MinValue);
        }

        /// <summary>
        /// A batchSize of int.MinValue goes as NULL; scheduled goes unchanged.
        /// </summary>
        public static Guid ServerSyncSession_Insert(
            Guid storeId,
            Guid terminalId,
            Guid userId,
            string schemaVersion,
            string scopeName,
            int batchSize,
            Guid clientAppRunningGuid,
            bool scheduled)
        {
            object[] parameterValues = {
                ConvertFromGuid(storeId),
                ConvertFromGuid(terminalId),
                ConvertFromGuid(userId),
                ConvertFromString(schemaVersion),
                ConvertFromString(scopeName),
                ConvertFromInt(batchSize, int.MinValue),
                ConvertFromGuid(clientAppRunningGuid),
                scheduled
            };

            return (Guid)_Database.ExecuteScalar(
                "Server.sSyncSession_Insert", parameterValues);
        }

        /// <summary>
        /// An errorId of Guid.Empty is stored as NULL.
        /// </summary>
        public static void ServerSyncSession_Update(
            Guid syncSessionId,
            Guid errorId
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncSessionId),
                ConvertFromGuid(errorId)
            };

            _Database.ExecuteNonQuery(
                "Server.sSyncSession_Update", parameterValues);
        }

        /// <summary>
        /// Logs one request of a sync session and returns its id through a direct cast.
        /// </summary>
        public static Guid ServerSyncSessionRequest_Insert(
            Guid syncSessionId,
            string methodName,
            string requestInfo
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncSessionId),
                ConvertFromString(methodName),
                ConvertFromString(requestInfo)
            };

            return (Guid)_Database.ExecuteScalar(
                "Server.sSyncSessionRequest_Insert", parameterValues);
        }

        /// <summary>
        /// Completes a request with its response text and optional error id.
        /// </summary>
        public static void ServerSyncSessionRequest_Update(
            Guid syncSessionRequestId, 
            string responseInfo, 
            Guid errorId
            )
        {
            object[] parameterValues = {
                ConvertFromGuid(syncSessionRequestId),
                ConvertFromString(responseInfo), 
                ConvertFromGuid(errorId)
            };

            _Database.ExecuteNonQuery(
                "Server.sSyncSessionRequest_Update", parameterValues);
        }

        #endregion procedures for Windows Service and Server
                
        /// <summary>
        /// Reads the database server's clock with plain SQL, where System_GetDate goes through a
        /// procedure.
        /// </summary>
        public static DateTime GetDate()
        {
            const string commandText = @"SELECT GETDATE()";

            DbCommand dbCommand = _Database.GetSqlStringCommand(commandText);
            return Convert.ToDateTime(_Database.ExecuteScalar(dbCommand));
        }

        /// <summary>
        /// Product id for a top-up id, or Guid.Empty when no product matches.
        /// </summary>
        public static Guid Product_GetIdByTopupId(int topupId)
        {
            object[] parameterValues = {
                topupId
            };
            return ConvertToGuid(_Database.ExecuteScalar(
                    "sProduct_GetIdByTopupId", parameterValues));
        }

        /// <summary>
        /// Top-up record for a serial, or null; an empty serial is sent as NULL.
        /// </summary>
        public static DataRow TopupTransaction_GetDetailsBySerialNumber(string serialNumber)
        {
            object[] parameterValues = {
                ConvertFromString(serialNumber)
            };
            DataSet dataSet = _Database.ExecuteDataSet(
                "sTopupTransaction_GetDetailsBySerialNumber", parameterValues);

            if (dataSet.Tables[0].Rows.Count > 0)
            {
                return dataSet.Tables[0].Rows[0];
            }
            else
            {
                return null;
            }
        }

        #region Converters

        /// <summary>
        /// Only a boxed Guid passes through; null, DBNull and any other type give Guid.Empty.
        /// </summary>
        public static Guid ConvertToGuid(object value)
        {
            if (!(value is Guid)) return Guid.Empty;
            return (Guid)value;
        }

        /// <summary>
        /// Guid.Empty is the class's marker for no value and becomes DBNull.Value; any other id is
        /// boxed unchanged.
        /// </summary>
        public static object ConvertFromGuid(Guid value)
        {
            if (value == Guid.Empty) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Only a boxed DateTime passes; null or DBNull gives the caller's nullValue.
        /// </summary>
        public static DateTime ConvertToDate(object value, DateTime nullValue)
        {
            if (!(value is DateTime)) return nullValue;
            return (DateTime)value;
        }

        /// <summary>
        /// DateTime.MinValue is the marker for no date.
        /// </summary>
        public static object ConvertFromDate(DateTime value)
        {
            if (value == DateTime.MinValue) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Both null and "" become DBNull.Value; a string of spaces is kept as it is.
        /// </summary>
        public static object ConvertFromString(string value)
        {
            if ((value == null) || (value == "")) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Only a string passes; null or DBNull gives nullValue.
        /// </summary>
        public static string ConvertToString(object value, string nullValue)
        {
            if (!(value is String)) return nullValue;
            return (string)value;
        }

        /// <summary>
        /// The char '\0' becomes DBNull.Value.
        /// </summary>
        public static object ConvertFromChar(char value)
        {
            if (value == 0) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Returns the single character of a one-character string; longer, empty or non-string
        /// values give '\0', the value ConvertFromChar maps to NULL, so a NULL column round-trips.
        /// </summary>
        public static char ConvertToChar(object value)
        {
            if (!(value is String)) return '\0';
            string _value = (string)value;
            if(_value.Length != 1) return '\0';
            return _value[0];
        }

        /// <summary>
        /// The caller picks the marker: BackupJob_Update and the sync methods use int.MinValue,
        /// Update_SaleTaxStamp and Terminal_UpdateSettings use 0.
        /// </summary>
        public static object ConvertFromInt(int value, int nullValue)
        {
            if (value == nullValue) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Only a boxed int passes; a boxed long or short gives nullValue, because unboxing demands
        /// the exact type.
        /// </summary>
        public static int ConvertToInt(object value, int nullValue)
        {
            if (!(value is int)) return nullValue;
            return (int)value;
        }

        /// <summary>
        /// Only a boxed short passes.
        /// </summary>
        public static Int16 ConvertToInt16(object value, Int16 nullValue)
        {
            if (!(value is short)) return nullValue;
            return (short)value;
        }

        /// <summary>
        /// Same marker rule as ConvertFromInt for 64-bit values.
        /// </summary>
        public static object ConvertFromInt64(Int64 value, Int64 nullValue)
        {
            if (value == nullValue) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// The press type filters above pass 0 here, so pressType 0 reaches the procedure as NULL.
        /// </summary>
        public static object ConvertFromByte(byte value, byte nullValue)
        {
            if (value == nullValue) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Callers here use -1 as the marker, so a price, quantity or percent of exactly -1 cannot
        /// be stored.
        /// </summary>
        public static object ConvertFromDecimal(decimal value, decimal nullValue)
        {
            if (value == nullValue) return DBNull.Value;
            else return value;
        }
        /// <summary>
        /// Only a boxed decimal passes.
        /// </summary>
        public static decimal ConvertToDecimal(object value, decimal nullValue)
        {
            if (!(value is decimal)) return nullValue;
            return (decimal)value;
        }

        /// <summary>
        /// Only a boxed double passes.
        /// </summary>
        public static double ConvertToDouble(object value, double nullValue)
        {
            if (!(value is double)) return nullValue;
            return (double)value;
        }

        /// <summary>
        /// Uses Equals rather than ==, because double.NaN == double.NaN is false while
        /// NaN.Equals(NaN) is true, so a NaN marker is still detected.
        /// </summary>
        public static object ConvertFromDouble(double value, double nullValue)
        {
            if (value.Equals(nullValue)) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// Only a boxed bool passes; a SQL bit arrives as bool.
        /// </summary>
        public static bool ConvertToBoolean(object value, bool nullValue)
        {
            if (!(value is bool)) return nullValue;
            return (bool)value;
        }

        /// <summary>
        /// A null array becomes DBNull.Value.
        /// </summary>
        public static object ConvertFromByteArray(byte[] value)
        {
            if (value == null) return DBNull.Value;
            else return value;
        }

        /// <summary>
        /// as returns null for DBNull or any non-array value instead of throwing.
        /// </summary>
        public static byte[] ConvertToByteArray(object value)
        {
            return value as byte[];
        }

        /// <summary>
        /// Treats both a C# null, as from no row, and DBNull.Value, as from a NULL cell, as
        /// missing.
        /// </summary>
        private static object IfNull(object value, object nullValue)
        {
            if (value == null || value == DBNull.Value) return nullValue;
            return value;
        }

        #endregion Converters
    }
}
