/*
 * Runs SQL queries against the workstation views and tables (VALID_WS, WS, WS_PARAM) and either
 * wraps the rows in a Ws_Table or answers a yes/no question about one workstation. The five
 * table-returning methods share one pattern: build the SQL, bind parameters on a command when
 * needed, fill an SP_DataTable through GetSPTableEtDataAdapter, store the returned adapter in the
 * shared aav member, and wrap the table. Each of these queries overwrites aav, so it holds the
 * adapter of the last one run. On any exception these methods log and return null, while the two
 * bool methods have no catch and let database errors reach the caller.
 */
using System;
using System.Data;
using System.Data.Common;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;

namespace NormeLin.Plm.Ws
{
    public static partial class Ws_Factory
    {
        
        /// <summary>
        /// Récupérer liste poste pour le batiment en cours
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="withImage"></param>
        /// <returns></returns>
        public static Ws_Table GetWsInHandling(int cpyId, bool withImage = false)
        {
            // A null value interpolates as an empty string, so withImage=true queries
            // VALID_WS_Img_H and false queries VALID_WS_H.
            var img = withImage ? "_Img" : null;
            string sqlStr = $"SELECT * FROM VALID_WS{img}_H WHERE CPY_ID = @CpyId";
            Ws_Table res = null;
            SP_DataTable tableObject = null;
            DbCommand cmd;
            try
            {
                cmd = ConnexionManager.PlmMain.GetCommand(sqlStr);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "CpyId", cpyId);

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tableObject);

                res = new Ws_Table(tableObject);
                // The primary key on Sw_Id lets callers find rows by workstation id; it assumes
                // each workstation id appears only once per company in the view.
                if (res is not null) 
                    res.SetPrimaryKey(new []{Ws_TableField.Sw_Id.ToString()});
                
            }
            catch (Exception y)
            {
                Log.WriteLog(y, "Erreur Ws_Factory.GetWsInHandling", "");
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Recupérer la liste des poste pour le bâtiment en cours, si le filtrer sur cpy est à 0, on ne filtre pas par cpy
        /// </summary>
        /// <param name="cpyId"></param>
        /// <param name="paramName"></param>
        /// <param name="paramValue"></param>
        /// <param name="filterType"></param>
        /// <returns></returns>
        public static Ws_Table GetWsWithParamValue(int cpyId, string paramName, string paramValue, bool filterType = true)
        {
            Ws_Table res = null;
            SP_DataTable tableObject = null;
            var sqlStr = @"
SELECT v . *
  FROM VALID_WS v
  INNER JOIN WS_PARAM p
    ON p.SW_ID = v.SW_ID
	AND p.PARAM_NAME = @PARAM_NAME
	AND p.PARAM_VALUE = @PARAM_VALUE";
            // When filterType is false, the query returns matching workstations from every company
            // and cpyId has no effect.
            if (filterType)
                sqlStr += " WHERE v.CPY_ID = @CPY_ID";


            try
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlStr);

                ConnexionManager.PlmMain.AddStringParameter(cmd, "PARAM_NAME", paramName);
                ConnexionManager.PlmMain.AddStringParameter(cmd, "PARAM_VALUE", paramValue);
                // CPY_ID is bound in both cases; without the WHERE clause the query simply never
                // references it.
                ConnexionManager.PlmMain.AddIntParameter(cmd, "CPY_ID", cpyId);

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tableObject);

