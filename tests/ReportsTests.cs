/*
 * Checks the report data context's mapping against the SQL scripts. Every mapped table or view
 * must have a CREATE statement in them, and each of its persistent columns must appear in that
 * statement's body. The check is textual only, so column types are not compared.
 */
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace MiriLio.Tests
{
    public class ReportsTests
    {
        [Fact]
        public void EveryMappedColumnIsCreatedByTheScripts()
        {
            var scripts = new ResourceManager("MiriLio.Resources.SQL_Scripts", typeof(IxveliaRetailDAL_Local).Assembly);
            // Both scripts are joined so that a single regex search covers every CREATE statement.
            string sql = scripts.GetString("DB_Script_1_0_00_0_a") + scripts.GetString("DB_Script_Objects");
            using (var context = new IxveliaRetailDAL_ReportsDataContext())
            {
                Assert.Equal("IxveliaRetail_Main", context.Connection.Database);
                var tables = context.Mapping.GetTables().ToList();
                Assert.Equal(11, tables.Count);
                foreach (var table in tables)
                {
                    string name = table.TableName.Replace("dbo.", "");
                    // The \b stops dbo.Store from matching dbo.StoreItem. Group 2 matches lazily
                    // up to the first newline followed by GO, which is the body of that statement.
                    Match create = Regex.Match(sql, @"CREATE (TABLE|VIEW) dbo\." + name + @"\b(.*?)\nGO", RegexOptions.Singleline);
                    Assert.True(create.Success, name);
                    // A column passes if its mapped name appears anywhere in that body as a whole
                    // word.
                    foreach (var member in table.RowType.DataMembers.Where(m => m.IsPersistent))
                        Assert.True(Regex.IsMatch(create.Groups[2].Value, @"\b" + member.MappedName + @"\b"), name + "." + member.MappedName);
                }
            }
        }
    }
}
