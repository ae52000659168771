/*
 * Loads drawing rows for the PLM screens: each method builds a SELECT over the drawing table and,
 * depending on the method, its group, company, revision or status tables, runs it through a
 * ConnexionManager connection and wraps the filled SP_DataTable in a Drawing_Table. The methods
 * differ mainly in how they filter: by one company, by a set of companies with an optional status
 * exclusion, by import number, or by latest revision. Every loader assigns the adapter that comes
 * back with the table to the class-level dataAdapter, so after each call it belongs to the most
 * recent query. Some loaders then loosen column constraints so the returned table accepts edits.
 */
using ValvoNia.Base;
using ValvoNia.Services.Cad;
using ZalneBex.Enums;
using Jalvavel.Processes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using static NormeLin.Plm.UDT.UDT_DStatus;
namespace NormeLin.Plm.Drawing
{
    public static partial class Drawing_Factory
    {
        /// <summary>Key column of the drawing table, the one Drawing_Table creates (GestionT joins its tables on it).</summary>
        public static string KeyName => lm.iwe(137794);

        /// <summary>
        /// Returns the valid drawings of one company, joined to their group rows and sorted by
        /// REGROUP; because the join is INNER, a drawing with no row in the group table is left
        /// out.
        /// </summary>
        public static Drawing_Table GetForProjectComposer(int comId)
        {
            string requete = "";
            Drawing_Table dt;
            DbCommand sqlSelect;
            SP_DataTable sp = null;
            requete += "SELECT    t2.ID, t2.REV,  t3.REGROUP, t2.ISVALID, t2.Description, t2.IDGENERIC," +
            "                         t2.PROPERTIES, t2.COMPANIES_ID, t2.STATUS,  t2.IMPORTEVENT, t2.Prop" +
            " FROM            " + PlmTablesName.Drawing.GetTableName(false) + " AS t2 INNER JOIN" +
            "                         " + PlmTablesName.DrawingInGroup.GetTableName(false) + " AS t3 ON t2.ID = t3.DRW_ID " +
            " WHERE        (t2.COMPANIES_ID = @com) AND t2.ISVALID = 1" +
            "  Order BY t3.REGROUP";

            requete += Environment.NewLine;

            sqlSelect = ConnexionManager.PlmMain.GetCommand(requete);
            // The company id is bound as @com instead of being concatenated into the SQL text.
            ConnexionManager.PlmMain.AddIntParameter(sqlSelect, "@com", comId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlSelect, out sp);
            dt = new Drawing_Table(sp);
            // After the key is set, the ID column's constraints are relaxed so that it accepts
            // null, can be written to and holds values up to 100 characters, letting rows in the
            // returned table carry or change their ID.
            dt.SetPrimaryKey(PlmTablesName.Drawing.ID);
            dt.GetTable().Columns[PlmTablesName.Drawing.ID].AllowDBNull = true;
            dt.GetTable().Columns[PlmTablesName.Drawing.ID].ReadOnly = false;
            dt.GetTable().Columns[PlmTablesName.Drawing.ID].MaxLength = 100;


            return dt;
        }


        /// <summary>
        /// Returns valid drawings whose company id is in bradavanComId, optionally excluding
        /// statuses in bradavanStatusId, sorted by group. For example, companies {3, 7} with
        /// statuses {2} yield the valid drawings of company 3 or 7 whose status is not 2; passing
        /// null for the statuses applies no status filter.
        /// </summary>
        public static Drawing_Table GetAllDrawingOfProjects(HashSet<int> bradavanComId, HashSet<int> bradavanStatusId=null)
        {
            string requete = "";
            DbCommand sqlSelect;
            SP_DataTable sp = null;

            requete += " SELECT        t2.ID, t2.REV,  t3.REGROUP, t2.ISVALID, t2.Description, t2.IDGENERIC," +
             "                         t2.PROPERTIES, t2.COMPANIES_ID, t2.STATUS,  t2.IMPORTEVENT,  t2.Prop" +
             " FROM            " + PlmTablesName.Drawing.GetTableName(true) + " AS t2 INNER JOIN" +
             "                         " + PlmTablesName.DrawingInGroup.GetTableName(true) + " AS t3 ON t2.ID = t3.DRW_ID " +
             " WHERE         (t2.ISVALID = 1 )";

            requete += Environment.NewLine;
            // The whole id set travels as one comma-separated parameter that SplitInt turns back
            // into rows, so the SQL text stays the same whatever the size of the set.
            requete += " and t2." + PlmTablesName.Drawing.ComIds + " IN (" + "SELECT t.item FROM SplitInt(@comids,',') t)  ";
            requete += Environment.NewLine;

            // This test and the one before binding @statusids must stay in step: the parameter is
            // bound only when its placeholder was written into the query.
            if (bradavanStatusId != null)
            {
                requete += "  and t2." + PlmTablesName.Drawing.StatusId + " NOT IN (" + "SELECT t.item FROM SplitInt(@statusids,',') t)  " ;
                requete += Environment.NewLine;
            }

            requete += "  Order BY t3." + PlmTablesName.DrawingInGroup.Regroup;
            requete += Environment.NewLine;

            sqlSelect = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddIntListParameter(sqlSelect, "@comids", bradavanComId);
            if (bradavanStatusId != null)
            {
                ConnexionManager.PlmMain.AddIntListParameter(sqlSelect, "@statusids", bradavanStatusId);
            }
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlSelect, out sp);
            return new Drawing_Table(sp);
        }

