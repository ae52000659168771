/*
 * Provides a generic workflow form manager with empty virtual hooks for workstation buttons,
 * static comparers that order side-bar workstation items and tabs by workstation type, and setup
 * code for the layout control and its data. SetDataSource subscribes change handlers, hands the
 * layout serializer and workstation table to the layout and tree view, calls Build, and then sets
 * which site, department and stock panels and buttons are visible. SettingProperties and
 * ChangeModeWorkflow read the form's mode and the manager's read-only state to configure the
 * layout control.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Base.Operation;
using NormeLin.Base.Storage;
using NormeLin.Plm.WorkstationView;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Connection = ElnoRa.Data.Alridex.LayoutGamme.Connection;
using ItemList = ElnoRa.Data.Alridex.LayoutGamme.ItemList;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : Data.FormStandardManager<T> where T : FormWorkflowBase
    {
        #region  Button

        #region  Workstation

        /// <summary>
        /// Empty in this class, so the workstation button does nothing unless a derived manager
        /// overrides it.
        /// </summary>
        protected virtual void EditWorkstationTimes(ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation)
        {
        }
        
        protected virtual void Bookmark(ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation)
        {
        }

        protected virtual void RefreshWs(ElnoRa.Data.Alridex.LayoutGamme.Workstation workstation)
        {
        }

        #endregion


        #endregion

        /// <summary>
        /// Returns the manager's read-only flag unless a derived manager overrides it.
        /// </summary>
        public virtual bool IsSupervisor => isReadOnly;


        /// <summary>
        /// True when only the used workstations are shown
        /// </summary>
        protected virtual bool OnlyUsedWs()
        {
            // True only in Simulation mode.
            return Form.Mode == WorkflowMode.Simulation;
        }

        /// <summary>
        /// Sort the workstation items of the side bar panel by workstation type
        /// </summary>
        private static void SortSbItemWorkstation(DevComponents.DotNetBar.SideBarPanelItem ws)
        {
            // Only WorkstationItem sub-items are collected, so other sub-items keep their relative
            // order and are never re-sorted.
            List<ItemList.WorkstationItem> otherWorkstations = new List<ItemList.WorkstationItem>();

            for (int i = 0; i < ws.SubItems.Count; i++)
            {
                if (!(ws.SubItems[i] is ItemList.WorkstationItem wsi)) continue;
                otherWorkstations.Add(wsi);
            }
            //  Sort workstations
            otherWorkstations.Sort(CompareWorkstationItems);

            //  delete workstations
            for (int i = ws.SubItems.Count - 1; i >= 0; i--)
            {
                // Removal runs backwards so that RemoveAt does not shift the indices still to be
                // visited.
                if (ws.SubItems[i] is ItemList.WorkstationItem)
                    ws.SubItems.RemoveAt(i);
            }

            //  Add them back sorted
            foreach (ItemList.WorkstationItem item in otherWorkstations)
            {
                // Sorted workstations are appended after any remaining non-workstation sub-items.
                ws.SubItems.Add(item);
            }
        }

        private static int CompareWorkstationItems(ItemList.WorkstationItem p1, ItemList.WorkstationItem p2)
        {
            // Orders by WS_TYP converted with ToInt32(0), and falls back to the item text when the
            // types are equal; for example, types 2 and 1 give a positive result, so p2 comes
            // first.
            var val = p1.WorkstationViewRow.WS_TYP.ToInt32(0).CompareTo(p2.WorkstationViewRow.WS_TYP.ToInt32(0));

            if (val == 0)
                return p1.Text.CompareTo(p2.Text);

            return val;
        }

        private static int SortSbItemTab(SuperTabItem a, SuperTabItem b)
        {
            // Ranks are 0 for a tab with no parent workstation, 1 for manual, 2 for machining and
            // 1000 for any other type.
            int val1 = SortSbItemTabVal(a);
            int val2 = SortSbItemTabVal(b);

            //  The "end" tab gets the lowest order
            if (a.Text == "end") val1 = -1;
            if (b.Text == "end") val2 = -1;

            var val = val1.CompareTo(val2);

            if (val == 0)
                return a.Text.CompareTo(b.Text);

            return val;
        }

        private static int SortSbItemTabVal(SuperTabItem a)
        {
            // Assumes that the tab's attached control has a Layout as the first child of its first
            // child; otherwise the index or the cast throws.
            ElnoRa.Data.Alridex.LayoutGamme.ItemList.WorkstationItem wsi = ((ElnoRa.Data.Alridex.LayoutGamme.Layout)a.AttachedControl.Controls[0].Controls[0]).ParentWorkstation;

            if (wsi == null)
                return 0;

            if (wsi.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.Manual)
                return 1;
            else if (wsi.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.Machining)
                return 2;

            return 1000;
        }

        #region public method

        private void ChangeModeWorkflow()
        {
            Form.layoutContainer.Dock = DockStyle.Fill;
            // Focus returns false when the layout cannot take focus, so it is made the active
            // control instead.
            if (!Form.layout.Focus())
                Form.ActiveControl = Form.layout;
            Form.sbItemDrag.ExpandedPanel = Form.sbpiWorkstation;

            // The print button is enabled only in technical debug mode.
            Enable_BtnPrint(Variables.IsModeDebugTech);
        }

        /// <summary>
        /// Open the routing with the given key
        /// </summary>
        [System.Diagnostics.DebuggerHidden]
        private void SelectRouting(string key)
        {
            Open(key);
        }

        private void SettingProperties()
        {
            // The layout is read-only when the manager is read-only, or when a site right exists
            // and the form is in DataEntry mode.
            Form.layout.ReadOnly = (isReadOnly || (siteRight != null && Form.mode == WorkflowMode.DataEntry));
            Form.layout.Mode = Form.mode;
            // Multi-selection is enabled only in DataEntry mode.
            Form.layout.MultiSelect = Form.mode == WorkflowMode.DataEntry;
        }

    

        void SetDataSource()
        {
            //  Manager during modif
            if (Form.Mode == WorkflowMode.DataEntry)
            {
                // Serializer change handlers are attached only in DataEntry mode, so edits made in
                // other modes do not reach them.
                layoutSerializer.WorkstationList.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnListChangedEventHandler);
                layoutSerializer.StartPointList.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnListChangedEventHandler);

                layoutSerializer.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnFieldPropertyChanged);
            }
            Form.layout.LayoutXmlSerialize = layoutSerializer;
            Form.tvProductionWorkflow.Mode = Form.Mode;

            //  Specific combobox
            companyTable.BeforeSave += new EventHandler(layoutValidated);
            workstationViewTable.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnWorkstationTableListChanged);
            workstationViewTable.ToolingTable.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnToolingTableListChanged);
            wsPathViewTable.GrpFabTable.ListChanged += new System.ComponentModel.ListChangedEventHandler(OnGrpFabTableListChanged);

            Form.tvProductionWorkflow.CompanyName = companyRow.CPY_NAM.ToString();
            Form.stiCompany.Text = companyRow.CPY_NAM.ToString();
            Form.tvProductionWorkflow.SetDataSource(workstationViewTable, layoutSerializer, siteRight);

            // Build runs after the tree view and layout have received their data sources.
            Build();

            // With a site right, the site panel and its add button are hidden; otherwise both need
            // site and department management plus either ProductionManager authorization or a
            // workstation table that contains a site.
            if (siteRight != null)
            {
                Form.sbpiSite.Visible = false;
                Form.btnAddSite.Visible = false;
            }
            else
            {
                Form.sbpiSite.Visible = Param.GestionSiteDept && (VelviLor.Manager.HaveAutorisation(Features.ProductionManager) || workstationViewTable.WsTable.ContainSite());
                Form.btnAddSite.Visible = Param.GestionSiteDept && (VelviLor.Manager.HaveAutorisation(Features.ProductionManager) || workstationViewTable.WsTable.ContainSite());
            }
            Form.sbpiDepartement.Visible = Param.GestionSiteDept;
            Form.btnAddDepartement.Visible = Param.GestionSiteDept;
            // The stock panel is shown only in DataEntry mode with at least one storage row, and
            // its add button follows it.
            Form.sbpiStock.Visible = Form.Mode == WorkflowMode.DataEntry && storageTable.Count > 0;
            Form.btnAddStock.Visible = Form.sbpiStock.Visible;
        }
        #region event

        public enum OpenType
        {
            Workstation,
            Tooling,
            GrpFab,
            Connection,
            Departement,
            Site,
            Stock
        }

        #endregion
#endregion
    }

}
