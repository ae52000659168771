using System.Data;
using NormeLin.Plm.Plate_Offcut;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.Optimizing;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PlateOffcutRowTests
    {
        private static PlateOffcut_Row Offcut(int isScrap)
        {
            var dt = new DataTable("PLATE_OFFCUT");
            dt.Columns.Add("PLO_NAM", typeof(string));
            dt.Columns.Add("PLO_REUSABLE", typeof(int));
            dt.Columns.Add("PLO_GEO", typeof(byte[]));
            dt.Columns.Add("IS_SCRAP", typeof(int));
            dt.Rows.Add("A", (int)PlateOffcutStatus.Stock, null, isScrap);
            return new PlateOffcut_Row(dt.Rows[0]);
        }

        [Fact]
        public void A_remnant_that_is_not_scrap_shows_no_in_the_scrap_column()
        {
            Assert.Equal(Traduction.TradWord("WORD_NO"), Offcut(0).SCRAP);
        }

        [Fact]
        public void A_scrap_remnant_taken_from_a_nesting_is_stored_as_not_reusable()
        {
            var row = Offcut(0);

            row.SetFromCAM3D(new PlateNestingRemain { Guid = "B", IsScrap = true });

            Assert.Equal((int)PlateOffcutStatus.Scrap, row.PLO_REUSABLE.ToInt32(-1));
        }
    }
}
