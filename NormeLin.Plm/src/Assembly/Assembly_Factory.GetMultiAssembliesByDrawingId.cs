/*
 * Runs SQL queries over the drawing, drawing-item, assembly, customer and style tables and returns
 * the results as data tables, or as a reader or a prepared command for the last two members. Each
 * table method first builds its SQL text by concatenation and then binds its parameters: a single
 * int, a table-valued row list, or an int list. It then lets the connection helper fill an
 * SP_DataTable passed by reference. The helper's returned adapter goes into the static dataAdapter
 * field, so each call replaces the adapter left by the previous one. Query failures in these
 * methods are logged and returned as null instead of being thrown.
 */
using NormeLin;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace NormeLin.Plm.Assembly
{
    public static partial class Assembly_Factory
    {
        public static DataTable GetMultiAssembliesByDrawingId (int dwgId)
        {
            string sSql = "";
            SP_DataTable sTable = null;

            // The select list mixes drawing, item placement, assembly and customer columns into
            // one flat row for each drawing item.
            sSql = sSql + "SELECT dbo.tDrawing.fro_id AS Project, tDrawingItem.dwi_colspan, tDrawingItem.dwi_pageId, "+System.Environment.NewLine;
            sSql = sSql + "    		tAssembly.sty_id AS ass_StyleId,	tAssembly.mat_id AS ass_MaterialId,	tAssembly.ass_Scale, dbo.tCustomer.cust_Name AS CustomerName,"+System.Environment.NewLine;
            sSql = sSql + "        			tCustomer.cust_Id, tAssembly.ass_ParentId, tAssembly.ass_id, tDrawingItem.dwgit_id AS Drawingitem_id, "+System.Environment.NewLine;
            sSql = sSql + "    		tDrawingItem.A_q, tDrawingItem.A_x, tDrawingItem.A_y, tDrawingItem.A_ro, tDrawingItem.A_sx,"+System.Environment.NewLine;
            sSql = sSql + "    		tDrawingItem.A_sy, tDrawingItem.dwgit_order, tDrawingItem.A_sro, tDrawingItem.dwg_id, "+System.Environment.NewLine;
            // ISNULL turns a missing father id into 0 in the output column.
            sSql = sSql + "    		ISNULL(tAssembly.ass_FatherId,0) AS ass_FatherId, tDrawingItem.fasi_id, tAssembly.ass_IsPrototype,"+System.Environment.NewLine;
            // This scalar subquery is not tied to the outer row, so every returned row carries the
            // same MaxId: the largest Ident among assemblies whose parent is the requested id,
            // cast to int, or NULL when no assembly has that parent.
            sSql = sSql + "        		(SELECT CAST(MAX(Ident) AS int)  AS Expr1  FROM dbo.tAssembly  WHERE (ass_ParentId = @DwgId)) AS MaxId,"+System.Environment.NewLine;
            sSql = sSql + "        		tDrawing.dwg_Name, tDrawing.dwg_Ref, tDrawing.dwg_Description, "+System.Environment.NewLine;
            // XW and YH are the far corner of the item, its position plus its size: A_x 100 with
            // A_sx 40 gives XW 140. XL and YL repeat the raw position under the names the callers
            // read.
            sSql = sSql + "    		tDrawingItem.A_id AS ModelId, tDrawingItem.A_Name AS BarName ,dbo.tAssembly.ass_ferme, (tDrawingItem.A_x + tDrawingItem.A_sx) as XW, "+System.Environment.NewLine;
            sSql = sSql + "    		(tDrawingItem.A_y + tDrawingItem.A_sy) as YH, "+System.Environment.NewLine;
            sSql = sSql + "            		 tDrawingItem.A_y as YL, tDrawingItem.A_x as XL, tDrawingItem.dwgit_Weight as Weight, tAssembly.ass_nomenclator as Nomenclator  "+System.Environment.NewLine;
            sSql = sSql + "    		,tDrawingItem.mkf_id as rif"+System.Environment.NewLine;
            sSql = sSql + "FROM         dbo.tCustomer INNER JOIN  "+System.Environment.NewLine;
            sSql = sSql + "    		dbo.tDrawing INNER JOIN  "+System.Environment.NewLine;
            sSql = sSql + "    		dbo.tDrawingItem ON dbo.tDrawing.dwg_Id = dbo.tDrawingItem.A_dwgId INNER JOIN  "+System.Environment.NewLine;
            // The nested joins are resolved inside out: items are joined to their drawing and then
            // to their assembly, and that whole result is matched to a customer through
            // tDrawingItem.dwg_id.
            sSql = sSql + "    		dbo.tAssembly ON dbo.tDrawingItem.A_id = dbo.tAssembly.ass_Id ON dbo.tCustomer.cust_Id = dbo.tDrawingItem.dwg_id "+System.Environment.NewLine;
            // AND binds tighter than OR, so a row qualifies through either branch, and both
            // branches require a father id above 0 and typ_Id 3. The first branch matches items
            // whose A_dwgId equals @DwgId, but only when an assembly with that id exists. The
            // second branch matches on the item's dwg_id.
            sSql = sSql + "WHERE     (tAssembly.ass_FatherId > 0) AND (tAssembly.typ_Id = 3)  AND (tDrawingItem.A_dwgId IN   (SELECT tAssembly.ass_Id From tAssembly Where tAssembly.Ass_Id = @DwgId)) "+System.Environment.NewLine;
            sSql = sSql + "          OR  (tAssembly.ass_FatherId > 0) AND (tAssembly.typ_Id = 3) AND   (tDrawingItem.dwg_Id = @DwgId)    "+System.Environment.NewLine;
            try
            {
                DbCommand cmd = ConnexionManager.Plm().GetCommand(sSql);

                // The single @DwgId parameter is used three times: in the MaxId subquery and in
                // both WHERE branches.
                ConnexionManager.PlmMain.AddParameter(cmd, "@DwgId", DbType.Int32, dwgId);
                // The table is filled through the shared adapter helper and its return value is
                // stored in the static dataAdapter field, which every method here overwrites, so
                // concurrent calls share it.
                Assembly_Factory.dataAdapter = ConnexionManager.Plm().GetSPTableEtDataAdapter(cmd, ref sTable);
                // The table comes back through the ref argument, so what is returned is whatever
                // the helper assigned to sTable.
                return sTable;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc, "   Plm::Data::Factories  ==>  fcq_int_GetMultiAssembliesByDrawingId   \r\nERROR", "", false);
                return null;
            }
        }
        public static DataTable GetMultiAssembliesByAssemblyId(int assId)
        {
            string sSql = "";
            SP_DataTable sTable = null;

            sSql = sSql + "SELECT dbo.tDrawing.fro_id AS Project, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwi_colspan, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwi_pageId, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.sty_id AS ass_StyleId, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.mat_id AS ass_MaterialId, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_Scale, "+System.Environment.NewLine;
            sSql = sSql + "        dbo.tCustomer.cust_Name AS CustomerName, "+System.Environment.NewLine;
            sSql = sSql + "        tCustomer.cust_Id, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_ParentId, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_id, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwgit_id AS Drawingitem_id, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_q, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_x, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_y, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_ro, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_sx, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_sy, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwgit_order, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_sro, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwg_id, "+System.Environment.NewLine;
            sSql = sSql + "        ISNULL(tAssembly.ass_FatherId,0) AS ass_FatherId, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.fasi_id, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_IsPrototype, "+System.Environment.NewLine;
            // As in the drawing-id query, MaxId is a single value repeated on every row, computed
            // from assemblies whose ass_ParentId equals @AssId.
            sSql = sSql + "        (SELECT CAST(MAX(Ident) AS int)  AS Expr1  FROM dbo.tAssembly  WHERE (ass_ParentId = @AssId)) "+System.Environment.NewLine;
            sSql = sSql + "AS MaxId, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawing.dwg_Name, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawing.dwg_Ref, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawing.dwg_Description, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_id AS ModelId, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_Name AS BarName , "+System.Environment.NewLine;
            sSql = sSql + "        dbo.tAssembly.ass_ferme, "+System.Environment.NewLine;
            sSql = sSql + "        (tDrawingItem.A_x + tDrawingItem.A_sx) as XW, "+System.Environment.NewLine;
            sSql = sSql + "        (tDrawingItem.A_y + tDrawingItem.A_sy) as YH, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_y as YL,"+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.A_x as XL, "+System.Environment.NewLine;
            sSql = sSql + "        tDrawingItem.dwgit_Weight as Weight, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_nomenclator as Nomenclator   "+System.Environment.NewLine;
            sSql = sSql + "        ,tDrawingItem.mkf_id as rif,"+System.Environment.NewLine;
            sSql = sSql + "        (dbo.tStyle.sty_NbFaces) as FACE_NUMBER, "+System.Environment.NewLine;
            sSql = sSql + "        tAssembly.ass_CutState "+System.Environment.NewLine;
            sSql = sSql + "FROM         dbo.tCustomer INNER JOIN   "+System.Environment.NewLine;
            sSql = sSql + "        dbo.tDrawing INNER JOIN   "+System.Environment.NewLine;
            sSql = sSql + "        dbo.tDrawingItem ON dbo.tDrawing.dwg_Id = dbo.tDrawingItem.A_dwgId INNER JOIN   "+System.Environment.NewLine;
            sSql = sSql + "        dbo.tAssembly ON dbo.tDrawingItem.A_id = dbo.tAssembly.ass_Id ON dbo.tCustomer.cust_Id = dbo.tDrawingItem.dwg_id "+System.Environment.NewLine;
            // The left outer join keeps assemblies that have no matching style row; for those,
            // FACE_NUMBER comes back NULL instead of the row being dropped.
            sSql = sSql + "LEFT OUTER JOIN "+System.Environment.NewLine;
            sSql = sSql + "                      dbo.tStyle ON dbo.tAssembly.sty_id = dbo.tStyle.sty_Id "+System.Environment.NewLine;
            // The OR has the same precedence behaviour as in the drawing-id query: either the
            // A_dwgId branch or the dwg_Id branch admits a row, each with the father and type
            // conditions.
            sSql = sSql + "WHERE     (tAssembly.ass_FatherId > 0) AND (tAssembly.typ_Id = 3)  AND   "+System.Environment.NewLine;
            sSql = sSql + "        (tDrawingItem.A_dwgId in (SELECT tAssembly.ass_Id From tAssembly  "+System.Environment.NewLine;
            sSql = sSql + "        WHERE tAssembly.Ass_Id=@AssId))  OR    "+System.Environment.NewLine;
            sSql = sSql + "        (tAssembly.ass_FatherId > 0) AND (tAssembly.typ_Id = 3) AND    "+System.Environment.NewLine;
            sSql = sSql + "        (tDrawingItem.dwg_Id = @AssId)    "+System.Environment.NewLine;
            try
            {
                DbCommand cmd = ConnexionManager.Plm().GetCommand(sSql);
                ConnexionManager.PlmMain.AddParameter(cmd, "@AssId", DbType.Int32, assId);
                Assembly_Factory.dataAdapter = ConnexionManager.Plm().GetSPTableEtDataAdapter(cmd, ref sTable);
                return sTable;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc, "   Plm::Data::Factories  ==>  fcq_int_GetMultiAssembliesByDrawingId   \r\nERROR", "", false);
                return null;
            }
        }
        /// <summary>
        /// Selects the drawings whose ids appear in partList. The distinct flag changes the shape
        /// of the result. With distinct true, the text becomes "SELECT distinct dwg_id, ... cast(0
        /// as bit) as dwg_IsCompose" with no revision columns. With distinct false, dwg_IsCompose
        /// is 1 and three revision and archive columns are added.
        /// </summary>
        public static DataTable GetProjectsFromAssemblies(List<Microsoft.SqlServer.Server.SqlDataRecord> partList, bool distinct = false)
        {
            SP_DataTable dt = null;
            DbCommand cmd;
            string query = "";
            query = query + "SELECT " + (distinct ? "distinct" : "") + System.Environment.NewLine;
            // dwg_IsCompose is a constant built from the flag, not a stored column, so every row
            // in one result has the same value.
            query = query + @" dwg_id, dwg_Name, dwg_Ref, dwg_Description, fro_id, cast(" + (distinct ? 0 : 1) + " as bit) as dwg_IsCompose " + System.Environment.NewLine;
            // The extra columns are left out in the distinct case, so the DISTINCT applies only to
            // the basic identity and description columns.
            if (!distinct)
            {
                query = query + "  , dwg_GestionRevision, dwg_LastModification, dwg_IsArchived " + System.Environment.NewLine;
            }
            query = query + "FROM    tDrawing " + System.Environment.NewLine;
            query = query + " WHERE dwg_id in (SELECT TableParameter_id FROM @PartList) " + System.Environment.NewLine;

            try
            {
                // The command is created and filled on the Default connection, while the table
                // parameter is attached through the PlmMain helper.
                cmd = ConnexionManager.Default.GetCommand(query);
                // Each record in partList must fit the dbo.IDTableType table type, because the
                // query reads its TableParameter_id column.
                ConnexionManager.PlmMain.AddTableParameter(cmd, "@PartList", partList, "dbo.IDTableType");
                dataAdapter = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
                return dt;
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, "Plm.Data/Assembly.Factories GetProjectsFromAssemblies", "", false);
                return null;
            }
        }
        /// <summary>
        /// Returns the id, name, reference and description of each drawing whose id is in assIds.
        /// It runs on the given connection, or on PlmMain when none is passed.
        /// </summary>
        public static DataTable GetBasicInfoByIdList(IEnumerable<int> assIds, ConnectionMsSql connection = null)
        {
            if (connection == null)
            {
                connection = ConnexionManager.PlmMain;
            }
            // The null check on assIds happens before any query is built, so a null list throws to
            // the caller instead of being logged and turned into null like the query errors below.
            if (assIds == null)
            {
                throw new ArgumentNullException("assIds is null");
            }
            SP_DataTable dt = null;
            string query = "";
            query = query + "SELECT   dwg_Id, dwg_Name, dwg_Ref, dwg_Description " + System.Environment.NewLine;
            query = query + "FROM     dbo.tDrawing " + System.Environment.NewLine;
            query = query + "WHERE    (dwg_Id in (SELECT a.TableParameter_id FROM @IdList as a)) ";
            try
            {
                DbCommand cmd = connection.GetCommand(query);
                // The ids are sent as one list parameter, and the query reads it through the alias
                // a and its TableParameter_id column.
                connection.AddIntListParameter(cmd, "@IdList", assIds);
                dataAdapter = connection.GetSPTableEtDataAdapter(cmd, ref dt);
                return dt;
            }
            catch (Exception exc)
            {
                ValvoNia.Base.Log.WriteLog(exc, "   fcq_int_GetBasicInfoByIdList   \r\nERROR", "", false);
                return null;
            }
        }
        /// <summary>
        /// Does not query any stored table. The batch declares a table variable, fills it with the
        /// seven literal values -7 to -13 and selects them back. The query has no ORDER BY, so row
        /// order is not guaranteed. There is no try/catch, so connection or query errors reach the
        /// caller, and the caller owns the open reader it returns.
        /// </summary>
        public static DbDataReader GetVerifyAssemblySubBar()
        {
            DbCommand cmd_defaultReturns_TH;
            string query;
            query = "DECLARE @default_return TABLE (default_value INTEGER); " + System.Environment.NewLine;
            query = query + "INSERT INTO @default_return (default_value) " + System.Environment.NewLine;
            query = query + " VALUES(-7),(-8),(-9),(-10),(-11),(-12),(-13); " + System.Environment.NewLine;
            query = query + "SELECT d.default_value FROM @default_return AS d ";
            cmd_defaultReturns_TH = ConnexionManager.PlmMain.GetCommand(query);

            return ConnexionManager.PlmMain.GetReader(cmd_defaultReturns_TH);
        }
        /// <summary>
        /// Only prepares a stored-procedure command for SP_GetVerifyAssemblySubBarForNest with its
        /// parameters bound. Nothing is executed here; the caller decides how to run the command.
        /// </summary>
        private static DbCommand fcq_int_GetVerifyAssemblySubBar()
        {
            DbCommand cmd = ConnexionManager.PlmMain.GetCommand("SP_GetVerifyAssemblySubBarForNest");
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // The modifying user's id is read from the current user at the moment the command is
            // built, not when it is executed.
            ConnexionManager.PlmMain.AddParameter(cmd, "@ModificationByUserId", System.Data.DbType.Int32, ValvoNia.Base.CurrentUser.ID);
            ConnexionManager.PlmMain.AddParameter(cmd, "@ModificationByFirstName", System.Data.DbType.Int32, cfs);
            // This overload ties the parameter to the source column "DataItem.ass_id" and its
            // Original row version, so its value is taken from a data row when an adapter runs the
            // command, not fixed here.
            ConnexionManager.PlmMain.AddParameter(cmd, "@ModificationComments", System.Data.DbType.Int32, "DataItem.ass_id", DataRowVersion.Original);
            // The revision-management flag comes from the global ValvoNia.Base.Param setting and
            // is bound as a boolean.
            ConnexionManager.PlmMain.AddBooleanParameter(cmd, "@gestionrevision", ValvoNia.Base.Param.GestionRevision);
            return cmd;
        }
    }
}
