using NormeLin.Plm.Ship.Package;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PackageRowWeightTests
    {
        [Fact]
        public void The_gross_weight_is_the_net_weight_plus_the_tare_after_each_net_weight_edit()
        {
            var dt = new SP_DataTable("Package");
            dt.Columns.Add("PKG_STA", typeof(int));
            dt.Columns.Add("PKG_CHK", typeof(int));
            dt.Columns.Add("PKG_NET_WGT", typeof(double));
            dt.Columns.Add("PKG_TAR_WGT", typeof(double));
            dt.Columns.Add("PKG_GRS_WGT", typeof(double));
            dt.Rows.Add(1, 1, 100.0, 10.0, 110.0);
            var packages = new Package_Table(dt);
            Package_Row package = packages.GetFirst();

            package.PKG_NET_WGT = 120.0;
            Assert.Equal(130.0, package.PKG_GRS_WGT.ToDouble(0));

            package.PKG_NET_WGT = 150.0;
            Assert.Equal(160.0, package.PKG_GRS_WGT.ToDouble(0));
        }
    }
}
