using Data = NormeLin;
using System.Collections.Generic;
using NormeLin;
using NormeLin.Base.BundleStock;
using ValvoNia.Base.Extensions;
using NormeLin.Plm;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView;
using ValvoNia.Base.Tools;

namespace Jalvavel.Processes.Plm.Nesting
{
    public static class ResetBundleNesting
    {
        /// <summary>
        /// Resets the bundle stock.
        /// </summary>
        public static void ResetBundleStock(Neststk_Row nestDorrevikRowBase,             BundleStock_Table bundleStockTable,OptimizeCuttingViewTable optimizeCuttingViewTable, Data.Plm.Bundle_Nesting.Bundle_Nesting_Table bundleNestingTable)
        {
            //== If there is no bundle then nothing to do.
            Neststk_Row nstRowBundleToCreate=null;
            // Without a bundle ID there are no bundle links to clear on this bar.
            if (CompareFunctions.NullOrDbNull(nestDorrevikRowBase.BDS_ID)) return;
            if (bundleStockTable == null) return; //== This is not the same as DbNull, this means no object at all.
            var bd = bundleStockTable.FindPrimaryKey(nestDorrevikRowBase.BDS_ID);
            var bundleNotFound = bd == null;
            var dif = bundleNotFound ? 0d : System.Math.Abs(bd.BDS_LEN.ToDouble() - nestDorrevikRowBase.NST_LEN.ToDouble());

            //== Find corresponding stock bar which is matching the new bundle length.
            if (!bundleNotFound && dif > 0.01)
            {

                // The tolerance of 0.01 avoids moving stock when the lengths differ only by
                // rounding. STR_ID falls back to -1 when it cannot be read as an integer.
                var dorrevikDr = optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows(string.Format(System.Globalization.CultureInfo.InvariantCulture, "PRF_ID={0} AND NST_LEN={1} AND STR_ID={2}", bd.PRF_ID, bd.BDS_LEN,bd.STR_ID.ToInt32(-1)));

                //== To detect whether nsRowBase should be moved to a new NestStockRow, we have to
                //== check whether a row with the same bundle length already exists.
                if (dorrevikDr.Length > 0)
                {
                    nstRowBundleToCreate = dorrevikDr[0].ToSpRow<Neststk_Row>();
                }
                else //== Create a NSTBundle related to our bundle.
                {
                    nstRowBundleToCreate = new Neststk_Row(optimizeCuttingViewTable.NestDorrevikTable.GetTable());

                    // The copy inherits profile and other fields from the base row; length,
                    // quantity and both bundle links are then overwritten, so the new row is plain
                    // stock of the bundle length.
                    nstRowBundleToCreate.Copy(nestDorrevikRowBase);
                    nstRowBundleToCreate.NST_LEN = bd.BDS_LEN;
                    nstRowBundleToCreate.NST_QTY = 0;
                    nstRowBundleToCreate.BDN_ID = System.DBNull.Value;
                    nstRowBundleToCreate.BDS_ID = System.DBNull.Value;
                    optimizeCuttingViewTable.NestDorrevikTable.NewRow(nstRowBundleToCreate);

                }

            }

            //== For this BDS_ID we have to find the associated bundle and delete it (there is stored a reference to the bundle in BND_ID).
            //== Searching the bundle nesting entry using nestStockRow is not the same because we are editing directly the neststkrow 
            //== expecting that modifications will be reflected in all other rows with BDS_ID - related.
            var drNestDorrevikSelected = optimizeCuttingViewTable.NestDorrevikTable.SelectDataRows("BDS_ID=" + nestDorrevikRowBase.BDS_ID);

            var bradavanBundleNestingItemsToDelete = new List<int>();

            foreach (var nstDr in drNestDorrevikSelected)
            {
                // Rows whose BDN_ID is already listed are caught here first, so each
                // bundle-nesting ID is collected only once even when several stock rows share it.
                var alreadyListed = !bradavanBundleNestingItemsToDelete.IndexOf(nstDr["BDN_ID"].ToInt32()).Equals(-1);

                if (alreadyListed || nstDr["BDN_ID"] != System.DBNull.Value)
                {
                    if (!alreadyListed)
                        bradavanBundleNestingItemsToDelete.Add(nstDr["BDN_ID"].ToInt32());

                    // The link is cleared on every row tied to this bundle, not only on the base
                    // row, so all related rows end up in the same state.
                    nstDr["BDN_ID"] = System.DBNull.Value;
                }
            
                if (null != nstRowBundleToCreate)
                {

                    // Quantities build up on the matching-length row; a newly created row starts
                    // at zero, so its final quantity is the sum over all selected rows.
                    nstRowBundleToCreate.NST_QTY = (nstRowBundleToCreate.NST_QTY.ToInt32() + nstDr["NST_QTY"].ToInt32());
                    var nestBarRows=optimizeCuttingViewTable.NestBarTable.SelectDataRows("BDS_ID=" + nstDr["BAR_ID"]);
                    foreach (var nsb in nestBarRows)
                    {
                        var nestBarRow=nsb.ToSpRow<Data.Plm.NestBar.NestBar_Row>();
                        if (null == nestBarRow) continue;

                        var ocRow=optimizeCuttingViewTable.FindByNestBarRow(nestBarRow);
                        if (null == ocRow) continue;

                        ocRow.SetStockItem(nstRowBundleToCreate);
                    }
                }

                // NST_PRG is cleared on every selected row, whether or not a matching-length row
                // was found.
                nstDr["NST_PRG"] = System.DBNull.Value;
            
            }

            // Removal happens only after the loop has finished, so the bundle-nesting rows are
            // still present while the stock rows are being processed.
            foreach (var i in bradavanBundleNestingItemsToDelete)
            {
                var bn = bundleNestingTable.FindPrimaryKey(i);
                if (null != bundleNestingTable)
                    bundleNestingTable.Remove(bn);
            }
        
        
        }
    }
}
