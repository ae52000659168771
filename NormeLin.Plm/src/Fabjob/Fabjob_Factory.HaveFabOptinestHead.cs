/*
 * Three independent helpers of the static factory each build a SQL text, run it through
 * ConnexionManager, and keep no state between calls. One refills a work table from a converted id
 * and tests the scalar it reads back, one tests whether a chain of joins returns any row, and one
 * deletes rows matching a list of ids.
 */
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using Jalvavel.Processes.Base;
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using System;
using ValvoNia.Base.Enums;
using System.Data.Common;

namespace NormeLin.Plm.Fabjob
{
    public static partial class Fabjob_Factory
    {
        private static bool HaveFabOptinestHead(int mefId)
        {
            DbCommand dbc = null;
            String sqlCmd = null;
            sqlCmd = "";

            // The IF/ELSE lets the batch run whether or not the work table exists, and either way
            // the table is empty before the insert.
            sqlCmd += "IF OBJECT_ID('Jalvavel.tmpFabOptinestHead')  IS NOT NULL" + Environment.NewLine;
            sqlCmd += "TRUNCATE TABLE Jalvavel.tmpFabOptinestHead " + Environment.NewLine;
            sqlCmd += "ELSE CREATE TABLE Jalvavel.tmpFabOptinestHead (MEF XML, Sp_GuidRow UNIQUEIDENTIFIER) " + Environment.NewLine;

            // A SELECT with no FROM clause yields exactly one row, so the table holds one row
            // after this statement.
            sqlCmd += "INSERT INTO Jalvavel.tmpFabOptinestHead"
                    + "        (MEF, Sp_GuidRow) "
                    + " SELECT [MEF] = Jalvavel.fnConvListToXml (@MEF_ID) "
                    + "        ,Sp_GuidRow = Newid()"
                    + "OPTION (MERGE JOIN)" + Environment.NewLine;
            // ExecuteScalar reads the first column of this final select's first row.
            sqlCmd += "SELECT (select Rows 'Data' FOR XML AUTO, ELEMENTS) 'NestBar' "
                    + "FROM Jalvavel.tmpFabOptinestHead" + Environment.NewLine;

            dbc = ConnexionManager.Default.GetCommand(sqlCmd);
            ConnexionManager.PlmMain.AddIntParameter(dbc, "@MEF_ID", mefId);
            // The result goes through ToInt32(0), and the method returns true only when that value
            // is above zero.
            return dbc.ExecuteScalar().ToInt32(0) > 0;
        }

        /// <summary>
        /// Returns true when the joined query yields at least one row, with the mefId filter placed
        /// in the join on TRNSPSIPO.
        /// </summary>
        public static bool HaveSousBar(int mefId)
        {
            var sql = "";
            sql = String.Empty;

            sql = "SELECT PriroBex.bradavanSPSIPOFAB.RDNG_ID_N FROM PriroBex.bradavanFDOF " + Environment.NewLine;
            sql += "INNER JOIN PriroBex.bradavanSPSIPO ON PriroBex.bradavanSPSIPO.MEF_ID = PriroBex.bradavanFDOF.MEF_ID  " + Environment.NewLine;
            sql += "INNER JOIN PriroBex.TRNSPSIPO ON PriroBex.TRNSPSIPO.SPSIPO_ID = PriroBex.bradavanSPSIPO.SPSIPO_ID  " + Environment.NewLine;
            sql += "AND PriroBex.bradavanFDOF.MEF_ID = " + mefId.ToString() + Environment.NewLine;
            sql += "INNER JOIN PriroBex.bradavanSPSIPOFAB ON PriroBex.bradavanSPSIPOFAB.MEF_ID = PriroBex.TRNSPSIPO.OTHR_FAB_MEF_ID ";

            // The using block disposes the reader once HasRows has been read.
            using (var dr = ConnexionManager.PlmMain.GetReader(sql))
            {
                return dr.HasRows;
            }
        }

        /// <summary>
        /// When cnx is null, the Default connection is used. Ids [4, 7] give "WHERE NESB_ID IN (
        /// 4,7)", while a single id gives an equality test.
        /// </summary>
        private static void DL_Delete_uspFAB_Op11_CuttingMoveSimulCuttingTime1_Tb(List<int> nsebIds, ConnectionFlavorBase cnx = null)
        {
            if (cnx == null)
            {
                cnx = ConnexionManager.Default;
            }
            string sqlCmd = "DELETE uspFAB_Op11_CuttingMoveSimulCuttingTime1_Tb " + Environment.NewLine;
            if (nsebIds.Count == 1)
            {
                sqlCmd += "WHERE NESB_ID =  " + nsebIds[0];
            }
            else
            {
                sqlCmd += "WHERE NESB_ID IN (  ";
                for (int i = 0; i < nsebIds.Count; i++)
                {
                    // A comma goes before every id except the first.
                    if (i != 0)
                    {
                        sqlCmd += ",";
                    }
                    sqlCmd += nsebIds[i];
                }
                sqlCmd += ")";
            }
            var dbc = cnx.GetCommand(sqlCmd);
            cnx.ExecDbCommandNonQuery(dbc, false);
        }
    }
}
