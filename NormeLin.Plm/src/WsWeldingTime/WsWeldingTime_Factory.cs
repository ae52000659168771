/*
 * Loads, counts, deletes and saves WsWeldingTime data on a connection chosen by the caller, and
 * falls back to ConnexionManager.Default when none is passed.
 */
using System.Data.Common;

namespace NormeLin.Plm.WsWeldingTime
{
    public static class WsWeldingTime_Factory
    {
        /// <summary>
        /// One adapter serves all connections. Each load replaces it, so Save uses the adapter from
        /// the latest load even if that load ran on a different connection from the one passed to
        /// Save.
        /// </summary>
        static DbDataAdapter _DataTableAdapter;

        public static WsWeldingTime_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject == null ? ConnexionManager.Default : cnxObject;

            return new WsWeldingTime_Table(cnxObject.GetSPAll("SWT_WsWeldingTime", ref _DataTableAdapter));
        }

        public static WsWeldingTime_Table GetByWsId(int wsId, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject == null ? ConnexionManager.Default : cnxObject;

            return new WsWeldingTime_Table(cnxObject.GetSPById( "SWT_WsWeldingTime_P_BY_WS_ID" , "WS_ID" , wsId , ref _DataTableAdapter));
        }

        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject == null ? ConnexionManager.Default : cnxObject;

            // DeleteAll and the row count use the D_WsWeldingTime name, not the stored procedures
            // used for loading.
            cnxObject.DeleteAll("D_WsWeldingTime");
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject == null ? ConnexionManager.Default : cnxObject;

            return cnxObject.GetRowCount("D_WsWeldingTime");
        }

        public static void Save(WsWeldingTime_Table tblWsWeldingTime, ConnectionFlavorBase cnxObject = null)
        {
            cnxObject = cnxObject == null ? ConnexionManager.Default : cnxObject;

            cnxObject.SaveTable(_DataTableAdapter, tblWsWeldingTime);
        }
    }
}