        /// <summary>
        /// Returns every drawing column together with the company CODE and NAME, the group REGROUP
        /// and COMMENT, the row-function DSTATUS and a notification count nb, sorted by group.
        /// </summary>
        public static Drawing_Table GetByIDWithComCntNam(int dwgID)
        {
            string requete = "";
            DbCommand sqlSelect;
            SP_DataTable sp = null;

            requete += "SELECT " + PlmTablesName.Drawing.GetTableName(true) + ".*," +
                                    PlmTablesName.Company.GetTableName(true) + ".CODE, " +
                                    PlmTablesName.Company.GetTableName(true) + ".NAME," +
                                    PlmTablesName.DrawingInGroup.GetTableName(true) + ".REGROUP, " +
                                    PlmTablesName.DrawingInGroup.GetTableName(true) + ".COMMENT, " +
                                    CtUdtRowFunctionTable.GetTableName(true) +
                                    ".DSTATUS as DStatus, p.nb" + Environment.NewLine;
            // Group and company are INNER joins, so rows missing either are dropped; the
            // row-function and notification joins are LEFT, so DStatus and nb come back null when
            // nothing matches. For example, a drawing with three notification rows of type
            // 'Drawing' gets nb = 3, and one with none gets null.
            requete += "FROM        " + PlmTablesName.Drawing.GetTableName(true) +
                                    " INNER JOIN " + PlmTablesName.DrawingInGroup.GetTableName(true) +
                                    " On " + PlmTablesName.Drawing.GetTableName(true) + "." + PlmTablesName.Drawing.ID +
                                    "=" + PlmTablesName.DrawingInGroup.GetTableName(true) + "." + PlmTablesName.DrawingInGroup.ID +
                                    " INNER JOIN " + PlmTablesName.Company.GetTableName(true) +
                                    " On " + PlmTablesName.Drawing.GetTableName(true) + "." + PlmTablesName.Drawing.ComIds +
                                    "=" + PlmTablesName.Company.GetTableName(true) + "." + PlmTablesName.Company.Id +
                                    " LEFT JOIN " + CtUdtRowFunctionTable.GetTableName(true) +
                                    " ON " + PlmTablesName.Company.GetTableName(true) + "." + PlmTablesName.Company.RowFunctionID + "=" +
                                    CtUdtRowFunctionTable.GetTableName(true) + ".ID"
                                    +
                                    " left join(SELECT objectid,nb FROM(select objectid,count(objectid) as nb from I_CompanyNotification where objecttype= 'Drawing' group by objectid) as a ) as p on dbo.Drawing.ID = p.ObjectId" +
                                    Environment.NewLine;
            requete += "WHERE " + PlmTablesName.Company.GetTableName(true) + "." + PlmTablesName.Company.Id + "=@dwgID" + Environment.NewLine;

            requete += "ORDER BY " + PlmTablesName.DrawingInGroup.GetTableName(true) + "." + PlmTablesName.DrawingInGroup.Regroup;
            requete += Environment.NewLine;
            sqlSelect = ConnexionManager.PlmMain.GetCommand(requete);
            ConnexionManager.PlmMain.AddIntParameter(sqlSelect, "@dwgID", dwgID);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlSelect, out sp);

