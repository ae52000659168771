/*
 * Loads nesting bar rows from the PLM database through ConnexionManager connections: each method
 * builds a SQL string, gets a command, binds any parameters and fills an SP_DataTable through
 * GetSPTableEtDataAdapter. The four NestBar_Table queries share the same joins of nesbar to
 * lotedge, stock, item and workstation plus a computed reference column, and differ in filter and
 * extra columns. The two DataTable queries take a set of ids bound as an integer list parameter.
 * Every query stores its data adapter in the shared static _da field, so that field reflects only
 * the latest call.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        /// <summary>
        /// Overwritten by every query method in this class, so it holds the adapter of whichever
        /// query ran last, whoever called it.
        /// </summary>
        private static DbDataAdapter _da;

        /// <summary>
        /// Returns null for an empty list, and a null list throws when Count is read. With
        /// withSubBar true the nesbar columns are left out and only reference and workshopType are
        /// returned.
        /// </summary>
        public static NestBar_Table GetByNesBon(List<int> nesbons, bool withSubBar = false)
        {
            if (nesbons.Count <= 0)
                return null;

            // The ids are concatenated as literals rather than bound: for [3, 7] the loop yields
            // "IN (3,7)". Comma is empty only for the first id, so no leading separator appears.
            string enClause = "IN (";
            string comma = "";
            foreach (int nesbon in nesbons)
            {
                enClause += comma + nesbon;
                comma = ",";
            }

            enClause += ")";

            DbCommand cmd = null;
            NestBar_Table result = null;
            SP_DataTable dt = null;
            try
            {
                string select = string.Empty;
                select += "SELECT " + Environment.NewLine;
                // When nesbar.* is omitted the SELECT starts directly with the CONCAT column, and
                // the SQL stays valid because the next column line carries its own leading comma.
                if(! withSubBar)
                    select += "nesbar.*," + Environment.NewLine;
                // reference is built as 'S', the first character of grade, the last four of
                // gradeened, the first three of item.reference, 'E', then thickness, '*' and
                // width.
                select += "  CONCAT ('S',  LEFT   (item.grade,1) ,RIGHT(item.gradeened, 4) ,LEFT(item.reference,3),'E', lotedge.thickness,'*',lotedge.width ) as reference " + Environment.NewLine;
                select += ",  ws.Type AS workshopType " + Environment.NewLine;
                select += "FROM nesbar " + Environment.NewLine;
                // All joins are inner, so a bar lacking a matching lotedge, stock, item or
                // workstation row is not returned.
                select += " INNER JOIN lotedge ON lotedge.r$lid = nesbar.r$lid " + Environment.NewLine;
                select += "\t INNER JOIN stock ON stock.r$sto = nesbar.r$sto" + Environment.NewLine;
                select += "\t INNER JOIN item ON item.r$cod = stock.r$cod" + Environment.NewLine;
                select += "\t INNER JOIN workstation ws on ws.idt = nesbar.idtws" + Environment.NewLine;
                select += " WHERE nesbar.r$nef " + enClause + Environment.NewLine;

                cmd = ConnexionManager.PlmMain.GetCommand(select);
                _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
                result = new NestBar_Table(dt);
            }
            catch
            {
                throw;
            }

            return result;
        }

        /// <summary>
        /// Narrows to a single bar: both r$nef and the bar idt must match, each bound as an Int32
        /// parameter.
        /// </summary>
        public static NestBar_Table GetByNesbonAndBarIdt(int nesBond, int barIDT)
        {
            string select = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            select += "SELECT nesbar.*," + Environment.NewLine;
            select += "  CONCAT ('S',  LEFT   (item.grade,1) ,RIGHT(item.gradeened, 4) ,LEFT(item.reference,3),'E', lotedge.thickness,'*',lotedge.width ) as reference " + Environment.NewLine;
            select += ",  ws.Type as workshopType " + Environment.NewLine;
            select += "FROM nesbar " + Environment.NewLine;
            select += " INNER JOIN lotedge ON lotedge.r$lid = nesbar.r$lid " + Environment.NewLine;
            select += "\t INNER JOIN stock ON stock.r$sto = nesbar.r$sto" + Environment.NewLine;
            select += "\t INNER JOIN item ON item.r$cod = stock.r$cod" + Environment.NewLine;
            select += "\t INNER JOIN workstation ws on ws.idt = nesbar.idtws" + Environment.NewLine;
            select += " WHERE nesbar.r$nef =@r$nef " + Environment.NewLine;
            select += "and nesbar.idt = @idt" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(select);
            ConnexionManager.PlmMain.AddParameter(cmd, "@r$nef", DbType.Int32, nesBond);
            ConnexionManager.PlmMain.AddParameter(cmd, "@idt", DbType.Int32, barIDT);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new NestBar_Table(dt);
        }

        /// <summary>
        /// Returns every bar of one r$nef with the same columns as the list overload returns by
        /// default, but with the id bound as a parameter instead of inlined.
        /// </summary>
        public static NestBar_Table GetByNesbon(int nesBon)
        {
            string select = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            select += "SELECT nesbar.*," + Environment.NewLine;
            select += "  CONCAT ('S',  LEFT   (item.grade,1) ,RIGHT(item.gradeened, 4) ,LEFT(item.reference,3),'E', lotedge.thickness,'*',lotedge.width ) as reference " + Environment.NewLine;
            select += ",  ws.Type as workshopType " + Environment.NewLine;
            select += "FROM nesbar " + Environment.NewLine;
            select += " INNER JOIN lotedge ON lotedge.r$lid = nesbar.r$lid " + Environment.NewLine;
            select += "\t INNER JOIN stock ON stock.r$sto = nesbar.r$sto" + Environment.NewLine;
            select += "\t INNER JOIN item ON item.r$cod = stock.r$cod" + Environment.NewLine;
            select += "\t INNER JOIN workstation ws on ws.idt = nesbar.idtws" + Environment.NewLine;
            select += " WHERE nesbar.r$nef = @r$nef" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(select);
            ConnexionManager.PlmMain.AddParameter(cmd, "@r$nef", DbType.Int32, nesBon);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new NestBar_Table(dt);
        }

        /// <summary>
        /// Argument order is workstation id first, then r$nef. Adds lot.reference as lotreference
        /// through an extra inner join on lot, so bars without a lot row are dropped as well.
        /// </summary>
        public static NestBar_Table GetByNesbon(int workstationId, int nesBond)
        {
            string select = string.Empty;
            DbCommand cmd = null;
            SP_DataTable dt = null;
            select += "SELECT nesbar.*," + Environment.NewLine;
            select += "  CONCAT ('S',  LEFT   (item.grade,1) ,RIGHT(item.gradeened, 4) ,LEFT(item.reference,3),'E', lotedge.thickness,'*',lotedge.width ) as reference " + Environment.NewLine;
            select += ",  ws.Type as workshopType " + Environment.NewLine;
            select += ", lot.reference as lotreference " + Environment.NewLine;
            select += "FROM nesbar " + Environment.NewLine;
            select += "INNER JOIN lotedge ON lotedge.r$lid = nesbar.r$lid " + Environment.NewLine;
            select += "INNER JOIN stock ON stock.r$sto = nesbar.r$sto" + Environment.NewLine;
            select += "INNER JOIN item ON item.r$cod = stock.r$cod" + Environment.NewLine;
            select += "INNER join lot on lot.r$lid = nesbar.r$lid " + Environment.NewLine;
            select += "INNER JOIN workstation ws on ws.idt = nesbar.idtws" + Environment.NewLine;
            select += " WHERE nesbar.idtws = @idtws" + Environment.NewLine;
            select += " AND nesbar.r$nef = @r$nef" + Environment.NewLine;
            cmd = ConnexionManager.PlmMain.GetCommand(select);
            ConnexionManager.PlmMain.AddParameter(cmd, "@idtws", DbType.Int32, workstationId);
            ConnexionManager.PlmMain.AddParameter(cmd, "@r$nef", DbType.Int32, nesBond);
            _da = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, out dt);
            return new NestBar_Table(dt);
        }

        /// <summary>
        /// Falls back to PlmMain when no connection is given.
        /// </summary>
        public static DataTable GetDetailsBars(HashSet<int> barIdList, ConnectionMsSql cnxObject = null, bool phaseAndJob = false)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable dt = null;
            DbCommand cmd = null;
            string select = string.Empty;
            string selectClause = null;
            string groupByClause = null;

            // selectClause and groupByClause start null. Appending to null yields just the
            // appended text, and concatenating a null later adds nothing, so without phaseAndJob
            // both contribute only a line break. The phase reference must appear in both lists
            // because it is not aggregated.
            if (phaseAndJob)
            {
                selectClause += ",  ph.reference AS phaseReference ";
                groupByClause += ",  ph.reference ";
            }

            // Because itw.r$qte is also a GROUP BY column, each group holds a single quantity and
            // MAX returns it: quantity 5 gives hasNotNull 1, 0 gives 0, and NULL gives 1 through
            // the IS NULL branch. The format call inserts a constant 3 column with no alias.
            select = string.Format("SELECT nesbar.r$nef, itw.idt AS itwIdt, MAX(itw.r$qte) AS countNotNull, (CASE WHEN (MAX(itw.r$qte) > 0 OR itw.r$qte IS NULL ) THEN 1 ELSE 0 END) AS hasNotNull, {0}", 3) + Environment.NewLine;
            select += ",  sheet.r$ltxt AS lotReference " + Environment.NewLine;
            select += selectClause + Environment.NewLine;
            select += "	FROM nesbar " + Environment.NewLine;
            select += "	INNER JOIN lot sheet on sheet.r$lid = nesbar.r$lid " + Environment.NewLine;
            select += "	INNER JOIN item itm on itm.r$cod = sheet.r$cod " + Environment.NewLine;
            select += "	LEFT JOIN curr_de_itwork_detail itw on itw.idt = nesbar.idtitwd " + Environment.NewLine;
            select += "	LEFT JOIN workorder_barcodeitem boi on boi.idtitwb = itw.r$itwb	" + Environment.NewLine;
            select += "	LEFT join workorder_barcodes woba on woba.idt = boi.idbarcode " + Environment.NewLine;
            select += "	LEFT JOIN workorder wko on wko.idt = woba.r$wko " + Environment.NewLine;
            select += "	LEFT JOIN curr_de_itwork itwo on itwo.r$org = itw.idt " + Environment.NewLine;
            select += "	LEFT JOIN curr_de_itwork itw2 on itw2.r$itwo = itw.r$itwo " + Environment.NewLine;
            select += "	LEFT join we_phase wph ON wph.idt = itw.r$wph" + Environment.NewLine;
            select += "	LEFT join gamme_aff_phase ph ON ph.idt = wph.idt_gamme_phase" + Environment.NewLine;
            select += "	WHERE" + Environment.NewLine;
            // This equality test, like the workorder code test below, discards rows where the
            // left-joined itw2 or wko is NULL, since comparisons with NULL are never true.
            select += "	itw2.r$org = itw.idt	" + Environment.NewLine;
            select += "	AND wko.r$code <> '156' " + Environment.NewLine;
            // The placeholder name @id_t must match the one given to AddIntListParameter below,
            // which binds the ids to it. The IN clause text is produced by PlmMain even when
            // another connection runs the command.
            select += "	AND nesbar.r$nef " + ConnexionManager.PlmMain.GetInClause<int>("@id_t", barIdList) + Environment.NewLine;
            select += "	GROUP BY nesbar.r$nef, itw.idt, itw.r$qte, sheet.r$ltxt " + Environment.NewLine;
            select += groupByClause + Environment.NewLine;

            cmd = cnxObject.GetCommand(select);
            cnxObject.AddIntListParameter(cmd, "@id_t", barIdList);
            _da = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);
            dt.Columns["Sequence"].ReadOnly = false;

            return dt;
        }

        /// <summary>
        /// Falls back to PlmMain when no connection is given. Returns one row per workinprogress
        /// record whose r$lot is in barIdList, with number_to_cut and cutting_height fixed at 1 and
        /// cutting_width taken from r$wp.
        /// </summary>
        public static DataTable GetBarsItems(HashSet<int> barIdList, ConnectionMsSql cnxObject = null)
        {
            if (cnxObject == null)
                cnxObject = ConnexionManager.PlmMain;

            SP_DataTable dt = null;
            DbCommand cmd = null;
            string sqlQuery = string.Empty;
            sqlQuery = "SELECT" + Environment.NewLine;
            sqlQuery += "   1 AS number_to_cut " + Environment.NewLine;
            sqlQuery += "   ,w.r$lot AS nesting_id " + Environment.NewLine;
            sqlQuery += "   ,w.r$wp AS cutting_width" + Environment.NewLine;
            sqlQuery += "   ,1 AS cutting_height" + Environment.NewLine;
            sqlQuery += "   ,SO1ID" + Environment.NewLine;
            sqlQuery += "   ,cop AS Piece" + Environment.NewLine;
            sqlQuery += " FROM workinprogress as w " + Environment.NewLine;
            // The name @nefs ties this clause to the list parameter bound below, and the ORDER BY
            // keeps the rows of each r$lot contiguous.
            sqlQuery += " WHERE w.r$lot " + ConnexionManager.PlmMain.GetInClause<int>("@nefs", barIdList) + Environment.NewLine;
            sqlQuery += "   ORDER BY w.r$lot ASC " + Environment.NewLine;

            cmd = cnxObject.GetCommand(sqlQuery);
            cnxObject.AddIntListParameter(cmd, "@nefs", barIdList);
            _da = cnxObject.GetSPTableEtDataAdapter(cmd, out dt);
            // Piece is unlocked for editing and then made non-nullable; in ADO.NET, setting
            // AllowDBNull to false throws if any loaded row already holds a null Piece.
            dt.Columns["Piece"].ReadOnly = false;
            dt.Columns["Sequence"].ReadOnly = false;
            dt.Columns["Piece"].AllowDBNull = false;

            return dt;
        }
    }
}
