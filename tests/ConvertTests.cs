/*
 * Checks two conversions of the data layer. A double that equals the "none" marker is sent to the
 * database as DBNull, and the export writes dates in a fixed pattern whatever the thread's
 * culture. StringifyDateTime is not public, so the test reaches it through reflection.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;

namespace MiriLio.Tests
{
    public class ConvertTests
    {
        [Fact]
        public void NaNNoneValueIsSentAsNull()
        {
            // NaN never equals NaN under ==, so this passes only if the conversion recognises a
            // NaN marker in some other way.
            Assert.Equal(DBNull.Value, IxveliaRetailDAL_Local.ConvertFromDouble(double.NaN, double.NaN));
            Assert.Equal(24.0, IxveliaRetailDAL_Local.ConvertFromDouble(24.0, double.NaN));
        }

        [Fact]
        public void ExportWritesDatesInTheFixedFormatWhateverTheCulture()
        {
            MethodInfo stringify = typeof(IxveliaRetailDAL_DBExport).GetMethod("StringifyDateTime", BindingFlags.NonPublic | BindingFlags.Static);
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // fi-FI writes dates and times with dots, so formatting that depended on the
                // culture would fail these checks.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("fi-FI");
                Assert.Equal("2024/03/05 14:07:09", stringify.Invoke(null, new object[] { new DateTime(2024, 3, 5, 14, 7, 9) }));
                // At midnight the time part is left out entirely.
                Assert.Equal("2024/03/05", stringify.Invoke(null, new object[] { new DateTime(2024, 3, 5) }));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