            return new Drawing_Table(sp);
        }

        /// <summary>
        /// With no company id this delegates to GetAll; otherwise GetSPById selects the rows whose
        /// ComIds column equals the value and hands its adapter straight to dataAdapter.
        /// </summary>
        public static Drawing_Table GetByProjectId(int? comId = null)
        {
            if (!comId.HasValue)
                return GetAll();
            return new Drawing_Table(ConnexionManager.PlmMain.GetSPById(PlmTablesName.Drawing.GetTableName(false), PlmTablesName.Drawing.ComIds, comId.Value, out dataAdapter));
        }

        /// <summary>
        /// Only the sign of rev matters: zero or more selects the query for the latest revision,
        /// and a negative value selects a plain list of the company's valid drawings with no
        /// revision or status-name columns. For example, rev = -1 runs the simpler branch.
        /// </summary>
        public static Drawing_Table GetByProjectId(int comId, int rev)
        {
            Drawing_Table dt; 
            SP_DataTable sp = null;
            string requete = "";

            // This branch adds the status name as DStatus and the revision row's OK flag. The
            // revision table is LEFT joined, but the WHERE conditions on its columns still drop
            // drawings that have no matching revision row or whose row is marked deleted.
            if (rev >= 0)
            {
                requete += "SELECT dwg." + PlmTablesName.Drawing.ID + "," + Environment.NewLine +
                                    "dwg." + PlmTablesName.Drawing.DescriptionB + "," + Environment.NewLine +
                                    "dwg." + PlmTablesName.Drawing.ProprietesB + "," +
                                    "dwg." + PlmTablesName.Drawing.RevB + "," +
                                    "dwg." + PlmTablesName.Drawing.ComIds + "," +
                                    "dwg." + PlmTablesName.Drawing.StatusIdB + "," +
                                    CtUDtDStatus.GetTableName(true) + "." + CtUDtDStatus.Name + " as DStatus," +
                                    "dwgr." + PlmTablesName.DrawingRevision.ID + "," +
                                    "dwgr." + PlmTablesName.DrawingRevision.OK;
                requete += Environment.NewLine;
                requete += " FROM " + PlmTablesName.Drawing.GetTableName(true) + " dwg " + Environment.NewLine;
                requete += " LEFT Join " + PlmTablesName.DrawingRevision.GetTableName(true) + " dwgr on dwg." + PlmTablesName.Drawing.ID +
                            "= dwgr." + PlmTablesName.DrawingRevision.ID + " and dwg." + PlmTablesName.Drawing.RevB + "=dwgr." + PlmTablesName.DrawingRevision.Rev + Environment.NewLine;
                requete += " LEFT JOIN " + CtUDtDStatus.GetTableName(true) + " on " + "dwg." + PlmTablesName.Drawing.StatusIdB + "=" + CtUDtDStatus.GetTableName(true) + ".ID " + Environment.NewLine;
                requete += "WHERE dwg." + PlmTablesName.Drawing.ISVALIDB + " = 1 " + Environment.NewLine;
                requete += "AND dwg." + PlmTablesName.Drawing.ComIds + " = @comID" + Environment.NewLine;
                // A drawing is kept only when its joined revision equals the value that the
                // max-revision subquery returns.
                requete += "AND dwgr." + PlmTablesName.DrawingRevision.Rev + " = " + SProcedure.GetSubqueryMaxRevDrawing(true) + Environment.NewLine;
                requete += "AND dwgr." + PlmTablesName.DrawingRevision.MarkDel + " <> 1 ";
            }
            else
            {
                requete += "SELECT " + PlmTablesName.Drawing.ID + "," + Environment.NewLine +
                                        PlmTablesName.Drawing.Description + "," + Environment.NewLine +
                                        PlmTablesName.Drawing.Properties + "," +
                                        PlmTablesName.Drawing.Rev + "," +
                                        PlmTablesName.Drawing.ComIds + "," +
                                        PlmTablesName.Drawing.StatusId + "" + Environment.NewLine;
                requete += " FROM  " + PlmTablesName.Drawing.GetTableName(false) + Environment.NewLine;
                requete += "WHERE " + PlmTablesName.Drawing.IsValid + " = 1 " + Environment.NewLine;
                requete += "AND " + PlmTablesName.Drawing.ComIds + " = @comID" + Environment.NewLine;
            }

            var safeCommand = ConnexionManager.PlmMain.GetCommand(requete);

            if (rev >= 0)
                ConnexionManager.PlmMain.AddParameter(safeCommand, "@Rev", DbType.Int32, comId);

            ConnexionManager.PlmMain.AddParameter(safeCommand, "@comID", DbType.Int32, comId);
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(safeCommand, out sp);
            dt = new Drawing_Table(sp);
            // Both branches key the returned table on the drawing ID so that rows can be found by
            // ID.
            dt.SetPrimaryKey(PlmTablesName.Drawing.ID);


            return dt;
        }

        /// <summary>
        /// The SQL comes from sRequeteGetByProjectIdForProjectView, and the same Plm(fromArchive)
        /// connection both builds the command and fills the table, so the query and the fill always
        /// run against the same database.
        /// </summary>
        public static Drawing_Table GetByProjectIdForProjectView(int comId, bool WithPhaseQuantity,bool withPceChk=false,bool fromArchive=false)
        {
            DbCommand sqlSelect;
            SP_DataTable sp = null;
            sqlSelect = ConnexionManager.Plm(fromArchive).GetCommand(sRequeteGetByProjectIdForProjectView(comId, WithPhaseQuantity, withPceChk));

            dataAdapter = ConnexionManager.Plm(fromArchive).GetSPTableEtDataAdapter(sqlSelect, out sp);

            // The table is filled before these changes: withPceChk makes the reception date
            // writable, and the DrawingStatus setting lets the status column hold null, so edits
            // to these columns in the returned table are accepted.
            if (withPceChk)
                sp.Columns[PlmTablesName.Drawing.DateReceptionB].ReadOnly = false;

            if (ValvoNia.Base.Param.DrawingStatus)
                sp.Columns[PlmTablesName.Drawing.StatusIdB].AllowDBNull = true;
            return new Drawing_Table(sp);
        }

        /// <summary>
        /// Shorthand for the full overload with no phase quantity, no piece check and fromArchive
        /// false.
        /// </summary>
        public static Drawing_Table GetByProjectIdForProjectView(int comId)
        {
            return GetByProjectIdForProjectView(comId, false, false, false);
        }



        /// <summary>
        /// Returns the id, revision, company, grade, status, job type and service of every drawing
        /// whose Import column equals iNoImport; exceptions reach the caller.
        /// </summary>
        public static Drawing_Table GetForImport(int iNoImport)
        {
            Drawing_Table dt;
            DbCommand sqlSelect;
            SP_DataTable sp = null;
            try
            {
                string requete = "SELECT     ID, RevB, CompaniesId, Grade, StatusId, JobTypeId, ServiceId" + Environment.NewLine;
                requete += "FROM         " + PlmTablesName.Drawing.GetTableName(false) +
                        " WHERE " + PlmTablesName.Drawing.Import + "=@ano" + Environment.NewLine;
                sqlSelect = ConnexionManager.PlmMain.GetCommand(requete);
                ConnexionManager.PlmMain.AddParameter(sqlSelect, "@ano", DbType.Int32, iNoImport);
                ConnexionManager.PlmMain.AddParameter(sqlSelect, "@curComId", DbType.Int32, CurrentCompany.ID);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlSelect, out sp, false);
                dt = new Drawing_Table(sp);
            }
            catch
            {
                throw;
            }

            return dt;
        }

        /// <summary>
        /// Returns the ID and company id of every drawing with no filter. Unlike the other loaders,
        /// any failure is logged and null is returned, so callers must check for null.
        /// </summary>
        public static Drawing_Table GetOnlyNameIdAndCom()
        {
            Drawing_Table dt;
            DbCommand sqlSelect;
            SP_DataTable sp = null;
            try
            {
                string requete = "SELECT  ID, CompaniesId" + Environment.NewLine;
                requete += "FROM  " + PlmTablesName.Drawing.GetTableName(false) + Environment.NewLine;
                sqlSelect = ConnexionManager.PlmMain.GetCommand(requete);
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(sqlSelect, out sp);
                dt = new Drawing_Table(sp);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Get Drawings" , "", false);
                return null;
            }

            return dt;

        }

    }
}
