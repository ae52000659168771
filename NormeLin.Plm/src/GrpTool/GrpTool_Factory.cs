/*
 * Loads group-tool link tables through stored procedures on ConnexionManager.PlmMain, writes them
 * back, and checks a set of tool ids against required and forbidden flags. Every loader stores the
 * data adapter it gets in the one static _dtaGrpTool field, and Save hands that adapter to
 * SaveTable. Save therefore writes through whichever load ran last in the process, for any caller.
 * TestGrpToolForUsi works only on rows passed to it and makes no database call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace NormeLin.Plm.GrpTool
{
    public static class GrpTool_Factory
    {
        /// <summary>
        /// Holds the adapter from the latest load; any loader, including the company query,
        /// replaces it, so a table should be saved before another group-tool load runs.
        /// </summary>
        private static DbDataAdapter _dtaGrpTool;

        #region GetBy()

        public static GrpTool_Table GetByGrpId(int grpId)
        {
            return new GrpTool_Table(ConnexionManager.PlmMain.GetSPById(GrpTool_Table.DescriptionSP.FctGetByGrpId, GrpTool_Table.DescriptionSP.ParamGetByGrpId,
                grpId, out _dtaGrpTool));
        }

        /// <summary>
        /// Any exception from the command, the call or the table constructor is caught and gives
        /// null, whereas the other loaders let exceptions reach the caller.
        /// </summary>
        public static GrpTool_Table GetByGrpIdWithoutShema(int grpId)
        {
            GrpTool_Table tbl = null;
            SP_DataTable dtb = null;
            DbCommand sqlCmd = null;
            string strComm = null;
            try
            {
                // strComm starts as null, and null concatenated with a string yields just that
                // string.
                strComm += "Exec SP_GRP_TOOL_GETBYGRP @GRP_ID" + Environment.NewLine;

                sqlCmd = ConnexionManager.PlmMain.GetCommand(strComm);
                ConnexionManager.PlmMain.AddParameter(sqlCmd, "@GRP_ID", DbType.String, grpId);
                _dtaGrpTool = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref dtb, false, false);
                tbl = new GrpTool_Table(dtb);
            }
            catch
            {
                tbl = null;
            }
            return tbl;
        }

        public static GrpTool_Table GetByTolId(int tolId)
        {
            return new GrpTool_Table(ConnexionManager.PlmMain.GetSPById(GrpTool_Table.DescriptionSP.FctGetByTolId, GrpTool_Table.DescriptionSP.ParamGetByTolId,
                tolId, out _dtaGrpTool));
        }

        public static GrpTool_Table GetObligatoire()
        {
            SP_DataTable dt;
            // No parameter is sent, so the procedure name alone decides which rows come back.
            _dtaGrpTool = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(GrpTool_Table.DescriptionSP.FctGetObligatoire, out dt);
            return new GrpTool_Table(dt);
        }

        public static GrpTool_Table GetInterdit()
        {
            SP_DataTable dt;
            _dtaGrpTool = ConnexionManager.PlmMain.GetSPTableEtDataAdapter( GrpTool_Table.DescriptionSP.FctGetInterdit, out dt);

            return new GrpTool_Table(dt);

        }
        #endregion

        #region GetAll()
        /// <summary>
        /// Récupère la liste des Outils des groupes
        /// </summary>
        public static GrpTool_Table GetAll()
        {
            return new GrpTool_Table(ConnexionManager.PlmMain.GetSPAll(GrpTool_Table.DescriptionSP.FctGetAll, out _dtaGrpTool));
        }

        public static SP_DataTable DataTableAllGrpToolForCompany(int iIdCompany)
        {
            string strComm = null;
            DbCommand sqlCmd = null;
            SP_DataTable dtb = null;
            
            // Returns the raw SP_DataTable instead of a GrpTool_Table, yet still replaces
            // _dtaGrpTool, so a later Save goes through this query's adapter.
            strComm += "Exec SPK_GRP_TOOL_Gtof @CPY_ID " + Environment.NewLine;

            sqlCmd = ConnexionManager.PlmMain.GetCommand(strComm);
            ConnexionManager.PlmMain.AddParameter(sqlCmd, "@CPY_ID", DbType.Int32, iIdCompany);
            _dtaGrpTool =  ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlCmd, ref dtb);
            return dtb;

        }
        #endregion

        #region Save()
        public static void Save(GrpTool_Table tblGrpTool)
        {
            ConnexionManager.PlmMain.SaveTable(_dtaGrpTool, tblGrpTool);
        }
        #endregion


        /// <summary>
        /// Returns true only if every tool flagged 1 (required) is in bradavanUsi and no tool flagged 2
        /// (forbidden) is in it. Rows with any other flag are ignored. An empty row array returns
        /// true. Example: rows (flag 1, tool 5) and (flag 2, tool 9) with bradavanUsi {5, 7} returns
        /// true, and with {5, 9} returns false.
        /// </summary>
        public static bool TestGrpToolForUsi(DataRow[] ColldtrGrpTool,List<int>  bradavanUsi)
        {
            int type = 1;
            int toolId = 0;
           
            foreach (DataRow drGtj in ColldtrGrpTool)
            {
                // Convert.ToInt32 throws on DBNull, so every row needs both a flag and a tool id.
                type = Convert.ToInt32(drGtj[GrpTool_Table.DescriptionFields.GTO_FLG]);
                toolId = Convert.ToInt32(drGtj[GrpTool_Table.DescriptionFields.TOL_ID]);

                if (type == 1)
                {
                    // The method stops at the first broken rule and leaves later rows unchecked,
                    // so row order changes only which row fails first, not the result.
                    if (bradavanUsi.Contains(toolId))
                        continue;
                    else 
                        return false;
                }
                else if(type == 2)
                {
                    if(!bradavanUsi.Contains(toolId))
                        continue;
                    else
                       return false;
                }
            }
            return true;
        }

    }
}
