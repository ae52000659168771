/*
 * Loads NESTBAR_TOOL rows into NestBar_Tool_Table: all tools, one tool by BAT_ID, the tools
 * related to one nest, or the tools of every nest linked to a feeder with a per-tool count. Each
 * loader stores its data adapter in one static field, and Save writes through whatever adapter the
 * latest load left. GetAll, GetByNesId and GetByMefId drop any exception without logging and
 * return null, while GetById lets exceptions through. BuildColumnList supplies the explicit column
 * list, adding BAT_DUR only when asked.
 */
using lmdata = NormeLin;
using lmdb = NormeLin;

namespace NormeLin.Plm.NestBar_Tool
{
    public class NestBar_Tool_Factory
    {
        /// <summary>
        /// Overwritten by every loader, GetById included, and read by Save; it is null until a load
        /// has run.
        /// </summary>
        private static System.Data.Common.DbDataAdapter _nestBarToolDataAdapter;

        public static void Save(NestBar_Tool_Table tblNestBarTool)
        {
            // Writes through the adapter of the latest load, whichever table it came from.
            ConnexionManager.PlmMain.SaveTable(_nestBarToolDataAdapter, tblNestBarTool);
        }

        /// <summary>
        /// Retourne un datatable avec tous les paramètres des NestBars Tools
        /// </summary>
        /// <returns></returns>
        public static NestBar_Tool_Table GetAll()
        {
            try
            {
                // Created empty and passed by ref so the fill below can populate it.
                var table = new SP_DataTable();
                var strBuilder = new System.Text.StringBuilder();
                strBuilder.Append(@"SELECT ");
                // Without the extended flag the list has eleven columns ending at BAT_PLANE, so
                // tables from GetAll carry no BAT_DUR column.
                strBuilder.Append(BuildColumnList());
                strBuilder.AppendLine(@" FROM NESTBAR_TOOL ");
                var cmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());
                _nestBarToolDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table);
                // The table name is set after the fill, whatever name the fill gave it.
                table.TableName = @"NESTBAR_TOOL";
                return new NestBar_Tool_Table(table);
            }
            catch
            {
                // The exception is dropped without logging; callers only see null.
                return null;
            }
        }
        /// <summary>
        /// With no connection given, this uses ConnexionManager.Default rather than PlmMain, which
        /// the other loaders use. The adapter it returns still replaces the shared one, which Save
        /// passes to PlmMain.SaveTable.
        /// </summary>
        public static NestBar_Tool_Table GetById(int idNestBarTool, lmdata.ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                cnxObject = ConnexionManager.Default;
            }
            // Not wrapped in try, so a failed lookup throws to the caller instead of returning
            // null.
            return new NestBar_Tool_Table(cnxObject.GetSPById(@"NESTBAR_TOOL", @"BAT_ID", idNestBarTool, ref _nestBarToolDataAdapter));
        }
        /// <summary>
        /// Retourne un datatable contenant les outils d'un nest
        /// </summary>
        /// <param name="nesId"></param>
        /// <returns></returns>
        public static NestBar_Tool_Table GetByNesId(int nesId)
        {
            try
            {
                var table = new SP_DataTable();
                var strBuilder = new System.Text.StringBuilder();
                strBuilder.Append(@"SELECT ");
                // The extended list adds BAT_DUR, a twelfth column.
                strBuilder.Append(BuildColumnList(true));
                // There is one result row per matching relation row, so a tool linked to the nest
                // by two NESTBAR_PART_TOOL_REL rows appears twice.
                strBuilder.AppendLine(@" FROM NESTBAR_TOOL INNER JOIN NESTBAR_PART_TOOL_REL WITH (INDEX=IX_NESTBAR_PART_TOOL_REL_1) ON NESTBAR_TOOL.BAT_ID = NESTBAR_PART_TOOL_REL.BAT_ID ");
                strBuilder.AppendLine(@"WHERE (NESTBAR_PART_TOOL_REL.NES_ID = @NES_ID)");
                var cmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());
                ConnexionManager.PlmMain.AddParameter(cmd, @"NES_ID", System.Data.DbType.Int32, nesId);
                _nestBarToolDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, true);
                table.TableName = @"NESTBAR_TOOL";
                var nesBarToolDt = new NestBar_Tool_Table(table);
                nesBarToolDt.SetPrimaryKey(new[] { "NBT_ID" });
                return nesBarToolDt;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns one row per tool reachable from the feeder, with GroupedQty counting joined
        /// relation rows. For example, tool T related to nests 1 and 2, both in a program of feeder
        /// 7, gets 2; if nest 1 is also in a second program of feeder 7, its relation row joins
        /// twice and the count becomes 3.
        /// </summary>
        public static NestBar_Tool_Table GetByMefId(int mefId)
        {
            try
            {
                var table = new SP_DataTable();
                // SQL Server requires every non-aggregated selected column in GROUP BY, so with
                // NESTBAR_TOOL.* the GROUP BY list must name every NESTBAR_TOOL column. A column
                // added to the table but not to that list makes the query fail, and the method
                // returns null.
                var strBuilder = new System.Text.StringBuilder();
                //Join the Nestbar Part based on the Nestbar Id from the NestbarTool
                strBuilder.Append(
                    @"SELECT 
                        NESTBAR_TOOL.*, 
                        COUNT(NESTBAR_PART_TOOL_REL.NES_ID) AS GroupedQty"
                    );
                // Each INNER JOIN drops tools whose nest has no program tied to a feeder, so a
                // feeder without such a chain yields no rows.
                strBuilder.AppendLine(
                    @"
                    FROM 
                        NESTBAR_TOOL
                        INNER JOIN NESTBAR_PART_TOOL_REL WITH (INDEX=IX_NESTBAR_PART_TOOL_REL_1) 
                        ON NESTBAR_TOOL.BAT_ID = NESTBAR_PART_TOOL_REL.BAT_ID
                        INNER JOIN NESTBAR 
                        ON NESTBAR.NES_ID = NESTBAR_PART_TOOL_REL.NES_ID ");

                //Join the MOFeeder programs to the Nestbar Parts based on the Nestbar Id
                strBuilder.AppendLine(
                    @"INNER JOIN NESTBAR_PBM_PROGRAM_REL WITH (INDEX=IX_NESTBAR_PBM_PROGRAM_REL_2 ) 
                    ON NESTBAR_PBM_PROGRAM_REL.NES_ID = NESTBAR.NES_ID 
                    INNER JOIN NESTBAR_PBM_PROGRAM WITH (INDEX=PK_NESTBAR_PBM_PROGRAM) 
                    ON NESTBAR_PBM_PROGRAM.NPP_ID = NESTBAR_PBM_PROGRAM_REL.NPP_ID"
                );

                //Join the MOFeeder Programs to the MOFeeders on the MOFeederId
                strBuilder.AppendLine(
                    @"INNER JOIN MOFEEDER_PROGRAM_REL 
                    ON MOFEEDER_PROGRAM_REL.NPP_ID = NESTBAR_PBM_PROGRAM.NPP_ID 
                    INNER JOIN MOFEEDER WITH (INDEX=IX_MOFEEDER_1) 
                    ON MOFEEDER.MEF_ID = MOFEEDER_PROGRAM_REL.MEF_ID"
                );


                //Set the where clause to the MOFeeder Id 
                strBuilder.AppendLine(@"WHERE (MOFEEDER.MEF_ID = @MEF_ID)");

                //Group them all together
                strBuilder.AppendLine(
                    @"GROUP BY 
                        NESTBAR_TOOL.BAT_ID,
                        NESTBAR_TOOL.BAR_ID,
                        NESTBAR_TOOL.BAT_NAM,
                        NESTBAR_TOOL.BAT_TYP,
                        NESTBAR_TOOL.BAT_DES,
                        NESTBAR_TOOL.BAT_QTY,
                        NESTBAR_TOOL.BAT_GEO,
                        NESTBAR_TOOL.BAT_DIA,
                        NESTBAR_TOOL.BAT_LEN,
                        NESTBAR_TOOL.BAT_WDT,
                        NESTBAR_TOOL.BAT_PLANE,
                        NESTBAR_TOOL.BAT_DUR"
                );


                //Prepare the query
                var cmd = ConnexionManager.PlmMain.GetCommand(strBuilder.ToString());

                //Assign the MefId parameter
                ConnexionManager.PlmMain.AddParameter(cmd, "MEF_ID", System.Data.DbType.Int32, mefId);

                //Fill the table and assign the table name
                _nestBarToolDataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref table, true);
                // The table name is set after the fill, as in the other loaders.
                table.TableName = "NESTBAR_TOOL";

                //Create a new NestBar_Tool_Table with the result
                var nesBarToolDt = new NestBar_Tool_Table(table);
                nesBarToolDt.SetPrimaryKey(new[] { "NBT_ID" });

                // Each row reads the computed GroupedQty column through
                // NestBar_Tool_Row.GroupedQty.
                return nesBarToolDt;
            }
            catch
            {
                // Errors are swallowed without logging, as in GetAll.
                return null;
            }
        }

        /// <summary>
        /// The list ends in a line break, so the FROM text callers append stays separated; with
        /// extended, the BAT_DUR part starts on a new line, which SQL treats as whitespace.
        /// </summary>
        private static string BuildColumnList(bool extended = false) {
            System.Text.StringBuilder columns = new System.Text.StringBuilder();
            // The trailing comma and space are needed because the next append continues the same
            // list.
            columns.Append(@"NESTBAR_TOOL.BAT_ID, NESTBAR_TOOL.BAR_ID, NESTBAR_TOOL.BAT_NAM, NESTBAR_TOOL.BAT_TYP, ");
            columns.AppendLine(@"NESTBAR_TOOL.BAT_DES, NESTBAR_TOOL.BAT_QTY, NESTBAR_TOOL.BAT_GEO, NESTBAR_TOOL.BAT_DIA, NESTBAR_TOOL.BAT_LEN, NESTBAR_TOOL.BAT_WDT, NESTBAR_TOOL.BAT_PLANE");
            if (extended)
            {
                columns.AppendLine(@", NESTBAR_TOOL.BAT_DUR ");
            }
            return columns.ToString();
        }
    }
}
