/*
 * Loads casting rows from the PLM database into Casting_Table wrappers, either by composing a SQL
 * batch or by naming a stored procedure. Each loader binds its parameters through the connection
 * helpers, fills an SP_DataTable together with a data adapter, and wraps the result. Every loader
 * stores its adapter in one shared static field, so that field always holds the adapter from the
 * most recent load. GetConsumableByCpyId, GetByCpyIdWithPce and GetConsumableByItemId turn any
 * exception into a null result; the other loaders let exceptions reach the caller.
 */
using NormeLin.Plm.Enums;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Collections.Generic;
using NormeLin.Plm;
using System;
using Jalvavel.Solrozo.Base;

namespace NormeLin.Plm.Analysis.Casting
{
    /// <summary>
    /// Stateless apart from the shared adapter field; every member is static, so all callers share
    /// that field.
    /// </summary>
    public static class Casting_Factory
    {
        // Another version's name of the casting's document-link column, which 053's analysis stock-tracking screen looks for in its grid; no query here gives it.
        public static string MEC_DOC_FKFieldName => throw new System.NotSupportedException("Casting_Factory.MEC_DOC_FKFieldName: no query here gives this column");
        /// <summary>
        /// Overwritten by every loader. After GetByCpyId and then GetEmptyTable run, it refers to
        /// the adapter created for the empty table.
        /// </summary>
        static DbDataAdapter CastingAdapter;
        public static Casting_Table GetEmptyTable()
        {
            // Passes the adapter field by reference, so the helper can replace it with the adapter
            // built for the SpCasting.Casting schema.
            return new Casting_Table(((ConnectionFlavorBase)ConnexionManager.PlmMain).GetEmptyDataTable(@"SpCasting.Casting", ref CastingAdapter));
        }

