/*
 * Loads, empties, counts and saves report stock label rows through a connection object, and falls
 * back to ConnexionManager.Default when none is passed. GetAll or GetEmptyTable fills the shared
 * adapter. Save writes a table back through that same adapter, so one of those loads must run
 * before Save.
 */
using System.Data.Common;

namespace NormeLin.Base.ReportStockLabel
{
    public static class ReportStockLabel_Factory
    {
        /// <summary>
        /// Shared by every call and replaced on each load, so Save uses whichever adapter the
        /// latest GetAll or GetEmptyTable left here.
        /// </summary>
        static DbDataAdapter adapter;

        public static ReportStockLabel_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject==null)
                cnxObject=ConnexionManager.Default;

            return new ReportStockLabel_Table(cnxObject.GetSPAll(Edition.ReportStockLabels.TableSQL, ref adapter));
        }

        public static ReportStockLabel_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject==null)
                cnxObject=ConnexionManager.Default;

            return new ReportStockLabel_Table(cnxObject.GetEmptyDataTable(Edition.ReportStockLabels.TableSQL, ref adapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject==null)
                cnxObject=ConnexionManager.Default;

            cnxObject.DeleteAll("REPORT_STOCK_LABEL");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject==null)
                cnxObject=ConnexionManager.Default;

            return cnxObject.GetRowCount("REPORT_STOCK_LABEL");
        }

        public static void Save(ReportStockLabel_Table tblReportStockLabels, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject==null)
                cnxObject=ConnexionManager.Default;

            cnxObject.SaveTable(adapter, tblReportStockLabels);
        }
    }
}
