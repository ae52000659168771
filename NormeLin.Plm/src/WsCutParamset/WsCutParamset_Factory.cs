/*
 * Reads and writes PLM_WS_CUT_PARAMSET through ConnexionManager.PlmMain and wraps the results in
 * WsCutParamset_Table. Each load stores its data adapter in the static __adapter, and Save writes
 * through whichever adapter the most recent load left there, across all callers. So load the table
 * you mean to save just before saving it. The two filtered queries bind parameters, log any
 * exception and return null instead of throwing.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.WsCutParamset
{
    public static class WsCutParamset_Factory
    {

		/// <summary>
		/// Shared by every method and every caller: each load overwrites it and Save reads it.
		/// </summary>
		private static DbDataAdapter __adapter;
		
		public static WsCutParamset_Table GetAll()
		{
			return new WsCutParamset_Table(ConnexionManager.PlmMain.GetSPAll("PLM_WS_CUT_PARAMSET_GETALL_SP", ref __adapter));
		}

		public static WsCutParamset_Table GetById(int iIdWsCutParamset)
		{
			return new WsCutParamset_Table(ConnexionManager.PlmMain.GetSPById("PLM_WS_CUT_PARAMSET_GETBYID_SP", "", iIdWsCutParamset, ref __adapter));
		}

		public static WsCutParamset_Table GetByWS_ID(Int32 WS_ID)
		{
			try
			{	
				// There is no ORDER BY, so rows come back in whatever order the database returns
				// them.
				string sSql = "SELECT * FROM PLM_WS_CUT_PARAMSET";
				sSql += System.Environment.NewLine;
				sSql += "WHERE WS_ID = @WS_ID ";
				sSql += System.Environment.NewLine;


				DbCommand oSqlCommand = ConnexionManager.PlmMain.GetCommand(sSql);
				// WS_ID is bound as a typed parameter rather than written into the SQL text.
				ConnexionManager.PlmMain.AddParameter(oSqlCommand, "@WS_ID",  System.Data.DbType.Int32, WS_ID);
	 
				SP_DataTable dt = null;
				__adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oSqlCommand, ref dt);

				return new WsCutParamset_Table(dt);
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex, "WsCutParamset_Factory.GetByWS_ID()", "", false);
				// Callers must check for null, because a failed query gives null rather than an
				// empty table.
				return null;
			}
		}
		
        public static WsCutParamset_Table GetByWsIdAndWscTyp(int wsId, int wscTyp)
        {
            try
            {
                string sSql = "SELECT * FROM PLM_WS_CUT_PARAMSET";
                sSql += System.Environment.NewLine;
                sSql += "WHERE WSC_TYP = @WSC_TYP";
                sSql += System.Environment.NewLine;
                sSql += "AND WS_ID = @WS_ID ";
                sSql += "ORDER BY WS_ID";

                DbCommand oSqlCommand = ConnexionManager.PlmMain.GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(oSqlCommand, "@WS_ID", System.Data.DbType.Int32, wsId);
                ConnexionManager.PlmMain.AddParameter(oSqlCommand, "@WSC_TYP", System.Data.DbType.Int32, wscTyp);

                SP_DataTable dt = null;
                __adapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(oSqlCommand, ref dt);

                return new WsCutParamset_Table(dt);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "WsCutParamset_Factory.GetByWsIdAndWscTyp()", "", false);
                return null;
            }
        }

		public static void SetAll(SOLVEVAN_Table tbl)
		{
			// Fills the given table in place with every row and, like the loads, replaces the
			// shared adapter.
			tbl.SetTable(ConnexionManager.PlmMain.GetSPAll("PLM_WS_CUT_PARAMSET_GETALL_SP", ref __adapter));
		}

		public static void DeleteAll()
		{
			 ConnexionManager.PlmMain.DeleteAll("PLM_WS_CUT_PARAMSET");
		}
		
		public static Int32 NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("PLM_WS_CUT_PARAMSET");
		}
		
        public static void Save(WsCutParamset_Table tblWsCutParamset)
		{
			ConnexionManager.PlmMain.SaveTable( __adapter, tblWsCutParamset );
		}

    }
}
