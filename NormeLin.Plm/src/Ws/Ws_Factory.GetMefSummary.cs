/*
 * Builds T-SQL batches as strings for reports and summaries over production data, runs them
 * through ConnexionManager and wraps the filled SP_DataTable in a Ws_Table. Most methods follow
 * the same path: build the text, get a command, bind integer parameters, fill dt by ref and wrap
 * it. One method also writes data. Inside a transaction it recomputes time, price and mass values
 * on summary tables, then calls a stored procedure. Several methods assign to the class member
 * aav, so each call replaces what an earlier one left there. Temp tables made by a batch live in
 * the connection's session, so the statements that read them must come later in the same batch.
 */
using System;
using NormeLin.Base.Tools;
using ValvoNia.Base;

namespace NormeLin.Plm.Ws
{
public static partial class Ws_Factory
{
    /// <summary>
    /// Recomputes stored summary values for one saved mef of one company and returns the table
    /// filled from the batch. The batch first builds two temp tables, then, inside TRY, refreshes
    /// the temporal rows, updates ContContentTime, cut time, price and mass time, and calls
    /// Prod.UpdateMefPartPosSummary. Every other statement assigns variables, fills a temp table or
    /// changes rows, so only that procedure call can return rows into dt.
    /// </summary>
    public static Ws_Table GetMefSummary(int cpyId, int mefId)
    {
        #region check parameters
        // A zero or negative id is rejected before any SQL is built or sent. The checks run in
        // order, so cpyId is reported first when both ids are bad.
        if (cpyId <= 0)
            throw new ArgumentOutOfRangeException(nameof(cpyId));

        if (mefId <= 0)
            throw new ArgumentOutOfRangeException(nameof(mefId));
        #endregion
        // Stays null until GetSPTableEtDataAdapter fills it through the ref argument at the end.
        SP_DataTable dt = null;

        string stmt = "";

        // The header is a T-SQL block comment. It is sent with the batch, but the server skips it,
        // so it has no effect on the result.
        stmt += @"/*===============================================================

   Source: Ws_Factory

   Class: C#
  
   Objet: GetMefSummary()

  ------------------------------------------------------------------
  ------------------------------------------------------------------
 ===============================================================
  Date        Auth Comment
  yyyy-mm-dd  Init Created                                    -----
  2013-05-26  JD   Retreised                                  -----
===============================================================*/" + Environment.NewLine;

        stmt += Environment.NewLine;



        stmt += Environment.NewLine;
        // Assigns each parameter to itself and sets the other three to the same literals that are
        // bound below, so no value changes. The statement only compiles because all five names are
        // bound as parameters; dropping any AddIntParameter call makes the batch fail on an
        // undeclared variable.
        stmt += "select" + Environment.NewLine;
        stmt += "@cpyId = @cpyId," + Environment.NewLine;
        stmt += "@mefId = @mefId," + Environment.NewLine;
        stmt += "@categ = 4," + Environment.NewLine;
        stmt += "@minNbRec = 1000, @maxNbRec = 2000" + Environment.NewLine;
        stmt += Environment.NewLine;
        #region cuttingTime cuttingPrice
        // Cut time per cptPremat is (weight + surface + CuttingTime) × currentNb, times 1 for
        // prodeTypeId 1, 2 or 3 and 0 for -1. Any other prodeTypeId makes the CASE give NULL, and
        // SUM skips that row. Example: weight 2, surface 3, CuttingTime 5, currentNb 4 and
        // prodeTypeId 2 give (8 + 12 + 20) × 1 = 40. If every row of a group is skipped, cutTime
        // is NULL.
        stmt += @"select " + Environment.NewLine;
        stmt += @"d.cptPremat," + Environment.NewLine;
        stmt += @"SUM(( d.weight * e.currentNb + d.surface * e.currentNb + d.CuttingTime * e.currentNb ) ";
        stmt += " * (CASE WHEN ((c.prodeTypeId = 1) OR (c.prodeTypeId = 2) OR (c.prodeTypeId = 3)) THEN 1" + Environment.NewLine;
        stmt += " WHEN (c.prodeTypeId = -1) THEN 0 END) ) as cutTime," + Environment.NewLine;
        // Price uses the same factor: cuttingPrice 2.5 with currentNb 4 adds 10 for a part of type
        // 1 to 3 and 0 for a part of type -1.
        stmt += " SUM(d.cuttingPrice * e.currentNb * (CASE WHEN ((c.prodeTypeId = 1) OR (c.prodeTypeId = 2)  OR (c.prodeTypeId = 3)) THEN 1" + Environment.NewLine;
        stmt += " WHEN (c.prodeTypeId = -1) THEN 0 END) ) Sum_CuttingPrice" + Environment.NewLine;
        #endregion
        // SELECT INTO creates #CutPorfile in the connection's session, so it must not already
        // exist there. The update at the end of the TRY block matches its rows by cptPremat.
        stmt += "INTO #CutPorfile" + Environment.NewLine;
        stmt += "from Prod.SavedMef a" + Environment.NewLine;
        // The inner joins drop parts that have no position row or no quantity row, so they add
        // nothing to either sum.
        stmt += "inner join Prod.SavedMefPart c on a.MefId = c.MefId" + Environment.NewLine;
        stmt += "inner join Prod.SavedMefPartPos d on c.MefPartId = d.MefPartId" + Environment.NewLine;
        stmt += "inner join Prod.savedMefPartQte e on c.MefPartId = e.MefPartId" + Environment.NewLine;
        // Excluded parts, prodtypeId 4 and positions with cptpremat 0 are left out. Those
        // positions get no row here, so the later inner join leaves their summary rows as they
        // are.
        stmt += "where a.mefId = @mefId and (ExcludeFromProduction = 0 and prodtypeId <> 4) and d.cptpremat <> 0" + Environment.NewLine;
        stmt += "group by d.cptpremat" + Environment.NewLine;
        stmt += "order by 1, 2" + Environment.NewLine;
        stmt += Environment.NewLine;
        #region massTime
        // Mass time for the whole mef is qty × (unitaryWeight + unitarySurface +
        // unitaryCuttingTime) × nbMef, with the same type factor. Example: qty 2, weight 1,
        // surface 2, cutting time 2 and nbMef 3 give 2 × 5 × 3 = 30. The left joins keep parts
        // with no purchase or part row, but their product is NULL and SUM skips it.
        stmt += @"select " + Environment.NewLine;
        stmt += @"a.mefId," + Environment.NewLine;
        stmt += @"SUM((b.qty * l1.unitaryWeight + b.qty *  l1.unitarySurface + b.qty *  l1.unitaryCuttingTime) * a.nbMef " + Environment.NewLine;
        stmt += @"* (CASE WHEN ((c.prodeTypeId = 1) OR (c.prodeTypeId = 2) OR (c.prodeTypeId = 3)) THEN 1" + Environment.NewLine;
        stmt += @"WHEN (c.prodeTypeId = -1) THEN 0 END) ) as massTime" + Environment.NewLine;
        // The rows are grouped by a.mefId and filtered to @mefId, so #GetMasTime holds at most one
        // row. With no matching SavedMef row it is empty.
        stmt += "into #GetMasTime" + Environment.NewLine;
        stmt += "from Prod.SavedMef a" + Environment.NewLine;
        stmt += "inner join Prod.SavedMefPart c on a.MefId = c.MefId" + Environment.NewLine;
        stmt += "left outer join Prod.temp_SavedMefPartPurchase b on c.MefPartId = b.MefPartId" + Environment.NewLine;
        stmt += "left outer join dbo.ExtractPart p1 on b.ExtractPartId = p1.ExtractPartId" + Environment.NewLine;
        stmt += "left outer join Acq.Part l1 on  p1.draftPartId = l1.draftPartId and p1.cpyId = l1.cpyId" + Environment.NewLine;
        stmt += "where a.mefId = @mefId and (ExcludeFromProduction = 0 and a.prodTypeId <> 4)" + Environment.NewLine;
        stmt += "group by a.mefId" + Environment.NewLine;
        #endregion
        stmt += Environment.NewLine;

        stmt += "-- travailler la table temp pour la penultim di suite" + Environment.NewLine;
        stmt += Environment.NewLine;

        // A transaction is started only when none is open. When the caller already has one, the
        // statements run inside it, and the COMMIT at the end of TRY then acts on the caller's
        // transaction.
        stmt += "IF @@TRANCOUNT =0" + Environment.NewLine;
        stmt += "BEGIN TRANSACTION" + Environment.NewLine;

        stmt += "BEGIN TRY" + Environment.NewLine;
        #region temporal info
        // Old rows of this mef are removed first, so running the method twice for the same mefId
        // doesn't double the rows that the ContContentTime sum reads. Rows of other mefs in the
        // shared table are kept.
        stmt += "delete from dbo.temp_SavedMef_Temporal where MefId = @mefId" + Environment.NewLine;
        stmt += "insert into dbo.temp_SavedMef_temporal" + Environment.NewLine;
        stmt += "(mefId, nomId, parentNomId, contentTime)" + Environment.NewLine;
        // Gives one row per part and purchase match, so a part with two purchase rows gives two
        // rows. A part with no purchase or part match still gives one row with parentNomId 0, and
        // a missing unitaryCuttingTime counts as 0.
        stmt += "select mp.mefId, mp.nomId" + Environment.NewLine;
        stmt += ",isnull(p.nomId,0) as parentNomid" + Environment.NewLine;
        stmt += ",isnull(mp.unitaryCuttingTime,0) as contentTime" + Environment.NewLine;
        stmt += "from dbo.SavedMef m" + Environment.NewLine;
        stmt += "inner join Prod.SavedMefPart mp on m.MefId = mp.MefId" + Environment.NewLine;
        stmt += "left outer join Prod.Temp_SavedMefPartPurchase mpp on Mpp.mefpartId = mp.mefPartId" + Environment.NewLine;
        stmt += "left outer join dbo.extractPart ep on mpp.ExtractPartId = ep.ExtractPartId" + Environment.NewLine;
        stmt += "left outer join Prod.Part p on ep.draftPartId = p.DraftPartId and ep.cpyId = p.cpyId" + Environment.NewLine;
        stmt += "where m.MefId = @mefId" + Environment.NewLine;

        #endregion
        stmt += Environment.NewLine;

        stmt += "update Prod.SavedMef set" + Environment.NewLine;
        // ContContentTime is the sum over each nomId of SumContentTime from T1. T1 groups
        // identical (nomId, parentNomId, contentTime) rows and sums them, so two equal rows of 2
        // count as 4. Example: rows (5, 0, 2), (5, 0, 2) and (7, 5, 3) give nomId 5 → 4 and nomId
        // 7 → 3, a total of 7. With no temporal rows for the mef, SUM gives NULL and
        // ContContentTime becomes NULL.
        stmt += "ContContentTime = " + Environment.NewLine;
        #region contentTime
        stmt += "(SELECT SUM(SemiContentTime)" + Environment.NewLine;
        stmt += "from" + Environment.NewLine;
        stmt += @"(select nomId, sum(SumContentTime) as SemiContentTime
                    from (Select mefId, nomId, contentTime ,parentNomId, SUM(contentTime) AS SumContentTime
                    from dbo.temp_SavedMef_Temporal where mefId = @mefId
                    Group by nomId, parentNomId, mefId, contentTime) 
                    AS T1 group by T1.nomId)" + Environment.NewLine;

