/*
 * Loads, counts, deletes and saves assembly weld tables through ConnexionManager.PlmMain, and
 * converts single rows to and from AssemblyWeld objects. Every method that fetches a table stores
 * the data adapter it receives in the shared static field sda, and Save writes back through that
 * adapter. A table should therefore be saved before another fetch from this factory replaces the
 * adapter. GetById with getPartInfo, GetByIdWithGuids and GetFromAssemblies all build the same
 * inline CTE, which maps each weld to one referenced GUID and a type label. GetDeleteByIdsCommand
 * only builds a stored-procedure command, which the caller then runs.
 */
namespace NormeLin.Plm.AssemblyWeld
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Windows.Forms;
    using ValvoNia.Cad.Cam3D.Toolings;
    using NormeLin;
    using NormeLin.Plm.Assembly;
    using Jalvavel.Fnc;
    using Microsoft.SqlServer.Server;
    using ValvoNia.Cad;
    using NormeLin.Plm.Part;
    using ZalneBex.Enums;

    public static partial class AssemblyWeld_Factory
    {
        #region Fields

        // ReSharper disable once InconsistentNaming
        private static DbDataAdapter sda;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Writes the table's pending changes through the adapter that the latest fetch stored in
        /// sda; sda is null until one of the fetch methods has run.
        /// </summary>
        public static void Save(AssemblyWeld_Table awTable)
        {
            ConnexionManager.PlmMain.SaveTable(sda, awTable);
        }

        public static int NbRows()
        {
            // The count comes from the AssemblyWeldCountAll stored procedure, so it reflects the
            // database rather than any table loaded in memory.
            return ConnexionManager.PlmMain.GetRowCount(Keys_Sp_Stored_Procedures.AssemblyWeldCountAll);
        }
        
        public static void DeleteById(int assId)
        {
            // The id passed here is an assembly id, sent under the AssId argument, not a weld id.
            ConnexionManager.PlmMain.DeleteById(Keys_Sp_Stored_Procedures.AssemblyWeldDeleteByAssId, Keys_Arguments_Sp.AssId, assId);
        }

        public static AssemblyWeld_Row GetDataRow(SOLVEVAN_Table tbl, Assembly_Base_Row assRow, AssemblyWeld assemblyWeld)
        {
            // The new row takes its schema from the DataTable underlying tbl, and SetFromCAM3D
            // fills it from the assembly row and the weld.
            var row = new AssemblyWeld_Row(tbl.GetTable());
            row.SetFromCAM3D(assRow,assemblyWeld);

            return row;
        }

        public static AssemblyWeld GetCam3D(AssemblyWeld_Row row)
        {
            // The cast throws InvalidCastException if ToCam3D returns anything other than an
            // AssemblyWeld.
            return (AssemblyWeld)row.ToCam3D();
        }

        public static AssemblyWeld_Table GetEmptyTable()
        {
            // Fetches only the column layout of ASSEMBLY_WELD and stores the matching adapter in
            // sda, so rows added to this table can later be written by Save.
            return new AssemblyWeld_Table(ConnexionManager
                                                      .PlmMain
                                                      .GetEmptyDataTable(
                                                                         Keys_of_tables.
                                                                                       ASSEMBLY_WELD,
                                                                         out sda));
        }

        /// <summary>
        /// Obtient la table AssemblyWeld
        /// </summary>
        /// <returns></returns>
        public static AssemblyWeld_Table GetAll()
        {
            // Loads every ASSEMBLY_WELD row and replaces sda with the adapter for this query.
            return new AssemblyWeld_Table(ConnexionManager.PlmMain.GetSPAll(Keys_of_tables.ASSEMBLY_WELD, out sda));
        }
        
        public static AssemblyWeld_Table GetById(int assId, bool getPartInfo = false)
        {
            // Without getPartInfo, full weld rows come from the AssemblyWeldGetById stored
            // procedure; with it, the inline query below returns only three reference columns per
            // weld.
            if (getPartInfo == false)
            {
                return
                    new AssemblyWeld_Table(ConnexionManager.PlmMain.GetSPById(Keys_Sp_Stored_Procedures.AssemblyWeldGetById,
                                                                              Keys_Arguments_Sp.AssId,
                                                                              assId,
                                                                              out sda));
            }

            DbCommand cmd = null;
            SP_DataTable table = null;
            AssemblyWeld_Table awTable = null;

            // The catch only rethrows, so any failure while building or running the command
            // reaches the caller unchanged and nothing is returned.
            try
            {
                var lSelect = string.Empty;
                lSelect +="WITH ST AS ("+Environment.NewLine;
                lSelect += "    SELECT b.ASW_ID," + Environment.NewLine;
                // ReferencedGuid takes the first non-null GUID in the order part, KEYASS item,
                // KEYREI item. The ELSE repeats d.PCE_GUID, which is null at that point, so a weld
                // that matches nothing gets a null GUID.
                lSelect +=
                    "	CASE WHEN d.PCE_GUID IS NOT NULL THEN d.PCE_GUID WHEN q.KEYASS_GUID IS NOT NULL THEN q.KEYASS_GUID WHEN s.KEYREI_GUID IS NOT NULL THEN s.KEYREI_GUID ELSE d.PCE_GUID END AS ReferencedGuid," +
                    Environment.NewLine;
                // ReferencedType is checked in the same order, so a weld that matches nothing
                // still reports N'PART'.
                lSelect +=
                    "	CASE WHEN d.PCE_GUID IS NOT NULL THEN N'PART' WHEN q.KEYASS_GUID IS NOT NULL THEN N'KEYASS_ITEM' WHEN s.KEYREI_GUID IS NOT NULL THEN N'KEYREI' ELSE N'PART' END AS ReferencedType" +
                    Environment.NewLine;
                lSelect += "    FROM dbo.ASSEMBLY_WELD b" + Environment.NewLine;
                // Each join accepts either end of the weld. For example, a weld with PCE_ID1=5 and
                // PCE_ID2=8, both existing parts, and no KEYRI ids yields two rows with the same
                // ASW_ID, one per part GUID.
                lSelect +=
                    "    LEFT OUTER JOIN dbo.PART d ON (b.PCE_ID1 = d.PCE_ID) OR (b.PCE_ID2 = d.PCE_ID)" +
                    Environment.NewLine;
                lSelect +=
                    "    LEFT OUTER JOIN dbo.KEYASS_ITEM q ON (b.KEYRI_ID1 = q.KEYASS_ID) OR (b.KEYRI_ID2 = q.KEYASS_ID)" +
                    Environment.NewLine;
                lSelect +=
                    "    LEFT OUTER JOIN dbo.KEYREI_ITEM s ON (b.KEYRI_ID1 = s.KEYREI_ID) OR (b.KEYRI_ID2 = s.KEYREI_ID)" +
                    Environment.NewLine;
                lSelect += "    WHERE ASS_ID = @AssId" + Environment.NewLine;
                lSelect += ")" + Environment.NewLine;
                lSelect += "SELECT t.ASW_ID," + Environment.NewLine;
                lSelect += "    t.ReferencedGuid," + Environment.NewLine;
                lSelect += "    t.ReferencedType" + Environment.NewLine;
                lSelect += "FROM ST AS t" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(lSelect);
                // Binds assId as Int32 under the Keys_Arguments_Sp.AssId name; that name has to
                // match the @AssId placeholder in the text above.
                ConnexionManager.PlmMain.AddParameter(cmd, Keys_Arguments_Sp.AssId , DbType.Int32, assId);

                // Runs the command, fills table, and replaces sda with an adapter built on this
                // command.
                sda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

                // The query returns only ASW_ID, ReferencedGuid and ReferencedType, not the weld
                // columns listed in AssemblyWeld_Table.SetDescription.
                awTable = new AssemblyWeld_Table(table);

            }
            catch
            {
                throw;
            }

            return awTable;
        }
        
        
        /// <summary>
        /// Always runs the reference query that GetById runs when getPartInfo is set.
        /// </summary>
        public static AssemblyWeld_Table GetByIdWithGuids(int assId, bool getPartInfo = false)
        {

            DbCommand cmd = null;
            SP_DataTable table = null;
            AssemblyWeld_Table awTable = null;

            try
            {
                var lSelect = string.Empty;
                lSelect +="WITH ST AS ("+Environment.NewLine;
                lSelect += "    SELECT b.ASW_ID," + Environment.NewLine;
                lSelect +=
                    "	CASE WHEN d.PCE_GUID IS NOT NULL THEN d.PCE_GUID WHEN q.KEYASS_GUID IS NOT NULL THEN q.KEYASS_GUID WHEN s.KEYREI_GUID IS NOT NULL THEN s.KEYREI_GUID ELSE d.PCE_GUID END AS ReferencedGuid," +
                    Environment.NewLine;
                lSelect +=
                    "	CASE WHEN d.PCE_GUID IS NOT NULL THEN N'PART' WHEN q.KEYASS_GUID IS NOT NULL THEN N'KEYASS_ITEM' WHEN s.KEYREI_GUID IS NOT NULL THEN N'KEYREI' ELSE N'PART' END AS ReferencedType" +
                    Environment.NewLine;
                lSelect += "    FROM dbo.ASSEMBLY_WELD b" + Environment.NewLine;
                lSelect +=
                    "    LEFT OUTER JOIN dbo.PART d ON (b.PCE_ID1 = d.PCE_ID) OR (b.PCE_ID2 = d.PCE_ID)" +
                    Environment.NewLine;
                lSelect +=
                    "    LEFT OUTER JOIN dbo.KEYASS_ITEM q ON (b.KEYRI_ID1 = q.KEYASS_ID) OR (b.KEYRI_ID2 = q.KEYASS_ID)" +
                    Environment.NewLine;
                lSelect +=
                    "    LEFT OUTER JOIN dbo.KEYREI_ITEM s ON (b.KEYRI_ID1 = s.KEYREI_ID) OR (b.KEYRI_ID2 = s.KEYREI_ID)" +
                    Environment.NewLine;
                // Here the assembly filter uses the @A placeholder.
                lSelect += "    WHERE ASS_ID = @A" + Environment.NewLine;
                lSelect += ")" + Environment.NewLine;
                lSelect += "SELECT t.ASW_ID," + Environment.NewLine;
                lSelect += "    t.ReferencedGuid," + Environment.NewLine;
                lSelect += "    t.ReferencedType" + Environment.NewLine;
                lSelect += "FROM ST AS t" + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(lSelect);
                // assId is bound as Int32 under Keys_Arguments_Sp.Id.
                ConnexionManager.PlmMain.AddParameter(cmd, Keys_Arguments_Sp.Id , DbType.Int32, assId);

                sda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

                awTable = new AssemblyWeld_Table(table);

            }
            catch
            {
                throw;
            }

            return awTable;
        }

        /// <summary>
        /// Runs the same reference query for many assemblies at once. assList is sent as a
        /// table-valued parameter, and only welds whose ASS_ID appears in its ASS_ID column are
        /// kept, so each record must carry that column. An empty list returns no rows.
        /// </summary>
        public static AssemblyWeld_Table GetFromAssemblies(List<SqlDataRecord> assList)
        {
            DbCommand cmd = null;
            SP_DataTable table = null;
            AssemblyWeld_Table topoTable = null;

            try
            {
                string lSelect = string.Empty;

                lSelect += Environment.NewLine;
                // The do/while(false) runs its body exactly once and only groups the text
                // building.
                do
                {
                    lSelect +="WITH ST AS ("+Environment.NewLine;
                    lSelect += "    SELECT b.ASW_ID," + Environment.NewLine;
                    lSelect +=
                        "	CASE WHEN d.PCE_GUID IS NOT NULL THEN d.PCE_GUID WHEN q.KEYASS_GUID IS NOT NULL THEN q.KEYASS_GUID WHEN s.KEYREI_GUID IS NOT NULL THEN s.KEYREI_GUID ELSE d.PCE_GUID END AS ReferencedGuid," +
                        Environment.NewLine;
                    lSelect +=
                        "	CASE WHEN d.PCE_GUID IS NOT NULL THEN N'PART' WHEN q.KEYASS_GUID IS NOT NULL THEN N'KEYASS_ITEM' WHEN s.KEYREI_GUID IS NOT NULL THEN N'KEYREI' ELSE N'PART' END AS ReferencedType" +
                        Environment.NewLine;
                    lSelect += "    FROM dbo.ASSEMBLY_WELD b" + Environment.NewLine;
                    lSelect +=
                        "    LEFT OUTER JOIN dbo.PART d ON (b.PCE_ID1 = d.PCE_ID) OR (b.PCE_ID2 = d.PCE_ID)" +
                        Environment.NewLine;
                    lSelect +=
                        "    LEFT OUTER JOIN dbo.KEYASS_ITEM q ON (b.KEYRI_ID1 = q.KEYASS_ID) OR (b.KEYRI_ID2 = q.KEYASS_ID)" +
                        Environment.NewLine;
                    lSelect +=
                        "    LEFT OUTER JOIN dbo.KEYREI_ITEM s ON (b.KEYRI_ID1 = s.KEYREI_ID) OR (b.KEYRI_ID2 = s.KEYREI_ID)" +
                        Environment.NewLine;

                    // The IN filter reads the assembly ids from the @Tmp table parameter attached
                    // below.
                    lSelect +=
                        "WHERE b.ASS_ID IN (SELECT ASS_ID FROM @Tmp)" +
                        Environment.NewLine;

                    lSelect += ")"+Environment.NewLine;

                    lSelect += "SELECT t.ASW_ID,"+Environment.NewLine;
                    lSelect += "    t.ReferencedGuid,"+Environment.NewLine;
                    lSelect += "    t.ReferencedType"+Environment.NewLine;
                    lSelect += "FROM ST AS t"+Environment.NewLine;
                } while (false);

                // The next statement casts PlmMain to ConnectionMsSqlBase to attach assList as
                // @Tmp with type name Tmp; it throws InvalidCastException if PlmMain is any other
                // connection kind.
                cmd = ConnexionManager.PlmMain.GetCommand(lSelect);

                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "@Tmp", assList, "Tmp");

                // As in GetById, sda is replaced by the adapter for this command.
                sda = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out table);

                topoTable = new AssemblyWeld_Table(table);

            }
            catch
            {
                throw;
            }

            return topoTable;
        }

        /// <summary>
        /// Builds the BlockAswDeleteById stored-procedure command without running it; the caller
        /// executes it. Because iIds is a HashSet, AswInfo entries that compare equal are sent
        /// once.
        /// </summary>
        public static DbCommand GetDeleteByIdsCommand(HashSet<AswInfo> iIds,ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null)
            {
                // Defaults to ConnexionManager.Default, unlike the other methods here, which use
                // PlmMain.
                cnxObject = ConnexionManager.Default;
            }

            DbCommand cmd = cnxObject.GetCommand(Keys_Sp_Stored_Procedures.BlockAswDeleteById);

            // The list parameter can only be added on a ConnectionMsSqlBase; the ids go under
            // Keys_Arguments_NormeLinTableAswInfo.
            if (cnxObject is ConnectionMsSqlBase)
            {
                ((ConnectionMsSqlBase) cnxObject).AddIntIntIntFloatListParameter(cmd, Keys_Arguments_NormeLinTableAswInfo,
                                                                               iIds);
            }
            else
            {
                // Any other connection kind throws here, before a command is returned.
                throw new ArgumentOutOfRangeException("AWT Only in Sql Database");
            }

            return cmd;
            
        }
        

        #endregion Methods
    }
}
