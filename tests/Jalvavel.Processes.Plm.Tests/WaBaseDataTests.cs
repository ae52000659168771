using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class WaBaseDataTests
    {
        // A connection without user name or password is written with "[null]" in their place and read back without them.
        [Fact]
        public void A_connection_without_credentials_reads_back_without_credentials()
        {
            var stored = new WaBaseData("srv", 8080, "api");
            var read = new WaBaseData();
            read.FromString(stored.ToString());

            Assert.False(read.HasUserNameAndOrPwd());
            Assert.Null(read.GetCredentialCodifiedBase64());
        }
    }
}
