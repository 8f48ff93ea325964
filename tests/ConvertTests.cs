using System;
using Xunit;

namespace MiriLio.Tests
{
    public class ConvertTests
    {
        [Fact]
        public void NaNNoneValueIsSentAsNull()
        {
            Assert.Equal(DBNull.Value, IxveliaRetailDAL_Local.ConvertFromDouble(double.NaN, double.NaN));
            Assert.Equal(24.0, IxveliaRetailDAL_Local.ConvertFromDouble(24.0, double.NaN));
        }
    }
}