        public static Casting_Table GetByCpyId(int cpyId)
        {
            string q;
            DbCommand cmd;
            SP_DataTable r = null;

            // With ANSI_WARNINGS OFF, SQL Server truncates over-long strings on insert instead of
            // raising an error. A procedure value longer than a table-variable column is therefore
            // cut to fit.
            q = @"SET ANSI_WARNINGS OFF" + System.Environment.NewLine;
            // INSERT ... EXEC needs the procedure's result columns to match this table variable in
            // count and order. The table variable also fixes each column's type, for example
            // Casting as nvarchar(16).
            q += @"declare @dorrevik table (Cpy_Id int, Prj_Id int, Jb_Id int, Casting_Id int, Casting nvarchar(16), CastingL float, CastingW2 float, CastingWtX nvarchar(128), CastingWt1 float, CastingWt2 float, CastingWt3 float, CastingPceWt float, SteelGrade_Id int, SteelGradeShort nvarchar(32), Tooling_Id int, ToolingShort nvarchar(128), Shape_Id int, ShapeShort nvarchar(16), Designation nvarchar(128), CastingDesc nvarchar(128), CastingCustCode nvarchar(128), CastingInfo nvarchar(128));
                insert into @dorrevik exec SpCasting.CastingGetByCpyId @Cpy_id = @Cpy_Id;
                select * from @dorrevik;";
            cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(q);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cmd, @"@Cpy_Id", cpyId);
            // The helper fills r through the ref argument and returns the adapter that was used,
            // which replaces the shared field.
            CastingAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref r);
            // The key is the pair (Casting_Id, Casting). Setting it throws if two loaded rows
            // share a pair, and this method has no catch, so that exception reaches the caller.
            r.PrimaryKey = new DataColumn[] { r.Columns["Casting_Id"], r.Columns["Casting"] };
            // Clears the read-only flag on the two key columns and the description so callers can
            // assign these values in rows.
            r.Columns["Casting_Id"].ReadOnly = false;
            r.Columns["Casting"].ReadOnly = false;
            r.Columns["CastingDesc"].ReadOnly = false;
            return new Casting_Table(r);

        }
        public static Casting_Table GetConsumableByCpyId(int cpyId)
        {
            string q;
            DbCommand cmd;
            Casting_Table CastTab;
            SP_DataTable r = null;

            // Any failure in the block below, including a result without a Casting_Id or Casting
            // column, yields a null table instead of an exception.
            try
            {
                q = "set ANSI_WARNINGS OFF" + System.Environment.NewLine;
                // Runs the procedure directly, without a table variable, so the columns are
                // whatever the procedure returns. The SQL name @cpyId must match the parameter
                // name bound on the next line.
                q += @"EXEC [SpCasting].CastingConsumablesGetByCpyId @Cpy_id = @cpyId;";
                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(q);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cmd, @"@cpyId", cpyId);
                CastingAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref r);
                r.PrimaryKey = new DataColumn[] { r.Columns["Casting_Id"], r.Columns["Casting"] };
                CastTab = new Casting_Table(r);
            }
            catch
            {
                CastTab = null;
            }
            return CastTab;
        }
        public static Casting_Table GetByCpyIdWithPce(int cpyId)
        {

            string q = "";
            DbCommand cmd;
            Casting_Table CastTab;
            SP_DataTable r = null;
            try
            {


                // This table variable declares Casting as nvarchar(8). With ANSI_WARNINGS OFF, a
                // name such as "ABCDEFGHIJ" is stored as "ABCDEFGH" before the key is built.
                q = @"SET ANSI_WARNINGS OFF
                declare @dorrevik table (Cpy_Id int, Prj_Id int, Jb_Id int, Casting_Id int, Casting nvarchar(8), CastingDesc nvarchar(512), CastingInfo nvarchar(512), CastingQty int, CastingSupplierBlockId nvarchar(128), CastingHeatDouble nvarchar(128), CastingGrainStructure nvarchar(128), CastingComplianceStandard nvarchar(128), SteelGrade nvarchar(16), SteelGrade_Id int, CastingWtX nvarchar(128), CastingWt1 float, CastingWt2 float, CastingWt3 float, CastingPceWt float, from_length float, to_length float, CastingDia float, CastingSectionRadius float, CastingSectionInside float, DocRef nvarchar(128), CastingPo nvarchar(128), CastingRev nvarchar(128), CastingDate datetime, CastingLoc nvarchar(128), CastingFinale char(1), CastingCatRes_ID int);                
                insert into @dorrevik exec SpCasting.CastingConsumablesGetByCpyIdWithPce @Cpy_id = @Cpy_id;
                select * from @dorrevik;";

                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(q);
                ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cmd, @"@Cpy_id", DbType.Int32, cpyId);
                CastingAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref r);
                r.PrimaryKey = new DataColumn[] { r.Columns["Casting_Id"], r.Columns["Casting"] };
                CastTab = new Casting_Table(r);

            }
            catch
            {
                CastTab = null;
            }
            return CastTab;
        }

        public static Casting_Table GetByAnalysisItemId(ProjectAnalysisFilter itemFilter, int[] itemIds, string TradIndefini)
        {

            var itemFilterMap = new Dictionary<ProjectAnalysisFilter, string>();
            itemFilterMap.Add(ProjectAnalysisFilter.Contract, "spJob.JobContract");
            itemFilterMap.Add(ProjectAnalysisFilter.Project, "spProject.Project");
            itemFilterMap.Add(ProjectAnalysisFilter.Drawing, "spTasks.Task");
            itemFilterMap.Add(ProjectAnalysisFilter.Assembly, "spThree.ThreePart");
            itemFilterMap.Add(ProjectAnalysisFilter.Part, "spThree.ThreePartPart");
            itemFilterMap.Add(ProjectAnalysisFilter.Fabjob, "spJob.FabJob");
            itemFilterMap.Add(ProjectAnalysisFilter.Phase, "spJob.JobPhase");
            itemFilterMap.Add(ProjectAnalysisFilter.Job, "spJob.Jobb");

            // A filter value without a map entry is rejected before any SQL text is built.
            if (!itemFilterMap.ContainsKey(itemFilter)) { throw new ArgumentNullException("itemFilter"); }

            SP_DataTable CastTab = null;

            var q = "set ANSI_WARNINGS OFF" + System.Environment.NewLine;
            // @CpyId is only set for Contract, Project, Phase, Job and Fabjob; for Drawing,
            // Assembly and Part it stays NULL when passed to fnGetItemListForAnalysis.
            q += "declare @CpyId int;";
            // #joblist collects (item id, job id) pairs. The final WHERE clause keeps only rows
            // whose job appears in it.
            q += "create table #joblist (Itm_Id int, JobId int);";
            if (itemFilter == ProjectAnalysisFilter.Contract)
            {
                q += "set @CpyId = (select Cpy_id from spJob.JobContract where Ctr_id = @itmId);";
            }

            // Contract, Project, Part, Phase and Job take their jobs from sp3Base.Job, matched by
            // project. The remaining filters reach jobs through ArticlePlate.
            if ((itemFilter == ProjectAnalysisFilter.Contract) || itemFilter == ProjectAnalysisFilter.Project || itemFilter == ProjectAnalysisFilter.Part || itemFilter == ProjectAnalysisFilter.Phase || itemFilter == ProjectAnalysisFilter.Job)
            {
                if (itemFilter == ProjectAnalysisFilter.Project)
                {
                    // Resolves the company in two steps: project to contract, then contract to
                    // Cpy_id.
                    q += "set @CpyId = (select Cpy_id from spJob.JobContract where Ctr_id = (select Ctr_id from spProject.Project where Prj_Id = @itmId));";
                }
                else if (itemFilter == ProjectAnalysisFilter.Phase)
                {
                    q += "set @CpyId = (select Cpy_id from spJob.JobContract where Ctr_id = (select Ctr_ID from spJob.JobPhase where Phs_ID = @itmId));";
                }
                else if (itemFilter == ProjectAnalysisFilter.Job)
                {
                    // Resolves the company through three links: Jobb to its JobPhase, JobPhase to
                    // its contract, then the contract's Cpy_id.
                    q += "set @CpyId = (select Cpy_id from spJob.JobContract where Ctr_id = (select JobPhase.Ctr_ID from spJob.Jobb join spJob.JobPhase on Jobb.Phs_ID = JobPhase.Phs_ID where Jobb.Jb_ID = @itmId));";
                }
                q += "insert into #joblist select " + System.Environment.NewLine;
                q += "@itmId,";
                q += "Jb_Id from sp3Base.Job " + System.Environment.NewLine;
                q += "where ";
                // Keeps jobs whose project has Ctr_id equal to @itmId.
                if ((itemFilter == ProjectAnalysisFilter.Contract) || itemFilter == ProjectAnalysisFilter.Part)
                {
                    q += "Prj_Id in (select Prj_Id from spProject.Project where Ctr_id = @itmId); ";
                }
                else if (itemFilter == ProjectAnalysisFilter.Phase || itemFilter == ProjectAnalysisFilter.Job)
                {
                    // The subquery is built from the map value. For Phase it reads "select
                    // spJob.JobPhase_ID from spJob.JobPhase".
                    q += "Prj_Id in (select " + itemFilterMap[itemFilter] + "_ID from " + System.Environment.NewLine;
                    q += itemFilterMap[itemFilter] + ");";
                }
                else if (itemFilter == ProjectAnalysisFilter.Project)
                {
                    q += "Prj_Id = @itmId; ";
                }
            }
            else
            {
                // Drawing and Assembly find jobs through ArticlePlate joined to ThreePart, Task
                // and Job, filtered on the mapped item column.
                if (itemFilter == ProjectAnalysisFilter.Drawing || itemFilter == ProjectAnalysisFilter.Assembly)
                {
                    q += "insert into #joblist select " + System.Environment.NewLine;
                    q += "@itmId,";
                    q += "Jb_Id from spMfg.ArticlePlate " + System.Environment.NewLine;
                    q += "inner join spThree.ThreePart " + System.Environment.NewLine;
                    q += "ON ArticlePlate.ArtPce_id = ThreePart.ArtPce_ID " + System.Environment.NewLine;
                    q += "inner join spTasks.Task " + System.Environment.NewLine;
                    q += "ON ThreePart.Task_ID = Task.Task_ID " + System.Environment.NewLine;
                    q += "inner join sp3Base.Job " + System.Environment.NewLine;
                    q += "ON ArticlePlate.Job_ID = Job.Jb_Id " + System.Environment.NewLine;
                    q += "where ";
                    q += itemFilterMap[itemFilter] + "_ID = @itmId ";
                }
                else if (itemFilter == ProjectAnalysisFilter.Fabjob)
                {
                    // When several FabjobEnterprise rows match, "top 1" keeps a single company id
                    // for @CpyId.
                    q += "set @CpyId = (select top 1 Cpy_id from spJob.FabjobEnterprise where FbjCpy_id in (select Cpy_id from spJob.CoClient union  select Cpy_id from spJob.JobClient where fabJob_id = @itmId));";
                    q += "insert into #joblist select " + System.Environment.NewLine;
                    q += "@itmId,";
                    q += "Jb_Id from spMfg.ArticlePlate " + System.Environment.NewLine;
                    q += "inner join sp3Base.Job " + System.Environment.NewLine;
                    q += "ON ArticlePlate.Job_ID = Job.Jb_Id " + System.Environment.NewLine;
                    q += "where \"";
                    q += itemFilterMap[itemFilter] + "_ID";
                    q += "\" = @itmId ";
                }
            }


            // The output columns come from the IL item list, the ll list and spCasting.Casting.
            // CastingUnit and WeightUnit_Id are aliases for UnitLib and WeightUnit.
            q += "select " + System.Environment.NewLine;
            q += "IL.QteNow," + System.Environment.NewLine;
            q += "IL.Critical as 'IsCritical'," + System.Environment.NewLine;
            q += "IL.isenstock," + System.Environment.NewLine;
            q += "coalesce(ll.Job_ID, 0) as 'Job_ID'," + System.Environment.NewLine;
            q += "[Dorrevik_ID], " + System.Environment.NewLine;
            q += "Casting," + System.Environment.NewLine;
            q += "CastingDesc," + System.Environment.NewLine;
            q += "CastingInfo," + System.Environment.NewLine;
            q += "QteNow," + System.Environment.NewLine;
            q += "UnitLib as CastingUnit," + System.Environment.NewLine;

            q += "CastingWeight," + System.Environment.NewLine;
            q += "WeightUnit as WeightUnit_Id," + System.Environment.NewLine;
            q += "CastingLoc" + System.Environment.NewLine;
            q += "from" + System.Environment.NewLine;

            // The enum member's name is embedded as a literal, so ProjectAnalysisFilter.Contract
            // passes 'Contract'. Renaming an enum member changes the text the function receives.
            q += "(select Job_Id, IsCritical, Dorrevik_Id, isenstock FROM dbo.fnGetItemListForAnalysis('" + itemFilter.ToString() + "', @itmId, @CpyId, 1)) ll" + System.Environment.NewLine;
            q += " left join (" + System.Environment.NewLine;
            q += "select Job_ID, Casting_Id, Casting, CastingDesc, CastingSteelRef, CastingAlloy_Id, CastingInfo, CastingQty, QteNow," + System.Environment.NewLine;
            q += "CastingMarque_Id, CastingTexture_Id, CastingFond_Id, CastingLoc, CastingState," + System.Environment.NewLine;
            q += "CastingThickness, CastingWidth, CastingLength, CastingOuterDiameter, CastingUnit, Wt1 as CastingWeight, Wt2 as 'WeightUnit', CpyId " + System.Environment.NewLine;
            q += "from " + System.Environment.NewLine;
            // A second call of the same function, aliased IL, supplies quantities and weights. It
            // is joined on the item id, so every ll row keeps its place even without a match.
            q += "fnGetItemListForAnalysis('" + itemFilter.ToString() + "', @itmId, @CpyId, 1))IL" +
                    " on" +
                    " LL.Dorrevik_Id = IL.Casting_Id" + System.Environment.NewLine;

            // The next condition requires Casting.Casting_Id to be non-null, so ll rows without a
            // matching casting are dropped despite the left join.
            q += " left join spCasting.Casting on Ll.Dorrevik_Id = Casting.Casting_Id" + System.Environment.NewLine;


            q += "where (ll.Job_ID in (Select Jb_Id from #joblist))";
            q += "and Casting.Casting_Id is not null";
            // TradIndefini is compared with CastingState_Id. A null argument is bound as an empty
            // string at the parameter step below.
            q += " and Casting.CastingState_Id = @TradIndefini" + System.Environment.NewLine;

            // Only rows with a positive current quantity (IL.QteNow > 0) and inventory flags set
            // survive.
            q += "and (isenstock >= 0) and (July >= 0) and (CastingAccountant = 1) and (InclInInv = 1) and (IL.QteNow > 0)";
            // For contracts, results are further limited to jobs that have a non-zero FabJob id
            // under that contract.
            if (itemFilter == ProjectAnalysisFilter.Contract)
            {
                q += " and (ll.Job_ID in (Select fabjob.FabJb_ID from spJob.JobContract join spJob.JobPhase on jobContract.Ctr_ID = JobPhase.Ctr_ID join spJob.Jobb on JobPhase.Phs_ID = Jobb.Phs_ID join spJob.FabJob on Jobb.Jb_ID = FabJob.Jb_ID and FabJob.FabJb_ID <> 0 where spJob.JobContract.Ctr_ID = @itmId ))";
            }
            // Grouping collapses rows that the joins repeat, leaving one row per distinct
            // combination of the listed columns.
            q += " group by Casting.Casting_Id, Casting, CastingDesc, CastingInfo, casting.Qty, QteNow, Unit, UnitLib, CastingWtX, CastingWt1, CastingWt2, CastingWt3, CastingPceWt, CastingLength, CastingWidth, CastingHeight, CastingDia, CastingLoc, Critical, Job_Id, isenstock, Dorrevik_Id, \"QteTheor\"" + System.Environment.NewLine;
            // The full id array is bound as @itemIds, while @itmId, which the batch text uses,
            // takes only the first id.
            var cnxStock = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(q);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cnxStock, "@itemIds", itemIds);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cnxStock, "@itmId", itemIds[0]);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddParameter(cnxStock, "@TradIndefini", DbType.String, TradIndefini ?? string.Empty);
            CastingAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cnxStock, ref CastTab);
            // No catch surrounds this method, so a repeated (Casting_Id, Casting) pair makes
            // setting the key throw to the caller.
            CastTab.PrimaryKey = new DataColumn[] { CastTab.Columns["Casting_Id"], CastTab.Columns["Casting"] };
            CastTab.Columns["Casting"].ReadOnly = false;
            CastTab.Columns["CastingDesc"].ReadOnly = false;
            CastTab.Columns["Casting_Id"].ReadOnly = false;

            return new Casting_Table(CastTab);

        }

        /// <summary>
        /// Here the map serves only to reject unsupported filters, because its table names never
        /// enter the SQL. Phase and Job have no entry and are rejected. The filter itself is not
        /// passed to the database, only the id list.
        /// </summary>
        public static Casting_Table GetConsumableByItemId(ProjectAnalysisFilter itemFilter, int[] itemIds)
        {
            DbCommand cmd;
            Casting_Table CastTab;
            var itemFilterMap = new Dictionary<ProjectAnalysisFilter, string>();
            itemFilterMap.Add(ProjectAnalysisFilter.Contract, "sp3Base.ctr");
            itemFilterMap.Add(ProjectAnalysisFilter.Project, "Sp3Base.Prj");
            itemFilterMap.Add(ProjectAnalysisFilter.Part, "spThree.ThreePart");
            itemFilterMap.Add(ProjectAnalysisFilter.Drawing, "spTasks.Task");
            itemFilterMap.Add(ProjectAnalysisFilter.Fabjob, "spJob.JobBase");
            itemFilterMap.Add(ProjectAnalysisFilter.Assembly, "spThree.Ensemble");

            if (!itemFilterMap.ContainsKey(itemFilter)) { throw new ArgumentNullException("itemFilter"); }
            SP_DataTable r = null;

            try
            {
                var q = "";

                // Contract uses one procedure, and every other accepted filter shares the second
                // one.
                if (itemFilter == ProjectAnalysisFilter.Contract)
                {
                    q = @"[SpCasting].[CastingConsumablesGetCtrByItemId]";
                }
                else
                {
                    q = @"[SpCasting].[CastingConsumablesGetNotCtrByItemId]";
                }

                cmd = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetCommand(q);
                ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddIntListParameter(cmd, "@itemIds", itemIds);
                // Any failure while filling or keying the table makes the method return null.
                CastingAdapter = ((ConnectionFlavorBase)ConnexionManager.PlmMain).GetSPTableEtDataAdapter(cmd, ref r);
                r.PrimaryKey = new DataColumn[] { r.Columns["Casting_Id"], r.Columns["Casting"] };
                CastTab = new Casting_Table(r);
            }
            catch
            {
                CastTab = null;
            }
            return CastTab;

        }
        /// <summary>
        /// Loads castings for one company whose names appear in castingNames, using the given
        /// connection or the default one. Unlike the other loaders, no primary key is set on the
        /// result, and exceptions are not caught.
        /// </summary>
        public static Casting_Table GetByCastListForStock(int cpyId, List<string> castingNames, ConnectionFlavorBase cnxObject = null)
        {
            string q;
            DbCommand cmd;
            // A null connection argument falls back to ConnexionManager.Default, which then
            // creates and runs the command.
            if ((cnxObject == null))
            {
                cnxObject = ConnexionManager.Default;
            }

            SP_DataTable CastTab = null;
            q = @"[SpCasting].[ConGetByStockList]";
            cmd = cnxObject.GetCommand(q);
            ((ConnectionFlavorBase)ConnexionManager.PlmMain).AddIntParameter(cmd, "@cpyId", cpyId);
            ((ConnectionMsSqlBase)ConnexionManager.PlmMain).AddStringListParameter(cmd, "@castingNameList", castingNames);
            // The adapter built on the chosen connection replaces the shared field, as in the
            // other loaders.
            CastingAdapter = cnxObject.GetSPTableEtDataAdapter(cmd, ref CastTab, false);
            return new Casting_Table(CastTab);
        }
    }
}
