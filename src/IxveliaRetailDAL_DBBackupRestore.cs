/*
 * Runs SQL Server backup and restore of the local database through the master database, and reads
 * the header of a backup file. Backup and restore each build a T-SQL batch with the bracket-quoted
 * database name and a parameter for the file path, turn off the command timeout, and run it inside
 * ExecuteWithInfoMessage. That helper listens to the connection's InfoMessage event: "N percent"
 * progress messages go to the callback, and messages above severity 10 are gathered and raised as
 * one SqlDbException once the command returns. The handler is detached afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace MiriLio
{
    /// <summary>
    /// Special exception type for errors that occurr during backup/restore.
    /// This is important for the caller, to be able to distinguish between
    /// protocol errors vs. regular DB exceptions.
    /// </summary>
    public class SqlDbException : DbException
    {
        public SqlDbException(string message) : base(message) { }
    }

    /// <summary>
    /// Database backup and restore operations.
    /// </summary>
    public static class IxveliaRetailDAL_DBBackupRestore
    {
        /// <summary>
        /// Creates a backup to the given location.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="description">Description.</param>
        /// <param name="callback">Callback to receive progress updates.</param>
        public static void DatabaseBackup(string filePath, string description, BackupRestoreCallback callback)
        {
            // The target name goes into the SQL text, not a parameter, with each ] doubled so that
            // a name such as a]b becomes [a]]b]. Path and description are bound as parameters.
            var db = IxveliaRetailDAL_Local.GetMasterDatabase();
            var dbName = IxveliaRetailDAL_Local.DatabaseName;

            var connection = db.CreateConnection();
            // INIT and FORMAT overwrite whatever backup sets the file already holds. STATS = 10
            // makes the server report progress every ten percent, which TryParsePercent reads.
            string sql = @"
BACKUP DATABASE [%DATABASE_NAME%]
TO DISK = @FilePath
WITH DESCRIPTION = @BackupDescription, INIT, FORMAT, STATS = 10
            ".Replace("%DATABASE_NAME%", dbName == null ? null : dbName.Replace("]", "]]"));

            var command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "@BackupDescription", DbType.String, description);
            db.AddInParameter(command, "@FilePath", DbType.String, filePath);

            command.Connection = connection;
            command.CommandTimeout = 0; // Never timeout

            // The connection opens inside the action, so the handler is attached before any
            // message can arrive. The finally closes it even when ExecuteNonQuery throws.
            ExecuteWithInfoMessage(connection, () =>
            {
                connection.Open();
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    connection.Close();
                }
            }, callback);
        }

        /// <summary>
        /// Retrieves information on a backup file (to be presented to the user before they initiate the restore).
        /// </summary>
        /// <param name="filePath">Absolute path of backup file.</param>
        /// <returns>DataRow with (some) metadata for the given file.</returns>
        public static DataRow GetRestoreMetadata(string filePath)
        {
            var db = IxveliaRetailDAL_Local.GetMasterDatabase();

            const string sql = @"
RESTORE HEADERONLY
FROM DISK = @Filepath
            ";
            var command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "@Filepath", DbType.String, filePath);

            var ds = db.ExecuteDataSet(command);
            // RESTORE HEADERONLY returns one row per backup set in the file. Only the first row is
            // returned, or null when there are none.
            return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
        }

        /// <summary>
        /// Restores the database from the given backup file.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <param name="callback">Callback to receive progress updates.</param>
        public static void DatabaseRestore(string filePath, BackupRestoreCallback callback)
        {
            var db = IxveliaRetailDAL_Local.GetMasterDatabase();
            var dbName = IxveliaRetailDAL_Local.DatabaseName;

            var connection = db.CreateConnection();
            // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions so
            // RESTORE gets exclusive use. MULTI_USER reopens the database after the restore, and
            // all three statements run as one batch.
            string sql = @"
ALTER DATABASE [%DATABASE_NAME%] SET SINGLE_USER WITH ROLLBACK IMMEDIATE

RESTORE DATABASE [%DATABASE_NAME%]
FROM DISK = @FilePath
WITH STATS = 10

ALTER DATABASE [%DATABASE_NAME%] SET MULTI_USER
            ".Replace("%DATABASE_NAME%", dbName == null ? null : dbName.Replace("]", "]]"));

            var command = db.GetSqlStringCommand(sql);
            db.AddInParameter(command, "@FilePath", DbType.String, filePath);

            command.Connection = connection;
            command.CommandTimeout = 0; // Never timeout

            ExecuteWithInfoMessage(connection, () =>
            {
                connection.Open();
                try
                {
                    command.ExecuteNonQuery();
                }
                finally
                {
                    connection.Close();
                }
            }, callback);
        }

        private static void ExecuteWithInfoMessage(DbConnection connection, Action action, BackupRestoreCallback callback)
        {
            // With any other provider no handler is attached, so the action still runs but reports
            // no progress and collects no errors.
            SqlConnection sqlConnection = connection as SqlConnection;

            List<string> errorLines = new List<string>();
            var infoHandler = new SqlInfoMessageEventHandler((sender, e) =>
            {
                foreach (SqlError err in e.Errors)
                {
                    // Severity 10 and below is informational, such as the progress lines. Higher
                    // classes are errors that FireInfoMessageEventOnUserErrors routes here instead
                    // of throwing.
                    if (err.Class > 10)
                    {
                        errorLines.Add(err.Message);
                    }
                }

                int percent;
                // A null callback is allowed; the parsed progress is then dropped.
                if (TryParsePercent(e, out percent) && callback != null)
                {
                    callback(percent);
                }
            });

            if (sqlConnection != null)
            {
                sqlConnection.FireInfoMessageEventOnUserErrors = true;
                sqlConnection.InfoMessage += infoHandler;
            }

            try
            {
                action();

                // Collected errors are checked only after the action returns normally. If the
                // action throws, that exception propagates and the collected lines are lost.
                if (errorLines.Count > 0)
                {
                    throw new SqlDbException(string.Join("\r\n", errorLines.ToArray()));
                }
            }
            finally
            {
                // The setting is reset and the handler removed so that later use of this
                // connection is not affected.
                if (sqlConnection != null)
                {
                    sqlConnection.FireInfoMessageEventOnUserErrors = false;
                    sqlConnection.InfoMessage -= infoHandler;
                }
            }
        }

        private static bool TryParsePercent(SqlInfoMessageEventArgs args, out int percentDone)
        {
            // The message must start with one to three digits, then whitespace, then "percent", in
            // any case. For example, "30 percent processed." yields 30. The three-digit cap keeps
            // int.Parse within range.
            var match = Regex.Match(args.Message, @"^(\d{1,3})\s+percent", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                percentDone = int.Parse(match.Groups[1].Value);
                return true;
            }

            // On failure the out value is Int32.MinValue; callers rely on the return value
            // instead.
            percentDone = Int32.MinValue;
            return false;
        }
    }
}