        stmt += "AS T" + Environment.NewLine;
        // A nomId is left out when it appears as a non-zero parent whose children's nomIds add up
        // to 0. In the example above, parent 5 has children summing to 7, so nothing is left out.
        // A single child with nomId 0 under parent 5 would remove nomId 5's time from the total.
        stmt += "WHERE nomId NOT IN (SELECT ParentNomId FROM" + Environment.NewLine;
        stmt += "(SELECT ParentNomId, sum(nomId) AS SumNomId FROM" + Environment.NewLine;
        stmt += "(Select nomId, ParentNomId, SUM(contentTime) AS SumContentTime" + Environment.NewLine;
        stmt += "from dbo.temp_SavedMef_temporal where mefId = @mefId" + Environment.NewLine;
        stmt += "Group by nomId, ParentNomId)" + Environment.NewLine;
        stmt += "AS T2 WHERE ParentNomId <> 0" + Environment.NewLine;
        stmt += "group by ParentNomId) AS T3 WHERE SumNomId = 0)) " + Environment.NewLine;
        stmt += "where MefId = @mefId" + Environment.NewLine;
        #endregion
        stmt += Environment.NewLine;

        // Runs before the massTime update below, so the massTime = 0 test sees the value from
        // before this call. Summary rows that already had a mass time keep their old cut time and
        // price.
        stmt += "update ps set ps.cutTime = v2.cutTime, ps.CuttingPrice  = v2.Sum_CuttingPrice" + Environment.NewLine;
        stmt += "from Prod.MefPartSummary ps" + Environment.NewLine;
        stmt += "inner join #CutPorfile v2 on  ps.cptPremat = v2.cptPremat " + Environment.NewLine;
        stmt += "WHERE ps.mefId = @mefId and ps.massTime = 0 and ps.sectionId = 3" + Environment.NewLine;

