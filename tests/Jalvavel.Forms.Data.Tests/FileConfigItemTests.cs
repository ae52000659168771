using System;
using System.Data;
using System.Linq;
using Jalvavel.Forms.Data.FileData;
using Xunit;

namespace Jalvavel.Forms.Data.Tests
{
    public class FileConfigItemTests
    {
        [Fact]
        public void ProfileColumnsTakeFilePositionsInOrderAndNameIsLast()
        {
            var profile = new ProfileFileConfigItem();
            var props = profile.GetProperties();

            Assert.Equal(0, props.Single(p => p.Name == ProfileFileConfigItem.PRF_UNI).Index);
            Assert.Equal(24, props.Single(p => p.Name == ProfileFileConfigItem.PRF_CAT).Index);
            Assert.Equal(25, props.Single(p => p.Name == ProfileFileConfigItem.PRF_NAM).Index);
            Assert.Equal(-1, props.Single(p => p.Name == "PRF_TEM").Index);

            profile.SetPropertyValue(ProfileFileConfigItem.PRF_NAM, "HEA100");
            Assert.Equal("HEA100", profile.Name);
            Assert.Equal("PROFILE", profile.TableName);
        }

        [Fact]
        public void DatabaseValueQuotesStringsAndZeroesBadNumbers()
        {
            var name = new FileItemProperty("MAT_NAM", 0, DbType.String) { Value = "O'Neil" };
            var density = new FileItemProperty("MAT_DENS", 1, DbType.Double) { Value = "abc" };
            var date = new FileItemProperty("MAT_MBD", DbType.DateTime, "2020-01-01");

            Assert.Equal("'O''Neil'", name.GetDataBaseValue());
            Assert.Equal("0", density.GetDataBaseValue());
            Assert.Throws<InvalidOperationException>(() => date.GetDataBaseValue());
        }
    }
}
