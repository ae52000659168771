/*
 * Loads, counts, clears and saves workstation plate length exclusion rows from
 * PLM_RF_WS_PLATE_BIZ_LEN_EXCL. Each query adds the workstation name through an OUTER APPLY, so
 * rows without a matching workstation still appear, with a null WS_NAM. Every load method stores
 * the data adapter it used in one static field. Save writes a table back through that field, so
 * Save must follow a load and uses the adapter from the most recent load made by any caller.
 */
using NormeLin;
using System;
using System.Data.Common;

namespace NormeLin.Plm.WsPlateBizLenExcl
{
    public static class WsPlateBizLenExcl_Factory
    {
        #region GetById
        /// <summary>
        /// Shared by all callers; each load replaces it and Save reads it.
        /// </summary>
        private static DbDataAdapter _daaPlmRefWsPlateBizLenExcl;
        #endregion

        /// <summary>
        /// Filters by company; exceptions from the load are not caught here.
        /// </summary>
        public static WsPlateBizLenExcl_Table GetAllForCompany(int cpyId)
        {
            string sSql =
                   @"SELECT T0.*,T1.WS_NAM
                    FROM PLM_RF_WS_PLATE_BIZ_LEN_EXCL T0
                    OUTER APPLY(
                    SELECT WS_NAM FROM PLM_RF_WORK_STATION WHERE WS_ID=T0.WS_ID
                    ) T1
                    WHERE T0.COMPANY_ID=@COMPANY_ID";
            return new WsPlateBizLenExcl_Table(ConnexionManager.PlmMain.
                                              GetSP(ref _daaPlmRefWsPlateBizLenExcl,
                                                    sSql, "@COMPANY_ID",
                                                    cpyId));
        }

        /// <summary>
        /// Fetches through a named stored procedure and refreshes the shared adapter through the
        /// ref argument.
        /// </summary>
        public static WsPlateBizLenExcl_Table GetById(int iIdWsPlateBizLenExcl)
        {
            return new WsPlateBizLenExcl_Table(ConnexionManager.PlmMain.
                                              GetSPById("priroBexWsPlateBizLenExcl_Select", "Id",
                                                         iIdWsPlateBizLenExcl, ref _daaPlmRefWsPlateBizLenExcl, ""));
        }

        /// <summary>
        /// Unlike GetAllForCompany, this has no company condition; on any exception it logs and
        /// returns null instead of throwing.
        /// </summary>
        public static WsPlateBizLenExcl_Table GetByWsId(int wsId)
        {
            try
            {
                string sSql =
                    @"
SELECT T0.*,T1.WS_NAM
FROM PLM_RF_WS_PLATE_BIZ_LEN_EXCL T0
OUTER APPLY(
SELECT WS_NAM FROM PLM_RF_WORK_STATION WHERE WS_ID=T0.WS_ID
) T1
WHERE T0.WS_ID=@WS_ID
";

                DbCommand dbcCmd = ConnexionManager.PlmMain.GetCommand(sSql);

                ConnexionManager.PlmMain.AddParameter(dbcCmd, "@WS_ID", System.Data.DbType.Int32, wsId);

                SP_DataTable dtSrt = null;
                _daaPlmRefWsPlateBizLenExcl = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbcCmd, ref dtSrt);

                WsPlateBizLenExcl_Table srt = new WsPlateBizLenExcl_Table(dtSrt);

                return srt;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "WsPlateBizLenExcl_Factory.GetByWsId", "", false);
                return null;
            }
        }

        public static WsPlateBizLenExcl_Table GetByWsIds(int[] wsIds)
        {
            try
            {
                string sSql =
                @"
SELECT T0.*,T1.WS_NAM
FROM PLM_RF_WS_PLATE_BIZ_LEN_EXCL T0
OUTER APPLY(
SELECT WS_NAM FROM PLM_RF_WORK_STATION WHERE WS_ID=T0.WS_ID
) T1
WHERE T0.WS_ID>=0
";

                // A null array keeps only the WS_ID >= 0 condition, so all rows are returned.
                // Otherwise the ids are joined into the SQL text: for example, {3, 7} gives AND
                // WS_ID IN (3,7).
                if (wsIds != null)
                {
                    sSql += string.Format(@"
AND WS_ID IN ({0})
", string.Join(",", wsIds));
                }


                DbCommand dbcCmd = ConnexionManager.PlmMain.GetCommand(sSql);

                SP_DataTable dtSrt = null;
                _daaPlmRefWsPlateBizLenExcl = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(dbcCmd, ref dtSrt);

                WsPlateBizLenExcl_Table srt = new WsPlateBizLenExcl_Table(dtSrt);

                return srt;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "WsPlateBizLenExcl_Factory.GetByWsIds", "", false);
                return null;
            }
        }

        public static void DeleteAll()
        {
            // Passes only the table name, with no company or workstation condition.
            ConnexionManager.PlmMain.DeleteAll("PLM_RF_WS_PLATE_BIZ_LEN_EXCL");
        }

        /// <summary>
        /// The inner query takes at most ten IDs, so the count is capped at 10; it tells whether
        /// the table holds rows rather than how many.
        /// </summary>
        public static int NbEnregistrement()
        {
            return ConnexionManager.PlmMain.GetRowCount("(SELECT TOP 10 ID FROM PLM_RF_WS_PLATE_BIZ_LEN_EXCL) XX ");
        }

        /// <summary>
        /// Save a SP_DataTable
        /// </summary>
        /// <param name="tblWsPlateBizLenExcl">WsPlateBizLenExcl_Table</param>
        public static void Save(WsPlateBizLenExcl_Table tblWsPlateBizLenExcl)
        {
            // Uses whichever adapter the last load stored; before any load the field is still
            // null.
            ConnexionManager.PlmMain.SaveTable(_daaPlmRefWsPlateBizLenExcl, tblWsPlateBizLenExcl);
        }
    }
}