        stmt += Environment.NewLine;
        // Every section 3 summary row of the mef takes the single #GetMasTime value. When
        // #GetMasTime is empty, the inner join matches nothing and massTime keeps its old value.
        stmt += "update Prod.mefPartSummary set " + Environment.NewLine;
        // #GetMasTime already includes a factor of SavedMef.nbMef, so the value is stored as
        // it is. A temp value of 30 with nbMef 3 is stored as 30.
        stmt += "massTime = v.massTime" + Environment.NewLine;
        stmt += " from Prod.mefPartSummary prods inner join #GetMasTime v on prods.mefId = v.mefId" + Environment.NewLine;
        // The join to Prod.SavedMef only requires the mef row to exist; none of its columns are
        // used.
        stmt += "inner join Prod.SavedMef v1 on prods.mefId = v1.mefId" + Environment.NewLine;
        stmt += "where  sectionId = 3 and prods.mefId = @mefId" + Environment.NewLine;


        stmt += Environment.NewLine;
        // The procedure gets @categ 4, both from the bound parameter and from the assignment at
        // the top of the batch.
        stmt += "EXEC Prod.UpdateMefPartPosSummary @cpyId = @cpyId ,@mefId = @mefId, @categ = @categ" + Environment.NewLine;
        stmt += "COMMIT TRANSACTION" + Environment.NewLine;
        stmt += "END TRY" + Environment.NewLine;
        // Any error rolls back everything open on the connection, including a caller's
        // transaction. The error is then raised again, so this method gets an exception from it.
        stmt += "BEGIN CATCH" + Environment.NewLine;
        // The check stops ROLLBACK from raising a second error when the failure has already ended
        // the transaction.
        stmt += "IF @@TRANCOUNT >0" + Environment.NewLine;
        stmt += "BEGIN" + Environment.NewLine;
        stmt += "ROLLBACK TRANSACTION" + Environment.NewLine;
        stmt += "END" + Environment.NewLine;
        // THROW must follow a terminated statement, so the leading semicolon ends the statement
        // before it. THROW with no arguments raises the caught error again with its own number and
        // message.
        stmt += ";THROW;" + Environment.NewLine;
        stmt += "END CATCH" + Environment.NewLine;

        stmt += Environment.NewLine;
        // Runs only when TRY finished. THROW ends the batch, so after an error both temp tables
        // stay in the session until it ends.
        stmt += "drop table #CutPorfile, #GetMasTime" + Environment.NewLine;

        var cmd = ConnexionManager.Default.GetCommand(stmt);
        // The three extra values repeat the literals in the batch. Each name must still be bound
        // because the batch reads all five.
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@mefId", mefId);
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@categ", 4);
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@minNbRec", 1000);
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@maxNbRec", 2000);

        // The whole batch runs as one command, so both temp tables and the transaction share one
        // session. dt is filled through ref, and the return value is stored in aav.
        aav = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);

