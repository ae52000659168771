/*
 * Reads drawing data from the PLM database through static factory methods on the drawing partial
 * class. GetInfosForDrawing builds one query that returns a drawing's weights, area and part and
 * assembly counts, and copies that row into a DrawingInfos. GetPhaseVentilation and Save share the
 * class-level dataAdapter, so the load must come before the save. The other methods run small
 * lookups: a drawing's CAD format, nest stock for a list of ids, and grouped plate rows for a
 * company. Param.bPreAssemblage shapes both the SQL text and which result columns are read, so it
 * must not change during a call.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base;
using NormeLin.Base.Project;
using NormeLin.Plm.Production;
using Jalvavel.Logic.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>
        /// Builds one scalar-subquery SELECT against the Drawing row and binds every placeholder to
        /// dwgId; returns null when no Drawing row has that id.
        /// </summary>
        public static DrawingInfos GetInfosForDrawing(int dwgId)
        {
            DbCommand cmd = null;
            string sql = "";

            sql = sql + "select " + Environment.NewLine;
            sql = sql + "  Weight ," + Environment.NewLine;
            sql = sql + "  WeightPrd," + Environment.NewLine;
            sql = sql + "  WeightCad," + Environment.NewLine;
            sql = sql + "  WeightGross," + Environment.NewLine;
            sql = sql + "  Area," + Environment.NewLine;
            sql = sql + "(" + Environment.NewLine;		
            sql = sql + "select count(*) from ( " + Environment.NewLine;
            // With pre-assembly on, the assembly ids on the drawing are UNIONed with its part ids,
            // so NbPart counts both. UNION also collapses repeated ids into one.
            if (Param.bPreAssemblage)
            {
                sql = sql + " 	 SELECT ASS_ID   FROM Assembly_ INNER JOIN AssemblyInDwg on Assembly_.ASS_ID = AssemblyInDwg.AID" + Environment.NewLine;
                sql = sql + " 	 where DWGID = ? union" + Environment.NewLine;
            }
            sql = sql + "select PAR_ID  FROM Part INNER JOIN PartInDwg ON Part.PAR_ID = PartInDwg.PID where  DWGID = ? " + Environment.NewLine;
            sql = sql + "	) as PartList" + Environment.NewLine;
            sql = sql + " ) as NbPart," + Environment.NewLine;
            sql = sql + " (" + Environment.NewLine;		
            sql = sql + "  select count(*) from( " + Environment.NewLine;	
            sql = sql + "	SELECT Part.PAR_ID  FROM Part " + Environment.NewLine;
            sql = sql + " 	 INNER JOIN PartInDwg ON Part.PAR_ID = PartInDwg.PID  " + Environment.NewLine;
            sql = sql + " 	 where  DWGID = ? " + Environment.NewLine;	
            // Grouping by PAR_ID makes the outer count give distinct parts: part 7 linked twice
            // plus part 9 once gives 2.
            sql = sql + " 	 group by PAR_ID" + Environment.NewLine;	
            sql = sql + " ) DistinctPartList" + Environment.NewLine;
            sql = sql + " ) as NbDistinctPart," + Environment.NewLine;

            if (Param.bPreAssemblage)
            {
                sql = sql + "(" + Environment.NewLine;
                sql = sql + "select count(*) from ( " + Environment.NewLine;
                // Counts Assembly_ rows whose ASS_ID is not listed as SubAs_IN under any assembly
                // placed on this drawing.
                sql = sql + " select ASS_ID   FROM Assembly_ where ASS_ID NOT IN (" + Environment.NewLine;
                sql = sql + "select SubAs_IN FROM SubAssemblyInAssembly_" + Environment.NewLine;
                sql = sql + " inner join AssemblyInDwg on AssemblyInDwg.AID = SubAssemblyInAssembly_.As_IN" + Environment.NewLine;
                sql = sql + " where AssemblyInDwg.DWGID = ? " + Environment.NewLine;
                sql = sql + ")" + Environment.NewLine;
                sql = sql + ") SubAssemblyList" + Environment.NewLine;
                sql = sql + " ) as NbSubAssembly, " + Environment.NewLine;

                sql = sql + "(" + Environment.NewLine;
                sql = sql + "select count(*) from( " + Environment.NewLine;
                // Counts distinct ASS_TYPE values among the drawing's assemblies that are not
                // sub-assemblies of another assembly on it. The Gen join drops assemblies that
                // have no matching Gen row.
                sql = sql + "	SELECT Assembly_.ASS_TYPE  FROM Assembly_" + Environment.NewLine;
                sql = sql + "    	INNER JOIN Gen ON Gen.GEN_ID=Assembly_.GEN_ID" + Environment.NewLine;
                sql = sql + "    	INNER JOIN AssemblyInDwg ON Assembly_.ASS_ID = AssemblyInDwg.AID " + Environment.NewLine;
                sql = sql + "    	 WHERE AssemblyInDwg.DWGID = ? " + Environment.NewLine;
                sql = sql + "      and ASS_ID NOT IN (" + Environment.NewLine;
                sql = sql + "        select SubAs_IN FROM SubAssemblyInAssembly_" + Environment.NewLine;
                sql = sql + "        inner join AssemblyInDwg on AssemblyInDwg.AID = SubAssemblyInAssembly_.As_IN" + Environment.NewLine;
                sql = sql + "        where AssemblyInDwg.DWGID = ?" + Environment.NewLine;
                sql = sql + "       )" + Environment.NewLine;
                sql = sql + "    group by ASS_TYPE" + Environment.NewLine;
                sql = sql + ") DistinctSubAssemblyList" + Environment.NewLine;
                sql = sql + " ) as NbDistinctSubAssembly," + Environment.NewLine;
            }

            // NbAssembly counts distinct ASS_TYPE values on the drawing, not assembly rows: three
            // assemblies of two types give 2. The Gen join again excludes assemblies without a Gen
            // row.
            sql = sql + " (" + Environment.NewLine;
            sql = sql + "  select count(*) from( " + Environment.NewLine;
            sql = sql + "	SELECT Assembly_.ASS_TYPE  FROM Assembly_" + Environment.NewLine;
            sql = sql + "    	INNER JOIN Gen ON Gen.GEN_ID=Assembly_.GEN_ID" + Environment.NewLine;
            sql = sql + "    	INNER JOIN AssemblyInDwg ON Assembly_.ASS_ID = AssemblyInDwg.AID " + Environment.NewLine;
            sql = sql + "    	WHERE AssemblyInDwg.DWGID = ? " + Environment.NewLine;
            sql = sql + "    group by ASS_TYPE" + Environment.NewLine;
            sql = sql + ") AssemblyList" + Environment.NewLine;
            sql = sql + " ) as NbAssembly," + Environment.NewLine;
            sql = sql + "(" + Environment.NewLine;
            sql = sql + "   select count(*) from( " + Environment.NewLine;
            // Grouping by ASS_ID gives the number of distinct assemblies linked to the drawing.
            sql = sql + "	SELECT Assembly_.ASS_ID  FROM Assembly_" + Environment.NewLine;
            sql = sql + "	 INNER JOIN AssemblyInDwg ON Assembly_.ASS_ID = AssemblyInDwg.AID  " + Environment.NewLine;
            sql = sql + "	 where  DWGID = ? " + Environment.NewLine;	
            sql = sql + "    group by ASS_ID" + Environment.NewLine;
            sql = sql + ") DistinctAssemblyList" + Environment.NewLine;
            sql = sql + " ) as NbDistinctAssembly" + Environment.NewLine;
            // Every count is a scalar subquery, so the query yields one row per matching Drawing
            // row.
            sql = sql + " from Drawing" + Environment.NewLine;
            sql = sql + " where DWG_ID = ?" + Environment.NewLine;

            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sql);
            // Placeholders are positional, so each '?' gets its own parameter holding dwgId.
            // Splitting on '?' gives one more piece than there are marks: 9 parameters with
            // pre-assembly on, 5 with it off. Any other '?' added to the SQL text would throw this
            // count off.
            int nbPlaceholder = sql.Split('?').Length - 1;
            for (int i = 0; i < nbPlaceholder; i++)
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DWG_ID" + i, DbType.Int32, dwgId);

            using (var reader = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetReader(cmd))
            {
                // Only the first row is read, since DWG_ID selects a single drawing.
                if (reader.Read())
                {
                    DrawingInfos di = new DrawingInfos();

                    di.Weight = reader["Weight"].ToDouble(0);
                    di.WeightPrd = reader["WeightPrd"].ToDouble(0);
                    di.WeightCad = reader["WeightCad"].ToDouble(0);
                    di.WeightGross = reader["WeightGross"].ToDouble(0);
                    di.Area = reader["Area"].ToDouble(0);
                    di.NbPart = reader["NbPart"].ToInt32(0);
                    di.NbAssembly = reader["NbAssembly"].ToInt32(0);
                    di.NbDistinctPart = reader["NbDistinctPart"].ToInt32(0);
                    di.NbDistinctAssembly = reader["NbDistinctAssembly"].ToInt32(0);
                    // The two sub-assembly columns exist only when the flag added them to the SQL;
                    // reading them by name otherwise throws IndexOutOfRangeException from the
                    // reader.
                    if (Param.bPreAssemblage)
                    {
                        di.NbSubAssembly = reader["NbSubAssembly"].ToInt32(0);
                        di.NbDistinctSubAssembly = reader["NbDistinctSubAssembly"].ToInt32(0);
                    }
                    return di;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Replaces the adapter's delete command on every call, then writes the table's inserts,
        /// updates and deletes through that adapter.
        /// </summary>
        public static void Save(Drawing_Table tblDrawing)
        {
            // The adapter in dataAdapter is the one created by GetPhaseVentilation, so that call must run
            // before Save on the same table.
            dataAdapter.DeleteCommand = GetCommandDeleteDrawing();
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).SaveTable(dataAdapter, tblDrawing);
        }
        /// <summary>
        /// Both Drawing and Drawing_Archive are always queried; fromArchive only chooses which
        /// connection runs the query. UNION drops rows where id and phase are identical in both
        /// tables.
        /// </summary>
        public static DataTable GetPhaseVentilation(int DWG_ID, bool fromArchive = false)
        {
            SP_DataTable dt = null;
            DbCommand cmd = null;
            string sql = "";
            sql = sql + "    select  DWG_ID, PRODUCTIONPHASE FROM Drawing where  DWG_ID=" + DWG_ID + "";
            sql = sql + "	union SELECT  DWG_ID, PRODUCTIONPHASE FROM Drawing_Archive where  DWG_ID=" + DWG_ID + "";
            cmd = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetCommand(sql);

            // This stores the adapter in dataAdapter, which Save later reuses to write changes back.
            dataAdapter = ((ConnectionFlavorBase)ConnexionManager.Plm(fromArchive)).GetSPTableEtDataAdapter(cmd, out dt);
            return dt;
        }

        /// <summary>
        /// Returns the trimmed FORMAT of the Cad_ row linked to the drawing. When no row matches,
        /// ExecuteScalar gives null and Convert.ToString turns it into an empty string instead of
        /// throwing.
        /// </summary>
        public static string CanDeleteDrawing(int iDwgId)
        {
            System.Data.Common.DbCommand cmd = null;
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand("SELECT Cad_.FORMAT FROM Cad_ INNER JOIN Drawing ON Cad_.CAD_ID = Drawing.CAD_ID WHERE Drawing.DWG_ID = ?");
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, "DWG_ID", DbType.Int32, iDwgId);
            // The command runs directly with ExecuteScalar rather than through GetReader.
            cmd.CommandType = System.Data.CommandType.Text;
            return Convert.ToString(cmd.ExecuteScalar()).Trim();
        }

        public static PartCheckState CheckPart(int dwgId, CheckPartFilter filter)
        {
            // Delegates to the project-level check with the level fixed to Drawing.
            return Project_Factory.CheckPart(CheckPartLevel.Drawing, dwgId, filter);
        }


    public static DbCommand GetCommandForIdList(List<int> idList)
        {
            string sql = "";
           
            sql = sql + "SELECT Nest_.NEST_ID , NBRSTOCK  FROM Nest_ " + Environment.NewLine;
            sql = sql + "INNER JOIN PlasNest ON Nest_.NEST_ID = PlasNest.PN_NEST_ID" + Environment.NewLine;
            sql = sql + "WHERE Nest_.NEST_ID IN (SELECT * FROM @NEST_ID)" + Environment.NewLine;
            try
            {
                // Creating the command inside the try means failures from GetCommand are also
                // logged and turned into null.
                var cmd = ConnexionManager.Default.GetCommand(sql);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "NEST_ID", idList.ToArray());
                return cmd;
            }
          
               catch (Exception ex)
            {
                Log.WriteLog(ex, "NormeLin.Plm.Drawing.Drawing_Factory.GetCommandForIdList");
                return null;
            }
        }

        /// <summary>
        /// Groups the company's plate rows that have no PAR_ID_2, PLA_READ = 0 and a nest not
        /// flagged deleted. QUANTITE counts the rows in each group, Kgs sums their weights and Id
        /// keeps the highest id: three rows weighing 2, 3 and 5 give 3, 10 and the largest PLA_ID.
        /// The inner joins drop plates with no matching nest, part, component or drawing.
        /// </summary>
        public static DataTable GetAllDrawingNames(int cpyId)
        {
            SP_DataTable dt = null;
            DbCommand cmd = null;
            string sql = string.Empty;
            sql = sql + "SELECT COUNT(Pla_.PLA_ID) AS QUANTITE, Pla_.PLA_COD_NOMENCLATURE,Pla_.PLA_NOM_LDESSIN,Pla_.PLA_NOM_SECOND,Pla_.PLA_BAR_OPT," + System.Environment.NewLine;
            sql = sql + "Max(Pla_.pla_id) as Id, ";
            sql = sql + "SUM(Pla_.PLA_POIDS) AS [Kgs], Cmp_.CMP_LIBELLE, Pla_.PLA_EPA,Pla_.PLA_NUANCE,Pla_.PLA_TRAITEMENT,Pla_.PLA_FINITION,Pla_.PLA_PLAN," + System.Environment.NewLine;
            // TYPE is a constant label on every row, and NomLisp repeats PLA_BAR_OPT under a
            // second name.
            sql = sql + "'Assemblage' AS TYPE," + System.Environment.NewLine;
            sql = sql + "Pla_.PLA_BAR_OPT AS NomLisp" + System.Environment.NewLine;
            sql = sql + "FROM Pla_ INNER JOIN Nest_ ON Pla_.NEST_ID = Nest_.NEST_ID INNER JOIN Part ON Pla_.PAR_ID_1 = Part.PAR_ID" + System.Environment.NewLine;
            sql = sql + "INNER JOIN Cmp_ ON Pla_.CMP_ID = Cmp_.CMP_ID" + System.Environment.NewLine;
            sql = sql + "INNER JOIN Drawing ON Nest_.DWG_ID = Drawing.DWG_ID" + System.Environment.NewLine;
            // 1=1 lets each following condition start with AND.
            sql = sql + "Where 1=1 " + System.Environment.NewLine;
            sql = sql + "AND PAR_ID_2 IS NULL AND PLA_READ = 0" + System.Environment.NewLine;
            sql = sql + "AND NEST_BAR_DELETED = 0 AND Pla_.CPY_ID = ?" + System.Environment.NewLine;
            sql = sql + "GROUP BY Pla_.PLA_COD_NOMENCLATURE,Pla_.PLA_NOM_LDESSIN, Pla_.PLA_NOM_SECOND, Pla_.PLA_BAR_OPT, Cmp_.CMP_LIBELLE," + System.Environment.NewLine;
            sql = sql + "Pla_.PLA_EPA,Pla_.PLA_NUANCE,Pla_.PLA_TRAITEMENT,Pla_.PLA_FINITION,Pla_.PLA_PLAN, Pla_.PLA_BAR_OPT" + System.Environment.NewLine;
            sql = sql + "ORDER BY PLA_COD_NOMENCLATURE,PLA_NOM_SECOND" + System.Environment.NewLine;
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(sql);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cmd, "CPY_ID", cpyId);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, out dt, false);
            return dt;
        }
    }
}
