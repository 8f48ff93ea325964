/*
 * Covers Init's failure paths, none of which needs a reachable database. A null string is refused
 * before any connection is tried. A missing catalog and a silent server both surface as
 * ApplicationException with the cause kept inside, and both leave IsInit false.
 */
using System;
using Xunit;

namespace MiriLio.Tests
{
    public class InitTests
    {
        [Fact]
        public void NullConnectionStringIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => IxveliaRetailDAL_Local.Init(null));
        }

        [Fact]
        public void ConnectionStringWithoutDatabaseIsAConnectionFailure()
        {
            // Without an Initial Catalog, the inner error's message names master.
            var ex = Assert.Throws<ApplicationException>(() => IxveliaRetailDAL_Local.Init("Data Source=localhost"));
            Assert.Contains("DB Connection Failure", ex.Message);
            Assert.Contains("master", ex.InnerException.Message);
            Assert.False(IxveliaRetailDAL_Local.IsInit);
        }

        [Fact]
        public void ServerThatDoesNotAnswerIsAConnectionFailureWithItsCause()
        {
            // Port 1 with a three-second timeout makes the connection fail quickly with a
            // SqlException.
            var ex = Assert.Throws<ApplicationException>(() => IxveliaRetailDAL_Local.Init("Data Source=localhost,1;Initial Catalog=IxveliaRetail_Main;Connect Timeout=3"));
            Assert.Contains("DB Connection Failure", ex.Message);
            Assert.IsType<System.Data.SqlClient.SqlException>(ex.InnerException);
            Assert.False(IxveliaRetailDAL_Local.IsInit);
            // DatabaseName is taken from the connection string even though the connection failed.
            Assert.Equal("IxveliaRetail_Main", IxveliaRetailDAL_Local.DatabaseName);
        }
    }
}