        return new Ws_Table(dt);
    }

    /// <summary>
    /// Returns load figures per schedule operation and position for one company, limited to the
    /// given object ids and object type. The inner query sums costs and durations per operation,
    /// process and material description. The outer query sums them again without the material, so
    /// cnt is the number of inner rows folded into each result row and mxMatLen is the longest
    /// material description among them. needDuration is always 0, mtlDesc is always an empty
    /// string, and the column named temporal_span() holds the server's current time.
    /// </summary>
    public static Ws_Table GetWsLoadByCpyId(int cpyId, int[] objIds = null, int objTyp = 0)
    {
        SP_DataTable dt = null;
        string stmt = "";

        stmt = @"/*===============================================================
   Source: Ws_Matrix.cs
   Class: Ws_Matrix 
   Objet: GetWsLoadByCpyId()
  ------------------------------------------------------------------
  ------------------------------------------------------------------
 ===============================================================
  Date        Auth Comment
  yyyy-mm-dd  Init Created                                    -----
  yyyy-mm-dd  JD    Ajoute les materiau de chacun des poste pour les signifiqué de mass */";
        stmt += @"select
 	    z.cpyId, z.sch, z.pos, pr.typName, max(len(z.mtlDesc)) as mxMatLen , '' as mtlDesc,count(*) as cnt,sum(needDuration) as needDuration,
        sum(Z.capacity) as capacity,
        sum(Z.employeeCost) as employeeCost, sum(Z.nonproductiveemployeeCost) as nonproductiveemployeeCost,
        sum(Z.otherCost) as otherCost,sum(Z.activityCost) as activityCost,sum(Z.nonproducliveActivityCost) as nonproducliveActivityCost,
        sum(Z.workingtime) as workingtime,sum(Z.doublespeed) as doublespeed,sum(Z.nonproductiveDuration) as nonproductiveDuration,
        sum(Z.massTime) as massTime, pos.posCode, getdate() [temporal_span()], 0 as hasInterpolItem ,  z.objTyp 
        from 
    (
    select vsw.cpyId, pl.plaPosId pos, vsw.schOpeId sch, pr.process, vsw.objTyp, isnull(mtl.mtlDesc, '') mtlDesc, -1 cnt,0 as needDuration,
        Sum(vsw.capacity)capacity,Sum(vsw.employeeCost) employeeCost, Sum(vsw.nonproductiveemployeeCost) nonproductiveemployeeCost,
        Sum(vsw.otherCost) otherCost,Sum(vsw.activityCost) activityCost,Sum(vsw.nonproducliveActivityCost) nonproducliveActivityCost,
        Sum(vsw.workingtime) workingtime, Sum(vsw.doublespeed) doublespeed,Sum(vsw.nonproductiveDuration) nonproductiveDuration,
        Sum(vsw.massTime) massTime
        from ProdSch.vActualSch vsw 
        inner join ProdSch.vPlanning pl on vsw.cpyId = pl.cpyId and vsw.schOpeId = pl.schOpeId 
        inner join ProdSch.vSchProcess pr on pl.cpyId = pr.cpyId and pl.schActId = pr.schActId 
        -- jd join ProdSch.vActualOpe ve on vsw.cpyId = ve.cpyId and vsw.schOpeId = ve.schOpeId
		left outer join ProdSch.vActualOpeMaterial mtl on vsw.cpyId = mtl.cpyId and vsw.schOpeId = mtl.schOpeId
		--jd
        where 1 = 1 and";

        // The filter text comes after 'where 1 = 1 and', so it must start with a condition. objIds
        // is passed as it is to AddIntListParameter below, which binds @objId.
        stmt += System.Environment.NewLine;
        stmt += "vsw.objId in (@objId)";

        stmt += System.Environment.NewLine;
        // With the default objTyp of 0, only rows whose objTyp is 0 are kept.
        stmt += "and vsw.objTyp = @objTyp";

        // Only rows whose VALIDTO is later than the server's current time count. The inner joins
        // to Prod.Position and ProdSch.vProcess drop groups with no matching position or process.
        stmt += @"
        and VALIDTO > getdate() and vsw.cpycode = @cpyId
        group by vsw.cpyId, pl.plaPosId, vsw.schOpeId , vsw.objTyp, pr.process, mtl.mtlDesc
        ) z
        inner join Prod.Position pos on z.cpyId = pos.cpyId and z.pos = pos.posId
		--jd update for specific site
        --inner join ProdFik.DefOpe o on z.cpyid = o.cpyId and z.fikProdId = o.fikProdid
        inner join ProdSch.vProcess pr on z.cpyId = pr.cpyId and z.process  = pr.process
        group by z.cpyId, z.sch,z.pos, pr.typName,  pos.posCode, z.objTyp ";

        stmt += System.Environment.NewLine;

        // Makes sure the company has a row in Prod.vBrinolorResult. The -1 inserted here is
        // overwritten at once, so after the call rowPos is 1 for all of the company's rows.
        stmt += @"if not exists (select * from Prod.vBrinolorResult where cpyid= @cpyId)
		insert into Prod.vBrinolorResult (cpyid, rowPos) values(@cpyId, -1)
		update Prod.vBrinolorResult 
		set rowPos = 1 
		where cpyid = @cpyId
		-- select cpyId, sch, pos, typName,(massTime/1000) [massTime], needDuration, workingTime from #tmp_Ws_LoadPart where cpyId =@cpyId and objTyp = 5 order by pos,typName ";

        // PlmMain builds this command, while GetMefSummary, GetForBrinolorImport and
        // GetWsAlarmQueryable take theirs from ConnexionManager.Default.
        var cmd = ConnexionManager.PlmMain.GetCommand(stmt);
        // Gives the command 300 seconds before it times out.
        cmd.CommandTimeout = 300;
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@cpyId", cpyId);
        ConnexionManager.PlmMain.AddIntListParameter(cmd, "@objId", objIds);
        ConnexionManager.PlmMain.AddIntParameter(cmd, "@objTyp", objTyp);
        // The insert and update after the select return no rows, so dt holds the load rows from
        // the first select. The return value is not stored here, unlike in the other methods.
        ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref dt);
        return new Ws_Table(dt);
    }

    /// <summary>
    /// Reads clip operations with a non-empty Pos and Op, sorted by Position. Rows whose Pos or OP
    /// is NULL drop out as well, because NULL &lt;&gt; '' is not true.
    /// </summary>
    public static Ws_Table GetForBrinolorImport(string defaultSection)
    {
        SP_DataTable dt = null;
        string stmt = "";

        stmt = @"SELECT	Pos, Op,ArticleReference, PartMode, Priority, Customer,CustomerReference, CustomerIndex, 
                Quantity, Nid, Medium,Cut,EndMatingCut, 
                Weld,Machining, Painting ,  Packaging , Other, Side,  SteelWork, Weight, Volume, Surface, TotalLabelLength, 
		        TotalWeldLength, ComponentSize, OpSize, ComponentIfFileName
        FROM	dbo.ClipOpe
        WHERE	1=1
                    AND Pos <>''
                    AND OP <>''
                    ORDER BY Position";

        var cmd = ConnexionManager.Default.GetCommand(stmt);
        aav = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt, false, false);

        return new Ws_Table(dt);
    }

    /// <summary>
    /// Returns Id and Label of one company's sites together with the sites whose cpyId is NULL,
    /// sorted by Id.
    /// </summary>
    public static Ws_Table GetSiteForCpy(int? cpy = null, ConnectionMsSql cnxObject=null)
    {
        // With no connection given, the query runs on PlmMain.
        if(cnxObject==null) cnxObject= ConnexionManager.PlmMain;

        // With no company given, the current company's id is sent as @cpy.
        if (cpy == null) cpy = ValvoNia.Base.CurrentCompany.ID;

        var stmt = @"
--	=============================================
--	Script Author:	Jane Doe  
--	Create date:	2018-06-10
--	Description:		
--				
--	=============================================
----	Modification History:
--	--~~~~~~~~~~~~~~~~~~~~~~~~~~~~
--	Date:  2018-06-26
--	Description : ......

----
Select Id,Label  from Prod.Sites where (cpyid = @cpy or cpyId is null)
order by Id
";

        // GetSP gets the text, one parameter name and its value, and aav by ref.
        var table = cnxObject.GetSP(ref aav, stmt, "@cpy",cpy);
        return new Ws_Table(table);
    }

    /// <summary>
    /// Any exception from building, running or wrapping the query is logged and turned into a null
    /// result. Callers must check for null before using the table.
    /// </summary>
    public static Ws_Table GetWsAlarmQueryable()
    {
        System.Data.Common.DbCommand cmd = null;
        SP_DataTable dt = null;

        try
        {
            // The first query groups Eq.vQueryAlarm rows per company, workstation, identity and
            // material type. It keeps only identities of type 13 and alarms whose material exists
            // in Eq.Mtl. mtlDim joins the largest X and Y as text, so 120 and 80 become '120 X
            // 80'.
            var stmt = @"  Select an.cpyId, an.wsId, an.ideId
                           , ide.ideCode   , ide.ideDesc , Ws.WsCode
                           , m.mtlTypId    , mtlGradeId, mtlTypCode, mtlTypDesc
                           , max(mtlDimX) as mtlDimX , max(mtlDimY) as mtlDimY
                           , (Cast(max(an.mtlDimX) as nvarchar)+ ' X '+Cast(max(an.mtlDimY) as nvarchar)) as mtlDim                       
";
            // Each group keeps the smallest qtyMinInst, the total qty and the largest single qty.
            stmt +=", MIN(an.qtyMinInst) as qtyMinInst, SUM(an.qty) as qty, MAX(an.qty) as qtyMax ";
            // The left join keeps alarms whose workstation is missing, with WsCode NULL.
            stmt += "FROM Eq.vQueryAlarm  an LEFT JOIN [Eq].[Wks] Ws ON an.WsId=Ws.WsId and Ws.cpyId=an.cpyId ";
            stmt += "Inner JOIN Eq.Identity Ide ON an.cpyId=Ide.cpyId and ide.ideTypId =13 and an.ideId=Ide.ideid ";
            stmt += "Inner join Eq.Mtl m on an.cpyid = m.cpyid and an.mtlId = m.mtlId ";
            // Only grade rows with mtlTypId 2 and MtlGradeId 1 are joined. An alarm whose material
            // has no such row still appears, with NULL grade columns, and those NULLs group
            // together.
            stmt +="	left join (select mg.mtlId, mg.mtlTypId, mg.mtlGradeId from Eq.MtlGrade mg where mg.MtlTypId = 2 and mg.MtlGradeId = 1) mg on an.mtlId=mg.mtlId ";
            stmt +="	left outer join Eq.MtlTyp mtlT on an.cpyid=mtlT.cpyid and an.mtlTypId=mtlT.mtlTypId ";
            stmt +="	GROUP BY an.cpyId, an.wsId,an.ideId, ide.ideCode, ide.ideDesc, Ws.WsCode, m.mtlTypId, mtlGradeId,mtlTypCode, mtlTypDesc ";
            stmt +="	ORDER BY an.ideId ";
            stmt +="	SET ANSI_NULLS ON";


            // Pour avoir toutes les colonnes demandé
            stmt += @"
  --  alter PROCEDURE [eq].[GET_ALARM_QUERYABLE]
  --  SET ANSI_NULLS ON
  --  GO
  --  SET QUOTED_IDENTIFIER ON
  --  GO
	 -- --	=============================================
	 -- --	Script Author:	Jane Doe
	 -- -- =============================================
	 -- --	Create date:	3 avril, 2019
	 -- --	Description:	Ajoute toutes les colonnes demandé lors de l'application de filtre
  --  --	============================================= */
  --  SET NOCOUNT ON
  --  IF OBJECT_ID(N'tempdb..#Results') IS NOT NULL DROP TABLE #Results
  --  CREATE TABLE #Results([pos] [nvarchar](20) NOT NULL, [pieces] [nvarchar](20) NULL, [nbPcs] [int] NULL, [partCode] [nvarchar](50) NOT NULL,[partDesc] [nvarchar](50) NULL,[plan] [nvarchar](20) NULL,[qty_totAval] [int] NOT NULL,[qty_nbtot] [int] NOT NULL,[info1] [nvarchar](150) NULL,[info2] [nvarchar](150) NULL,[refPcsTyp] [nvarchar](2) NOT NULL,[medium] [nvarchar](20) NULL)";


                // ModuleTyp is 0 for instTypId 7 or 9 and 1 otherwise. instTypId 7 is filtered
                // out, so ModuleTyp 0 rows come only from type 9. #t2 keeps the rows of both
                // types with a non-empty Pos.
                stmt += @"
------t1
		SELECT distinct
		 [ws].[WsCode] wsCode
		,[ws].[WsDesc] wsDesc,
        i.ideId,
		i.ideCode,         
		i.ideDesc,
        p.cpySplitPathFnc as 'pos'
		, p.partCode
		, p.partSubCode
		, a.pStartTime
		, p.partDesc
		, a.ProductionArticleId
		, it.instTypId
		, i.partId pId
		, a.alarmId
        , e.employeeId
		,(CASE WHEN it.instTypId=7 OR (it.instTypId=9) THEN 0 ELSE 1 END) as ModuleTyp
		, i.ideTypId           
		, v.cpyId
		, v.wsId
        , v.DraftWsId
        , v.wsCode
		, isnull(mtlTypId,0)  mtlTypId
		, isnull(mtlGradeId,0) mtlGradeId
		, isnull(mtlTypCode, concat('W_',mtlTypId)) as mtlTypCode
		, isnull(mtlTypDesc, '') as mtlTypDesc
		, isnull(mtldimx, 0) mtlDimX
		, isnull(mtldimY,0)mtlDimY
		, isnull((Cast(mtlDimx as nvarchar)+' X '+Cast(mtlDimY as nvarchar)),0) as 'mtlDim'
        , count(*) as 'qtyMinInst'
		, COUNT(*) AS 'qtyMax'
		, MAX(it.MinInst) as 'nb_Module'
		, SUM(h.qty) as 'qty'
        , SUM(h.qtyMin) as 'qtyMin'
		, Count(distinct a.productionArticleId) as 'nArticle'

		INTO #t1
          FROM Prod.Alarm a INNER JOIN Eq.Identity i ON a.cpyId=i.cpyId and a.Entid=i.ideId
		  INNER JOIN Eq.vEntityByDraftWs vi on vi.cpyId = i.cpyId and vi.entId = i.ideId
          INNER JOIN [Eq].[Wks] ws on vi.cpyId = ws.cpyId and vi.DraftWsId = ws.DraftWsId
          INNER JOIN Eq.Typ t ON t.typId=ws.typId
          INNER JOIN Eq.Inst it ON it.cpyId=i.cpyId and it.instId=i.instId
          inner join Eq.Typ t2 on t2.cpyId = it.cpyId and t2.typId = it.typId
          INNER JOIN Prod.ProductionArticle p on a.cpyId = p.cpyId and a.ProductionArticleId = p.ProductionArticleId
          INNER JOIN Eq.vMtl_mes h ON a.cpyId=h.cpyId and a.cpyId=i.cpyId and h.ideId=i.ideId
          left join eq.Mtl m on a.cpyId = m.cpyId and m.mtlId = h.mtlId --and
          left join eq.MtlGrade mg on m.cpyId = mg.cpyId and m.mtlId = mg.mtlId and mg.mtlTypId = 2 and mg.MtlGradeId = 1
          INNER JOIN Prod.ProductionArticle paa ON paa.cpyId=a.cpyId AND paa.ProductionArticleId=a.ProductionArticleId
          INNER JOIN Acq.Article aa ON aa.cpyId=paa.cpyId AND aa.DraftArticleId=paa.DraftArticleId
          Left outer JOIN Acq.Part x ON x.cpyID=aa.cpyId AND x.DraftPartId=aa.DraftPartId
          left outer join Prod.Employee s on a.cpyId = s.cpyId and a.employeeId = s.employeeId
          inner join ProdSch.vEmployee e on s.cpyId = e.cpyId and s.extStaffId = e.extStaffId
          left outer join Eq.vMtlTyp mtlT on v.cpyId=mtlT.cpyId and v.mtlTypId=mtlT.mtlTypId
          WHERE
          /* Syst_CreatedDate BETWEEN '2019-11-27' AND '2019-12-02' 
          AND*/ instTypId<>7 
          AND 1=1
          group by v.cpyId
          , v.wsId
          , v.DraftWsId    
          , ws.wsId       
          , wsDesc       
          , ws.indId     
		  /* Nouveau Ajout */
          , v.wsCode
          , ideId
          , ideCode
          , ideDesc
          , mtlTypId
          , mtlGradeId
          , mtlTypCode
          , mtlTypDesc
          , case when hmtlDimx=CAST(0x43E20000 AS datetime) then 0 else hmtlDimx end 
          , case when hmtlDimX = CAST(0x43E20000 AS datetime) then 0 else hmtlDimX end
          , i.instId
          , i.partId
          , x.partCode
          , x.partSubCode
          , x.partDesc
          , p.ProductionArticleId
          , a.pStartTime
          , cpySplitPathFnc
          , a.alarmId
          , e.employeeId, it.instTypId
          , i.ideTypId
          , mtlTypId
          , mtlGradeId
--------t1
--------t2-----
		 select   x.ideId,x.ideCode, x.ideDesc
        ,  x.instId
        , x.[pStartTime]
        , x.pId
        ,x.cpyId
        , x.instTypId
        ,x.ModuleTyp
        ,x.'pos'
        ,x.partCode
        ,x.partSubCode
		,x.partDesc
        ,x.employeeId
        ,x.ProductionArticleId
        ,x.nb_Module
        ,x.alarmId
        ,x.qtyMin
        ,x.qty
        ,x.qtyMax
        ,x.qtyMinInst
        ,x.wsId
        , x.wsCode
		, x.draftWsId
        , x.wsDesc
        , x.indId
        , x.mtlTypId
        , x.mtlGradeId
		, x.mtlTypCode
		, x.mtlTypDesc
		, x.mtlDimx
		, x.mtlDimY
		, x.mtlDim	

		INTO #t2
         FROM #t1 x
         WHERE x.ModuleTyp=0 and (x.Pos <> '')
         UNION all ----------TROUVER LES TOOLS
         Select  a1.ideId, a1.ideCode, a1.ideDesc
         , a1.instId
         , a1.[pStartTime]
         , a1.pId
         ,a1.cpyId
         , a1.instTypId
         ,a1.ModuleTyp
         ,a1.pos 'pos'
         ,a1.partCode
         ,a1.partSubCode
         ,a1.partDesc
         ,a1.employeeId
         ,a1.ProductionArticleId
         ,a1.nb_Module
         ,a1.alarmId
         ,a1.qtyMin
         ,a1.qty
         ,a1.qtyMax
         ,a1.qtyMinInst
         ,a1.wsId
         ,a1.wsCode
         ,a1.draftWsId
         ,a1.wsDesc
         ,a1.indId
         ,a1.mtlTypId
         ,a1.mtlGradeId
         ,a1.mtlTypCode
         ,a1.mtlTypDesc
         ,a1.mtlDimx
         ,a1.mtlDimY
         ,a1.mtlDim
        FROM #t1 a1
        WHERE a1.ModuleTyp=1 and (a1.Pos <> '')
        ORDER BY cpySplitPathfnc,cpyId,Instid,ModuleTyp,wsId--------t2----
------nbOp
		SELECT  w.cpySplitPathFnc 'pos'
		,COUNT(w.cpySplitPathFnc) 'nbOp'
		INTO #nbOp
        FROM Prod.vWorkOrder w
          GROUP BY w.cpySplitPathFnc

------nbOp
Select distinct a.cpyId, a.CpySplitpathFnc, cnt = COUNT(*), w.posCode, w.wsDesc
Into #t4
from prod.ProductionArticle a inner join prod.Position p on a.cpyId = p.cpyId and a.posId = p.posId
inner join dbo.cpyPath c on a.cpyId= c.cpyId and a.ProductionArticleId = c.primKey
inner join prod.vWorkOrder w on a.cpyId = w.cpyId and c.rootId = w.productionArticleId
inner join #t1 v on a.cpyId = v.cpyId and c.rootId = v.ProductionArticleId
where liaRole = ' R '
group by a.cpyId, a.CpySplitpathFnc, w.posCode, w.wsDesc
";
                // #tModuleQty divides each #t2 quantity by the module quantity from eq.vModuleQty
                // and rounds it, so qty 30 with ModuleQty 10 gives NbInst 3. A ModuleQty of 0
                // makes the division fail, and the catch below then returns null. #t5 adds
                // npcCount, the NbPcs total of the article's version 0 NPC rows, or 0 when there
                // are none. #t6 multiplies qtyMin, qty and qtyMax by nb_module. Each IF OBJECT_ID
                // … DROP lets the batch run again in a session that still holds the table.
                stmt +=@"
/**/
--	get moduleqty
      IF OBJECT_ID(N'tempdb..#tModuleQty') IS NOT NULL DROP TABLE #tModuleQty;
      Select t2.cpyId, t2.ideId, t2.instId, t2.[pStartTime], params.moduleQty, ROUND(t2.qty / params.ModuleQty, 0) NbInst
      Into #tModuleQty
      From #t2 t2 
      inner join [eq].[vModuleQty](@cpy) params ON t2.cpyId=params.cpyId
      and t2.ideId=params.ideId
      and t2.instId=params.instId
      and t2.pStartTime=params.pStartTime

/* */
-- /*  SELECT  't2' ""t2"", * From   #t2;-- ORDER  BY  4 ASC; */
        IF OBJECT_ID(N'tempdb..#tModuleQty_round') IS NOT NULL DROP TABLE #tModuleQty_round;
        IF OBJECT_ID(N'tempdb..#t5') IS NOT NULL DROP TABLE #t5;

/*	add nbInst field & qty
	*/
        Select t3.*, t2.moduleQty, isnull(npcCount,0) npcCount, ROUND(t3.qty / t2.ModuleQty, 0) NbInst /*, t2.NbInst*/
        Into #t5
        From #t3 T3     --table d'origine  (inner join #t2  As t2) --retournement 
          --npc
       --npc
       OUTER APPLY
       (
        SELECT cpyId, PlannedProductionArticleId, SUM(NbPcs)NpcCount From Eq.NPC where cpyId = t3.cpyId and PlannedProductionArticleId = t3.ProductionArticleId and Version = 0
        GROUP BY cpyId, plannedProductionArticleId
       )npc
         Left outer join #tModuleQty as t2
         on T3.cpyId = t2. cpyId
		  	and T3.ideId = t2.ideId
			and T3.pStartTime = t2.pStartTime
			and T3.instId = t2.instId
  -- /*    SELECT  't2' ""t2"", * From   #t5;--*/


-- /*    SELECT  'instId', instid, 'cpyId', cpyId,  'w' ""Element""
	--	from #t5
	--where instId = 26130 and cpyId = 4;-- ORDER  BY  4 ASC; */ 
	
   SELECT  w.wsDraftId,
        t5.wsCode,
		t5.wsDesc,
        t5.ideCode,         
		t5.ideDesc,
        t2.cpySplitPathFnc as 'pos'
        , t5.partCode
		, isnull(t5.partSubCode, '') as 'partSubCode'
		, coalesce(t5.pStartTime, t5.pCutStartTime, t5.pBentStartTime,t5. pDrillStartTime)  as 'pStartTime'
		, t5.partDesc
        , t5.ProductionArticleId
        , t5.mtlTypId
		, t5.mtlGradeId
		, t5.mtlTypCode
		, t5.mtlTypDesc
		, t5.mtlDimx
		, t5.mtlDimY
		, t5.mtlDim 
        , t5.qtyMin
        , t5.qty
		, t5.qtyMax
		, t5.qtyMinInst
		, t5.nb_module

        , t5.qtyMax * t5.nb_module as 'qtyMax_NbMod'
		, t5.qtyMin * t5.nb_module as 'qtyMin_NbMod'
		, t5.qty * t5.nb_module as 'qty_NbMod'


		INTO #t6
		from #t2 t2 inner join #t5 t5 on t2.cpyId = t5.cpyId and t2.InstId = t5.instId and t2.ProductionArticleId = t5.ProductionArticleId
       INNER JOIN Eq.vWsDraft w on t2.cpyId=w.cpyId
       and t2.DraftWsId = w.DraftWsId


  --   /*SELECT  't6' ""t6"",  * From   #t6; --*/
         Select  t4.cpyId, t4.CpySplitpathFnc, t4.posCode, t4.wsDesc, t4.cnt
         Into #nbMetreTot
         From #t4 t4 
         INNER JOIN
         (
         Select index_value as primKey
         From [dbo].[cpyPathIndex]  (@cpy, 'T76', @mefId) Pi
         -- begin met filtre
         INNER JOIN prod.MachiningMef mefmch on Pi.Index_value = mefmch.MefId  
         INNER JOIN prod.PartMef mef ON mefmch.MefPartId = mef.MefPartId
         -- end met filtre
         )x ON t4.cpyId=@cpy
         And t4.ProductionArticleId=x.primKey;


/**/
        IF OBJECT_ID(N'tempdb..#t7') IS NOT NULL DROP TABLE #t7;

/*

@activeNbti int,
@activeNc int
*/
        Select t6.wsDraftId, 
        t6.wsCode,
		t6.wsDesc,
        t6.ideCode,         
		t6.ideDesc,
        t6.pos
        , t6.partCode
		, isnull(t6.partSubCode, '') as partSubCode
		, coalesce(t6.pStartTime, t6.pCutStartTime, t6.pBentStartTime,t6. pDrillStartTime)  as pStartTime
		, t6.partDesc
        , t6.ProductionArticleId
        , t6.mtlTypId
		, t6.mtlGradeId
		, t6.mtlTypCode
		, t6.mtlTypDesc
		, t6.mtlDimx
		, t6.mtlDimY
		, t6.mtlDim 
        , t6.qtyMin
        , t6.qty
		, t6.qtyMax
		, t6.qtyMinInst
		, t6.nb_module
        --, t6.Module_qty
		, t6.qtyMax_NbMod
		, t6.qtyMin_NbMod
		, t6.qty_NbMod
        /* ajoute instmodule */

        , t6.qtyMax_NbMod * t6.Module_qty as 'qtyMax_InstMod'
		, t6.qtyMin_NbMod * t6.Module_qty as 'qtyMin_InstMod'
		, t6.qty_NbMod * t6.Module_qty as 'qty_InstMod'
        /****************/

        , Isnull(prevop.tpPrev1,1) as 'qtyPrevOp'
        , Isnull(tm.cnt,1) as 'qtyMeft'
        , Isnull(prevop.tpPrev1*tm.cnt,1) as 'metFact'
        , Isnull(t4.cnt,1) as 'qty_op'
        , Isnull(nbop.nbOp,1) as 'nb_Op'
        , CAST(t6.qtyMin_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2))etiq_Min
        , CAST(t6.qty_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2))etiq_Reel
        , CAST(t6.qtyMax_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2))etiq_Max        
		/*, isnull(t6.qty_npc,0) as qty_npc*/
        /* ajoute instmodule */
        , CAST(t6.qtyMin_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2)) *  t6.Module_qty as  etiq_MinInst
        , CAST(t6.qty_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2)) *  t6.Module_qty as  etiq_ReelInst
        , CAST(t6.qtyMax_NbMod * (Isnull(prevop.tpPrev1*tm.cnt,1) + (t4.cnt * (Isnull(nbop.nbOp,1)))) AS decimal(10,2)) *  t6.Module_qty as  etiq_MaxInst
      /****************/
    
   INTO #t7                                                                       
        from #t6 t6
        left join #t4 t4
        On t4.CpySplitpathFnc = t6.pos
        left join #nbHeures prevop
        On t6.pos = prevop.pos
        left join #nbMetreTot tm
        On t6.pos = tm.CpySplitpathFnc
        left join #nbOp nbop
        On t6.pos = nbop.pos

