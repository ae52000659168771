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
            // The second collection reclaims objects whose finalizers ran during the first one, so
            // memory from the previous load is freed before the new tables are allocated.
            GC.Collect();
            GC.Collect();
            var loadStep = 0;
            Log.WriteLog(LogEventType.Memory, "Supervisor data loading, step " + loadStep.ToString(), "", "");
            SuspendBindingNormeLinBase = true;

            if (bdk != null)
            {
                // The lock held on the previous data is released before that data is dropped, and
                // the reference is cleared so it is not released twice.
                LockFonction.DelVerrou(bdk);
                bdk = null;
            }
            #region release old data

            // Reload mode stays off while tables are released and rebuilt. It is turned back on
            // only once every table is in place.
            SetReloadData(false);
            if (bbz != null)
            {
                // The handler is detached before disposal so the released error list no longer
                // calls back into this manager.
                bbz.ErrorRow.ListChanged -= ErrorRow_ListChanged;
                bbz.Dispose();
                bbz = null;
            }

            // The process data is emptied here and refilled by LoadForSupervisor further down.
            bdo.Clear();

            if (bdl != null)
            {
                // The workload view is removed only if it is still registered in SpDatabase.
                if (SpDatabase.Contains(bdl))
                {
                    SpDatabase.Remove(bdl);
                    bdl = null;
                }               
            }

            if (bbx != null)
            {
                SpDatabase.Remove(bbx);
                bbx = null;
            }

            if (bby != null)
            {
                SpDatabase.Remove(bby);
                bby = null;
            }

            if (bbt != null)
            {
                SpDatabase.Remove(bbt);
                bbt = null;
            }

            #endregion
            #region report avancement
            InvokeMethod(ClearWorkstationItems);
            // bdm is true only when at least one group row has cpy_id -1. A null or empty result
            // gives false.
            var groupwaycpy = bbs.SelectDataRows(string.Format("cpy_id={0}", -1));

            bdm = groupwaycpy != null && groupwaycpy.Length > 0;

            ReportLoadingProgress(-1, Traduction.TradWord(9250));
            Console.WriteLine($"1 - Load Nesting table : {DateTime.Now}");
            #endregion report avancement
            #region Nesting
            InvokeMethod(Application.DoEvents);
            bbu = Nesting_Factory.GetByCpyIdSansProvisoire(cpyId);

            ReportLoadingProgress(-1, Traduction.TradWord(9181));
            Console.WriteLine($"2 - Load Nestdet table : {DateTime.Now}");
            InvokeMethod(LoadNestdetData);

            ReportLoadingProgress(-1, Traduction.TradWord(9379));
            Console.WriteLine($"3 - Load Nestbar Table : {DateTime.Now}");
            #endregion Nesting

            #region paramétrages

            InvokeMethod(Application.DoEvents);
            bbw = WsHoleParamset_Factory.GetByCpyId(cpyId);
            // The composite index on ws_id and schedule_hole_idx serves lookups by workstation and
            // hole slot.
            bbw.AddIndex(new[] { WsHoleParamset_Table.WsHoleParamsetTable.ws_id, WsHoleParamset_Table.WsHoleParamsetTable.schedule_hole_idx });
            ReportLoadingProgress(-1, Traduction.TradWord(9420));
            Console.WriteLine($"5 - Load Workstation paramters table : {DateTime.Now}");

            #endregion paramétrages  

            #region PROCESS    

            InvokeMethod(Application.DoEvents);
            bdo.LoadForSupervisor();

            if (ShowWorkload)
            {
                // When workload is shown, processing rows are tied to workstation rows through
                // ws_id so that changes trigger the ShowWorkLoad update.
                SpDatabase.AddDependency(bdo.ProcessProductionData.ProcessingTable, new[] { WsProcessing_Table.WsProcessingTable.ws_id }, wsTable, new[] { Ws_Table.WsTable.ws_id }, ModifDepedancy.ShowWorkLoad);
            }

            // The nestbar table comes from the process data, so this must follow
            // LoadForSupervisor. At most 20 entries are kept in its metadata.
            bbx = bdo.ProcessProductionData.NestbarTable;
            bbx.MetaDataManager.MaxCount = 20;

            InvokeMethod(ReorgAfterLoad);
            #endregion

            #region PartTool

            // Part tools are fetched only for the processing ids loaded above, so this step
            // depends on LoadForSupervisor having run.
            bbv = PartTool_Factory.GetForProcessingList(bdo.ProcessProductionData.CurrentProcessingIds);
            bbv.AddIndex(new[] { CPartTool.m_processingId, CPartTool.m_toolIndex });
            bdo.ProcessProductionData.PartToolTable = bbv;

            #endregion PartTool

            workstationViewTable.SetProcessTable(bdo.ProcessProductionData);
            RefreshWorkstationView();

            // The current tables are assigned to the process data before it is handed to the tree
            // view, which reads them.
            bdo.ProcessProductionData.NestdetTable = bbt;
            bdo.ProcessProductionData.NestbarTable = bbx;
            bdo.ProcessProductionData.NestingTable = bbu;
            bdo.ProcessProductionData.NestItemTable = bby;
            bdo.ProcessProductionData.WsTable = wsTable;

            Form.processProductionTreeView.ProcessProductionData = bdo.ProcessProductionData;
            UpdateProcessData();

            ReportLoadingProgress(-1, Traduction.TradWord(103));
            InvokeMethod(Application.DoEvents);
                    
            if (ShowWorkload)
            {
                // The workload view is registered and linked to workstations by ws_id, so
                // workstation changes trigger InitSchedule. This happens only when workload is
                // shown.
                bdl = ViewWsWorkload_Factory.GetByCpyId(cpyId, null);
                SpDatabase.Add(bdl);
                SpDatabase.AddDependency(bdl, new[] { Ws_Table.WsTable.ws_id }, wsTable, new[] { Ws_Table.WsTable.ws_id }, ModifDepedancy.InitSchedule);
            }
            InvokeMethod(AddChildrenNodeBookMark);            
            
            // Time calculation resumes only after every table has been assigned.
            ProductionEntity.SuspendTimeCalc = false;

            SetReloadData(true);

            #region module
            //init 
            InvokeMethod(Init_graphic_module);
            InvokeMethod(Init_Sanding);
            #endregion
            // charge le panel workload
            ReloadControl();
            AfterLoadData();
        }

        /// <summary>
        /// Recherche une <see cref="GridColumn"/> en fonction d'un id de poste
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private GridColumn GetGridColumnByWsId(int wsId)
        {
            // Every column Tag must hold an int, because the cast fails on null or any other type.
            // The method returns null when no column matches.
            return Form.sgBookmark.PrimaryGrid.Columns.OfType<GridColumn>().FirstOrDefault(c => (int) c.Tag == wsId);
        }

        /// <summary>
        /// Retorune le <see cref="WorkstationItem"/> d'aprs une id de poste
        /// </summary>
        /// <param name="wsId"></param>
        /// <returns></returns>
        private WorkstationItem GetWorkstationItem(int wsId)
        {
            // Returns null when the item list is null or has no item for this workstation.
            return bck?.FirstOrDefault(w => w.Workstation.WsId == wsId);
        }

        private void ClearWsItem()
        {
            Form.sgBookmark.PrimaryGrid.Columns.Clear();
            Form.sgBookmark.PrimaryGrid.Rows.Clear();

            // AddWorkstationItem returns the next free column index, which is passed along to the
            // next item.
            if (bck != null && bck.Count > 0)
            {
                int index = 0;
                foreach (var workstationItem in bck)
                {
                    index = AddWorkstationItem(workstationItem, index);
                }
            }
            // Detail rows use 68 pixels and compact rows use 40.
            var height = 68;
            var smallHeight = 40;

            #region GridRow definition

            bcs.RowHeight = smallHeight;
            bcs.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

            bcm.RowHeight = height;
            bcm.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcm.RowHeaderText = Traduction.TradWord(9219);

            bcr.RowHeight = height;
            bcr.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcr.RowHeaderText = Traduction.TradWord(9331);

            bct.RowHeight = height;
            bct.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bct.RowHeaderText = Traduction.TradWord(9233);

            bcn.RowHeight = height;
            bcn.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcn.RowHeaderText = Traduction.TradWord(9235);

            bco.RowHeight = smallHeight;
            bco.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bco.RowHeaderText = Traduction.TradWord(9240);

            bcp.RowHeight = smallHeight;
            bcp.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcp.RowHeaderText = Traduction.TradWord(9027);

            bcq.RowHeight = smallHeight;
            bcq.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcq.RowHeaderText = Traduction.TradWord(9281);

            bcu.RowHeight = height;
            bcu.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcu.RowHeaderText = Traduction.TradWord(17296);

            bcv.RowHeight = height;
            bcv.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcv.RowHeaderText = Traduction.TradWord(32470);

            bcw.RowHeight = height;
            bcw.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcw.RowHeaderText = Traduction.TradWord(9212);

            bcx.RowHeight = height;
            bcx.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
            bcx.RowHeaderText = Traduction.TradWord(31765);

            #endregion GridRow definition

            #region Add Grid Row

            // on le spere à avoir l'ordre des colonnes, et l'ordre des lignes maintenant, on ajoute les lignes
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcm);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcr);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcn);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bco);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcp);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcq);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bct);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcu);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcw);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcx);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcv);
            Form.sgBookmark.PrimaryGrid.Rows.Add(bcs);
            #endregion Add Grid Row

            // The rows were cleared before being added, so bcu, added eighth, gets index 7. bci is
            // only valid after this sequence.
            bci = bcu.Index;
        }
        #endregion Private method
    }
}
