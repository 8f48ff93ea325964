/*
 * Reads every SQL script from the assembly's resources and parses each one with the T-SQL parser.
 * It also checks that each catalogue product's unit, VAT and category ids occur in the seed-data
 * script. Both tests work on text alone and need no database.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Resources;
using Microsoft.SqlServer.TransactSql.ScriptDom;
using Xunit;

namespace MiriLio.Tests
{
    public class ScriptTests
    {
        private static readonly ResourceManager Scripts =
            new ResourceManager("MiriLio.Resources.SQL_Scripts", typeof(IxveliaRetailDAL_Local).Assembly);

        private static Dictionary<string, string> All()
        {
            var scripts = new Dictionary<string, string>();
            // The invariant set is created if needed and may fall back to parents. Add throws on a
            // duplicate key, and the cast throws if a resource is not a string.
            foreach (DictionaryEntry entry in Scripts.GetResourceSet(CultureInfo.InvariantCulture, true, true))
                scripts.Add((string)entry.Key, (string)entry.Value);
            return scripts;
        }

        [Fact]
        public void EveryScriptParsesAsTransactSql()
        {
            var scripts = All();
            Assert.Contains("DB_Script_1_0_00_0_a", scripts.Keys);
            foreach (var script in scripts)
            {
                IList<ParseError> errors;
                // The flag turns on quoted identifiers. The parser collects syntax errors in the
                // list rather than throwing them.
                new TSql160Parser(true).Parse(new StringReader(script.Value), out errors);
                // The message names the script and lists each error with its line, so a failure
                // shows where the script breaks.
                Assert.True(errors.Count == 0, script.Key + ": " + string.Join("; ", errors.Select(e => e.Line + ": " + e.Message)));
            }
        }

        [Fact]
        public void CatalogueNamesOnlySeededUnitsVatAndCategories()
        {
            // Guid.ToString gives lower case, so both sides are upper-cased to match however the
            // script writes ids.
            string seed = Scripts.GetString("DB_Script_Data_Common").ToUpperInvariant();
            var products = IxveliaProductsXml.Products.Default;
            Assert.NotEmpty(products.Menus);
            // Items without a retail product have no ids to check and are skipped.
            foreach (var item in products.Menus.SelectMany(m => m.Items).Where(i => i.RetailProduct != null))
            {
                // This is a plain substring test: the id passes if it appears anywhere in the seed
                // script.
                Assert.Contains(item.RetailProduct.MeasureUnitId.ToString().ToUpperInvariant(), seed);
                Assert.Contains(item.RetailProduct.VatCategoryId.ToString().ToUpperInvariant(), seed);
                Assert.Contains(item.RetailProduct.ProductCategoryId.ToString().ToUpperInvariant(), seed);
            }
        }
    }
}