--/*   SELECT  't7' ""t7"",  * From   #t7;*/
---simplification requete modifiedby Alex & Sam
       Select t7.ideId
		, t7.ideCode
		, t7.ideDesc
		, t7.wsDraftId
        , t7.wsCode
		, t7.wsDesc
		, t7.pos
		,t7.partCode
		, t7.partSubCode
		, t7.pStartTime
		, t7.partDesc
		, t7.ProductionArticleId
		, t7.mtlTypId
		, t7.mtlGradeId
		, t7.mtlTypCode
		, t7.mtlTypDesc
		, t7.mtlDimx
		, t7.mtlDimY
		, t7.mtlDim 
		, t7.qtyMin
		,t7.qty
		,t7.qtyMax
		, t7.qtyMinInst
		, t7.nb_module
        ,t7.qtyMin*t7.nb_module as 'qtyMin_NbMod'
        ,t7.qty*t7.nb_module as 'qty_NbMod'
		,t7.qtyMax*t7.nb_module as 'qtyMax_NbMod'
        ,t7.qtyMin_NbMod * t7.nb_module 'qtyMin_InstMod'
        ,t7.qty_NbMod * t7.nb_module 'qty_instMod'
        ,t7.qtyMax_NbMod * t7.nb_module 'qtyMax_InstMod'
		,t7.qtyPrevOp
		,t7.qtyMeft
		,t7.metFact
        ,t7.qty_op
        ,t7.nb_Op
        ,t7.etiq_Min
        ,t7.etiq_Reel
        ,t7.etiq_Max
        ,t7.etiq_MinInst            
		,t7.etiq_ReelInst
		,t7.etiq_MaxInst
        --, isnull(t7.qty_npc,0) as qty_npc

          from #t7 t7
          /*
          UNION  
          Select x.ideId, x.ideCode, x.ideDesc
          , x.wsId
          , x.wsCode
          , x.wsDesc
          , x.pos
          , x.partCode
          , x.partSubCode
          , x.pStartTime
          , x.partDesc
          , x.ProductionArticleId
          , x.mtlTypId
          , x.mtlGradeId
          , x.mtlTypCode
          , x.mtlTypDesc
          , x.mtlDimx
          , x.mtlDimY
          , x.mtlDim 
          , x.qtyMin
          , x.qty
          , x.qtyMax 
          , x.qtyMinInst
          , x.nb_module
          , x.qtyMin*x.nb_module as 'qtyMin_NbMod'
          , x.qty*x.nb_module as 'qty_NbMod'
          , x.qtyMax*x.nb_module as 'qtyMax_NbMod'
          , x.qtyMin_NbMod * x.nb_module 'qtyMin_InstMod'
          , x.qty_NbMod * x.nb_module 'qty_instMod'
          , x.qtyMax_NbMod * x.nb_module 'qtyMax_InstMod'
          , x.qtyPrevOp
		, x.qtyMeft
		, x.metFact
        , x.qty_op
        , x.nb_Op
        ,x.etiq_Min
        ,x.etiq_Reel
        ,x.etiq_Max
        ,x.etiq_MinInst            
		,x.etiq_ReelInst
		,x.etiq_MaxInst

          From #t7 x
          where wsCode='CS_FIK'*/


		union ALL
		
     select ideId,
        ideCode,
        ideDesc,
        wsDraftId,
        wsCode,
        wsDesc,
        pos1 'pos1',
        partCode,
        partSubCode,
        pCutstartTime 'pCutstartTime',
        partDesc,
        ProductionArticleId,
        mtlTypId,
        mtlGradeId,
        mtlTypCode,
        mtlTypDesc,
        mtlDimx,
        mtlDimY,
        mtlDim,
        qtyMin,
        qty,
        qtyMax,
        qtyMinInst,
        nb_module,
        qtyMin*nb_module as 'qtyMin_NbMod',
        qty*nb_module as 'qtyMax_NbMod',
        qtyMax*nb_module as 'qty_NbMod' ,
        qtyMin_NbMod * nb_module 'qtyMin_InstMod',
        qty_NbMod * nb_module 'qty_instMod' ,
        qtyMax_NbMod * nb_module 'qtyMax_InstMod',     
        qtyPrevOp,
	qtyMeft,
	metFact,
        qty_op,
        nb_Op,
        etiq_Min,
        etiq_Reel,
        etiq_Max,
        etiq_MinInst,            
	etiq_ReelInst,
	etiq_MaxInst
     from #t7
     where (wsCode='CS_CNC' or wsCode='CS_LASER') and pCutstartTime is not null
	
		UNION ALL

     select ideId,
        ideCode,
        ideDesc,
        wsDraftId,
        wsCode,
        wsDesc,
        pos2 'pos2',
        partCode,
        partSubCode,
        pDrillstartTime 'pDrillstartTime',
        partDesc,
        ProductionArticleId,
        mtlTypId,
        mtlGradeId,
        mtlTypCode,
        mtlTypDesc,
        mtlDimx,
        mtlDimY,
        mtlDim,
        qtyMin,
        qty,
        qtyMax,
        qtyMinInst,
        nb_module,
        qtyMin*nb_module as 'qtyMin_NbMod',
        qty*nb_module as 'qty_NbMod',
        qtyMax*nb_module as 'qtyMax_NbMod' ,
        qtyMin_NbMod * nb_module 'qtyMin_InstMod',
        qty_NbMod * nb_module 'qty_instMod' ,
        qtyMax_NbMod * nb_module 'qtyMax_InstMod',
        qtyPrevOp,
	qtyMeft,
	metFact,
        qty_op,
        nb_Op,
        etiq_Min,
        etiq_Reel,
        etiq_Max,
        etiq_MinInst,            
	etiq_ReelInst,
	etiq_MaxInst

     from #t7
     where (wsCode='CS_PERCAGE') and pDrillstartTime is not null

	
	UNION ALL

     select ideId,
        ideCode,
        ideDesc,
        wsDraftId,
        wsCode,
        wsDesc,
        pos3 'pos3',
        partCode,
        partSubCode,
        pBentStartTime 'pBentStartTime',
        partDesc,
        ProductionArticleId,
        mtlTypId,
        mtlGradeId,
        mtlTypCode,
        mtlTypDesc,
        mtlDimx,
        mtlDimY,
        mtlDim,
        qtyMin,
        qty,
        qtyMax,
        qtyMinInst,
        nb_module,
        qtyMin*nb_module as 'qtyMin_NbMod',
        qty*nb_module as 'qty_NbMod',
        qtyMax*nb_module as 'qtyMax_NbMod' ,
        qtyMin_NbMod * nb_module 'qtyMin_InstMod',
        qty_NbMod * nb_module 'qty_instMod' ,
        qtyMax_NbMod * nb_module 'qtyMax_InstMod' ,  
        qtyPrevOp,
	qtyMeft,
	metFact,
        qty_op,
        nb_Op,
        etiq_Min,
        etiq_Reel,
        etiq_Max,
        etiq_MinInst,            
	etiq_ReelInst,
	etiq_MaxInst

     from #t7
     where (wsCode='CS_PLIANT') and pBentstartTime is not null
	 
 	";




        stmt += @"
