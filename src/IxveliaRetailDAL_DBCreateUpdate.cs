/*
 * Creates, upgrades and seeds the local SQL Server database, and reloads the built-in products
 * catalogue when its hash changes. DatabaseCreateUpdate checks the master database for the target
 * database and reads the schema version. It then collects the versioned SQL resource scripts newer
 * than that version up to the assembly version, adds the seed and object scripts, and hands them
 * all to RunScripts. RunScripts runs each script as GO-separated blocks, inside one transaction
 * when asked, and reports progress through initialization events. DatabaseProductsUpdate and
 * ExecuteScriptOnActivation build SQL text from the products data with the ToSqlStringValue
 * helpers, which write values inline as literals rather than as parameters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data;
using System.Text.RegularExpressions;
using System.Reflection;
using IxveliaRetail_Common;
using System.Collections;
using System.Resources;
using System.Globalization;
using System.Data.Common;
using System.Security.Cryptography;
using IxveliaProductsXml;

namespace MiriLio
{
    public static class IxveliaRetailDAL_DBCreateUpdate
    {
        /// <summary>
        /// Compares the ProductsHash stored in Instance with the hash carried by the products data.
        /// If they match, nothing runs and productsUpdated is false. Otherwise the generated script
        /// runs in a transaction with progress events, and its last statement writes the new hash,
        /// so the next call finds the two equal.
        /// </summary>
        public static void DatabaseProductsUpdate(out bool productsUpdated)
        {
            Database database = IxveliaRetailDAL_Local.GetDatabase();

            byte[] productsHash = GetProductsHash(database);
            if (IxveliaUtils.ByteArrayEquals(productsHash, Products.Default.RetailHash))
            {
                productsUpdated = false;
                return;
            }

            IxveliaRetailDAL_Local.OnInitilizationEvent("Installing new products version " + Products.Default.Version, 0);

            SqlScript sqlScript = GetUpdateScriptForProductsXml();
            RunScripts(database, new SqlScript[] { sqlScript }, true, false, true);

            IxveliaRetailDAL_Local.OnInitilizationEvent("Products version " + Products.Default.Version + " installed successfully", 100);

            productsUpdated = true;
        }

        /// <summary>
        /// Builds one script that rebuilds the catalogue menus. It first removes all menus with
        /// negative pages together with their easy products. Then, for each menu in the products
        /// data, it inserts a menu row per terminal, upserts each product and barcode, and links
        /// the product to that menu. Catalogue menus are stored with a negative page, which is how
        /// the next run finds and deletes them while leaving non-negative pages untouched.
        /// </summary>
        private static SqlScript GetUpdateScriptForProductsXml()
        {
            List<string> commandTexts = new List<string>();

            // Must run before the menu delete, because the join to EasyMenu is how the easy
            // products under negative-page menus are found.
            commandTexts.Add(@"
DELETE FROM EasyProduct
FROM EasyProduct
INNER JOIN EasyMenu ON EasyMenu.Id = EasyProduct.EasyMenu_Id
WHERE EasyMenu.Page < 0
            ");

            commandTexts.Add(@"
DELETE FROM EasyMenu WHERE Page < 0
            ");

            // Counts menus per page in data order, so menus sharing a page get ordinals 1, 2, 3
            // and so on. For example, two menus on page 2 get ordinals 1 and 2 and are stored as
            // page -2.
            Dictionary<int, int> pageToMenuOrdinalDict = new Dictionary<int, int>();
            foreach (Products.Menu menu in Products.Default.Menus)
            {
                int menuOrdinal;
                if (pageToMenuOrdinalDict.TryGetValue(menu.Page, out menuOrdinal))
                {
                    menuOrdinal++;
                    pageToMenuOrdinalDict[menu.Page] = menuOrdinal;
                }
                else
                {
                    menuOrdinal = 1;
                    pageToMenuOrdinalDict.Add(menu.Page, menuOrdinal);
                }

                // Inserts one menu row per Terminal row, copying that terminal's store. With no
                // terminals nothing is inserted, and the later EasyProduct inserts, which also
                // select from Terminal, produce no rows. The page goes through Math.Abs and is
                // negated, so pages 3 and -3 are both stored as -3.
                commandTexts.Add(@"
INSERT INTO EasyMenu
(Id, Store_Id, Terminal_Id, Page, Ordinal, Description, ResourceName, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
SELECT NEWID(), Terminal.Store_Id, Terminal.Id, @Page, @Ordinal, @Description, @ResourceName, N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE() FROM Terminal
                    "
                    .Replace("@Page", ToSqlStringValue(-Math.Abs(menu.Page)))
                    .Replace("@Ordinal", ToSqlStringValue(menuOrdinal))
                    .Replace("@Description", ToSqlStringValue(menu.Name))
                    .Replace("@ResourceName", ToSqlStringValue(menu.ImageKey))
                    );

                // Counts only items that have a retail product, so skipped items leave no gaps in
                // the 1-based product ordinals within a menu.
                int productOrdinal = 0;
                foreach (Products.Item item in menu.Items)
                {
                    // Items without a retail product get no product, barcode or menu entry.
                    if (item.RetailProduct != null)
                    {
                        // Inserts the product only if it is new and its unit, VAT and category
                        // rows exist. Otherwise it updates it, and only when a field differs, so
                        // unchanged rows keep their ModifiedOn. EXCEPT compares the two nullable
                        // columns so that a change to or from NULL counts as a difference.
                        commandTexts.Add(@"
IF NOT EXISTS (SELECT * FROM Product WHERE Id = @ProductId)
  AND EXISTS (SELECT * FROM MeasUnit WHERE Id = @MeasUnitId)
  AND EXISTS (SELECT * FROM VatCategory WHERE Id = @VatCategoryId)
  AND EXISTS (SELECT * FROM ProductCategory WHERE Id = @ProductCategoryId)
BEGIN
  INSERT Product (Id, MeasUnit_Id, VatCategory_Id, ProductCategory_Id, Description, DefaultPrice, Active, IsTopup, Topup_Id, Topup_Action, IsApproved, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn, Biller_Id) VALUES (@ProductId, @MeasUnitId, @VatCategoryId, @ProductCategoryId, @Description, @DefaultPrice, 1, @IsTopup, @Topup_Id, @Topup_Action, 1, N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), @Biller_Id)
END
ELSE
BEGIN
  UPDATE Product SET
    MeasUnit_Id = @MeasUnitId,
    VatCategory_Id = @VatCategoryId,
    ProductCategory_Id = @ProductCategoryId,
    Description = @Description,
    DefaultPrice = @DefaultPrice,
    IsTopup = @IsTopup,
    Topup_Id = @Topup_Id,
    Topup_Action = @Topup_Action,
    Biller_Id = @Biller_Id,
    ModifiedBy = N'd629a8c3-3921-4322-96d2-9c57e919c118',
    ModifiedOn = GETDATE()
  WHERE Id = @ProductId
    AND (
      MeasUnit_Id <> @MeasUnitId
      OR VatCategory_Id <> @VatCategoryId
      OR ProductCategory_Id <> @ProductCategoryId
      OR Description <> @Description
      OR DefaultPrice <> @DefaultPrice
      OR IsTopup <> @IsTopup
      OR Topup_Id <> @Topup_Id
      OR EXISTS (SELECT Topup_Action, Biller_Id EXCEPT SELECT @Topup_Action, @Biller_Id)
    )
END
                            "
                            .Replace("@ProductId", ToSqlStringValue(item.RetailProduct.ProductId))
                            .Replace("@MeasUnitId", ToSqlStringValue(item.RetailProduct.MeasureUnitId))
                            .Replace("@VatCategoryId", ToSqlStringValue(item.RetailProduct.VatCategoryId))
                            .Replace("@ProductCategoryId", ToSqlStringValue(item.RetailProduct.ProductCategoryId))
                            .Replace("@Description", ToSqlStringValue(item.GetRetailName()))
                            .Replace("@DefaultPrice", ToSqlStringValue(item.RetailProduct.Price))
                            .Replace("@IsTopup", (item.TopupId == 0) ? "0" : "1")
                            .Replace("@Topup_Id", ToSqlStringValue(item.TopupId))
                            .Replace("@Topup_Action", ToSqlStringValue(item.ActionKey))
                            .Replace("@Biller_Id", ToSqlStringValue(item.BillerId, 0))
                            );

                        // Barcode rows are handled only when there is both a non-empty barcode id
                        // and barcode text. Otherwise the product is still linked to the menu,
                        // without a barcode.
                        if (item.RetailProduct.ProductBarcodeId != Guid.Empty && item.Barcode != null)
                        {
                            // Inserts the barcode only when neither its id nor its text is already
                            // present and the product row exists. When the id already exists, it
                            // rewrites the text only if no row already carries that text. A
                            // barcode text held by another row therefore leaves this row
                            // unchanged.
                            commandTexts.Add(@"
IF NOT EXISTS (SELECT * FROM ProductBarcode WHERE Id = @ProductBarcodeId)
  AND NOT EXISTS (SELECT * FROM ProductBarcode WHERE Barcode = @Barcode)
  AND EXISTS (SELECT * FROM Product WHERE Id = @ProductId)
BEGIN
  INSERT ProductBarcode (Id, Product_Id, Barcode, Quantity, Active, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn) VALUES (@ProductBarcodeId, @ProductId, @Barcode, 1.00, 1, N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE())
END
ELSE
BEGIN
  IF NOT EXISTS (SELECT * FROM ProductBarcode WHERE Barcode = @Barcode)
  BEGIN
    UPDATE ProductBarcode SET
      Barcode = @Barcode,
      ModifiedBy = N'd629a8c3-3921-4322-96d2-9c57e919c118',
      ModifiedOn = GETDATE()
    WHERE Id = @ProductBarcodeId
      AND (Barcode <> @Barcode)
  END
END
                                "
                                .Replace("@ProductBarcodeId", ToSqlStringValue(item.RetailProduct.ProductBarcodeId))
                                .Replace("@ProductId", ToSqlStringValue(item.RetailProduct.ProductId))
                                .Replace("@Barcode", ToSqlStringValue(item.Barcode))
                                );
                        }

                        // Incremented before the insert, so the first product in a menu gets
                        // ordinal 1.
                        productOrdinal++;

                        // Links the product to the matching negative-page menu of every terminal,
                        // finding that terminal's menu by the page and ordinal just assigned. It
                        // is skipped when the product row is absent (for example, its unit, VAT or
                        // category row was missing) or when the referenced barcode row does not
                        // exist. The button text and image come from the item, not from the
                        // product description.
                        commandTexts.Add(@"
IF EXISTS (SELECT * FROM Product WHERE Id = @ProductId)
  AND (@ProductBarcodeId IS NULL OR EXISTS (SELECT * FROM ProductBarcode WHERE Id = @ProductBarcodeId))
BEGIN
  INSERT INTO EasyProduct
  (Id, EasyMenu_Id, Product_Id, Ordinal, ProductBarcode_Id, Description, ResourceName, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
  SELECT NEWID(), (SELECT Id FROM EasyMenu WHERE Store_Id = Terminal.Store_Id AND Terminal_Id = Terminal.Id AND Page = @MenuPage AND Ordinal = @MenuOrdinal), @ProductId, @ProductOrdinal, @ProductBarcodeId, @Description, @ResourceName, N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), N'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE() FROM Terminal
END
                            "
                            .Replace("@ProductId", ToSqlStringValue(item.RetailProduct.ProductId))
                            .Replace("@MenuPage", ToSqlStringValue(-Math.Abs(menu.Page)))
                            .Replace("@MenuOrdinal", ToSqlStringValue(menuOrdinal))
                            .Replace("@ProductOrdinal", ToSqlStringValue(productOrdinal))
                            .Replace("@ProductBarcodeId", (item.Barcode != null) ? ToSqlStringValue(item.RetailProduct.ProductBarcodeId) : "NULL")
                            .Replace("@Description", ToSqlStringValue(item.ButtonText))
                            .Replace("@ResourceName", ToSqlStringValue(item.ImageKey))
                            );
                    }
                }
            }

            // Writes the new version and hash last, in the same script. A failure that rolls back
            // the transaction therefore also keeps the old hash, and the next hash comparison runs
            // the update again.
            commandTexts.Add(@"
UPDATE Instance
SET ProductsVersion = @ProductsVersion, ProductsHash = @ProductsHash, ProductsUpdatedOn = GETDATE()
            "
            .Replace("@ProductsVersion", ToSqlStringValue(Products.Default.Version))
            .Replace("@ProductsHash", ToSqlStringValue(Products.Default.RetailHash))
            );

            // Trimming removes the leading and trailing blank lines that the verbatim literals
            // carry.
            for (int i = 0; i < commandTexts.Count; i++)
                commandTexts[i] = commandTexts[i].Trim();

            // Joined with GO on its own line so that SplitSqlBlocks cuts the text back into these
            // same blocks.
            return new SqlScript("ProductsXml_Update", String.Join("\r\nGO\r\n", commandTexts.ToArray()));
        }

        /// <summary>
        /// Returns null when Instance has no row, ProductsHash is NULL, or the value is not binary.
        /// A query failure is wrapped in IxveliaException with the original exception kept as the
        /// inner one.
        /// </summary>
        private static byte[] GetProductsHash(Database database)
        {
            string commandText = @"SELECT TOP 1 ProductsHash FROM Instance";

            object result;
            try
            {
                result = database.ExecuteScalar(CommandType.Text, commandText);
            }
            catch (Exception ex)
            {
                throw new IxveliaException("Σφάλμα κατά την ανάγνωση του ProductsHash", ex, MethodInfo.GetCurrentMethod());
            }

            if (result == null || !(result is byte[]))
                return null;

            return (byte[])result;
        }

        /// <summary>
        /// Renders a string as an N-prefixed Unicode literal with single quotes doubled, so it's
        /// becomes N'it''s'. Null becomes the bare keyword NULL.
        /// </summary>
        private static string ToSqlStringValue(string value)
        {
            if (value == null)
                return "NULL";
            else
                return "N'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Invariant culture with format "0" gives plain digits with a leading minus sign, for
        /// example -3, and never group separators.
        /// </summary>
        private static string ToSqlStringValue(int value)
        {
            return value.ToString("0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Maps a sentinel to NULL. With nullValue 0, a BillerId of 0 becomes NULL and 7 becomes 7.
        /// </summary>
        private static string ToSqlStringValue(int value, int nullValue)
        {
            return (value == nullValue) ? "NULL" : ToSqlStringValue(value);
        }

        /// <summary>
        /// Always two decimals with a dot, whatever the thread culture, so 2.5m becomes 2.50.
        /// </summary>
        private static string ToSqlStringValue(decimal value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Guid.Empty becomes NULL. Any other id becomes its hyphenated lowercase text as a quoted
        /// literal.
        /// </summary>
        private static string ToSqlStringValue(Guid value)
        {
            return ToSqlStringValue((value == Guid.Empty) ? null : value.ToString("d"));
        }

        /// <summary>
        /// A null version becomes NULL; any other version becomes its dotted text as a quoted
        /// literal.
        /// </summary>
        private static string ToSqlStringValue(Version value)
        {
            return ToSqlStringValue((value != null) ? value.ToString() : null);
        }

        /// <summary>
        /// Writes a binary literal as 0x followed by two uppercase hex digits per byte, so {1, 171}
        /// becomes 0x01AB. An empty array gives just 0x.
        /// </summary>
        private static string ToSqlStringValue(byte[] value)
        {
            if (value == null)
                return "NULL";

            StringBuilder sb = new StringBuilder(value.Length * 2 + 2);
            sb.Append("0x");
            foreach (byte b in value)
                sb.AppendFormat("{0:X2}", b);

            return sb.ToString();
        }

        /// <summary>
        /// Sets Topup_Id on two fixed product ids, but only where it is still 0, so repeated calls
        /// change nothing. Returns the affected row count as reported by ExecuteNonQuery.
        /// </summary>
        public static int FixAcsTopupId()
        {
            Database database = IxveliaRetailDAL_Local.GetDatabase();
            return database.ExecuteNonQuery(CommandType.Text, @"
UPDATE Product SET Topup_Id = 238 WHERE ID = 'CDFD8384-DAAD-4E8B-8442-4FFD4847FBBF' AND Topup_Id = 0; /*ACS 5*/
UPDATE Product SET Topup_Id = 239 WHERE ID = '364C1017-B73F-4413-99BA-51A5CF02895E' AND Topup_Id = 0; /*ACS 10*/
            ");
        }

        /// <summary>
        /// Runs the object-sync resource script block by block in one transaction. Any failure
        /// rolls back all blocks and is rethrown with the block number and the first 500 characters
        /// of the failing block. Unlike RunScripts, it sends no progress events and sets no command
        /// timeout.
        /// </summary>
        public static void RunScript_SyncObjects()
        {
            Database database = IxveliaRetailDAL_Local.GetDatabase();
            DbConnection conn = database.CreateConnection();
            DbTransaction tran = null;

            string[] commandTexts = SqlScript.SplitSqlBlocks(MiriLio.Resources.SQL_Scripts.DB_Script_Objects_Sync);
            string scriptName = "DB_Script_Sync_Objects";
            int i = 0;
            string commandText = null;
            try
            {
                conn.Open();
                tran = conn.BeginTransaction();

                foreach (string scriptText in commandTexts)
                {
                    // Empty blocks are counted too, so the reported block number matches the
                    // block's position in the split script.
                    i++;
                    if (scriptText == "")
                        continue;

                    commandText = scriptText;
                    database.ExecuteNonQuery(tran, CommandType.Text, scriptText);
                }

                tran.Commit();
                // Cleared after commit so that, if Close throws, the catch block does not roll
                // back a committed transaction.
                tran = null;
                conn.Close();
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                conn.Close();

                throw new IxveliaException("Σφάλμα κατά την εκτέλεση του script συγχρονισμού " + scriptName + " (block " + i + ")." +
                    "\r\n\r\n" + Left(commandText, 500) +
                    "\r\n\r\nΠαρακαλούμε επικοινωνήστε με το τμήμα τεχνικής υποστήριξης της Ixvelia Α.Ε. (210 0000000).", ex, MethodInfo.GetCurrentMethod());
            }
        }

        /// <summary>
        /// Returns at most length characters; null stays null.
        /// </summary>
        private static string Left(string s, int length)
        {
            if (s == null)
                return null;
            if (s.Length < length)
                return s;

            return s.Substring(0, length);
        }

        public static void DatabaseCreateUpdate(out bool databaseInstallation, out bool databaseUpdated)
        {
            string databaseName = IxveliaRetailDAL_Local.DatabaseName;

            Database database = IxveliaRetailDAL_Local.GetDatabase();
            Database masterDatabase = IxveliaRetailDAL_Local.GetMasterDatabase();

            // Read from the server before any script runs, and stored later as the
            // InstallDateStart of the new SchemaVersion row.
            DateTime installDateStart = GetServerDate(masterDatabase);

            string schemaVersionText;
            string commandText;

            if (!DatabaseExists(masterDatabase, databaseName))
            {
                IxveliaRetailDAL_Local.OnInitilizationEvent("Creating Database...", 0);

                //1. Create new database
                commandText = MiriLio.Resources.SQL_Scripts.DB_Create.Replace("%DATABASE_NAME%", databaseName);
                // SQL Server does not allow CREATE DATABASE inside a user transaction, so this
                // runs with inTransaction false. The created database stays even if a later script
                // fails, and with no tables the next run treats it as an installation again.
                RunScripts(masterDatabase, new SqlScript[] { new SqlScript("DB_Create", commandText) }, false, true, false);

                IxveliaRetailDAL_Local.OnInitilizationEvent("Database created successfully", 0);

                schemaVersionText = "0.0.0.0";
                databaseInstallation = true;
            }
            else if (!DatabaseHasTables(database))
            {
                schemaVersionText = "0.0.0.0";
                databaseInstallation = true;
            }
            else
            {
                schemaVersionText = GetSchemaVersion(database);
                databaseInstallation = false;
            }

            Version softwareVersion = IxveliaRetailSettings.AssemblyVersion;

            Version schemaVersion;
            try
            {
                schemaVersion = new Version(schemaVersionText);
            }
            catch (Exception ex)
            {
                throw new IxveliaException("Η τιμή [" + schemaVersionText + "] δεν είναι έγκυρο Version.", ex, MethodInfo.GetCurrentMethod());
            }

            databaseUpdated = false;
            if (schemaVersion >= softwareVersion)
                return;

            //2. Create/Update all objects on all databases
            ResourceSet resourceSet = MiriLio.Resources.SQL_Scripts.ResourceManager.GetResourceSet(CultureInfo.InvariantCulture, true, true);
            // GetResourceSet is called with createIfNotExists and tryParents both true, and loads
            // the invariant resources that hold the SQL scripts.
            if (resourceSet == null)
                throw new IxveliaException("Το ResourceSet των SQL_Scripts είναι null.", MethodInfo.GetCurrentMethod());

            List<SqlScript> postSqlScripts = new List<SqlScript>();

            foreach (DictionaryEntry dictionaryEntry in resourceSet)
            {
                string resourceName = (string)dictionaryEntry.Key;
                int resourceOrdinal;
                Version resourceVersion = GetResourceVersion(resourceName, out resourceOrdinal);
                if (resourceVersion != null && resourceVersion > schemaVersion && resourceVersion <= softwareVersion)
                {
                    string resourceText = (string)dictionaryEntry.Value;
                    postSqlScripts.Add(new SqlScript(resourceName, resourceVersion, resourceOrdinal, resourceText));
                }
            }
            // Sorted by version, then letter ordinal, then name, because the resource set is not
            // enumerated in any stated order and the upgrades must run in sequence.
            postSqlScripts.Sort(SqlScript.Compare);

            // Seed data is added only on installation and follows the versioned scripts, so it
            // runs on the schema they build. The freeware setting picks which data script goes
            // with the common one.
            if (databaseInstallation)
            {
                postSqlScripts.Add(new SqlScript("DB_Script_Data_Common", MiriLio.Resources.SQL_Scripts.DB_Script_Data_Common));

                if (IxveliaRetailSettings.IsFreeware)
                    postSqlScripts.Add(new SqlScript("DB_Script_Data_Freeware", MiriLio.Resources.SQL_Scripts.DB_Script_Data_Freeware));
                else
                    postSqlScripts.Add(new SqlScript("DB_Script_Data_Main", MiriLio.Resources.SQL_Scripts.DB_Script_Data_Main));
            }

            // The object script is added on every install and upgrade, after the versioned and
            // data scripts.
            postSqlScripts.Add(new SqlScript("DB_Script_Objects", MiriLio.Resources.SQL_Scripts.DB_Script_Objects));

            if (softwareVersion > new Version("1.0.0.2"))
                postSqlScripts.Add(new SqlScript("INSERT_SCHEMA_VERSION", GetInsertSchemaVersionCommand(database, softwareVersion, installDateStart)));

            // All scripts share one transaction, so a failure in any block also rolls back every
            // earlier script and the version row.
            RunScripts(database, postSqlScripts.ToArray(), true, databaseInstallation, true);

            IxveliaRetailDAL_Local.OnNewVersionInstalled(softwareVersion);
            databaseUpdated = true;
        }

        /// <summary>
        /// Runs the activation data script, with the terminal id placeholder replaced by a quoted
        /// literal, and then the catalogue script. Both run in one transaction, and errors are
        /// worded as an installation. The catalogue runs here whatever the stored products hash is,
        /// and it updates that hash too.
        /// </summary>
        public static void ExecuteScriptOnActivation() 
        {
            string commandText = MiriLio.Resources.SQL_Scripts.DB_Script_Data_Main_OnActivation
                .Replace("@TERMINAL_ID_TO_BE_REPLACED", ToSqlStringValue(IxveliaRetailSettings.TerminalId));

            Database database = IxveliaRetailDAL_Local.GetDatabase();
            RunScripts(database, new SqlScript[] { 
                new SqlScript("DB_Script_Data_Main_OnActivation", commandText), 
                GetUpdateScriptForProductsXml() }, true, true, true);
        }

        private static Version GetResourceVersion(string resourceName, out int resourceOrdinal)
        {
            Match match = Regex.Match(resourceName, @"^DB_Script_(\d+_\d+_\d+_\d+)_([a-z])$", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                resourceOrdinal = match.Groups[2].Value.ToLower()[0] - 'a' + 1;
                return new Version( match.Groups[1].Value.Replace("_", ".") );
            }
            else
            {
                resourceOrdinal = 0;
                return null;
            }
        }

        /// <summary>
        /// A named script that carries either text split into GO blocks or a single prepared
        /// command. It also carries the version and ordinal used to order upgrade scripts. Each
        /// constructor sets only one of the two payloads, and RunScripts checks CommandTexts first.
        /// </summary>
        private class SqlScript
        {
            public string Name { get; private set; }
            public Version Version { get; private set; }
            public int Ordinal { get; private set; }
            public string[] CommandTexts { get; private set; }
            public DbCommand Command { get; private set; }

            public SqlScript(string name, Version version, int ordinal, string text)
            {
                this.Name = name;
                this.Version = version;
                this.Ordinal = ordinal;
                this.CommandTexts = SplitSqlBlocks(text);
            }

            public SqlScript(string name, string text)
                : this(name, new Version("0.0.0.0"), 0, text)
            {
            }

            public SqlScript(string name, Version version, int ordinal, DbCommand command)
            {
                this.Name = name;
                this.Version = version;
                this.Ordinal = ordinal;
                this.Command = command;
            }

            public SqlScript(string name, DbCommand command)
                : this(name, new Version("0.0.0.0"), 0, command)
            {
            }

            /// <summary>
            /// The sort key is version, then ordinal, then name by culture-sensitive string
            /// comparison.
            /// </summary>
            public static int Compare(SqlScript a, SqlScript b)
            {
                if (a.Version != b.Version)
                    return a.Version.CompareTo(b.Version);
                else if (a.Ordinal != b.Ordinal)
                    return a.Ordinal.CompareTo(b.Ordinal);
                else
                    return a.Name.CompareTo(b.Name);
            }

            /// <summary>
            /// Splits on a line that is just GO in any case, found at the start of the text or
            /// after a newline, and followed by optional whitespace and a line end or the end of
            /// the text. GOTO, for example, is not a separator. For "A\r\nGO\r\nB" this gives "A"
            /// and "B". Each piece is then cleaned, so some can come back empty, and callers skip
            /// those.
            /// </summary>
            public static string[] SplitSqlBlocks(string scriptText)
            {
                string[] commandTexts = Regex.Split(scriptText, @"(?:^|\r?\n)GO(?=\s*\r?\n|$)", RegexOptions.IgnoreCase);
                for (int i = 0; i < commandTexts.Length; ++i)
                {
                    commandTexts[i] = ScriptCleanUp(commandTexts[i]);
                }
                return commandTexts;
            }

            /// <summary>
            /// Strips a leading single-line banner between six-star comment markers and a leading
            /// USE statement, in bare or bracketed form, so blocks run against the connection's own
            /// database. A block that is only a single SET option ON or OFF statement becomes
            /// empty.
            /// </summary>
            private static string ScriptCleanUp(string scriptText)
            {
                scriptText = scriptText.Trim();

                //remove comment with ****** at the beginning
                scriptText = Regex.Replace(scriptText, @"^(\/\*\*\*\*\*\*).*?(\*\*\*\*\*\*/)", "").Trim();

                //remove USE whatever at the beginning
                scriptText = Regex.Replace(scriptText, @"^USE\s+\w+", "", RegexOptions.IgnoreCase).Trim();
                scriptText = Regex.Replace(scriptText, @"^USE\s+\[[^\]]+\]", "", RegexOptions.IgnoreCase).Trim();

                //remove blocks that are only a SET ... ON/OFF statement
                if (Regex.IsMatch(scriptText, @"^SET \w+ (ON|OFF)$", RegexOptions.IgnoreCase))
                    scriptText = "";

                return scriptText;
            }
        }

        /// <summary>
        /// Uses the server clock rather than the local one. The cast expects SELECT GETDATE() to
        /// return a datetime.
        /// </summary>
        private static DateTime GetServerDate(Database database)
        {
            return (DateTime)database.ExecuteScalar(CommandType.Text, "SELECT GETDATE()");
        }

        /// <summary>
        /// Executes scripts in order on one connection, optionally inside one transaction, with a
        /// 600-second timeout per command. Progress percentages come from a first pass that counts
        /// every block, empty ones included, plus one for each command-based script. On any failure
        /// the transaction is rolled back and an exception names the script and its 1-based block;
        /// the installation flag only changes the wording of that message. An empty array returns
        /// before any connection is opened.
        /// </summary>
        private static void RunScripts(Database database, SqlScript[] sqlScripts, bool inTransaction, bool installation, bool withEvents)
        {
            if (sqlScripts.Length == 0)
                return;

            DbConnection conn = database.CreateConnection();
            DbTransaction tran = null;

            // Set to the first script so the error message has a name even if opening the
            // connection fails.
            string scriptName = sqlScripts[0].Name;
            int i = 0;
            int commandIndex = 0;

            int commandsCountTotal = 0;
            foreach (SqlScript sqlScript in sqlScripts)
            {
                if (sqlScript.CommandTexts != null)
                    foreach (string scriptText in sqlScript.CommandTexts)
                        commandsCountTotal++;
                else if (sqlScript.Command != null)
                    commandsCountTotal++;
            }

            try
            {
                conn.Open();

                if (inTransaction)
                    tran = conn.BeginTransaction();

                if (withEvents)
                    IxveliaRetailDAL_Local.OnInitilizationEvent("Executing " + sqlScripts.Length + " scripts", GetPercentDone(commandsCountTotal, commandIndex));

                foreach (SqlScript sqlScript in sqlScripts)
                {
                    scriptName = sqlScript.Name;
                    i = 0;

                    if (withEvents)
                        IxveliaRetailDAL_Local.OnInitilizationEvent("Executing script " + scriptName, GetPercentDone(commandsCountTotal, commandIndex));

                    if (sqlScript.CommandTexts != null)
                    {
                        foreach (string scriptText in sqlScript.CommandTexts)
                        {
                            i++;
                            // Both counters advance before the empty check, so skipped blocks
                            // still move the progress and block numbers stay aligned with their
                            // positions.
                            commandIndex++;
                            if (scriptText == "")
                                continue;

                            if (withEvents)
                                IxveliaRetailDAL_Local.OnInitilizationEvent("Executing script " + scriptName + " (block " + i + ")", GetPercentDone(commandsCountTotal, commandIndex));

                            // Each block gets its own command, and its timeout is raised to 600
                            // seconds.
                            DbCommand command = database.GetSqlStringCommand(scriptText);
                            command.CommandTimeout = 600;

                            if (tran != null)
                                database.ExecuteNonQuery(command, tran);
                            else
                                database.ExecuteNonQuery(command);
                        }
                    }
                    else if (sqlScript.Command != null)
                    {
                        commandIndex++;
                        sqlScript.Command.CommandTimeout = 600;
                        if (tran != null)
                            database.ExecuteNonQuery(sqlScript.Command, tran);
                        else
                            database.ExecuteNonQuery(sqlScript.Command);
                    }
                }

                if (tran != null)
                {
                    tran.Commit();
                    // Cleared so that a failure in Close is not followed by a rollback of the
                    // committed transaction.
                    tran = null;
                }

                conn.Close();

                if (withEvents)
                    IxveliaRetailDAL_Local.OnInitilizationEvent(sqlScripts.Length + " scripts successfully executed", 100);
            }
            catch (Exception ex)
            {
                if (tran != null)
                    tran.Rollback();
                conn.Close();

                throw new IxveliaException("Σφάλμα κατά την εκτέλεση του script " + (installation ? "εγκατάστασης" : "αναβάθμισης") + " " + scriptName + " (block " + i + ")." +
                    "\r\nΠαρακαλούμε επικοινωνήστε με το τμήμα τεχνικής υποστήριξης της Ixvelia Α.Ε. (210 0000000).", ex, MethodInfo.GetCurrentMethod());
            }
        }

        private static int GetPercentDone(int commandsCountTotal, int currentCommandOnTotal)
        {
            // Rounds to the nearest whole percent. For example, 1 of 3 gives 33.
            int percent = (int)(Math.Round((100.0 * currentCommandOnTotal) / commandsCountTotal));

            // Clamps the value to 100, the largest percentage passed to progress events.
            if (percent > 100)
                percent = 100;

            return percent;
        }

        /// <summary>
        /// Counts rows in master.sys.sysdatabases whose name equals the parameter. The comparison
        /// follows the server collation.
        /// </summary>
        private static bool DatabaseExists(Database database, string databaseName)
        {
            string commandText =
                "SELECT COUNT(*) FROM master.sys.sysdatabases WHERE name = @Name";

            DbCommand command = database.GetSqlStringCommand(commandText);
            database.AddInParameter(command, "@Name", DbType.String, databaseName);

            return (int)database.ExecuteScalar(command) > 0;
        }

        /// <summary>
        /// Any user table counts, so a database holding even one table is treated as installed and
        /// its SchemaVersion table is read.
        /// </summary>
        private static bool DatabaseHasTables(Database database)
        {
            string commandText =
                "SELECT COUNT(*) FROM sys.tables";

            return (int)database.ExecuteScalar(CommandType.Text, commandText) > 0;
        }

        private static string GetSchemaVersion(Database database)
        {
            string commandText =
                "SELECT TOP 1 Version FROM SchemaVersion ORDER BY InstallDateStart DESC";

            object result;
            try
            {
                result = database.ExecuteScalar(CommandType.Text, commandText);
            }
            catch (Exception ex)
            {
                throw new IxveliaException("Σφάλμα κατά την ανάγνωση του SchemaVersion", ex, MethodInfo.GetCurrentMethod());
            }

            if (result == null || !(result is string))
                return "1.0.0.2";
            else
                return (string)result;
        }

        /// <summary>
        /// Builds a parameterized insert of the new version row, tied to the first Instance row
        /// when ordered by IsCentralDatabase descending. InstallDateEnd takes the server time at
        /// the moment the insert runs, which is the last step of the upgrade transaction.
        /// </summary>
        private static DbCommand GetInsertSchemaVersionCommand(Database database, Version version, DateTime installDateStart)
        {
            string commandText = @"
INSERT INTO SchemaVersion
(Id, Instance_Id, Version, InstallDateStart, InstallDateEnd, CreatedBy, CreatedOn, ModifiedBy, ModifiedOn)
VALUES
(NEWID(), (SELECT TOP 1 Id FROM Instance ORDER BY IsCentralDatabase DESC), @Version, @InstallDateStart, GETDATE(), 'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE(), 'd629a8c3-3921-4322-96d2-9c57e919c118', GETDATE())
            ";

            DbCommand command = database.GetSqlStringCommand(commandText);
            database.AddInParameter(command, "@Version", DbType.String, version.ToString());
            database.AddInParameter(command, "@InstallDateStart", DbType.DateTime, installDateStart);
            return command;
        }
    }
}