                res = new Ws_Table(tableObject);
                if (res is not null) 
                    res.SetPrimaryKey(new []{"SW_ID"});
                
            }
            catch (Exception y)
            {
                Log.WriteLog(y, "Erreur Ws_Factory.GetWsWithParamValue", "");
                res = null;
            }
            return res;
        }
        
        /// <summary>
        /// Récupére les poste qui ont comme param_value = ordre
        /// </summary>
        /// <param name="cpyId"></param>
        /// <returns></returns>
        public static Ws_Table GetWsForEmployeePlanning(int cpyId)
        {
            Ws_Table res;
            string sqlStr = String.Empty;
            sqlStr += @"
SELECT v . *";
            sqlStr += @"
 FROM VALID_WS v";
            sqlStr += @"
 INNER JOIN WS_PARAM p ON p.SW_ID = v.SW_ID AND p.PARAM_NAME = 'order'";
            // The OUTER APPLY computes one value, the smallest 'order' param_value across all
            // WS_PARAM rows, and every joined row is compared to it. A row is kept when ABS of its
            // own order value minus ABS of that minimum is zero or more. For example, with order
            // values 2, 5 and 7 the minimum is 2, and 7 passes because 7 - 2 = 5 >= 0.
            sqlStr += @"
OUTER APPLY
(
	SELECT MIN(V.param_value) as mini
	FROM WS_PARAM V
	INNER JOIN WS_PARAM P ON P.SW_ID = V.SW_ID AND P.PARAM_NAME = 'order'
	WHERE V.param_name = 'order'
) A
WHERE ABS(p.param_value) - ABS(A.mini) >= 0";
            sqlStr += @"
AND v.CPY_ID = @CPY_ID";
            try
            {
                DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlStr);
                ConnexionManager.PlmMain.AddIntParameter(cmd, "CPY_ID", cpyId);
                SP_DataTable tableObject = null;

                aav = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out tableObject);

                // Success returns here; on any exception the caller gets null and the error is
                // logged.
                return new Ws_Table(tableObject);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Erreur Ws_Factory.GetWsForEmployeePlanning", "");
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Table des Workstation des sous-Assemblage et des assemblage
        /// </summary>
        /// <param name="cnxObject"></param>
        /// <returns>Ws_Table</returns>
        public static Ws_Table GetAssemblyAndSubAssemblyWorkstations(ConnectionMsSql cnxObject = null)
        {
            Ws_Table res;
            // A null connection falls back to the main PLM connection, so callers may pass another
            // database's connection to run the same query there.
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tableObject = null;
            try
            {
                // The type codes are formatted straight into the SQL text because they are
                // constants and not user input. Every row also gets a literal 14 selected as
                // WS_TYPE ahead of the W.* columns.
                var sqlStr = string.Format(@"
                              SELECT
				                v.CPY_ID
				              , 14 as WS_TYPE 
				              , W.* 
                              FROM VALID_WS v
                              INNER JOIN WS W ON W.SW_ID = v.SW_ID
                              WHERE W.WS_TYPE IN ({0}, {1}, {2}, {3}, {4})", 
                    13, 14, 65550, 131086, 196622);
                
                aav = cnxObject.GetSPTableEtDataAdapter(sqlStr , out tableObject);
                res = new Ws_Table(tableObject);
            }
            catch (Exception ex)
            {

                Log.WriteLog(ex, "Erreur Ws_Factory.GetAssemblyAndSubAssemblyWorkstations", "");
                res = null;
            }
            return res;
        }
        
        /// <summary>
        /// Table Guid Workstation
        /// </summary>
        /// <param name="cnxObject"></param>
        /// <returns></returns>
        public static Ws_Table GetGuidWorkstations(ConnectionMsSql cnxObject = null)
        {
            Ws_Table res;
            if (cnxObject is null)
                cnxObject = ConnexionManager.PlmMain;
            SP_DataTable tableObject = null;
            try
            {
                // The query has no parameters and no company filter, so it returns guide
                // workstations for every company.
                var sqlStr = @"
SELECT V.*
FROM VALID_WS V
WHERE V.GUID_WS = 1";

                aav = cnxObject.GetSPTableEtDataAdapter(sqlStr, out tableObject);
                res = new Ws_Table(tableObject);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Erreur PlmDataObject.GetGuidWorkstations", "");
                res = null;
            }
            return res;
        }

        /// <summary>
        /// Workstation identifié comme poste guide qui scanné le guid
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public static bool isGuidWorkstation(int wsId)
        {
            // Non-positive ids return false without touching the database.
            if (wsId <= 0)
                return false;
            const string sqlStr = @"
SELECT V.GUID_WS
FROM VALID_WS V
WHERE V.SW_ID = @WS_ID";

            // The command is built through PlmMain, but the reader comes from
            // ConnexionManager.Default.
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlStr);
            ConnexionManager.PlmMain.AddParameter(cmd, "WS_ID", DbType.Int32, wsId);

            DbDataReader reader = null;
            try
            {
                reader = ConnexionManager.Default.GetReader(cmd);

                if (reader.HasRows)
                {
                    // Only the first row is read. A GUID_WS of 1 gives true, and any other value
                    // or a missing row gives false.
                    reader.Read();

                    return reader["GUID_WS"].ToInt32() == 1;
                }

                return false;
            }
            finally
            {
                // The finally block closes and disposes the reader on every path, including both
                // early returns and an exception thrown by GetReader, in which case reader is
                // still null.
                reader?.Close();
                reader?.Dispose();
            }
        }

        /// <summary>
        /// Savoir si c'est possible ou non de mettre une fin de poste pour le poste en cours, Ne peut pas le mettre si pr poste global ou de sous-Assemblage ou d'Assemblage
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        public static bool CanSetEndPointType(int wsId)
        {
            // Non-positive ids mean no workstation is selected, so the method allows the end-point
            // type without querying.
            if (wsId <= 0)
                return true;
            var sqlStr = "";
            sqlStr += "SELECT ws.WS_TYPE ";
            sqlStr += "FROM vALID_WS v ";
            sqlStr += "INNER JOIN WS ws ON ws.SW_ID = v.SW_ID ";
            sqlStr += "WHERE v.SW_ID = @SW_ID ";
            // The SQL returns a row only when the workstation's type is the global type (bound as
            // 99) or 13 or 14, which are the types that cannot take an end point.
            sqlStr += "AND ( ";
            sqlStr += "ws.WS_TYPE = @WS_TYPE_GLOBAL ";
            sqlStr += "OR ws.WS_TYPE = 13 ";
            sqlStr += "OR ws.WS_TYPE = 14 ";
            sqlStr += ") ";

            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlStr);
            ConnexionManager.PlmMain.AddParameter(cmd, "SW_ID", DbType.Int32, wsId);
            ConnexionManager.PlmMain.AddParameter(cmd, "WS_TYPE_GLOBAL", DbType.Int32, 99);

            // A null or DBNull scalar means no row matched, so the workstation is not of a blocked
            // type and the method returns true. Any matching row gives false. For example, a
            // workstation of type 14 returns 14 from the query, which makes the result false.
            return CompareFunctions.NullOrDbNull(cmd.ExecuteScalar());
        }
    }
}