SET QUOTED_IDENTIFIER OFF
";
            // Only SQL comments are appended here, so the batch's statements don't change.
            stmt += @"
--=============================================
--Modifie par Sept 12, 2019
-- Table 1 
-- Modification Alex pour prendre le module_qty pour chacun des array.
-- Modification SAM pour calculer le nombre d'etiq max et min - 20 janvier 2018
--=============================================

";

            // The final select returns every #t7 row. It then adds again the CS_CNC and CS_LASER
            // rows with a cut start time, the CS_PERCAGE rows with a drill start time and the
            // CS_PLIANT rows with a bend start time, so those rows can appear twice. The etiq
            // values are qty_NbMod × (metFact + t4.cnt × nb_Op), with missing factors taken as 1:
            // 4 × (2 × 3 + 5 × 2) = 64. When no #t4 row matches, t4.cnt stays NULL in that
            // formula, so the etiq values are NULL while qty_op shows 1.
            cmd = ConnexionManager.Default.GetCommand(stmt);
            aav = ConnexionManager.Default.GetSPTableEtDataAdapter(cmd, ref dt);
            var ws = new Ws_Table(dt);
            return ws;
        }
        catch (Exception ex)
        {
            // The method name is logged as the source. The null return lets a caller tell a failed
            // query from an empty table.
            Log.WriteLog(ex, "GetWsAlarmQueryable", "", false);
            return null;
        }
    }
}
}
