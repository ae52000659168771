using Jalvavel.Processes.Plm.Ship;
using NormeLin;
using NormeLin.MySQL;
using NormeLin.Plm.Ship.Package;
using ValvoNia.Base.Enums;
using Xunit;

namespace Jalvavel.Processes.Plm.Tests
{
    public class CreateNewPackageProcessTests
    {
        [Fact]
        public void Run_NumbersTheNewPackageAfterTheProjectsHighestNumber()
        {
            // The packaging screen's table, handed in (the caller saves it): two packages of project 5, one of project 6.
            var dt = new SP_DataTable("PACKAGE") { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            dt.Columns.Add("PKG_ID", typeof(int));
            dt.Columns.Add("COM_ID", typeof(int));
            dt.Columns.Add("PKG_NUM", typeof(string));
            dt.Columns.Add("PKG_SPG_NUM", typeof(long));
            dt.Columns.Add("PKG_NET_WGT", typeof(decimal));
            dt.Columns.Add("PKG_GRS_WGT", typeof(decimal));
            dt.Rows.Add(1, 5, "3", 3L, 0m, 0m);
            dt.Rows.Add(2, 5, "7", 7L, 0m, 0m);
            dt.Rows.Add(3, 6, "9", 9L, 0m, 0m);
            dt.AcceptChanges();
            var table = new Package_Table(dt);
            ValvoNia.Base.Param.PackageAutoNumMode = PackageAutoNumMode.WITHIN_COMPANY;

            using (var process = new CreateNewPackageProcess())
            {
                var result = process.Run(new CreateNewPackageProcessArgs { ComId = 5, Quantity = 1, PackageTable = table });

                Assert.NotNull(result);
                Assert.Null(result.PackageTable);
            }

            Assert.Equal(4, dt.Rows.Count);
            Assert.Equal("8", dt.Rows[3]["PKG_NUM"]);
            Assert.Equal(5, dt.Rows[3]["COM_ID"]);
        }
    }
}
