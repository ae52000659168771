/*
 * Reads WsUnloadingZone tables through the PLM main connection, either all rows by stored
 * procedure or the rows for one WS_ID or for the current company by parameterized query. It saves
 * them through the data adapter kept in the static _DataTableAdapter. Each load replaces that
 * adapter, so Save uses the one from the latest load. The two query methods log any exception and
 * return null instead of throwing, while GetAll, DeleteAll, NbEnregistrement and Save let
 * exceptions pass to the caller.
 */
using Core = ValvoNia;
using System;

namespace NormeLin.Plm.WsUnloadingZone
{
    public static class WsUnloadingZone_Factory
    {
        static System.Data.Common.DbDataAdapter _DataTableAdapter;


        public static WsUnloadingZone_Table GetAll()
        {
            return new WsUnloadingZone_Table(ConnexionManager.PlmMain.GetSPAll("SWT_WsUnloadingZone", ref _DataTableAdapter));
        }


        public static WsUnloadingZone_Table GetByWS_ID(int WS_ID)
        {
            try
			{
				String query = "SELECT * FROM P_WS_UNLOADING_ZONE_GetByWsId(@pWS_ID)" + Environment.NewLine;

				System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);

				ConnexionManager.PlmMain.AddParameter(cmd, "@pWS_ID", System.Data.DbType.Int32, WS_ID);

				SP_DataTable dt = null;
				_DataTableAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

				return new WsUnloadingZone_Table(dt);
			}
			catch (Exception ex)
			{
				Core.Base.Log.WriteLog(ex, "Erreur");
				// Callers get null, not an empty table, when the query fails.
				return null;
			}
        }


        public static WsUnloadingZone_Table GetForCurrentCompany()
        {
            try
			{
				String query = "SELECT * FROM V_WS_UNLOADING_ZONE WHERE CMP_ID = @pCMP_ID " + Environment.NewLine;

				System.Data.Common.DbCommand cmd = ConnexionManager.PlmMain.GetCommand(query);

				// The company is read at call time, so a change of current company shows up on the
				// next call.
				ConnexionManager.PlmMain.AddParameter(cmd, "@pCMP_ID", System.Data.DbType.Int32, Core.Base.CurrentCompany.ID);

				SP_DataTable dt = null;
				_DataTableAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);

				return new WsUnloadingZone_Table(dt);

			}
			catch (Exception ex)
			{
				Core.Base.Log.WriteLog(ex, "Erreur");
				return null;
			}
        }


        public static void DeleteAll()
        {
            ConnexionManager.PlmMain.DeleteAll("D_WS_UNLOADING_ZONE");
        }

        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("D_WS_UNLOADING_ZONE");
        }


        public static void Save(WsUnloadingZone_Table tblWsUnloadingZone)
        {
            ConnexionManager.PlmMain.SaveTable(_DataTableAdapter, tblWsUnloadingZone);
        }

    }
}
