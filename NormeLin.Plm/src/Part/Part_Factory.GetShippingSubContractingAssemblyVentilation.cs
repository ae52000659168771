/*
 * Builds one T-SQL batch as a string and runs it on an MS SQL connection to return per-assembly
 * project, batch, weight and weld-count figures. When Param.PackageManagement is set, the batch
 * first runs a query that links inspection rows to assemblies, batches and projects. In every case
 * it then fills the temp table #stat from a stored procedure and selects from it, joined to #Ven
 * over an END_Of_Cutting range. A positive dwgId adds drawing columns at each stage, and a
 * non-null assIds is sent as the @AssId list and narrows projects and welds to those assemblies.
 */
using System.Data;
using System.Collections.Generic;
using System;
using System.Linq;


namespace NormeLin.Plm.Part
{
  public static partial class Part_Factory
  {
    #region public methods

    public static System.Data.DataTable GetShippingSubContractingAssemblyVentilation(
    HashSet<int> assIds,
      int dwgId = -1,
    ConnectionFlavorBase connectionFlavorBase = null
    )
    {
      if (connectionFlavorBase == null) connectionFlavorBase = ConnexionManager.Default;
      // Only the pair of null assIds and dwgId <= 0 is rejected. For example, assIds null with
      // dwgId 5 passes, and assIds null with dwgId 0 throws. A non-null but empty set also passes.
      if (assIds == null && dwgId <= 0)
      {
        throw new ArgumentException("wrong argument set dwgId and assIds can not be both invalid , value ");
      }
      string request = "";

      //count
      /// the normal request is made of two parts
      /// boss , weld sought  and the rest
      if (ValvoNia.Base.Param.PackageManagement)
      {
        // @TOPWELD is declared here only in this branch. The later declaration is skipped when
        // this one runs, because declaring the same variable twice in one batch is an error.
        request += "DECLARE @TOPWELD INT = 1000000" + Environment.NewLine;

        request += "SELECT" + Environment.NewLine;
        request += "act.project_display_name AS ProjectName," + Environment.NewLine;
        request += "act.project_id AS ProjectId," + Environment.NewLine;
        request += "w.assembly_mark AS AssemblyMark," + Environment.NewLine;
        request += "act.batch_name AS BatchName," + Environment.NewLine;
        request += "act.batch_number AS BatchNumber," + Environment.NewLine;
        request += "act.phase_id AS PhaseId," + Environment.NewLine;
        request += "w.ass_id AS AssId," + Environment.NewLine;
        request += "w.ass_iteration_id AS AssIterationId," + Environment.NewLine;
        request += "wb.btc_id AS BatchId" + Environment.NewLine;

        // The leading comma continues the select list after BatchId, so the drawing columns go
        // only after that last column.
        if (dwgId > 0)
        {
          request += ",act.dwg_reference AS DrawingRef," + Environment.NewLine;
          request += "act.dwg_id AS DrawingID" + Environment.NewLine;
        }
        request += "FROM" + Environment.NewLine;
        request += "(" + Environment.NewLine;
        request += "SELECT" + Environment.NewLine;
        // The window max gives every row of an assembly the highest dwg_id seen for that assembly.
        // The ON clause below keeps only rows where dwgV equals dwg_id. Example: assembly 7 with
        // rows on drawings 3 and 5 gets dwgV 5 on both rows, so only the drawing 5 rows stay.
        request += "actInSp.*, ass_iteration_id, ass_id , max(dwg_id) over(partition by aw.ass_id) as dwgV  from plm.act_inspection_part actInSp" + Environment.NewLine;
        request += "INNER JOIN plm.assembly_iteration_weld_list pieceIn ON pieceIn.weld_promise_invoice_id = actInSp.weld_promise_invoice_id" + Environment.NewLine;
        request += "INNER JOIN plm.assembly_iteration_weld aw ON pieceIn.weld_id = aw.weld_id" + Environment.NewLine;
        request += ")" + Environment.NewLine;
        // With a drawing, the RIGHT JOIN keeps plm.assembly rows that have no matching act row at
        // this step, with act columns NULL. Without one, only matched rows go on.
        if (dwgId > 0)
        {
          request += "AS act RIGHT JOIN plm.assembly w" + Environment.NewLine;
        }
        else
        {
          request += "AS act INNER JOIN plm.assembly w" + Environment.NewLine;
        }
        request += "ON act.ass_id = w.ass_id and dwgV = dwg_id and w.ass_iteration_id = act.ass_iteration_id" + Environment.NewLine;
        request += "INNER JOIN (" + Environment.NewLine;

        request += "SELECT " + Environment.NewLine;
        // SQL Server allows ORDER BY inside a derived table only with TOP. The large @TOPWELD
        // value makes the inner ORDER BY clauses legal.
        request += "TOP(@TOPWELD)" + Environment.NewLine;
        request += "PPI.merc_phase_id," + Environment.NewLine;
        request += "al.batch_id as btc_id," + Environment.NewLine;
        request += "WPI.weld_promise_invoice_id," + Environment.NewLine;
        request += "_BTC.batch_name," + Environment.NewLine;
        request += "_BTC.batch_number," + Environment.NewLine;
        request += "_BTC.project_display_name," + Environment.NewLine;
        request += "_BTC.project_id" + Environment.NewLine;

        request += "FROM" + Environment.NewLine;
        request += "stock.assembly_list AS al" + Environment.NewLine;
        request += "INNER JOIN plm.assembly_iteration_weld_list pieceIn ON pieceIn.weld_promise_invoice_id = al.weld_promise_invoice_id" + Environment.NewLine;
        request += "INNER JOIN (" + Environment.NewLine;
        request += "SELECT TOP(@TOPWELD)* from ref.batch as RB2" + Environment.NewLine;
        request += "INNER JOIN (" + Environment.NewLine;
        request += "SELECT" + Environment.NewLine;
        request += "TOP(@TOPWELD)" + Environment.NewLine;
        request += "PR.project_display_name," + Environment.NewLine;
        request += "PR.project_id" + Environment.NewLine;
        request += "FROM" + Environment.NewLine;
        // With an id list, projects are limited to those whose project_list rows name an assembly
        // in @AssId. Without one, every plm.project row takes part.
        if (assIds != null)
        {
          request += "(SELECT DISTINCT PRLST.item_id as item_id_2 from  plm.project_list as PRLST INNER JOIN @AssId as SA1 ON PRLST.item_id = SA1.ass_id WHERE PRLST.item_type = 130) as PRLST2" + Environment.NewLine; ;
          request += "INNER JOIN plm.project AS PR ON PR.project_id = PRLST2.item_id_2" + Environment.NewLine;
        }
        else
          request += "plm.project AS PR" + Environment.NewLine;
        request += "ORDER BY" + Environment.NewLine;
        request += "PR.project_id) AS PROJ ON PROJ.project_id = RB2.source_id" + Environment.NewLine;
        request += ")" + Environment.NewLine;
        request += "AS _BTC ON _BTC.batch_id = al.batch_id" + Environment.NewLine;
        request += "INNER JOIN plm.merc_piece_weld_phasing AS PPI ON PPI.weld_promise_invoice_id = al.weld_promise_invoice_id" + Environment.NewLine;
        // This limits the weld list rows to assemblies in @AssId. With no id list, welds of all
        // assemblies in the matched batches remain.
        if (assIds != null)
        {
          request += "INNER JOIN @AssId as SA ON SA.ass_id = pieceIn.ass_id" + Environment.NewLine;
        }
        request += "INNER JOIN stock.weld_promise_invoice AS WPI ON WPI.weld_promise_invoice_id = al.weld_promise_invoice_id" + Environment.NewLine;

        request += "ORDER BY" + Environment.NewLine;
        // wb must agree with act on phase, weld promise invoice and project, so an inspection row
        // pairs only with its own batch data.
        request += "WPI.weld_promise_invoice_id) AS wb ON wb.merc_phase_id = act.phase_id AND wb.weld_promise_invoice_id = act.weld_promise_invoice_id AND wb.project_id = act.project_id" + Environment.NewLine;
        request += "ORDER BY" + Environment.NewLine;
        request += "w.ass_id" + Environment.NewLine;
        request += Environment.NewLine;
      }


      request += Environment.NewLine;
      request += Environment.NewLine;

      //end count


      request += "drop table if exists #stat" + Environment.NewLine;

      // SET NOCOUNT ON stops row-count messages from the DROP, CREATE and INSERT ... EXEC, so the
      // client gets result sets and not counts in between.
      request += "SET NOCOUNT ON" + Environment.NewLine;

        if (!ValvoNia.Base.Param.PackageManagement)
          request += "DECLARE @TOPWELD INT = 1000000" + Environment.NewLine;

        // INSERT ... EXEC needs the procedure's output columns to match this table in number and
        // order. The drawing columns are added here only when dwgId is positive, so the column
        // list must change together with the procedure's output.
        request += "CREATE TABLE #stat" + Environment.NewLine;
        request += "(proj_name NVARCHAR(255), proj_id INT, assembly_mark NVARCHAR(255), batch_name NVARCHAR(255)," + Environment.NewLine;
        request += "batch_id INT, batch_number NVARCHAR(255), ass_iteration_id INT, ass_id INT, ass_weight FLOAT, primer NVARCHAR(255), ass_weld_count  INT, ass_weld_count_transit  INT," + Environment.NewLine;
        request += "ass_weld_count_shipped  INT, ass_btc_weld_count INT, ass_btc_weld_count_transit INT, ass_btc_weld_count_shipped INT, phase_id INT, " + Environment.NewLine;
        if (dwgId > 0)
        {
          request += "dwg_reference NVARCHAR(255), dwg_id INT, ass_dwg_weight  FLOAT, ass_dwg_weld_count INT, ass_dwg_weld_count_transit INT, ass_dwg_weld_count_shipped INT," + Environment.NewLine;
          request += "ass_dwg_btc_weld_count INT, ass_dwg_btc_weld_count_transit INT, ass_dwg_btc_weld_count_shipped INT" + Environment.NewLine;
        }
        request += ")" + Environment.NewLine;

        request += Environment.NewLine;
        request += Environment.NewLine;
        request += Environment.NewLine;

        // Passes the @AssId list, the @TOPWELD limit and a literal 1 to the procedure, whose rows
        // fill the temp table.
        request += "INSERT INTO #Stat EXEC plm.proc_obj_ass_get_report_contracting_shipping_sheetmetalpackage @AssId, @TOPWELD, 1" + Environment.NewLine;

      request += Environment.NewLine;
      request += Environment.NewLine;

      // The aliases here are lower case, unlike the first query's PascalCase names. Code that
      // reads the columns by name must use the casing of whichever result set it reads.
      request += "SELECT DISTINCT" + Environment.NewLine;
      request += "proj_name AS projectname," + Environment.NewLine;
      request += "proj_id AS projectid," + Environment.NewLine;
      request += "act.assembly_mark AS assemblymark," + Environment.NewLine;
      request += "batch_name AS batchname," + Environment.NewLine;
      request += "batch_number AS batchnumber," + Environment.NewLine;
      request += "ass_iteration_id AS assiterationid," + Environment.NewLine;
      request += "act.ass_id AS assid," + Environment.NewLine;
      request += "ass_weight AS assweight," + Environment.NewLine;
      request += "primer AS primer," + Environment.NewLine;
      request += "ass_weld_count AS assweldcount," + Environment.NewLine;
      request += "ass_weld_count_transit AS assweldcounttransit," + Environment.NewLine;
      request += "ass_weld_count_shipped AS assweldcountshipped," + Environment.NewLine;
      request += "ass_btc_weld_count AS assbtcweldcount," + Environment.NewLine;
      request += "ass_btc_weld_count_transit AS assbtcweldcounttransit," + Environment.NewLine;
      request += "ass_btc_weld_count_shipped AS assbtcweldcountshipped," + Environment.NewLine;
      request += "phase_id AS phaseid," + Environment.NewLine;
      request += "batch_id AS btchid" + Environment.NewLine;

      if (dwgId > 0)
      {
        request += ",dwg_reference AS drawingref," + Environment.NewLine;
        request += "dwg_id AS drawingid," + Environment.NewLine;
        request += "ass_dwg_weight AS assdwgweight," + Environment.NewLine;
        request += "ass_dwg_weld_count AS assdwgweldcount," + Environment.NewLine;
        request += "ass_dwg_weld_count_transit AS assdwgweldcounttransit," + Environment.NewLine;
        request += "ass_dwg_weld_count_shipped AS assdwgweldcountshipped," + Environment.NewLine;
        request += "ass_dwg_btc_weld_count AS assdwgbtcweldcount," + Environment.NewLine;
        request += "ass_dwg_btc_weld_count_transit AS assdwgbtcweldcounttransit," + Environment.NewLine;
        request += "ass_dwg_btc_weld_count_shipped AS assdwgbtcweldcountshipped" + Environment.NewLine;
      }

      request += "FROM" + Environment.NewLine;
      request += "#stat AS act" + Environment.NewLine;

      request += "INNER JOIN" + Environment.NewLine;

      request += "#Ven v" + Environment.NewLine;
      // Rows are matched on both assembly and iteration, so another iteration of the same assembly
      // in #Ven gives no match.
      request += "ON act.ass_id = v.ass_id AND act.ass_iteration_id = v.ass_iteration_id" + Environment.NewLine;

      bool dwg = dwgId > 0;
      // With a drawing, the match also needs the same dwg_id, so one assembly on two drawings
      // gives separate rows.
      if (dwg)
      {
        request += "AND act.dwg_id = v.dwg_id" + Environment.NewLine;
      }
      // Both bounds are inclusive. With an INNER JOIN, the range in ON and the same range in WHERE
      // drop the same rows.
      request += "AND END_Of_Cutting >= @B AND END_Of_Cutting <= @C" + Environment.NewLine;
      request += "WHERE" + Environment.NewLine;
      request += "END_Of_Cutting >= @B AND END_Of_Cutting <= @C" + Environment.NewLine;
      NormeLin.SP_DataTable result = null;
      if (!ValvoNia.Base.Param.PackageManagement)
        request += Environment.NewLine;
      else
      {
        request += Environment.NewLine;
      }

      // Only ConnectionMsSql can build the command and list parameter. Any other connection type
      // reaches the "not yet supported" exception.
      var dorlafen = connectionFlavorBase as ConnectionMsSql;
      if (dorlafen != null)
      {
        var command = dorlafen.GetCommand(request);
        if (assIds != null)
        {
          // The SQL uses @AssId as a table with an ass_id column in joins and passes it to the
          // procedure, so the set goes in as one list parameter and not as single values.
          dorlafen.AddIdListParameter(command, assIds, "@AssId");
        }
        if (dwgId > 0)
          dorlafen.AddIntParameter(command, "@DwgId", dwgId);
        // The table is read back through ref result. The call is made on ConnexionManager.Default
        // with the command built above.
        _da = ConnexionManager.Default.GetSPTableEtDataAdapter(command, ref result);
      }
      else
      {
        throw new ArgumentException("not yet supported");
      }
      return result;
    }
  }
  #endregion
}
