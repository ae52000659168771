/*
 * Runs drawing-related SQL against the PLM database: one method builds a T-SQL batch that adds any
 * missing columns to SUB_BAR_NEST and backfills APP_BRAND from DWG, and the others read part
 * instance ids, a project's theoretical weight, a project's part rows, a drawing id by name, a
 * preparation degree and a majoration value. Most methods use ConnexionManager.PlmMain;
 * GetPartInstancesInfos and GetDrawingMajoration also accept another connection. Error handling
 * differs by method: some log and return a fallback, one returns a default value, and the rest let
 * exceptions reach the caller.
 */
using Core = ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>One line of a T-SQL batch: the text and a line break, as the lines written beside it.</summary>
        static string FormatLine(string line) => line + System.Environment.NewLine;

        /// <summary>
        /// Each column block checks sys.columns before altering, so the batch can run again on a
        /// table that is already up to date; the method returns whatever ExecDbCommandScalar yields
        /// for the whole batch.
        /// </summary>
        public static object FixVerifyDrawingSubBar()
        {
            // The batch is built one line at a time, each line ending in Environment.NewLine;
            // FormatLine and the explicit concatenation produce the same text, so the two forms
            // can be mixed.
            var req = "";
    req = req + (@"if not exists(select * from sys.columns where name = N'ACTIVITY' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    // Here the alter statement and its closing end share one line, unlike the other blocks, so
    // this block has no separate end line.
    req = req + (@"	alter table SUB_BAR_NEST add ACTIVITY int null end" + System.Environment.NewLine);
    req += FormatLine(@"if not exists(select * from sys.columns where name = N'DATE_ACTIVITY' AND object_id = object_id(N'SUB_BAR_NEST')) begin");
    req = req + (@"	alter table SUB_BAR_NEST add DATE_ACTIVITY datetime" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'DWG_ID' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    // OBJECT_ID with type 'F' finds only a foreign key constraint, so the drop runs only when
    // FK_SUB_BAR_NEST_DWG exists, before DWG_ID is added.
    req = req + (@"	IF OBJECT_ID('FK_SUB_BAR_NEST_DWG', 'F') IS NOT NULL" + System.Environment.NewLine);
    req = req + (@"		alter table SUB_BAR_NEST drop constraint FK_SUB_BAR_NEST_DWG" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add DWG_ID INT" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req += FormatLine(@"if not exists(select * from sys.columns where name = N'GEOMETRYS' AND object_id = object_id(N'SUB_BAR_NEST')) begin");
    req = req + (@"	alter table SUB_BAR_NEST add GEOMETRYS varbinary(4000)" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'NB_ANOMALY' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add NB_ANOMALY INT null" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req += FormatLine(@"if not exists(select * from sys.columns where name = N'RESULT_ACTIVITY' AND object_id = object_id(N'SUB_BAR_NEST')) begin");
    req = req + (@"	alter table SUB_BAR_NEST add RESULT_ACTIVITY INT" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'THROWN' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add THROWN INT" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'OPERATOR_ID' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req += FormatLine(@"	alter table SUB_BAR_NEST add OPERATOR_ID INT");
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'SOLROZO_BAR_PICT' AND object_id = object_id(N'SUB_BAR_NEST')) begin	" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add SOLROZO_BAR_PICT varbinary(max) " + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from sys.columns where name = N'B_THROWN' AND object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    // NOT NULL with DEFAULT(0) lets the column be added to a table that already has rows, because
    // SQL Server fills existing rows with 0.
    req = req + (@"	alter table SUB_BAR_NEST add B_THROWN bit Not null Default(0)" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from Sys.columns where [name] = N'CUTTING_DIRECTION' And object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req += FormatLine(@"	alter table SUB_BAR_NEST add CUTTING_DIRECTION int");
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from Sys.columns where [name] = N'SOFT_WARE' And object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add [SOFT_WARE] int" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req += FormatLine(@"if not exists(select * from Sys.columns where [name] = N'APP_BRAND' And object_id = object_id(N'SUB_BAR_NEST')) begin");
    req = req + (@"	alter table SUB_BAR_NEST add [APP_BRAND] int" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req = req + (@"if not exists(select * from Sys.columns where [name] = N'SUBBAR_GUID' And object_id = object_id(N'SUB_BAR_NEST')) begin" + System.Environment.NewLine);
    req = req + (@"	alter table SUB_BAR_NEST add [SUBBAR_GUID] uniqueidentifier" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    req += FormatLine(@"if not exists(select * from Sys.columns where [name] = N'SUBBAR_GUID' And object_id = object_id(N'SUB_BAR_NEST')) begin");
    req = req + (@"	alter table SUB_BAR_NEST add [SUBBAR_GUID] uniqueidentifier" + System.Environment.NewLine);
    req = req + (@"end" + System.Environment.NewLine);
    // The update runs through exec(N'...') so it is compiled only when reached, after APP_BRAND
    // has been added earlier in the same batch; written inline, it would fail to compile on a
    // table without that column. Only rows whose APP_BRAND is still null are filled, so a rerun
    // keeps values already set.
    req = req + (@"exec(N'update SB set APP_BRAND = D.fama_carac2" + System.Environment.NewLine);
    req = req + (@"from dwg d" + System.Environment.NewLine);
    req += FormatLine(@"inner join sub_bar_nest sb on d.id_dwg = sb.dwg_id");
    req = req + (@"where sb.APP_BRAND is null')" + System.Environment.NewLine);

            // The cast to ConnectionFlavorBase gives access to GetCommand and ExecDbCommandScalar
            // on the main PLM connection.
            DbCommand cmd = ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand(req);
            return ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).ExecDbCommandScalar(cmd, false);
        }

        /// <summary>
        /// Returns true only when a Keyri_Dossier row matches both keys; the out ids start at -1
        /// and keep that value when no row is found.
        /// </summary>
        public static bool GetPartInstanceInfo(int keydiId, int keyriId, out int dwgId, out int assId, out int pceId)
        {
            dwgId = assId = pceId = -1;
            try
            {
                // When several rows match, TOP 1 without ORDER BY leaves the choice of row to the
                // server.
                string req = @"SELECT TOP 1 DWG_ID, ASS_ID, PIECE_ID FROM Keyri_Dossier k WHERE KEYDI_ID = @idDI AND KEYRI_ID = @idRI";

                DbCommand cmd = ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand(req);

                ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).AddIntParameter(cmd, "@idDI", keydiId);
                ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).AddIntParameter(cmd, "@idRI", keyriId);

                using (var dr = ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetReader(cmd))
                {
                    if (dr.Read())
                    {
                        // The 0 passed to each ToInt32 call is the fallback argument for the
                        // column value.
                        dwgId = dr["DWG_ID"].ToInt32(0);
                        assId = dr["ASS_ID"].ToInt32(0);
                        pceId = dr["PIECE_ID"].ToInt32(0);
                        return true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception is logged and the method falls through to return false; ids
                // already assigned before the exception keep their values.
                Core.Base.Log.WriteLog(ex, "", "", false);
            }
            return false;
        }

        /// <summary>
        /// Sums THEORIQUE_POIDS over the project's Keyri_Dossier rows joined to nomenclature_width
        /// on NOMENCLATURE_ID. Exceptions are not caught here.
        /// </summary>
        public static double GetTheoreticalWeightForProject(int idProject)
        {
            // SUM without GROUP BY always returns exactly one row, and that row holds NULL when no
            // rows match, so the value in that row, not the final return, decides the result.
            string req = "Select SUM(w.THEORIQUE_POIDS)  ";
            req = req + "FROM keyri_dossier k  ";
            req = req + "INNER JOIN nomenclature_width w ON w.NOMENC_ID1 = k.NOMENCLATURE_ID ";
            req = req + "WHERE k.proj_id = @idProject ";

            using (var cmd = ConnexionManager.PlmMain.GetCommand(req))
            {
                ConnexionManager.PlmMain.AddParameter(cmd, "@idProject", DbType.Int32, idProject);
                using (var dr = ConnexionManager.PlmMain.GetReader(cmd))
                {
                    if (dr.Read())
                    {
                        return dr[0].ToDouble(0);
                    }
                }
            }
            // Reached only when the reader returns no row.
            return 0;
        }

        /// <summary>
        /// Reads the project's rows from vMesMoisIndoor54 on the given connection, or on PlmMain
        /// when none is passed; any failure is logged and returns null instead of throwing.
        /// </summary>
        public static DataTable GetPartInstancesInfos(int comId, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = NormeLin.ConnexionManager.PlmMain;

            // GetSPTableEtDataAdapter fills dt through ref and returns an adapter, which is stored
            // in dataAdapter, so each call replaces the adapter kept from the previous call.
            SP_DataTable dt = null;
            try
            {
                // comId is matched against the view's PROJ_ID column.
                string req = "select* from vMesMoisIndoor54 m where PROJ_ID = @comId";

                using (System.Data.Common.DbCommand cmd = cnxObject.GetCommand(req))
                {
                    cnxObject.AddIntParameter(cmd, "@comId", comId);
                    dataAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref dt);
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(ex, "", "", false);
                return null;
            }
        }

        /// <summary>
        /// Looks up the drawing whose FAMA_CARAC29 equals dwgName within the project. ExecuteScalar
        /// returns null when no row matches, and 0 is the fallback passed to ToInt32. Exceptions
        /// are not caught.
        /// </summary>
        public static int GetDrawingIdFromName(int comId, string dwgName)
        {
            using (var cmd = ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand("SELECT ID_DWG FROM DWG WHERE PROJECT_ID = @idProject AND FAMA_CARAC29 = @fname"))
            {
                ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).AddParameter(cmd, "@idProject", DbType.Int32, comId);
                ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).AddParameter(cmd, "@fname", DbType.String, dwgName);
                return cmd.ExecuteScalar().ToInt32(0);
            }
        }

        /// <summary>
        /// Reads the preparation degree stored on the KEYS_DOSSIER row linked to the drawing
        /// through KEYDI_ID.
        /// </summary>
        public static int GetDrawingPreparationDegree(int dwgId)
        {
            try
            {
                string req = "";
                req = req + @"    SELECT K.PREPARTION_DEGREE FROM KEYS_DOSSIER K" + System.Environment.NewLine;
                req = req + @"        INNER JOIN DWG D ON K.KEYDI_ID = D.KEYDI_ID" + System.Environment.NewLine;
                req = req + @"    WHERE D.ID_DWG = @dwgId" + System.Environment.NewLine;

                using (var cmd = ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).GetCommand(req))
                {
                    ((NormeLin.ConnectionFlavorBase)NormeLin.ConnexionManager.PlmMain).AddParameter(cmd, "@dwgId", DbType.Int32, dwgId);

                    // Param.DefaultPreparationDegree is both the fallback passed to ToInt32 for
                    // the scalar and the value returned by the catch, so a missing link and a
                    // failing query give the same result.
                    return cmd.ExecuteScalar().ToInt32((int)Core.Base.Param.DefaultPreparationDegree);
                }
            }
            catch
            {
                // Every exception is swallowed without logging, so callers cannot tell a failure
                // from a drawing that has the default degree.
                return (int)Core.Base.Param.DefaultPreparationDegree;
            }
        }

        #region Majoration
        /// <summary>
        /// Selects from the table-valued function afn_GetDrawingMajoration for the drawing, on the
        /// given connection or on PlmMain. ExecuteScalar keeps only the first column of the first
        /// row and returns null when the function yields no rows. The object is returned
        /// unconverted, and exceptions are not caught.
        /// </summary>
        public static object GetDrawingMajoration(int dwgId, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;
            string req = @"select * FROM [dbo].[afn_GetDrawingMajoration] (@dwgId)";

            using (var cmd = cnxObject.GetCommand(req))
            {
                cnxObject.AddIntParameter(cmd, "@dwgId", dwgId);
                return cmd.ExecuteScalar();
            }
        }
        #endregion
    }
}
