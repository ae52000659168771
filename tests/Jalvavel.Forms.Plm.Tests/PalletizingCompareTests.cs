using System;
using Jalvavel.Forms.Plm.Palletizing;
using Jalvavel.Forms.Plm.Palletizing.Helper;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using NormeLin.Base.Pallet;
using NormeLin.Base.SlotView;
using NormeLin.MySQL;
using ValvoNia.Base.Tools;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class PalletizingCompareTests
    {
        // The pallet compare screen fills its trees from the comparer (padding each side with the items only the other holds)
        // and a node per item: a read item's node shows its name, the padding's node stays blank (its row kept level with the
        // other tree's), and both carry the item's name, by which the screen pairs the two trees' nodes.
        [Fact]
        public void A_pallet_missing_on_one_side_gets_a_blank_row_paired_by_name()
        {
            var plm = new GenericConfigParamsList { new PalletConfigParams { IdExterne = "1", Name = "EUR" } };
            var station = new GenericConfigParamsList
            {
                new PalletConfigParams { IdExterne = "1", Name = "EUR" },
                new PalletConfigParams { IdExterne = "2", Name = "IND" },
            };
            var comparer = new GenericPalletizingConfigurationComparer(plm, station);
            comparer.Compare(true);
            comparer.Sort();

            Assert.Equal(2, comparer.ConfigParamsList1.Count);
            var read = new ConfigParamsNode(comparer.ConfigParamsList1[0], new UnitConverter());
            var padding = new ConfigParamsNode(comparer.ConfigParamsList1[1], new UnitConverter());

            Assert.Equal("EUR", read.Name);
            Assert.Equal("EUR", read.Cells["txt"].Text);
            Assert.Equal("IND", padding.Name);
            Assert.Equal("", padding.Cells["txt"].Text);
            Assert.Contains(comparer.ConfigParamsList2[1], comparer.Differences);
        }

        // A pallet stored without an external id is compared as "PAL_" and its key; a slot standing on it names its
        // pallet by that same id, so the slot compare screen keeps the slot's link to the pallet.
        [Fact]
        public void A_slot_names_its_pallet_by_the_id_the_pallet_is_compared_by()
        {
            var pallets = new Pallet_Table(Table("PALLET", new object[] { 12, DBNull.Value, "EUR" }, "PAL_ID", "PAL_ID_EXT", "PAL_DES", "PAL_LEN", "PAL_WDT", "PAL_HEI", "PAL_WEI_MAX", "PAL_HEI_MAX"));
            var slots = new SlotView_Table(Table("SLOTVIEW", new object[] { 3, "S3", 12 }, "SLO_ID", "SLO_ID_EXT", "PAL_ID", "SLO_DES", "LOC_NAM", "STR_NAM"));

            var pallet = (PalletConfigParams)SolrozoPalletizingHelper.CreateFrom(pallets)[0];
            var slot = (SlotConfigParams)SolrozoPalletizingHelper.CreateFrom(slots, pallets)[0];

            Assert.Equal("PAL_12", pallet.IdExterne);
            Assert.Equal(pallet.IdExterne, slot.PalletIdExterne);
        }

        // A stored table as its factory reads it: the columns named (the first, its key, a number), one row holding the
        // first values (the rest null).
        private static NormeLin.SP_DataTable Table(string name, object[] values, params string[] columns)
        {
            var dt = new NormeLin.SP_DataTable(name) { ConnectionObject = new ConnectionMySQL("127.0.0.1", "plm", "", "", "3306") };
            foreach (string column in columns)
                dt.Columns.Add(column, dt.Columns.Count == 0 ? typeof(int) : typeof(object));
            dt.Rows.Add(values);
            dt.AcceptChanges();
            return dt;
        }
    }
}
