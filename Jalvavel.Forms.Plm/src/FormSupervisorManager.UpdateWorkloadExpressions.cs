/*
 * Keeps the supervisor form's workload figures and workstation grid in step with its data.
 * UpdateWorkloadExpressions rewrites the computed-column expressions of the workstation table and
 * the production processing table, baking in sums taken at call time, or clears them when workload
 * is turned off. LoadWorkstationItems rebuilds the observable workstation list, and the two change
 * handlers keep each item's PropertyChanged subscription in place, so that a changed workload
 * value refreshes its grid cell and reloads nesting details. Opening the workload tab while
 * ShowWorkload is false sets isProcessLoading and runs LoadWorkload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.Schedule;
using Ionic.Zip;
using Microsoft.Web.WebView2.WinForms;

using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.UI.Cad;
using ValvoNia.Services.Cad;

using VelviLor;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;

using ValvoNia.Cn;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Fnc;
using ZalneBex;
using ZalneBex.Enums;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Processes.Plm.Workstation;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        #region Local function

        /// <summary>
        /// Sets or clears DataColumn.Expression on computed columns. An empty string turns a column
        /// back into a plain column, and "NULL" makes it evaluate to DBNull for every row. Sums go
        /// into the text through InvariantCulture because the expression parser reads only '.' as
        /// the decimal point. A comma-decimal culture would otherwise produce text such as "12,5"
        /// that does not parse as a number.
        /// </summary>
        private void UpdateWorkloadExpressions(bool withWorkload)
        {
            // With no workstation table there are no columns to change, so the method does
            // nothing.
            if (base.wsTable != null)
            {
                // When ShowWorkload is false every expression keeps whatever it last held,
                // including the production ones.
                if (ShowWorkload)
                {
                    string com = null;

                    // The workstation ratios need both the caller's flag and a loaded workload
                    // table. Otherwise the else branch clears all six of these columns together.
                    if (withWorkload && wsWorkloadTable != null)
                    {
                        base.wsTable.GetTable().Columns[WS.WORKLOAD_RATIO].Expression = $"{SV.TOTAL_WORKLOAD} / {WS.WORKLOAD_MINUTES}";

                        // Summed once here and baked into the expressions below as a literal, so
                        // later changes in wsWorkloadTable are not reflected until this method runs again.
                        double totalWorkload = wsWorkloadTable.GetTable().Compute($"SUM({SV.TOTAL_WORKLOAD})", null).ToDouble(0d);

                        // A zero total gives "NULL" rather than a literal. If totalWorkload is
                        // 120.5, the expression becomes "SUM(CONVERT(<minutes column>,
                        // System.Int32)) - 120.5".
                        if (totalWorkload == 0d)
                            com = "NULL";
                        else
                            com = $"SUM(CONVERT({WS.WORKLOAD_MINUTES}, System.Int32)) - {totalWorkload.ToString(CultureInfo.InvariantCulture)}";

                        base.wsTable.GetTable().Columns[SV.REAL_WORKLOAD].Expression = com;

                        base.wsTable.GetTable().Columns[SV.OPERATOR_RATIO].Expression = SV.OPERATOR_RATIO_EXPRESSION;

                        // Each net takt time is converted to a string and then to a double before
                        // summing, so values stored as text or as numbers are both added as
                        // doubles.
                        double wst = wsWorkloadTable.GetTable().Compute($"SUM(CONVERT(CONVERT({WS.NET_TAKT_TIME}, System.String), System.Double))", null).ToDouble();

                        // A zero divisor gives "NULL" instead of dividing by zero. With
                        // totalWorkload 120 and wst 60, the operator expression is "(120) /
                        // 60.00", which evaluates to 2 for every row.
                        if (wst != 0d)
                            com = $"({totalWorkload.ToString(CultureInfo.InvariantCulture)}) / {wst.ToString("0.00", CultureInfo.InvariantCulture)}";
                        else
                            com = "NULL";

                        base.wsTable.GetTable().Columns[SV.OPERATOR].Expression = com;

                        base.wsTable.GetTable().Columns[SV.TAKT_TIME_RATIO].Expression = SV.TAKT_TIME_RATIO_EXPRESSION;

                        // This is the same takt-time sum with the column named literally. Unlike
                        // wst above, it is written into the efficiency expression without rounding
                        // to two decimals.
                        double sum = wsWorkloadTable.GetTable().Compute("SUM(CONVERT(CONVERT(WS_NET_TAKT_TIME, System.String), System.Double))", null).ToDouble();

                        if (sum == 0)
                            com = "NULL";
                        else
                            com = $"({totalWorkload.ToString(CultureInfo.InvariantCulture)}) / {sum.ToString(CultureInfo.InvariantCulture)}";

                        base.wsTable.GetTable().Columns[SV.EFFICIENCY].Expression = com;
                    }
                    else
                    {
                        base.wsTable.GetTable().Columns[WS.WORKLOAD_RATIO].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.REAL_WORKLOAD].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.OPERATOR_RATIO].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.OPERATOR].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.TAKT_TIME_RATIO].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.EFFICIENCY].Expression = string.Empty;
                    }

                    // Both percentage columns are cleared on every path here, whether or not
                    // workload is shown.
                    base.wsTable.GetTable().Columns[SV.REAL_WORKLOAD_PERCENTAGE].Expression = string.Empty;
                    base.wsTable.GetTable().Columns[SV.WORKLOAD_PERCENTAGE].Expression = string.Empty;

                    // The production expressions depend only on withWorkload, not on wsWorkloadTable being
                    // loaded.
                    if (withWorkload)
                    {
                        // Each processing row gets its own ratio of total time to production time.
                        // The workstation-level columns below use a literal sum taken from that
                        // table at this moment.
                        processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns[SV.PROCESS_PRODUCTION_WORKLOAD].Expression = $"{SV.TOTAL_TIME} / {SV.PRODUCTION_TIME}";

                        base.wsTable.GetTable().Columns[SV.PRODUCTION_WORKLOAD_RATIO].Expression = SV.PRODUCTION_WORKLOAD_RATIO_EXPRESSION;
                    
                        double total = processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Compute($"SUM({SV.TOTAL_TIME})", null).ToDouble();

                        // This follows the same "NULL"-on-zero rule as the real workload column
                        // above, but it subtracts the summed production total time instead.
                        if (total == 0d)
                            com = "NULL";
                        else
                            com = $"SUM(CONVERT({WS.WORKLOAD_MINUTES}, System.Int32)) - {total.ToString(CultureInfo.InvariantCulture)}";

                        base.wsTable.GetTable().Columns[SV.PRODUCTION_REAL_WORKLOAD].Expression = com;
                        
                        processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns[SV.PRODUCTION_WORKLOAD_TIME].Expression = "WS_NET_TAKT_TIME * PR_PRODUCTION_TIME";
                        // The caliber divides total time by net takt time multiplied by the
                        // declared quantity. Rows where either factor is zero get no finite value.
                        base.wsTable.GetTable().Columns[SV.PRODUCTION_CALIBER].Expression = $"{SV.TOTAL_TIME} / (WS_NET_TAKT_TIME * PRF_DECLARED_QUANTITY)";
                    }
                    else
                    {
                        base.wsTable.GetTable().Columns[SV.PRODUCTION_CALIBER].Expression = string.Empty;
                        
                        // Only this branch checks that the processing table exists before clearing
                        // its columns.
                        if (processProductionManager.ProcessProductionData.ProcessingTable != null)
                        {
                            processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns[SV.PROCESS_PRODUCTION_WORKLOAD].Expression = string.Empty;
                            processProductionManager.ProcessProductionData.ProcessingTable.GetTable().Columns[SV.PRODUCTION_WORKLOAD_TIME].Expression = string.Empty;
                        }

                        base.wsTable.GetTable().Columns[SV.PRODUCTION_REAL_WORKLOAD].Expression = string.Empty;
                        base.wsTable.GetTable().Columns[SV.PRODUCTION_WORKLOAD_RATIO].Expression = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Loads and creates the dependency first, so the later steps run against fresh data. Grid
        /// binding runs through InvokeMethod, and only when workload display is on.
        /// </summary>
        private void LoadWorkload()
        {
            LoadAndCreateDependency();

            if (ShowWorkload)
                InvokeMethod(BindWsTable);

            bgf();
        }

        /// <summary>
        /// Replaces workstationItems with a new collection sorted by BookmarkIndex, and the result
        /// is never null. A built layout supplies items only while the workload tab is selected; on
        /// any other tab the list comes out empty. Without a built layout, each workstation view
        /// row is wrapped with a null second argument.
        /// </summary>
        private void LoadWorkstationItems()
        {
            List<WorkstationItem> wsItemList = null;

            if (layoutManager.IsBuilt())
            {
                if (Form.tsMain.SelectedTab == Form.btnWorkload)
                    wsItemList = new List<WorkstationItem>(layoutManager.GetAllWorkstation());
            }
            else if (workstationViewTable?.Count > 0)
            {
                wsItemList = new List<WorkstationItem>();

                foreach (WorkstationViewRow wsViewRow in workstationViewTable)
                    wsItemList.Add(new WorkstationItem(wsViewRow, null));
            }

            // This runs before workstationItems is replaced, on both the filled and the empty paths.
            DetachWorkstationItems();

            if (wsItemList != null && wsItemList.Count > 0)
            {
                // The handlers are attached only after the collection is filled, so the
                // constructor's items raise no CollectionChanged. That is why each item is
                // subscribed directly in the loop below.
                workstationItems = new ObservableCollection<WorkstationItem>(wsItemList.OrderBy(wi => wi.BookmarkIndex));

                workstationItems.CollectionChanged += OnWorkstationItemsChanged;

                foreach (WorkstationItem wsItem in workstationItems)
                    wsItem.PropertyChanged += OnWorkstationItemPropertyChanged;
            }
            else
                workstationItems = new ObservableCollection<WorkstationItem>();
        }

        /// <summary>
        /// Moves PropertyChanged subscriptions along with Add and Remove changes. Other actions,
        /// such as Replace or Reset, leave subscriptions as they are.
        /// </summary>
        private void OnWorkstationItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (WorkstationItem wsItem in e.OldItems)
                    wsItem.PropertyChanged -= OnWorkstationItemPropertyChanged;
            }
            else if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (WorkstationItem wsItem in e.NewItems)
                    wsItem.PropertyChanged += OnWorkstationItemPropertyChanged;
            }
        }

        /// <summary>
        /// Only property names that start with PATH_ATTRIBUTE_NAME are handled. Each exact name
        /// then picks one grid row, and the cell whose DataItem is this same item instance is
        /// repainted on the UI thread. Nesting details reload for any name with the prefix, even
        /// one that matches none of the cases.
        /// </summary>
        private void OnWorkstationItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.StartsWith(XmlFileHelper.PATH_ATTRIBUTE_NAME))
            {
                WorkstationItem wsi = sender as WorkstationItem;

                GridCell cell = null;

                // The 'is' constant pattern compares string values, so this acts as an equality
                // check on the property name.
                if (e.PropertyName is WorkloadItem.TOTAL_WORKLOAD_NAME_STRING)
                {
                    cell = grRWorkCenterDescription.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.OPERATOR_NAME_STRING)
                {
                    cell = grRWorkCenterCode.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.FIRST_LEVEL_NAME_STRING)
                {
                    cell = grRMachineNumber.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.SECOND_LEVEL_NAME_STRING)
                {
                    cell = grRWorkCenterType.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.THIRD_LEVEL_NAME_STRING)
                {
                    cell = grRWorkCenterSubType.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.FOURTH_LEVEL_NAME_STRING)
                {
                    cell = grRExternalArticle.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));

                    if (cell != null)
                        InvokeMethod(() => cell.Update());
                }
                else if (e.PropertyName is WorkloadItem.TOTAL_WORKLOAD_PERCENTAGE_NAME_STRING)
                {
                    cell = grRWorkCenterDescription.Cells.FirstOrDefault(c => ReferenceEquals(c.DataItem, wsi));
                    // If the item has no cell in the description row, the percentage cell is not
                    // looked up or refreshed.
                    if (cell != null)
                    {
                        // The percentage lives in the grIdn_ListingProgramExecution row, in the same column as the workload
                        // cell found in grRWorkCenterDescription.
                        cell = grIdn_ListingProgramExecution.Cells[cell.ColumnIndex];

                        InvokeMethod(() => cell.Update());
                    }
                }

                InvokeMethod(() => LoadNestingDetails());
            }
        }

        /// <summary>
        /// Fetches nesting details for cpyId and the current processing ids, passing -1 as the
        /// second argument. It indexes them on workstation, processing, format level and item, caps
        /// the metadata count at 50, and registers the table with SpDatabase. Each call builds a
        /// new view table and subscribes to its ErrorRow list. The loading bar is started and
        /// stopped through InvokeMethod.
        /// </summary>
        private void LoadNestingDetails()
        {
            InvokeMethod(BeginBarLoading);

            nestdetTable = Nestdet_Factory.GetByMefIdWithOtherFields(cpyId, -1, processProductionManager.ProcessProductionData.CurrentProcessingIds);
            nestdetTable.AddIndex(new string[] { NESTDET.WORKSTATION_ID, NESTDET.PROCESSING_ID, NESTDET.FORMAT_LEVEL_ID, NESTDET.ITEM_ID });
            nestdetTable.MetaDataManager.MaxCount = 50;
            SpDatabase.Add(nestdetTable);

            nestDetViewTable = new NestDetViewTable(-1, nestdetTable, partToolTable, base.wsTable, wsParamTable, wsHoleParamsetTable, processProductionManager.ProcessProductionData);

            if (nestDetViewTable != null)
                nestDetViewTable.ErrorRow.ListChanged += OnErrorRowListChanged;

            InvokeMethod(EndBarLoading);
        }

        #endregion

        #region Handler method

        /// <summary>
        /// The fab error button is shown only while the current view table holds at least one error
        /// row.
        /// </summary>
        private void OnErrorRowListChanged(object sender, ListChangedEventArgs e)
        {
            if (nestDetViewTable != null)
                Form.btnFabError.Visible = nestDetViewTable.ErrorRow.Count > 0;
        }

        /// <summary>
        /// bdw runs only when the container becomes active, not when it is deactivated.
        /// </summary>
        private void OnDockContainerActivated(object sender, ActiveDockContainerChangedEventArgs e)
        {
            if (e.IsActive)
                bdw();
        }

        private void OnTabStripTabChanged(object sender, TabStripTabChangedEventArgs e) => bfw(sender);

        /// <summary>
        /// bfk runs on every main-tab change. Loading starts only on a switch to the workload tab
        /// while ShowWorkload is false, and isProcessLoading is set before LoadWorkload runs.
        /// </summary>
        private void OnMainTabChanged(object sender, ElnoRa.Data.SelectedTabChangedEventArgs e)
        {
            bfk();

            if (e.NewTab == Form.btnWorkload)
            {
                if (!ShowWorkload)
                {
                    isProcessLoading = true;

                    LoadWorkload();
                }
            }
        }

        #endregion
    }
}
