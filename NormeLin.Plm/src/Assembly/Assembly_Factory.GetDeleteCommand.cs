/*
 * Builds and runs assembly queries against the PlmMain connection, or against a connection passed
 * in where the method allows one. GetDeleteCommand only prepares a stored-procedure command, which
 * the caller then executes. GetPoidsSurfaceInAss runs an aggregate over an assembly's part rows
 * and returns the totals through out parameters. The two DataView methods fill a table through
 * GetSPTableEtDataAdapter from SQL whose {0} placeholder stands for an attached id list. Save and
 * SetLevelId work on static state of the class: the dataAdapter used for saving and the cfs value.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Tooling;
using System.Runtime.CompilerServices;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        /// <summary>
        /// The command is returned without being executed, so the caller runs it and disposes of
        /// it; the parameter values are fixed when it is built.
        /// </summary>
        public static DbCommand GetDeleteCommand(int dwgId, int assId, bool deleteUnusedAssemblyAndPart)
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("Assembly_Delete");

            ConnexionManager.PlmMain.AddParameter(cmd, "@SID",DbType.Int32,CurrentUser.ID);
            // The flag is sent as an integer rather than a boolean, for example true becomes 1.
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@deleteUnusedAssemblyParts", deleteUnusedAssemblyAndPart ? 1 : 0);
            cmd.CommandType = CommandType.StoredProcedure;

            ConnexionManager.PlmMain.AddIntParameter(cmd, "@drawingId", dwgId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, "@assemblyId", assId);

            // Param.GestionRevision is read at build time, so a later change to it affects only
            // commands built afterwards.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@revisionManager", Param.GestionRevision);

            return cmd;
        }

        /// <summary>
        /// Returns SQL text, not a command, and inserts assIdsAsString twice with no parameters:
        /// once as the FROM source and once inside IN (...).
        /// </summary>
        private static string CreateCommand(string assIdsAsString)
        {
            string sql = "SELECT AssStruct_TPL.ASSEMBLY_ID AS ASSEMBLY_ID FROM " + assIdsAsString + " AS AssStruct_TPL " + Environment.NewLine;
            sql = sql + "WHERE AssStruct_TPL.ASSEMBLY_ID IN (" + assIdsAsString + ")" + Environment.NewLine;
            return sql;
        }

        /// <summary>
        /// Each weight and surface total multiplies the per-part value by PRT_count, for example
        /// lines (2.5 × 4) and (1 × 2) give POIDS 12, NB_PARTS 6 and NB_DISTINCT_PARTS 2. COUNT(*)
        /// counts ASS_PART rows, so the same part on two rows counts twice. Because of the LEFT
        /// JOIN, a part missing from T_PART gives null products, which SUM ignores.
        /// </summary>
        public static void GetPoidsSurfaceInAss(int assId, out double poids, out double surface, out double poidsBrut, out double poidsPieceCad, out double poidsPrd, out int nbParts, out int nbDistinctParts)
        {
            string sqlCommande = "";
            // poids is assigned before the query so that it is set on both branches; the other
            // outputs are set inside each branch.
            poids = 0;
            sqlCommande = sqlCommande + "SELECT ISNULL(SUM(T_PART.PRT_STD_WEIGHT*part.PRT_count),0) AS POIDS " + Environment.NewLine;
            sqlCommande = sqlCommande + ", ISNULL(SUM(T_PART.PRT_BILLET_WEIGHT* part.PRT_count),0) AS POIDS_BRUT " + Environment.NewLine; ;
            sqlCommande = sqlCommande + ", ISNULL(SUM(T_PART.PRT_RD_WEIGHT*part.PRT_count),0) AS POIDS_CAD " + Environment.NewLine;
            sqlCommande = sqlCommande + ", ISNULL(SUM(T_PART.PRT_SURFACE_BRUT* part.PRT_count),0) AS SURMATIERE" + Environment.NewLine;
            sqlCommande = sqlCommande + ", ISNULL(SUM(T_PART.PRT_PRODUCT_WEIGHT* part.PRT_count),0) AS POIDS_PRD" + Environment.NewLine;
            sqlCommande = sqlCommande + ", SUM(part.PRT_count) AS NB_PARTS" + Environment.NewLine;
            sqlCommande = sqlCommande + ", COUNT(*) AS NB_DISTINCT_PARTS" + Environment.NewLine;
            sqlCommande = sqlCommande + "FROM ASS_PART part" + Environment.NewLine;
            sqlCommande = sqlCommande + "LEFT JOIN T_PART ON T_PART.PRT_ID=part.PRT_ID " + Environment.NewLine;
            // GROUP BY on the filtered ASS_ID yields at most one row, and no row at all when the
            // assembly has no ASS_PART rows.
            sqlCommande = sqlCommande + "WHERE part.ASS_ID = @assemblyId " + Environment.NewLine;
            sqlCommande = sqlCommande + "GROUP BY part.ASS_ID" + Environment.NewLine;
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(sqlCommande);
            ConnexionManager.PlmMain.AddParameter(cmd, "@assemblyId", DbType.Int32, assId);
            using (DbDataReader reader = ConnexionManager.PlmMain.GetReader(cmd))
            {
                if (reader.Read())
                {
                    //si agrupation_soudure, et qu'il n'y a aucune pieces dans les grps, le requete ne rend rien
                    poids = Convert.ToDouble(reader["POIDS"]);
                    surface = Convert.ToDouble(reader["SURMATIERE"]);
                    poidsBrut = Convert.ToDouble(reader["POIDS_BRUT"]);
                    poidsPieceCad = Convert.ToDouble(reader["POIDS_CAD"]);
                    poidsPrd = Convert.ToDouble(reader["POIDS_PRD"]);
                    // NB_PARTS has no ISNULL, so it goes through the ToInt32 extension with 0
                    // supplied instead of Convert.
                    nbParts = reader["NB_PARTS"].ToInt32(0);
                    nbDistinctParts = reader["NB_DISTINCT_PARTS"].ToInt32(0);
                }
                else
                {
                    // When no row comes back, every output is zero, so the caller cannot tell an
                    // empty assembly from one whose sums are all zero.
                    surface = 0;
                    poidsBrut = 0;
                    poidsPieceCad = 0;
                    poidsPrd = 0;
                    nbParts = 0;
                    nbDistinctParts = 0;
                }

            }
            
        }

        /// <summary>
        /// Returns one row per matching id, with many columns computed by scalar SQL functions.
        /// Each tooling list from Tooling_Row.GetListForMainTooling is turned into its integer
        /// values and joined with commas into the call. For example, values 3 and 7 give
        /// ComputeAssemblyTotalWeightNet(ASS_ID,3,7,0). The number of arguments therefore follows
        /// the length of the returned list. The _TODEDB columns repeat their sibling call with only
        /// the last argument changed.
        /// </summary>
        public static System.Data.DataView GetAdditionalsInformationsForAssemblies(List<int> idList, ConnectionMsSql connection = null)
        {
            // A null connection falls back to PlmMain, so callers can pass another connection only
            // when they need one.
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            DbCommand cmd;
            SP_DataTable adapter = null;

            string sql = "SELECT ASS_ID,ASS_REFERENCE,COALESCE(PRT_WEIGHT_12, PRT_WEIGHT_NET) AS ASS_WEIGHT_NET" +
                ",ASS_TOTAL_WEIGHT_NET=dbo.ComputeAssemblyTotalWeightNet(ASS_ID,1,0)" +
                ",ASS_TOTAL_WEIGHT_NET_DELIVERY=dbo.ComputeAssemblyTotalWeightNet(ASS_ID," 
                + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_CROSE).ToArray(), delegate (Usinage value) { return (int)value; })) 
                + ",0)" +
                ",ASS_TOTAL_WEIGHT_NET_TODEDB=dbo.ComputeAssemblyTotalWeightNet(ASS_ID,1,1)" +
                ",ASS_TOTAL_WEIGHT_NET_DELIVERY_TODEDB=dbo.ComputeAssemblyTotalWeightNet(ASS_ID," 
                + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_CROSE).ToArray(), delegate (Usinage value) { return (int)value; }))
                + ",1)" +
                ",ASS_TOTAL_WEIGHT_NET_PLATE_BEVEL=dbo.ComputeAssemblyTotalWeightNet(ASS_ID," 
                + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_RAINURAGE).ToArray(), delegate (Usinage value) { return (int)value; }))
                + ",0)" +
                ",ASS_TOTAL_WEIGHT_NET_PLATE_BEVEL_TODEDB=dbo.ComputeAssemblyTotalWeightNet(ASS_ID,"
                + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_RAINURAGE).ToArray(), delegate (Usinage value) { return (int)value; }))
                + ",1)" +
                ",ASS_TOTAL_PROFILE_LENGTH=dbo.ComputeAssemblyTotalProfileLength(ASS_ID," + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PROFILE,true).ToArray(), delegate (Usinage value) { return (int)value; })) + ",1)" +
                ",HAS_MULTIPLE_PROFIL=dbo.ComputeHasMultipleProfil(ASS_ID," + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PROFILE,true).ToArray(), delegate (Usinage value) { return (int)value; })) + ")" +
                ",TOTAL_SAW_TIME=dbo.ComputeAssemblyTotalSawTime(ASS_ID)" +
                ",ASS_PROFILE_LENGTH_MAX=dbo.ComputeAssemblyTotalProfileLength(ASS_ID," + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PROFILE, true).ToArray(), delegate (Usinage value) { return (int)value; })) + ",2)"+

                ",ASS_TOTAL_WEIGHT_NET_PROFILE=dbo.ComputeAssemblyTotalWeightNet(ASS_ID," + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PROFILE).ToArray(), delegate (Usinage value) { return (int)value; })) + ",1)" +
                ",ASS_DELIVERY_QTY=dbo.ComputeAssemblyDeliveryQty(ASS_ID)" +
                ",ASS_DELIVERY_QTY_TODEDB=dbo.ComputeAssemblyDeliveryQtyToDeDb(ASS_ID)" +
                ",ASS_TOTAL_WEIGHT_NET_FROM_PARTLIST=dbo.ComputeTotalWeightNetFromPartlist(ASS_ID,"+string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PIECE).ToArray(), delegate (Usinage value) { return (int)value; })) + ",1)" +
                ",ASS_TOTAL_WEIGHT_NET_FROM_PARTLIST_TODEDB=dbo.ComputeTotalWeightNetFromPartlist(ASS_ID," + string.Join(",", Array.ConvertAll(Tooling_Row.GetListForMainTooling(Usinage.KAUTION_PIECE).ToArray(), delegate (Usinage value) { return (int)value; })) + ",2)"+
                ",ASS_DwgList=dbo.ComputeAssemblyDwgList(ASS_ID)" +
               ",ASS_PRT_PRINCIPAL_DESIGNATION=dbo.ComputeAssemblyPrtPrincipalDesignation(ASS_ID)" +
               ",ASS_PRT_PRINCIPAL_REFERENCE=dbo.ComputeAssemblyPrtPrincipalReference(ASS_ID)" +
                ",ASS_PRT_PRINCIPAL_HEIGHT=dbo.ComputeAssemblyPrtPrincipalHeight(ASS_ID)" +
                ",ASS_PRT_PRINCIPAL_WIDTH=dbo.ComputeAssemblyPrtPrincipalWidth(ASS_ID)" +
                ",ASS_PRT_PRINCIPAL_THICKNESS=dbo.ComputeAssemblyPrtPrincipalThickness(ASS_ID)" +
                ",ASS_PRT_PRINCIPAL_LENGTH=dbo.ComputeAssemblyPrtPrincipalLength(ASS_ID)" +
               ",ASS_PRT_PRINCIPAL_GRADE_DESIGNATION=dbo.ComputeAssemblyPrtPrincipalGradeDesignation(ASS_ID) " +
               ",ASS_PRT_PRINCIPAL_ASPECT_DESIGNATION=dbo.ComputeAssemblyPrtPrincipalAspectDesignation(ASS_ID) " +
               ",ASS_PRT_PRINCIPAL_SHAPE_DESIGNATION=dbo.ComputeAssemblyPrtPrincipalShapeDesignation(ASS_ID) "
                ;

            // WITH(NOLOCK) reads without shared locks, so rows from uncommitted transactions can
            // appear. An assembly with no matching T_PART row still appears, with a null
            // ASS_WEIGHT_NET.
            sql = sql + " FROM ASSEMBLY WITH(NOLOCK) LEFT JOIN T_PART WITH(NOLOCK) ON PRT_ID=ASS_PRT_ID_BRANEZO   WHERE ASS_ID in ({0})";

            // {0} is not filled by string.Format here: the text keeps the placeholder when passed
            // to GetCommand, and the id list is attached afterwards under the name "ids".
            cmd = connection.GetCommand(sql);
            connection.AddIntListParameter(cmd, "ids", idList);

            // adapter starts as null and is passed by ref, so the table used below is the one this
            // call assigns.
            connection.GetSPTableEtDataAdapter(cmd, ref adapter, false, false);

            return new System.Data.DataView(adapter);
        }

        /// <summary>
        /// Selects assemblies whose ids are in the set; PROD_START and PROD_END are returned as
        /// NULL columns on every row.
        /// </summary>
        public static System.Data.DataView GetAreProductsInAssembly(HashSet<int> bradavanId, ConnectionMsSql connection = null)
        {
            if (connection == null)
                connection = ConnexionManager.PlmMain;

            DbCommand cmd;
            SP_DataTable adapter = null;

            string sql = string.Empty;
            sql = sql + "SELECT ASS.ASS_ID as ASS_ID," + Environment.NewLine;
            sql = sql + "      ASS.ASS_REFERENCE as ASS_REFERENCE," + Environment.NewLine;
            sql = sql + "      ASS.ASS_TYPE," + Environment.NewLine;
            sql = sql + "      ASS.ASS_DESIGNATION," + Environment.NewLine;
            sql = sql + "      ASS.ASS_TOTAL_PRICE," + Environment.NewLine;
            sql = sql + "DWG_CAD_NAME," + Environment.NewLine;
            sql = sql + "FILE_DWG.FIL_NAME AS DWG_NAME," + Environment.NewLine;
            sql = sql + "FILE_DXF.FIL_NAME AS DXF_NAME," + Environment.NewLine;
            sql = sql + "FILE_TEKLA.FIL_NAME AS TEKLA_NAME," + Environment.NewLine;
            sql = sql + " NULL AS PROD_START,"+ Environment.NewLine;
            sql = sql + " NULL AS PROD_END" + Environment.NewLine;
            sql = sql + "FROM ASS" + Environment.NewLine;
            sql = sql + "WHERE ASS.ASS_ID in ({0})" + Environment.NewLine;
            cmd = connection.GetCommand(sql);
            // The HashSet has no duplicate ids, so each id appears once in the list that is
            // attached.
            connection.AddIntListParameter(cmd, "bradavanIds", bradavanId);
            

            connection.GetSPTableEtDataAdapter(cmd, ref adapter, false);
            // ASS_ID is made read-only so that edits made through the returned view cannot change
            // an assembly's key.
            adapter.Columns["ASS_ID"].ReadOnly = true;
            return new System.Data.DataView(adapter);
        }

        /// <summary>
        /// The delete command is assigned again before every save, so deleted rows in tblAssembly
        /// go through it. Because dataAdapter is static, all callers share it.
        /// </summary>
        public static void Save(Assembly_Table tblAssembly)
        {
            dataAdapter.DeleteCommand = GetDeleteCommandOfAdapter();

            ConnexionManager.PlmMain.SaveTable(dataAdapter, tblAssembly);
        }       

        public static void SetLevelId(int DWG_ID)
        {
            // The value is only stored in the static cfs field; nothing in this file reads it.
            cfs = DWG_ID;
        }
    }
}
