/*
 * Reads project figures, lists projects that share a contract or nest, deletes projects and saves
 * project tables, all through the ConnexionManager connections. GetInfosForProject builds a
 * one-row summary for a project from either the main or the archive database.
 * GetInfosForProjectFromContract calls it for each project of a contract and adds values that
 * summary leaves out. The static _dataAdapter is shared: GetProvisionnalWeightSumDictionary passes
 * it by ref to GetSP, and both Save overloads use it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using ValvoNia.Base.Extensions;

using ValvoNia.Base;
using NormeLin;

using System.Xml.Schema;

using System.Linq;

namespace NormeLin.Base.Project
{
    using Param = ValvoNia.Base.Param;
    public static partial class Project_Factory
    {
        /// <summary>
        /// Returns null when no project row has comId; otherwise only the first row read is used.
        /// fromArchive picks the connection for the command, the parameter and the reader, so all
        /// three use the same database.
        /// </summary>
        public static ProjectInfos GetInfosForProject(int comId, bool fromArchive = false, bool withDwgPds = false)
        {
            string SQL = "";

            SQL += "SELECT " + Environment.NewLine;
            SQL += "COM_WEIGHT, " + Environment.NewLine;
            SQL += "COM_WEIGHT_PRD, " + Environment.NewLine;
            SQL += "COM_WEIGHT_AVERAGE, " + Environment.NewLine;
            SQL += "COM_WEIGHT_CAD, " + Environment.NewLine;
            // Gross weight is COM_WEIGHT plus the summed gross weights of the project's pieces
            // divided by 1000, rounded to two decimals. The CASE turns a null sum, when no piece
            // matches, into 0, so the result then equals COM_WEIGHT. Pieces of the two excluded
            // item types are not counted.
            SQL += "ROUND(COM_WEIGHT + ((select case when sum(ecgwie1_poidsgross) is null then 0 else sum(ecgwie1_poidsgross) end from epwecga0_cga left join EASPECE0_ESP on ecgwie1_pieid = espId where ecgcom1_id = comId and espid not in (" + Convert.ToInt32(ValvoNia.Base.Item_Type.TEXTURE_AND_STAMP).ToString() + ", " + Convert.ToInt32(ValvoNia.Base.Item_Type.TEXT).ToString() + ")) / 1000), 2) as COM_GROSS_WEIGHT, " + Environment.NewLine;
            SQL += "(decoup+pliage+tole+tube+profil) AS area, " + Environment.NewLine;
            SQL += "nbCgaImbrique as nb_part, " + Environment.NewLine;
            SQL += "cgaHorsImbrique as nb_assembly, " + Environment.NewLine;
            SQL += "nb_cga as nb_distinct_ref, " + Environment.NewLine;
            // The sub-assembly columns exist only when pre-assembly is on, and the reads below
            // check the same flag. If the two checks drift apart, the reader is asked for a column
            // the query did not return.
            if (Param.bPreAssemblage)
            {
                SQL += "cgaImbrique as nb_sub_assembly, " + Environment.NewLine;
                SQL += "nb_cga_imbrique as nb_distinct_sub_assembly, " + Environment.NewLine;
            }
            SQL += "nb_cga_hors_imbrique as nb_distinct_assembly, " + Environment.NewLine;
            // This column is requested only when withDwgPds is set, and it is read below under the
            // same condition.
            if (withDwgPds) SQL += "tmpShape as theoretical_weight, " + Environment.NewLine;
            SQL += "CPY_ID " + Environment.NewLine;
            SQL += "from epcom1_com " + Environment.NewLine;
            SQL += "where comId = @pm_0";

            DbCommand o_Cmd = ConnexionManager.Plm(fromArchive).GetCommand(SQL);
            ConnexionManager.Plm(fromArchive).AddParameter(o_Cmd, "@pm_0", DbType.Int32, comId);
            using (DbDataReader o_Dr = ConnexionManager.Plm(fromArchive).GetReader(o_Cmd))
            {
                if (o_Dr.Read())
                {
                    ProjectInfos o_Itm = new ProjectInfos();

                    o_Itm.Weight = o_Dr["COM_WEIGHT"].ToDouble(0);
                    o_Itm.WeightPrd = o_Dr["COM_WEIGHT_PRD"].ToDouble(0);
                    o_Itm.AveragePartWeight = o_Dr["COM_WEIGHT_AVERAGE"].ToDouble(0);
                    o_Itm.CadWeight = o_Dr["COM_WEIGHT_CAD"].ToDouble(0);
                    o_Itm.GrossWeight = o_Dr["COM_GROSS_WEIGHT"].ToDouble(0);
                    o_Itm.Area = o_Dr["area"].ToDouble(0);
                    o_Itm.NbPart = o_Dr["nb_part"].ToInt64(0);
                    o_Itm.NbAssembly = o_Dr["nb_assembly"].ToInt32(0);
                    o_Itm.NbDistinctPart = o_Dr["nb_distinct_ref"].ToInt32(0);
                    o_Itm.NbDistinctAssembly = o_Dr["nb_distinct_assembly"].ToInt32(0);
                    if (withDwgPds) o_Itm.TheoreticalWeight = o_Dr["theoretical_weight"].ToDouble(0);
                    if (Param.bPreAssemblage)
                    {
                        o_Itm.NbSubAssembly = o_Dr["nb_sub_assembly"].ToInt32(0);
                        o_Itm.NbDistinctSubAssembly = o_Dr["nb_distinct_sub_assembly"].ToInt32(0);
                    }

                    o_Itm.COM_ID = comId;
                    o_Itm.CPY_ID = o_Dr["CPY_ID"].ToInt32(0);

                    return o_Itm;
                }
            }

            return null;
        }

        public static List<ProjectInfos> GetInfosForProjectFromContract(int cntId, bool fromArchive = false, bool withProvisionnalWeightSum = false)
        {
            // Runs one GetInfosForProject query per project of the contract.
            var bradavanProjects = new List<ProjectInfos>();

            // Get provisionnal weight before we add it to project infos
            var hlpList = new Dictionary<int, double>();
            // The provisional weights are loaded once, before the loop, not once per project; when
            // the flag is off, the dictionary stays empty and no project gets a value.
            if (withProvisionnalWeightSum)
            {
                hlpList = GetProvisionnalWeightSumDictionary();
            }

            foreach (Project_Row row in GetByCntId(cntId))
            {
                ProjectInfos o_Itm = new ProjectInfos();
                // GetInfosForProject can return null for a project missing from the chosen
                // database; such a project is skipped.
                o_Itm = GetInfosForProject(row.COM_ID.ToInt32(0), fromArchive, false);
                if (o_Itm == null) continue;
                // withDwgPds is passed as false above, so TheoreticalWeight comes from the
                // contract's project row (COM_PDS) instead of the tmpShape column.
                o_Itm.TheoreticalWeight = row.COM_PDS.ToDouble(0);

                // Set the provisionnal weight in Project Info
                if (hlpList.ContainsKey(o_Itm.COM_ID.ToInt32(0)))
                {
                    o_Itm.ProvisionnalWeightSum = hlpList[o_Itm.COM_ID.ToInt32(0)];
                }

                bradavanProjects.Add(o_Itm);
            }


            return bradavanProjects;
        }

        private static Dictionary<int, double> GetProvisionnalWeightSumDictionary()
        {
            string SQL = @"
SELECT COM_ID, COM_PDS FROM epcom1_com
INNER JOIN EPCNT1_CNT on CNT_ID = COM_CNT_ID
WHERE CNT_SHA_ID_STATUS  = @pm_2
AND COM_CHB_ID_LaunchingPhase = @pm_3
                ";

            // _dataAdapter is passed by ref, so GetSP can assign the shared adapter that the Save
            // overloads later use.
            Project_Table hlpTbl = new Project_Table(ConnexionManager.PlmMain.GetSP(ref _dataAdapter, SQL, "@pm_2", CurrentCompany.ID));


            if (hlpTbl.Count > 0)
            {
                var bradavan = hlpTbl.ToList();

                // ToDictionary throws ArgumentException if two rows have the same COM_ID.
                return bradavan.ToDictionary(a => a.COM_ID.ToInt32(0), a => a.COM_PDS.ToDouble(0));

            }

            return new Dictionary<int, double>();

        }

        #region

        public static void DeleteProject(int comId, bool contractManagement)
        {

            DbCommand o_Cmd = ConnexionManager.PlmMain.GetCommand(@"epcom1_DelByComIdEx");
            {
                o_Cmd.CommandType = CommandType.StoredProcedure;
                // ADO.NET measures CommandTimeout in seconds, so the deletion may run up to five
                // minutes before the command times out.
                o_Cmd.CommandTimeout = 300;
                ConnexionManager.PlmMain.AddParameter(o_Cmd, @"@pm_3", DbType.Int32, comId);
                ConnexionManager.PlmMain.AddParameter(o_Cmd, "@pm_1", DbType.Int32, 1);
                ConnexionManager.PlmMain.AddBooleanParameter(o_Cmd, @"@pm_2", contractManagement);
                ConnexionManager.PlmMain.ExecDbCommandNonQuery(o_Cmd, true);
            }

        }
        #endregion

        #region DataTable

        /// <summary>
        /// save project info
        /// </summary>
        /// <param name="tblProject"></param>
        public static void Save(Project_Table tblProject)
        {
            // DeleteCommand is set before saving so that rows marked deleted in tblProject can be
            // removed from the database by SaveTable.
            _dataAdapter.DeleteCommand = DelCmd();

            ConnexionManager.PlmMain.SaveTable(_dataAdapter, tblProject);
        }


        /// <summary>
        /// overload save project info
        /// </summary>
        /// <param name="tblProject"></param>
        /// <param name="cnxObject">New connection</param>
        public static void Save(Project_Table tblProject, ConnectionFlavorBase cnxObject)
        {
            // A null connection falls back to ConnexionManager.Default. This overload uses
            // _dataAdapter as it is and does not set its DeleteCommand.
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }

            cnxObject.SaveTable(_dataAdapter, tblProject);
        }

        #endregion

        /// <summary>
        /// The result is whether the join returns any row, meaning the project exists and is linked
        /// to a contract. The value of CNT_CHB_ID_PhaseLancement, even when null, does not affect
        /// the result.
        /// </summary>
        public static bool bHavePhaseLancement(int iComId)
        {
            string SQL;
            // The initial true is never returned: an exception in the try block propagates after
            // the finally block runs.
            bool bRes = true;
            DbDataReader r_MyReader = null;

            try
            {
                SQL = @"select CNT_CHB_ID_PhaseLancement from EPCNT1_CNT 
                inner join epcom1_com on COM_CNT_ID = CNT_ID
                where COM_ID = @pm_0" + Environment.NewLine;


                DbCommand o_Cmd = ConnexionManager.PlmMain.GetCommand(SQL);
                ConnexionManager.PlmMain.AddParameter(o_Cmd, "@pm_0", DbType.Int32, iComId);

                r_MyReader = ConnexionManager.PlmMain.GetReader(o_Cmd);

                bRes = r_MyReader.HasRows;
            }
            finally
            {
                // Closing in finally frees the reader whether or not HasRows throws.
                if (r_MyReader != null)
                {
                    r_MyReader.Close();
                    r_MyReader.Dispose();
                }
            }


            return bRes;
        }

        /// <summary>
        /// Returns the comId of the project linked to each nest row whose nenid is nesId, keeping
        /// only ids still present in epcom1_com. An unknown nest gives an empty list.
        /// </summary>
        public static List<int> BradavanComidPartialEquiv(int nesId)
        {
            List<int> bradavanRes = new List<int>();

            DbCommand o_Cmd;
            DbDataReader r_MyReader = null;
            string SQL;
            try
            {
                SQL = "select comId from epcom1_com where comId in (select nencom1_id from ennen1_nes where nenid = @pm_0)" + Environment.NewLine;

                o_Cmd = ConnexionManager.PlmMain.GetCommand(SQL);
                ConnexionManager.PlmMain.AddParameter(o_Cmd, "@pm_0", DbType.Int32, nesId);

                // The reader stays null if GetCommand or GetReader throws, and the finally block
                // then skips closing it.
                r_MyReader = null;
                r_MyReader = ConnexionManager.PlmMain.GetReader(o_Cmd);


                while (r_MyReader.Read())
                {
                    // The column is named comId in the query; the lowercase name works because a
                    // DbDataReader looks up column names case-insensitively when no exact match is
                    // found.
                    bradavanRes.Add(r_MyReader["comid"].ToInt32(0));
                }
            }
            finally
            {
                if (r_MyReader != null)
                {
                    r_MyReader.Close();
                    r_MyReader.Dispose();
                }
            }

            return bradavanRes;
        }

    }
}
