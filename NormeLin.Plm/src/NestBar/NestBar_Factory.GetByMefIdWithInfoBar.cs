/*
 * Builds and runs SQL queries that load nested-bar rows for one or more production commands (Mef),
 * joined with command, component, customer and control data, and returns them as NestBar_Table
 * objects. Each method builds its SQL text step by step, gets a command from
 * ConnexionManager.PlmMain, binds any parameters, and fills an SP_DataTable through
 * GetSPTableEtDataAdapter. Every fill stores its adapter in the shared dataAdapter field, so a
 * later call replaces the adapter left by an earlier one. GetByMefIdWithInfoBar and
 * GetUncheckedBarsByMefId compute real piece counts by summing Prod rows for each bar. The
 * list-based methods put the ids directly into an IN clause instead of binding them as parameters.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Schedule;
using ValvoNia.Base;
using System.Windows.Forms;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Base;
using ZalneBex.Enums;

namespace NormeLin.Plm.NestBar
{
    public static partial class NestBar_Factory
    {
        //================================================================
        public static NestBar_Table GetByMefIdWithInfoBar(int mefId, int cpyId = -1, HashSet<Tuple<int, int>> processingIds = null)
        //================================================================


        {
            // Offset added to the Confirmed state in the no-Mef filter: 0 by default and 1 when
            // the ProductionScheduling module is present. This moves the nested-state cutoff up by
            // one step. It is only bound as a parameter when mefId <= 0.
            int modeOffre = 0;

            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
                modeOffre = 1;

            SP_DataTable dataTable = null;
            try
            {
                string _Sql = string.Empty;

                _Sql += "select" + Environment.NewLine;
                _Sql += "	Nb_Id as Id, Nb_Mef, Nb_MefOf_Id, Nb_Date, Nb_State, Nb_StockColor, Nb_StockWidth, Nb_StockLength," + Environment.NewLine;
                // Doubles the stock option id and adds the sp_Bit result of flag 16 of Nb_Option,
                // so both values travel in one column. For example, id 3 gives 6 plus that bit.
                _Sql += "   (Nb_StockOpt_Id*2) + sp_Bit(Nb_Option & 16) as Nb_StockOpt_Id, Nb_MachineOpt_Id," + Environment.NewLine;
                // sp_when receives three arguments: the flag-32 test on Nb_Option, the component's
                // Ct_Order plus 500, and the stored Nb_Order. Its result is exposed as Nb_Order.
                _Sql += "   sp_when" + Environment.NewLine;
                _Sql += "	(" + Environment.NewLine;
                _Sql += "		Nb_Option & 32" + Environment.NewLine;
                _Sql += "			,(" + Environment.NewLine;
                _Sql += "				Select Ct_Order From Component Where Ct_Id = Nb_Ct" + Environment.NewLine;
                _Sql += "			) + 500" + Environment.NewLine;
                _Sql += "			," + Environment.NewLine;
                _Sql += "			Nb_Order" + Environment.NewLine;
                _Sql += "	) as Nb_Order," + Environment.NewLine;
                _Sql += "   Nb_Cpt, Nb_UsableCpt," + Environment.NewLine;
                _Sql += "	Nb_Plmp, " + Environment.NewLine;
                _Sql += "   --Prod_Nb_RealCpt, Prod_Nb_RealUsableCpt, " + Environment.NewLine;

                // These two columns reference the alias a. That alias only exists when the outer
                // apply below is added, so both blocks must use the same mefId > 0 condition. For
                // a bar that is not yet processed, the real count is the summed Prod value, or 0
                // when the bar has no Prod rows. For a processed bar, it is the planned Nb_Cpt.
                if (mefId > 0)
                _Sql += $"  Cast (Iif((Nb_State & {(int)NestedComponentState.Processed}) = 0, IsNull(a.realCpt, 0), Nb_Cpt) as int) as Nb_RealCpt," + Environment.NewLine;
                if (mefId > 0)
                _Sql += $"  Cast (Iif((Nb_State & {(int)NestedComponentState.Processed}) = 0, IsNull(a.realUsableCpt, 0), Nb_UsableCpt) as int) as Nb_RealUsableCpt," + Environment.NewLine;

                _Sql += "	Nb_SL, Nb_Nr, Nb_Ct, Nb_Plm, Nb_State, Nb_PlanState, Nb_Barcode, Nb_Voucher, Nb_PackId, Nb_Option, Nb_End," + Environment.NewLine;
                _Sql += "   Nb_Increment, Nb_Id, MefOf_Id, Mef_Nr, MefOf_Nr, MefOf_Priority, MefOf_Child, Sl_Nr, " + Environment.NewLine;

                // Each command stage (Nested, Completed, Delivered) has its own state, Cpl, Cpt
                // and CalcCpt columns. The column names are built from the enum's integer values.
                _Sql += $"  MefOf_State_{(int)CommandState.Nested}, MefOf_Cpl_{(int)CommandState.Nested}, MefOf_Cpt_{(int)CommandState.Nested}, MefOf_CalcCpt_{(int)CommandState.Nested}," + Environment.NewLine;
                _Sql += $"  MefOf_State_{(int)CommandState.Completed}, MefOf_Cpl_{(int)CommandState.Completed}, MefOf_Cpt_{(int)CommandState.Completed}, MefOf_CalcCpt_{(int)CommandState.Completed}," + Environment.NewLine;
                _Sql += $"  MefOf_State_{(int)CommandState.Delivered}, MefOf_Cpl_{(int)CommandState.Delivered}, MefOf_Cpt_{(int)CommandState.Delivered}, MefOf_CalcCpt_{(int)CommandState.Delivered}," + Environment.NewLine;

                _Sql += "	Ct_Nom, Ct_Order, Ct_SubOrder, Ct_LgthNet, Ct_WdthNet, Mef_FinalCust, Ct_ArtRef, Cpy_Trigramme, Ctrl_Id," + Environment.NewLine; ;
                _Sql += "   Be_Code, Be_Name1, Be_State, Prov_Name, Moc_Name" + Environment.NewLine;

                // The derived table always filters on @Mef, which is why @Mef is bound on every
                // call, whatever the value of mefId.
                _Sql += "    From (Select * From NestBar Where Nb_Mef = @Mef ) nb" + Environment.NewLine;

                _Sql += "    left outer join MefOf on MefOf_Id = Nb_MefOf_Id" + Environment.NewLine;
                _Sql += "    left outer join Mef on Mef_Id = Nb_Mef" + Environment.NewLine;
                _Sql += "    left outer join component on Ct_id = Nb_Ct" + Environment.NewLine;
                _Sql += "    left outer join Supply on Be_id = Mef_ClBe" + Environment.NewLine;
                _Sql += "    left outer join MouldingColor on Moc_Code = Mef_Moc" + Environment.NewLine;
                // Takes the company from the final customer when Mef_FinalCust is positive.
                // Otherwise it uses Mef_Cp.
                _Sql += "    left outer join Company on Cpy_Id = IIF(Mef_FinalCust > 0, Mef_FinalCust, Mef_Cp)" + Environment.NewLine;
                // Picks the control component in this order: Mef_TCtrl if it is positive,
                // otherwise Mef_Pass2 unless it equals MEF_NONE, otherwise Mef_Pass1.
                _Sql += "    left outer join Control on Ctrl_Ct = IIF(Mef_TCtrl > 0, Mef_TCtrl, IIF(Mef_Pass2 <> " + MEF_NONE + ", Mef_Pass2, Mef_Pass1))" + Environment.NewLine;
                _Sql += "    left outer join ArtCutRadius on ArtCutRadius_Ct = Nb_Ct and ArtCutRadius_R = Ct_R" + Environment.NewLine;
                _Sql += "    left outer join ComponentState on CpSt_Id = CpSt_Id " + Environment.NewLine;
                _Sql += "    left outer join Proviser on Prov_Id = CpSt_CompositeMat" + Environment.NewLine;


                // Sums the real and usable counts of every Prod row linked to the bar. An outer
                // apply still returns the bar when it has no Prod rows, with both sums null.
                if (mefId > 0)
                {
                    _Sql += "	outer apply" + Environment.NewLine;
                    _Sql += "   (" + Environment.NewLine;
                    _Sql += "		select" + Environment.NewLine;
                    _Sql += "		 sum(Prod_Nb_RealCpt) as realCpt," + Environment.NewLine;
                    _Sql += "		 sum(Prod_Nb_RealUsableCpt) as realUsableCpt" + Environment.NewLine;
                    _Sql += "		from Prod" + Environment.NewLine;
                    _Sql += "		where Prod_NestBarId = Nb_Id" + Environment.NewLine;
                    _Sql += "	)a" + Environment.NewLine;
                }

                // Bars with the NB_REMOVED flag set in Nb_State are excluded in both branches.
                _Sql += $"  where Nb_State & {NB_REMOVED} = 0" + Environment.NewLine;

                if (mefId > 0)
                {
                    _Sql += "	and Nb_Mef = @Mef" + Environment.NewLine;

                    // Only commands in the ToNest, ToApprove or InProgress states are kept.
                    _Sql += $"	and Mef_State in ({(int)CommandState.ToNest}, {(int)CommandState.ToApprove}, {(int)CommandState.InProgress})" + Environment.NewLine;

                    _Sql += $"  and" +
                            $"  (" +
                            $" (MefOf_State_{(int)CommandState.Nested} < {(int)CommandState.Nested} and (Nb_State & { (int)(NestedComponentState.Processed) }) = 0 ) or" + Environment.NewLine;
                    _Sql += $" (MefOf_State_{(int)CommandState.Completed} < {(int)CommandState.Completed} and (Nb_State & { (int)(NestedComponentState.Completed) }) = 0 ) or" + Environment.NewLine;
                    _Sql += $" (MefOf_State_{(int)CommandState.Delivered} < {(int)CommandState.Delivered} and (Nb_State & { (int)(NestedComponentState.Delivered) }) = 0 ) or" + Environment.NewLine;
                    _Sql += $" ((Nb_State & { (int)(NestedComponentState.Processed) }) <> 0 and exists(select Prod_Id from Prod where Prod_NestBarId = Nb_Id and Prod_State = { (int)PlanItemState.ToDo }))" + Environment.NewLine;
                    _Sql += ")" + Environment.NewLine;
                }
                else
                {
                    // Without processing ids, bars are restricted to Mefs linked to the company in
                    // MefOfCpy for the current Mod. With processing ids, the filter is on
                    // mef_finalCust instead.
                    if (processingIds == null || processingIds.Count <= 0)
                    {
                        _Sql += "  and Nb_State & " + (int)NestedComponentState.Processed + " = 0 ";
                        _Sql += "  and MefOf_Mef in (select MefOfCpy_Mef from MefOfCpy where MefOfCpy_Cpy = @relatedCpyId and MefOfCpy_Mod = @Mod)" + Environment.NewLine;
                    }
                    else
                    {
                        _Sql += "  and Nb_State & " + (int)NestedComponentState.Processed + " = 0 ";
                        _Sql += "  and mef_finalCust = @relatedCpyId"+Environment.NewLine;
                        _Sql += " inner join MefOfCpy on MefOfCpy_Mef = Nb_Mef and MefOfCpy_Mod = @Mod"+Environment.NewLine;
                    }

                    // The nested stage must not have reached Nested, and the command must be in
                    // one of the listed early states.
                    _Sql += $"	and MefOf_State_{(int)CommandState.Nested} < {(int)CommandState.Nested}" + Environment.NewLine;
                    _Sql += $"  and ( Mef_State in ({(int)CommandState.Referenced}, {(int)CommandState.ToNest}, {(int)CommandState.ToApprove}, {(int)CommandState.Confirmed}))" + Environment.NewLine;
                    // With modeOffre 0, the nested-stage state must be below Confirmed. With
                    // modeOffre 1, the bound moves one step higher. A state equal to the bound
                    // also passes when Mef_Moc matches @MocReferenced.
                    _Sql += $"  and ( MefOf_State_{(int)CommandState.Nested} < ({(int)CommandState.Confirmed} + @modeOffre) )" + Environment.NewLine;
                    _Sql += $"  and ( MefOf_State_{(int)CommandState.Nested} <> ( {(int)CommandState.Confirmed} + @modeOffre) or Mef_Moc = @MocReferenced )" + Environment.NewLine;

                    if (processingIds != null && processingIds.Count > 0)
                    {
                        // When processing ids are supplied, Mefs whose Mef_TransNum contains an R
                        // are skipped.
                        _Sql += "  and Mef_TransNum not Like '%R%'" + Environment.NewLine;
                    }

                }


                SP_DataTable _SPTable;
                System.Data.Common.DbCommand _DbCommand;

                _DbCommand = ConnexionManager.PlmMain.GetCommand(_Sql);
                // Binding @Mef is required for every mefId value, because the derived table in
                // FROM refers to it.
                ConnexionManager.PlmMain.AddParameter(_DbCommand, "Mef", DbType.Int32, mefId);

                if (mefId <= 0)
                {
                    // Mod is 1 in CNC feedback mode and 0 otherwise. It is matched against
                    // MefOfCpy_Mod.
                    ConnexionManager.PlmMain.AddParameter(_DbCommand, "Mod", DbType.Int32, (ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncMode ? 1 : 0));
                    ConnexionManager.PlmMain.AddParameter(_DbCommand, "relatedCpyId", DbType.Int32, cpyId);
                    ConnexionManager.PlmMain.AddParameter(_DbCommand, "modeOffre", DbType.Int32, modeOffre);
                    // The id pairs are bound only for a negative mefId with a non-empty set. A
                    // mefId of 0 never binds them.
                    if (mefId < 0 && processingIds != null && processingIds.Count > 0)
                    {
                        ConnexionManager.PlmMain.AddIntIntListParameter(_DbCommand, "processingIds", processingIds);
                    }
                }

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(_DbCommand, ref dataTable);

                // These columns are set to accept nulls.
                dataTable.Columns["AVL_BE_CODE"].AllowDBNull = true;
                dataTable.Columns["AVL_BE_NAME1"].AllowDBNull = true;
                dataTable.Columns["AVL_BE_STATE"].AllowDBNull = true;
                dataTable.Columns["AVL_MEF_FINALCUST"].AllowDBNull = true;
                dataTable.Columns["AVL_PROV_NAME"].AllowDBNull = true;
                dataTable.Columns["AVL_MOC_NAME"].AllowDBNull = true;

                // The real-count columns exist only when mefId > 0. Calling ReadOnly on them
                // without that guard would fail on a null column lookup.
                if (mefId > 0)
                {
                    // These columns are computed in SQL. Clearing ReadOnly lets callers overwrite
                    // the real counts in the in-memory table.
                    dataTable.Columns["Nb_RealCpt"].ReadOnly = false;
                    dataTable.Columns["Nb_RealUsableCpt"].ReadOnly = false;
                }


                NestBar_Table NestBarTable = new NestBar_Table(dataTable);
                // Keys the table on Nb_Id, which the query selects alongside its Id alias.
                NestBarTable.SetPrimaryKey(new string[] { "Nb_Id" });
                // MefOf_Nr comes from a left outer join, so it can be null for bars without a
                // MefOf row.
                dataTable.Columns["MefOf_Nr"].AllowDBNull = true;
                return NestBarTable;
            }
            catch
            {
                throw;
            }
        }



        //=================================================
        public static NestBar_Table GetByMefId(List<int> bradavanMef)
        //=================================================
        {
            #region Gestion du cas ou on a qu'une mef
            // A single id goes to the int overload GetByMefId, so the IN-list query below only
            // runs for other counts.
            if (bradavanMef.Count == 1)
                return NestBar_Factory.GetByMefId(bradavanMef[0]);
            #endregion


            SP_DataTable dataTable = null;

            string _Sql = "";

            System.Data.Common.DbCommand _DbCommand; int i; 
           
            // This query has no state filter: it returns every NestBar row of the listed Mefs,
            // including removed ones. It also has a different column set from
            // GetByMefIdWithInfoBar.
            _Sql += $"select Nb_Id, Nb_Mef, Nb_MefOf_Id, Nb_Date, Nb_State, Nb_Length, Nb_StockColor, " + Environment.NewLine;
            _Sql += $"Nb_StockWidth, Nb_StockLength, Nb_Provider, Nb_StockOpt_Id, Nb_MachineOpt_Id," + Environment.NewLine;
            _Sql += $"Nb_StockType, Nb_StockShape, Nb_StockQty, Nb_Cost, Nb_Paid, Nb_Order, Nb_Cpt, Nb_UsableCpt , Nb_Plmp,  Nb_SL, Nb_Nr, Nb_Ct," + Environment.NewLine;
            _Sql += $"Nb_Plm, Nb_State, Nb_Barcode, Nb_PackId, Nb_Option, Nb_End, Nb_Increment, Nb_Id, MefOf_Id, MefOf_Nr, MefOf_Priority, MefOf_QM_Priority, " + Environment.NewLine;
            _Sql += $"MefOf_State, MefOf_MultiMef, MefOf_Cpt, MefOf_Child, Sl_Nr, Ct_Nom, Ct_Order, Ct_SubOrder, " + Environment.NewLine;
            _Sql += $"Ct_LgthNet, Ct_WdthNet, Mef_FinalCust, Ctrl_Id" + Environment.NewLine;
            _Sql += $"from NestBar" + Environment.NewLine;
            _Sql += $"left outer join MefOf on MefOf_Id = Nb_MefOf_Id" + Environment.NewLine;
            _Sql += $"left outer join Mef on Mef_Id = Nb_Mef" + Environment.NewLine;
            _Sql += $"left outer join component on Ct_id = Nb_Ct" + Environment.NewLine;
            // Here the company is taken from Mef_FinalCust only, with no fallback to Mef_Cp.
            _Sql += $"left outer join Company on Cpy_Id = Mef_FinalCust" + Environment.NewLine;
            _Sql += $"left outer join Control on Ctrl_Ct = IIF(Mef_TCtrl > 0, Mef_TCtrl, IIF(Mef_Pass2 <> " + MEF_NONE + ", Mef_Pass2, Mef_Pass1))" + Environment.NewLine;
            _Sql += $"left outer join structel on Sl_Id = Nb_SL" + Environment.NewLine;
            _Sql += $"left outer join ArtCutRadius on ArtCutRadius_Ct = Nb_Ct and ArtCutRadius_R = Ct_R" + Environment.NewLine;
            _Sql += $"where Nb_Mef in " +Environment.NewLine;
            _Sql += $"(" +Environment.NewLine;

            // Appends the ids separated by commas, with no comma after the last one. For example,
            // [5, 8, 9] gives "(5,8,9)".
            for (i = 0; i < bradavanMef.Count; i++)
            {
                _Sql += bradavanMef[i];

                if (i < (bradavanMef.Count - 1))
                {
                    _Sql += ",";
                }
            }

            _Sql += ")" + Environment.NewLine;

            _DbCommand = ConnexionManager.PlmMain.GetCommand(_Sql);

            // No parameters are bound, because the ids are written directly into the SQL text.
            // This query also sets no primary key on the returned table.
            dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(_DbCommand, ref dataTable);


            return new NestBar_Table(dataTable);

        }



        //=================================================
        public static NestBar_Table GetUncheckedBarsByMefId(int mefId)
        //=================================================
        {

            string _Sql = "";

            System.Data.Common.DbCommand _DbCommand; 
            NestBar_Table myNestBarTable;

            SP_DataTable dataTable = null;

            try
            {
                _Sql += "select "+Environment.NewLine;
                _Sql += "Nb_Id as Id, Nb_Mef, Nb_MefOf_Id, Nb_Date, Nb_State, Nb_StockColor, Nb_StockWidth, Nb_StockLength," + Environment.NewLine;
                _Sql += "   (Nb_StockOpt_Id*2) + sp_Bit(Nb_Option & 16) as Nb_StockOpt_Id, Nb_MachineOpt_Id,"+ Environment.NewLine;
                _Sql += "sp_when"+ Environment.NewLine;
                _Sql += "("+ Environment.NewLine;
                _Sql += "   Nb_Option & 32"+ Environment.NewLine;
                _Sql += "			,("+ Environment.NewLine;
                _Sql += "				Select Ct_Order From Component Where Ct_Id = Nb_Ct"+ Environment.NewLine;
                _Sql += "			) + 500"+ Environment.NewLine;
                _Sql += "			,"+ Environment.NewLine;
                _Sql += "			Nb_Order"+ Environment.NewLine;
                _Sql += "	) as Nb_Order,"+ Environment.NewLine;
                _Sql += "   Nb_Cpt, Nb_UsableCpt,"+ Environment.NewLine;
                _Sql += "	Nb_Plmp, " + Environment.NewLine;
                _Sql += "   --Prod_Nb_RealCpt, Prod_Nb_RealUsableCpt, " + Environment.NewLine;



                // The real counts here are the raw Prod sums, cast to int. They stay null for bars
                // without Prod rows, and unlike GetByMefIdWithInfoBar they do not fall back to
                // Nb_Cpt for processed bars.
                _Sql += $"    cast(a.realCpt as int) as  Nb_RealCpt, Cast (a.realUsableCpt as int) as Nb_RealUsableCpt, " + Environment.NewLine;
                _Sql += "	Nb_SL, Nb_Nr, Nb_Ct, Nb_Plm, Nb_State, Nb_PlanState, Nb_Barcode, Nb_Voucher, Nb_PackId, Nb_Option, Nb_End," + Environment.NewLine;
                _Sql += "       Nb_Increment, Nb_Id, MefOf_Id, Mef_Nr, MefOf_Nr, MefOf_Priority, MefOf_Child, Sl_Nr, " + Environment.NewLine;

                _Sql += $"      MefOf_State_{(int)CommandState.Nested}, MefOf_Cpl_{(int)CommandState.Nested}, MefOf_Cpt_{(int)CommandState.Nested}, MefOf_CalcCpt_{(int)CommandState.Nested}," + Environment.NewLine;
                _Sql += $"      MefOf_State_{(int)CommandState.Completed}, MefOf_Cpl_{(int)CommandState.Completed}, MefOf_Cpt_{(int)CommandState.Completed}, MefOf_CalcCpt_{(int)CommandState.Completed}," + Environment.NewLine;
                _Sql += $"      MefOf_State_{(int)CommandState.Delivered}, MefOf_Cpl_{(int)CommandState.Delivered}, MefOf_Cpt_{(int)CommandState.Delivered}, MefOf_CalcCpt_{(int)CommandState.Delivered}," + Environment.NewLine;

                _Sql += "	Ct_Nom, Ct_Order, Ct_SubOrder, Ct_LgthNet, Ct_WdthNet, Mef_FinalCust, Ctrl_Id" + Environment.NewLine;
                // No line break is appended here, but the next fragment starts with spaces, so the
                // SQL tokens stay separated.
                _Sql += "       From (Select * From NestBar Where Nb_Mef = @Mef ) nb";
                _Sql += "       left outer join MefOf on MefOf_Id = Nb_MefOf_Id"+Environment.NewLine;
                _Sql += "       left outer join Mef on Mef_Id = Nb_Mef"+Environment.NewLine;
                _Sql += "       left outer join component on Ct_id = Nb_Ct"+Environment.NewLine;
                _Sql += "       left outer join Company on Cpy_Id = Mef_FinalCust"+Environment.NewLine;
                _Sql += "       left outer join Control on Ctrl_Ct = IIF(Mef_TCtrl > 0, Mef_TCtrl, IIF(Mef_Pass2 <> "+MEF_NONE+", Mef_Pass2, Mef_Pass1))"+Environment.NewLine;
                _Sql += "       left outer join ArtCutRadius on ArtCutRadius_Ct = Nb_Ct and ArtCutRadius_R = Ct_R"+Environment.NewLine;


                _Sql += "	outer apply"+ Environment.NewLine;
                _Sql += "   ("+ Environment.NewLine;
                _Sql += "		select"+ Environment.NewLine;
                _Sql += "		 sum(Prod_Nb_RealCpt) as realCpt,"+ Environment.NewLine;
                _Sql += "		 sum(Prod_Nb_RealUsableCpt) as realUsableCpt"+ Environment.NewLine;
                _Sql += "		from Prod"+ Environment.NewLine;
                _Sql += "		where Prod_NestBarId = Nb_Id"+ Environment.NewLine;
                // The where fragment that follows starts with spaces, which keeps ")a" separate
                // from "where".
                _Sql += "	)a";
                
                _Sql += $"      where Nb_State & {NB_REMOVED} = 0" + Environment.NewLine;
                _Sql += "	and Nb_Mef = @Mef" + Environment.NewLine;
                
                // Also excludes bars with flag 128 set in Nb_State, on top of the NB_REMOVED
                // check.
                _Sql += $"	and Nb_State & 128 = 0" + Environment.NewLine;

                _Sql += $"	and Mef_State in ({(int)CommandState.ToNest}, {(int)CommandState.ToApprove}, {(int)CommandState.InProgress})" + Environment.NewLine;

                _Sql += $"  and" +
                        $"  (" +
                        $" MefOf_State < {(int) CommandState.Nested} or" +Environment.NewLine;
                _Sql +=  " (Nb_State & "+ (int)(NestedComponentState.Processed ) + " = 0 and MefOf_State = " + (int)CommandState.Nested + ") or"+Environment.NewLine;
                _Sql += " (Nb_State & " + (int)(NestedComponentState.Processed) + " = 0 and MefOf_State = " + (int)CommandState.Completed + ") or" + Environment.NewLine;
                _Sql += " (Nb_State & "+ (int)(NestedComponentState.Processed) + " <> 0 and exists(select Prod_Id from Prod where Prod_NestBarId = Nb_Id and Prod_State = "+(int)PlanItemState.ToDo+"))"+Environment.NewLine;
                _Sql += ")"+Environment.NewLine;

                _DbCommand= ConnexionManager.PlmMain.GetCommand(_Sql);

                // Only @Mef is bound. It serves both the derived table and the Nb_Mef filter.
                ConnexionManager.PlmMain.AddIntParameter(_DbCommand, "Mef", mefId);

                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(_DbCommand, ref dataTable);

                myNestBarTable = new NestBar_Table(dataTable);

                return myNestBarTable;
            }
            catch
            {

                throw;
            }

        }


        //=================================================
        public static NestBar_Table GetNestBarNeedCompute(List<int> bradavanMef)
        //=================================================
        {

            SP_DataTable dataTable = null;

            // An empty list returns null instead of a table, so callers must handle null.
            if (bradavanMef.Count > 0)
            {

                string _Sql = string.Empty;

                _Sql += "select *" + System.Environment.NewLine;
                _Sql += "From NestBar" + System.Environment.NewLine;
                // The first id opens the IN list and each later id is added with a leading ", ".
                // For example, [4, 7] gives "in (4, 7)".
                _Sql += string.Format("Where Nb_Mef in ({0}", bradavanMef[0]);

                for (int i = 1; i < bradavanMef.Count; i++)
                {
                    _Sql += string.Format(", {0}", bradavanMef[i]);
                }

                _Sql += ")" + System.Environment.NewLine;

                System.Data.Common.DbCommand _DbCommand;

                _DbCommand = ConnexionManager.PlmMain.GetCommand(_Sql);

                // Selects every NestBar column with no state filter, so removed and processed bars
                // are included.
                dataAdapter = ConnexionManager.PlmMain.GetSPTableEtDataAdapter(_DbCommand, ref dataTable);

                return new NestBar_Table(dataTable);

            }

            return null;

        }
    }
}
