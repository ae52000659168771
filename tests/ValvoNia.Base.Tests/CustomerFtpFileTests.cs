using ValvoNia.Base.CustomerFtp;
using Xunit;

namespace ValvoNia.Base.Tests
{
    public class CustomerFtpFileTests
    {
        [Fact]
        public void A_unix_listing_gives_its_files_and_skips_folders()
        {
            var files = CustomerFtpFile.FromFtpLines(new[]
            {
                "-rw-r--r--    1 ftp      ftp          1234 Mar  5 10:15 backup.zip",
                "drwxr-xr-x    2 ftp      ftp          4096 Jan  1  2020 old",
            });

            Assert.Single(files);
            Assert.Equal("backup.zip", files[0].Name);
            Assert.Equal(1234, files[0].Size);
        }
    }
}
