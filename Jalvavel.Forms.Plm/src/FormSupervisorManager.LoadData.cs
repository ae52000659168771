/*
 * Rebuilds the supervisor form's data for the current cpyId: it deletes any held lock, detaches
 * and removes the previous nesting, nest bar, nest item and workload tables, then reloads them
 * from their factories and publishes them through the shared ProcessProductionData used by the
 * workstation view and the process tree view. Steps that touch controls go through InvokeMethod,
 * with Application.DoEvents calls between the longer loads so the form keeps painting while
 * progress labels are reported. ClearWsItem rebuilds the bookmark grid with one column per
 * workstation item and a fixed set of styled rows, and records the row index used for lock files.
 * Two lookup helpers map a workstation id to its grid column or its WorkstationItem.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Grp_Ws_Way;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.NestItem;
using System.Windows.Forms;
using NormeLin.Plm.Feedback.ViewWsWorkload;
using NormeLin.Plm.Production;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using NormeLin.Base.Lock;
using DevComponents.DotNetBar.SuperGrid;
using NormeLin;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe de gestion du <see cref="FormSupervisor"/>
    /// </summary>
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        #region Private method

        /// <summary>
        /// Chargement des données
        /// </summary>
        private void LoadData()
        {
            // Two full collections are forced before the reload; objects whose finalizers run
            // during the first pass can only be reclaimed by the second.
            GC.Collect();
            GC.Collect();
            // loadStep is never incremented here, so the debug log always reports step 0.
            var loadStep = 0;
            Log.WriteLog(LogEventType.Debug, "Supervisor data loading, step " + loadStep.ToString(), "", "");
            // Binding is suspended for the whole reload; this method does not set the flag back.
            SuspendBindingNormeLinBase = true;

            // The lock from the previous load is deleted and the field is nulled, so a second call
            // does not try to delete the same lock again.
            if (currentLock != null)
            {
                LockFonction.DelVerrou(currentLock);
                currentLock = null;
            }
            #region release old data

            // Brackets the reload: the flag is set to false here and back to true only after every
            // table has been reassigned and registered further down.
            SetReloadData(false);
            if (nestDetViewTable != null)
            {
                // The handler is detached before Dispose so the old table stops calling this
                // manager, and the new details table does not stack a second subscription on top.
                nestDetViewTable.ErrorRow.ListChanged -= OnErrorRowListChanged;
                nestDetViewTable.Dispose();
                nestDetViewTable = null;
            }

            // Clearing here empties the process data before LoadForSupervisor refills it further
            // down.
            processProductionManager.Clear();

            if (wsWorkloadTable != null)
            {
                // The workload table is removed and nulled only when SpDatabase still holds it;
                // otherwise the field keeps its old reference until it is replaced under
                // ShowWorkload.
                if (SpDatabase.Contains(wsWorkloadTable))
                {
                    SpDatabase.Remove(wsWorkloadTable);
                    wsWorkloadTable = null;
                }               
            }

            // The nest bar, nest item and details tables are removed from SpDatabase whenever they
            // are non-null, without the Contains check used for the workload table.
            if (nestBarTable != null)
            {
                SpDatabase.Remove(nestBarTable);
                nestBarTable = null;
            }

            if (nestItemTable != null)
            {
                SpDatabase.Remove(nestItemTable);
                nestItemTable = null;
            }

            if (nestdetTable != null)
            {
                SpDatabase.Remove(nestdetTable);
                nestdetTable = null;
            }

            #endregion
            #region report avancement
            // ClearWsItem edits grid controls, so it goes through InvokeMethod rather than running
            // directly on the loading thread.
            InvokeMethod(ClearWsItem);
            // isWorkloadLoaded is true only when at least one group row has cpy_id -1. A null or empty result
            // gives false.
            var groupwaycpy = wsTable.SelectDataRows(string.Format("cpy_id={0}", -1));

            isWorkloadLoaded = groupwaycpy != null && groupwaycpy.Length > 0;

            ReportLoadingProgress(-1, Traduction.TradWord(9250));
            // The console timestamps bracket each stage so the time spent per load step can be
            // read from the output.
            Console.WriteLine($"1 - Load Nesting table : {DateTime.Now}");
            #endregion report avancement
            #region Nesting
            InvokeMethod(Application.DoEvents);
            // The nesting table is loaded before LoadNestingDetails runs, and it is published into
            // the process data once the process tables exist.
            nestingTable = Nesting_Factory.GetByCpyIdSansProvisoire(cpyId);

            ReportLoadingProgress(-1, Traduction.TradWord(9181));
            Console.WriteLine($"2 - Load Nestdet table : {DateTime.Now}");
            InvokeMethod(LoadNestingDetails);

            ReportLoadingProgress(-1, Traduction.TradWord(9379));
            Console.WriteLine($"3 - Load Nestbar Table : {DateTime.Now}");
            #endregion Nesting

            #region paramétrages

            InvokeMethod(Application.DoEvents);
            wsHoleParamsetTable = WsHoleParamset_Factory.GetByCpyId(cpyId);
            // Composite index on workstation id plus schedule hole index, so lookups on that pair
            // can use it instead of scanning.
            wsHoleParamsetTable.AddIndex(new[] { WsHoleParamsetTable.ws_id, WsHoleParamsetTable.schedule_hole_idx });
            ReportLoadingProgress(-1, Traduction.TradWord(9420));
            Console.WriteLine($"5 - Load Workstation paramters table : {DateTime.Now}");

            #endregion paramétrages  

            #region PROCESS    

            InvokeMethod(Application.DoEvents);
            // Must come after Clear and before any read of ProcessingTable, NestbarTable or
            // CurrentProcessingIds below, all of which it fills.
            processProductionManager.LoadForSupervisor();

            if (ShowWorkload)
            {
                // With the workload shown, rows of the processing table are tied to wsTable
                // through WS_ID, using the ShowWorkLoad dependency mode.
                SpDatabase.AddDependency(processProductionManager.ProcessProductionData.ProcessingTable, new[] { Ws_Cols.WS_ID }, base.wsTable, new[] { Ws_Cols.WS_ID }, ModifDepedancy.ShowWorkLoad);
            }

            // The nest bar table comes from the freshly loaded process data rather than its own
            // factory; its metadata manager is capped at 20.
            nestBarTable = processProductionManager.ProcessProductionData.NestbarTable;
            nestBarTable.MetaDataManager.MaxCount = 20;

            InvokeMethod(ReorgAfterLoad);
            #endregion

            #region PartTool

            // Part tools are fetched only for the processing ids loaded above, so this must follow
            // LoadForSupervisor; the index on processing id and tool index serves lookups by that
            // pair before the table is stored back.
            partToolTable = PartTool_Factory.GetForProcessingList(processProductionManager.ProcessProductionData.CurrentProcessingIds);
            partToolTable.AddIndex(new[] { CPartTool.m_processingId, CPartTool.m_toolIndex });
            processProductionManager.ProcessProductionData.PartToolTable = partToolTable;

            #endregion PartTool

            // The workstation view gets the new process data first, then redraws from it.
            workstationViewTable.SetProcessTable(processProductionManager.ProcessProductionData);
            RefreshWorkstationView();

            // The manager's own table fields are written into the shared process data so the tree
            // view and later code see the same instances; nestBarTable is written back to the
            // object it was read from.
            processProductionManager.ProcessProductionData.NestdetTable = nestdetTable;
            processProductionManager.ProcessProductionData.NestbarTable = nestBarTable;
            processProductionManager.ProcessProductionData.NestingTable = nestingTable;
            processProductionManager.ProcessProductionData.NestItemTable = nestItemTable;
            processProductionManager.ProcessProductionData.WsTable = base.wsTable;

            // The tree view receives the process data before UpdateProcessData runs, so it works
            // on the new tables.
            Form.processProductionTreeView.ProcessProductionData = processProductionManager.ProcessProductionData;
            UpdateProcessData();

            ReportLoadingProgress(-1, Traduction.TradWord(103));
            InvokeMethod(Application.DoEvents);
                    
            if (ShowWorkload)
            {
                // The workload view is reloaded for cpyId with a null second argument, registered,
                // and tied to wsTable by WS_ID with the InitSchedule mode; without ShowWorkload
                // none of this runs.
                wsWorkloadTable = ViewWsWorkload_Factory.GetByCpyId(cpyId, null);
                SpDatabase.Add(wsWorkloadTable);
                SpDatabase.AddDependency(wsWorkloadTable, new[] { Ws_Cols.WS_ID }, base.wsTable, new[] { Ws_Cols.WS_ID }, ModifDepedancy.InitSchedule);
            }
            InvokeMethod(AddChildrenNodeBookMark);            
            
            // Time calculation is re-enabled on the static ProductionEntity flag only once all
            // tables are in place.
            ProductionEntity.SuspendTimeCalc = false;

            SetReloadData(true);

            #region module
            //init 
            InvokeMethod(Init_graphic_module);
            // The graphic and sanding modules are initialised after the reload flag is back to
            // true.
            InvokeMethod(Init_Sanding);
            #endregion
            // charge le panel workload
            ReloadControl();
            // AfterLoadData is the last step, after the workload panel has been reloaded.
            AfterLoadData();
        }

        /// <summary>
        /// Recherche une <see cref="GridColumn"/> en fonction d'un id de poste
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private GridColumn GetGridColumnByWsId(int wsId)
        {
            // Every column's Tag must hold a boxed int, since the cast throws on a null or other
            // type met before a match; the first column with the id wins, and null comes back when
            // none matches.
            return Form.sgBookmark.PrimaryGrid.Columns.OfType<GridColumn>().FirstOrDefault(c => (int) c.Tag == wsId);
        }

        /// <summary>
        /// Retorune le <see cref="WorkstationItem"/> d'aprs une id de poste
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private WorkstationItem GetWorkstationItem(int wsId)
        {
            // Returns null when the list is null or no item has the id; with duplicate ids the
            // first item in the list wins.
            return workstationItems?.FirstOrDefault(w => w.WsId == wsId);
        }

        /// <summary>
        /// Empties the bookmark grid, adds one column per workstation item in list order, then
        /// styles the fixed rows and adds them back in display order.
        /// </summary>
        private void ClearWsItem()
        {
            Form.sgBookmark.PrimaryGrid.Columns.Clear();
            Form.sgBookmark.PrimaryGrid.Rows.Clear();

            if (workstationItems != null && workstationItems.Count > 0)
            {
                int index = 0;
                foreach (var workstationItem in workstationItems)
                {
                    // AddWorkstation returns the index for the next item, so each call gets the
                    // running position left by the previous one.
                    index = AddWorkstation(workstationItem, index);
                }
            }
            // Rows holding longer text use 68 pixels; the compact rows use 40.
            var height = 68;
            var smallHeight = 40;

            #region GridRow definition

            // The styling order here does not matter; only the Rows.Add sequence below fixes
            // display order, and external set-up, styled first, is added last.
            grRExternalSetUp.RowHeight = smallHeight;
            grRExternalSetUp.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

            grRWorkCenterDescription.RowHeight = height;
            grRWorkCenterDescription.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRWorkCenterDescription.RowHeaderText = Traduction.TradWord(9219);

            grRExternalArticle.RowHeight = height;
            grRExternalArticle.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRExternalArticle.RowHeaderText = Traduction.TradWord(9331);

            grRExternalLaunch.RowHeight = height;
            grRExternalLaunch.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRExternalLaunch.RowHeaderText = Traduction.TradWord(9233);

            grRWorkCenterCode.RowHeight = height;
            grRWorkCenterCode.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRWorkCenterCode.RowHeaderText = Traduction.TradWord(9235);

            grRMachineNumber.RowHeight = smallHeight;
            grRMachineNumber.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRMachineNumber.RowHeaderText = Traduction.TradWord(9240);

            grRWorkCenterType.RowHeight = smallHeight;
            grRWorkCenterType.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRWorkCenterType.RowHeaderText = Traduction.TradWord(9027);

            grRWorkCenterSubType.RowHeight = smallHeight;
            grRWorkCenterSubType.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRWorkCenterSubType.RowHeaderText = Traduction.TradWord(9281);

            grIdn_ListingProgramExecution.RowHeight = height;
            grIdn_ListingProgramExecution.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grIdn_ListingProgramExecution.RowHeaderText = Traduction.TradWord(17296);

            grRIdn_PrecisionMarking.RowHeight = height;
            grRIdn_PrecisionMarking.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRIdn_PrecisionMarking.RowHeaderText = Traduction.TradWord(32470);

            grRIdn_TypePrecisionMarking.RowHeight = height;
            grRIdn_TypePrecisionMarking.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRIdn_TypePrecisionMarking.RowHeaderText = Traduction.TradWord(9212);

            grRIdn_MarkingSetInformations.RowHeight = height;
            grRIdn_MarkingSetInformations.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            grRIdn_MarkingSetInformations.RowHeaderText = Traduction.TradWord(31765);

            #endregion GridRow definition

            #region Add Grid Row

            // on le spere à avoir l'ordre des colonnes, et l'ordre des lignes maintenant, on ajoute les lignes
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRWorkCenterDescription);
            // After the description at index 0, the external article is 1, work center code 2,
            // machine number 3, type 4, subtype 5 and external launch 6; moving any of them shifts
            // the later indexes.
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRExternalArticle);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRWorkCenterCode);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRMachineNumber);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRWorkCenterType);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRWorkCenterSubType);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRExternalLaunch);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grIdn_ListingProgramExecution);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRIdn_TypePrecisionMarking);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRIdn_MarkingSetInformations);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRIdn_PrecisionMarking);
            Form.sgBookmark.PrimaryGrid.Rows.Add(grRExternalSetUp);
            #endregion Add Grid Row

            // The rows were cleared before being added, so grIdn_ListingProgramExecution, added eighth, gets index 7. lockFileRowIndex is
            // only valid after this sequence.
            lockFileRowIndex = grIdn_ListingProgramExecution.Index;
        }
        #endregion Private method
    }
}
