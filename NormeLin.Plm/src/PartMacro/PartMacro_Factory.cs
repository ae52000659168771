/*
 * Data access for PART_MACRO records on the main PLM connection. Most read methods return a
 * PartMacro_Table, Save writes one back, and the other members count or delete records or convert
 * between rows and CAM 3D macros. Each read method either hands the shared _daPartMacro field to
 * the connection by reference or assigns it directly. Save therefore depends on an earlier read
 * having set that field, and it writes through whichever adapter the most recent read left there.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Microsoft.SqlServer.Server;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm.Part;

namespace NormeLin.Plm.PartMacro
{
    public static class PartMacro_Factory
    {
        /// <summary>
        /// Adapter shared by every method of this static class, and so by every caller in the
        /// process; it is null until a read method sets it.
        /// </summary>
        private static DbDataAdapter _daPartMacro;

        /// <summary>
        /// Writes through the adapter of the latest read, so obtain the table with a Get method
        /// before saving it.
        /// </summary>
        public static void Save(PartMacro_Table macTable)
        {
            ConnexionManager.PlmMain.SaveTable(_daPartMacro, macTable);
        }

        public static int NbRows()
        {
            return ConnexionManager.PlmMain.GetRowCount("PART_MACRO");
        }

        public static void DeleteById(int pceId)
        {
            ConnexionManager.PlmMain.DeleteById("PART", "PCE_ID", pceId);
        }

        /// <summary>
        /// Creates a new row bound to the table that tbl supplies, then fills it from the owning
        /// part row and the CAM 3D macro.
        /// </summary>
        public static PartMacro_Row GetDataRow(SOLVEVAN_Table tbl, NormeLin.Plm.Part.Part_Base_Row partRow, ValvoNia.Cad.Cam3D.Toolings.PartMacro partMacro)
        {
            var dr = new PartMacro_Row(tbl.GetTable());
            dr.SetFromCAM3D(partRow, partMacro);
            return dr;
        }

        /// <summary>
        /// The cast fails at run time if the row's conversion returns an object that is not the
        /// toolings PartMacro type.
        /// </summary>
        public static ValvoNia.Cad.Cam3D.Toolings.PartMacro GetCam3D(PartMacro_Row row) { return (ValvoNia.Cad.Cam3D.Toolings.PartMacro) row.ToCam3D(new object[]{}); }

        /// <summary>
        /// Gives an empty PART_MACRO table, and the connection receives the shared adapter by
        /// reference so a later Save can use it.
        /// </summary>
        public static PartMacro_Table GetEmptyTable()
        {
            return new PartMacro_Table(ConnexionManager.PlmMain.GetEmptyDataTable("PART_MACRO", ref _daPartMacro));
        }

        public static PartMacro_Table GetAll() { return new PartMacro_Table(ConnexionManager.PlmMain.GetSPAll("acvapart_getall", ref _daPartMacro)); }

        public static PartMacro_Table GetById(int pceId)
        {
            // Runs the stored procedure acvapart_get with the single part id bound to the @PCE_IDs
            // parameter.
            return new PartMacro_Table(ConnexionManager.PlmMain.GetSPById("acvapart_get", "@PCE_IDs", pceId, ref _daPartMacro, "PART_MACRO"));
        }

        /// <summary>
        /// partList is sent as a table-valued parameter of type dbo.TableOfBigint, and the batch
        /// reads the INT_VALUE column of its records.
        /// </summary>
        public static PartMacro_Table GetFromParts(List<SqlDataRecord> partList)
        {
            try
            {
                var psr = string.Empty;
                // The batch copies the ids into a session temp table, selects the macro rows whose
                // PCE_ID appears in it, and drops the temp table at the end, because creating it
                // again in the same session would fail.
                psr = "create table #tempPartPceId(PCE_ID bigint);";
                psr += Environment.NewLine;

                psr += "  insert into #tempPartPceId";
                psr += "  select INT_VALUE from @partList;";
                psr += Environment.NewLine;

                psr += "select PCE_ID, PBT_ORD, MRK_TEXT, MRK_PLANE, MRK_X, MRK_Y, MRK_Z, MRK_ANGLE,";
                psr += "MRK_PROCESS, MRK_DEPTH, MRK_HEIGHT, MRK_STATUS, MRK_TYPE, MRK_QUALITY, GID  ";
                psr += "    from PART_MACRO";
                psr += "       where PCE_ID in (select * from #tempPartPceId);";
                psr += Environment.NewLine;

                psr +=
                    "select PCE_ID, PBT_ORD, MRK_TEXT, MRK_PLANE, MRK_X, MRK_Y, MRK_Z, MRK_ANGLE, MRK_PROCESS, MRK_DEPTH, MRK_HEIGHT, MRK_STATUS, MRK_TYPE, MRK_QUALITY, GID";
                psr += "   from PART_MACRO ";
                psr += "   where PCE_ID in (select * from #tempPartPceId);";
                psr += Environment.NewLine;

                psr += "drop table #tempPartPceId;";
                psr += Environment.NewLine;

                var cmd = ConnexionManager.PlmMain.GetCommand(psr);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddTableParameter(cmd, "@partList", partList, "dbo.TableOfBigint");
                SP_DataTable dt = null;
                // The adapter built for this batch replaces the shared one, so a following Save
                // goes through it.
                _daPartMacro = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
                return new PartMacro_Table(dt);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns only the SCAN_MACRONAME column from CAM_SCAN for the given part ids, which are
        /// bound as an integer list parameter; the adapter it creates also replaces the shared one.
        /// </summary>
        public static DataTable GetMacroNamesForParts(IEnumerable<int> pceIdList)
        {
            SP_DataTable dt = null;
            DbCommand cmd;

            const string query =
                "SELECT SCAN_MACRONAME FROM CAM_SCAN p where p.PCE_ID in (select INT_VALUE from @pceIdList)";

            cmd = ConnexionManager.PlmMain.GetCommand(query);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@pceIdList", pceIdList);
            _daPartMacro = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
            return dt;
        }
    }
}
