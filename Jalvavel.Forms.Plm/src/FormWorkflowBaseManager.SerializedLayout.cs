/*
 * Builds the workflow form's layout views from saved layout settings and fills the form's four
 * sidebar panels with workstation items. SerializedGantt resets the layout manager, creates an
 * item for each non-container workstation row and passes each to AddWorkstation. AddWorkstation
 * sets the item's visibility from site rights and files it under the site, department, stock or
 * workstation panel. SerializedLayout fills one layout from the items already in those panels,
 * places its start points, recurses into the layouts of site and department items, and rebuilds
 * its connections through UpdateConnections. The shared layouts collection records which layouts
 * have been filled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.WorkstationType;

using NormeLin;
using NormeLin.Plm;

using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using WsPathViewView = NormeLin.Plm.WsPathViewView;

using Jalvavel.Forms.Data;


namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {

        //****************************************
        private void SerializedLayout(Layout serialized)
        {
            // The layouts check stops repeat work and ends the recursion below: a layout that is
            // already filled is skipped completely, and its connections are not rebuilt.
            if (!layouts.Contains(serialized))
            {
                // The layout is registered before any recursion, so a nested layout that leads
                // back to this one returns at once.
                layouts.Add(serialized);

                #region Add start point
                // A start point belongs to the root layout when its ParentId is 0. Otherwise it
                // belongs to the layout whose parent workstation's WS_ID equals ParentId, so a
                // start point with ParentId 12 lands in the layout of workstation 12.
                foreach (StartPointXmlSerialize sps in layoutSerializer.StartPointList)
                    if ((serialized.ParentWorkstation == null && sps.ParentId == 0) || (serialized.ParentWorkstation != null && sps.ParentId == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0)))
                        serialized.AddStartPoint(sps, new Point(sps.X, sps.Y), false);
                #endregion

                #region Add workstation
                // Each of the four panel loops uses the same parent test as the start points. A
                // root layout takes items whose WS_PID is null or DBNull. A nested layout takes
                // items whose WS_PID equals its parent workstation's WS_ID. Items with
                // ShowOnLayout off are left out.
                foreach (object o in ((FormWorkflowBase)base.Form).sbpiWorkstation.SubItems)
                {
                    // Panel entries that are not WorkstationItem become null here and are skipped.
                    WorkstationItem i = o as WorkstationItem;
                    if (i != null && i.WorkstationXmlSerialize.ShowOnLayout && ((serialized.ParentWorkstation == null && CompareFunctions.NullOrDbNull(i.WorkstationViewRow.WsRow.WS_PID)) || (serialized.ParentWorkstation != null && i.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1) == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0))))
                        AddWorkstation(serialized, i, i.WorkstationXmlSerialize.X, i.WorkstationXmlSerialize.Y, i.WorkstationXmlSerialize.ToolingItemExpand);
                }
                foreach (object o in ((FormWorkflowBase)base.Form).sbpiStock.SubItems)
                {
                    WorkstationItem i = o as WorkstationItem;
                    if (i != null && i.WorkstationXmlSerialize.ShowOnLayout && ((serialized.ParentWorkstation == null && CompareFunctions.NullOrDbNull(i.WorkstationViewRow.WsRow.WS_PID)) || (serialized.ParentWorkstation != null && i.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1) == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0))))
                        AddWorkstation(serialized, i, i.WorkstationXmlSerialize.X, i.WorkstationXmlSerialize.Y, i.WorkstationXmlSerialize.ToolingItemExpand);
                }
                // Unlike the workstation and stock panels, department and site items can own a
                // layout of their own, so each one is handled twice.
                foreach (object o in ((FormWorkflowBase)base.Form).sbpiDepartement.SubItems)
                {
                    WorkstationItem i = o as WorkstationItem;
                    if (i != null)
                    {
                        if (i.WorkstationXmlSerialize.ShowOnLayout && ((serialized.ParentWorkstation == null && CompareFunctions.NullOrDbNull(i.WorkstationViewRow.WsRow.WS_PID)) || (serialized.ParentWorkstation != null && i.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1) == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0))))
                            AddWorkstation(serialized, i, i.WorkstationXmlSerialize.X, i.WorkstationXmlSerialize.Y, i.WorkstationXmlSerialize.ToolingItemExpand);
                        // The recursion into the item's own layout runs even when the item is
                        // hidden on this layout or belongs to another parent. Every department
                        // layout is filled this way, and so is every site layout.
                        this.SerializedLayout(i.Layout);
                    }
                }
                foreach (object o in ((FormWorkflowBase)base.Form).sbpiSite.SubItems)
                {
                    WorkstationItem i = o as WorkstationItem;
                    if (i != null)
                    {
                        if (i.WorkstationXmlSerialize.ShowOnLayout && ((serialized.ParentWorkstation == null && CompareFunctions.NullOrDbNull(i.WorkstationViewRow.WsRow.WS_PID)) || (serialized.ParentWorkstation != null && i.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1) == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0))))
                            AddWorkstation(serialized, i, i.WorkstationXmlSerialize.X, i.WorkstationXmlSerialize.Y, i.WorkstationXmlSerialize.ToolingItemExpand);
                        this.SerializedLayout(i.Layout);
                    }
                }
                #endregion

                // Connections are rebuilt only after every workstation of this layout has been
                // added, because UpdateConnections looks up path endpoints among them.
                UpdateConnections(serialized);
            }
        }

        /// <summary>
        /// Turns the path table into connections for one layout, keeping only the paths whose WS2
        /// end lies on that layout.
        /// </summary>
        private void UpdateConnections(Layout serialized)
        {
            Connection c;

            // The list is cleared first, so repeated calls rebuild it rather than adding
            // duplicates.
            serialized.Connections.Clear();
            foreach (WsPathViewView.WsPathViewRow pvr in wsPathViewTable)
            {
                // A WS2 id that does not resolve on this layout, including a missing id read as
                // -1, yields null, and the path is skipped.
                Workstation ws2 = serialized.GetWorkstation(pvr.WS2_ID.ToInt32(-1));
                if (ws2 != null)
                {
                    WorkstationItem wi = ws2.WorkstationItem;

                    // The same parent test as in SerializedLayout, applied to the WS2 end of the
                    // path. Only the WS2 end is tested here; the WS1 end is not checked.
                    if (
                            (serialized.ParentWorkstation == null && CompareFunctions.NullOrDbNull(wi.WorkstationViewRow.WsRow.WS_PID)) ||
                            (serialized.ParentWorkstation != null && wi.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1) == serialized.ParentWorkstation.WorkstationViewRow.WsRow.WS_ID.ToInt32(0))
                        )
                    {
                        // AddConnection may return null, and that path then gets no connection.
                        c = AddConnection(serialized, pvr);

                        if (c != null)
                            serialized.Connections.Add(c);
                    }
                }
            }
        }

        /// <summary>
        /// Resets the layout manager to the form's single main layout, with tabs hidden, and
        /// refills the sidebar panels from the workstation view table.
        /// </summary>
        private void SerializedGantt()
        {
            ((FormWorkflowBase)base.Form).stcLayout.TabsVisible = false;

            // Clearing and then adding the form's layout leaves the manager holding only that one
            // layout.
            layoutManager.Clear();

            layoutManager.Add(((FormWorkflowBase)base.Form).layout);

            SettingProperties();

            // Container rows are skipped here, and AddWorkstation also rejects them.
            foreach (NormeLin.Plm.WorkstationView.WorkstationViewRow wvr in workstationViewTable)
                if (wvr.WS_TYP.ToInt32(0) != (int)WsType.Container)
                {
                    // The saved position and display settings for the workstation are looked up by
                    // its WS_ID and bound to the new item.
                    WorkstationXmlSerialize wxs = layoutSerializer.GetWorkstationXmlSerialize(Convert.ToInt32(wvr.WsRow.WS_ID));
                    WorkstationItem item = new WorkstationItem(wvr, wxs);
                    // Items are added without refresh, so the panels are refreshed once after the
                    // loop instead of once per item.
                    AddWorkstation(item);
                }

            ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiWorkstation).Refresh();
            ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiStock).Refresh();
            ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiDepartement).Refresh();
            ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiSite).Refresh();
        }

        /// <summary>
        /// Adds one non-container item to the sidebar panel that matches its type. It first sets
        /// the item's visibility when site rights are loaded.
        /// </summary>
        private void AddWorkstation(WorkstationItem subitem, bool refresh = false)
        {
            if (subitem.WorkstationType.Type != WsType.Container)
            {


                // With no siteRight table, Visible is left as it was. With one, it is set only
                // when a site ancestor can be found, and is true only when that site's IBASE value
                // is 1.
                if (siteRight != null)
                {

                    // A site reads its own rights row, found by its WS_ID.
                    if (subitem.WorkstationType.Type == WsType.Site)
                    {
                        subitem.Visible = siteRight.Rows.Find(subitem.WorkstationViewRow.WS_ID)["IBASE"].ToInt32(0) == 1 ? true : false;
                    }
                    else if (subitem.WorkstationType.Type == WsType.Department)
                    {
                        // A department uses its parent's rights, but only when that parent is a
                        // site. A missing parent id, read as -1, leaves Visible unchanged.
                        int idPlant = subitem.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1);
                        NormeLin.Plm.WorkstationView.WorkstationViewRow dptView = null;
                        if (idPlant != -1)
                        {
                            dptView = workstationViewTable.FindByWsId(idPlant);

                            if (dptView != null && dptView.GetWorkstationType().Type == WsType.Site)
                            {
                                subitem.Visible = siteRight.Rows.Find(dptView.WS_ID)["IBASE"].ToInt32(0) == 1 ? true : false;
                            }
                        }
                    }
                    else
                    {
                        int idXXX;
                        NormeLin.Plm.WorkstationView.WorkstationViewRow WorkstationView = null;
                        // Other types climb at most two levels. A parent site decides directly. A
                        // parent department defers to its own parent when that is a site, for
                        // example workstation 30 under department 20 under site 10 reads site 10's
                        // row.
                        idXXX = subitem.WorkstationViewRow.WsRow.WS_PID.ToInt32(-1);

                        if (idXXX != -1)
                        {
                            WorkstationView = workstationViewTable.FindByWsId(idXXX);

                            if (WorkstationView != null && WorkstationView.GetWorkstationType().Type == WsType.Site)
                            {
                                subitem.Visible = siteRight.Rows.Find(WorkstationView.WS_ID)["IBASE"].ToInt32(0) == 1 ? true : false;
                            }
                            else if (WorkstationView != null && WorkstationView.GetWorkstationType().Type == WsType.Department)
                            {
                                idXXX = WorkstationView.WsRow.WS_PID.ToInt32(-1);
                                if (idXXX != -1)
                                {
                                    WorkstationView = workstationViewTable.FindByWsId(idXXX);
                                    if (WorkstationView != null && WorkstationView.GetWorkstationType().Type == WsType.Site)
                                    {
                                        subitem.Visible = siteRight.Rows.Find(WorkstationView.WS_ID)["IBASE"].ToInt32(0) == 1 ? true : false;
                                    }
                                }


                            }
                        }
                    }
                }

                // Site and department items also get a layout tab. Each panel is re-sorted after
                // every addition and refreshed only when the caller asked for it.
                switch (subitem.WorkstationType.Type)
                {
                    case WsType.Site:
                        ((FormWorkflowBase)base.Form).sbpiSite.SubItems.Add(subitem);
                        AddTabItem(subitem);
                        SortSbItemWorkstation(((FormWorkflowBase)base.Form).sbpiSite);
                        if (refresh) ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiSite).Refresh();
                        break;

                    case WsType.Department:
                        ((FormWorkflowBase)base.Form).sbpiDepartement.SubItems.Add(subitem);
                        AddTabItem(subitem);
                        SortSbItemWorkstation(((FormWorkflowBase)base.Form).sbpiDepartement);
                        if (refresh) ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiDepartement).Refresh();
                        break;

                    // Stock items get a panel entry but no tab.
                    case WsType.Stock:
                        ((FormWorkflowBase)base.Form).sbpiStock.SubItems.Add(subitem);
                        SortSbItemWorkstation(((FormWorkflowBase)base.Form).sbpiStock);
                        if (refresh) ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiStock).Refresh();
                        break;

                    // Any type not handled above goes into the workstation panel.
                    default:
                        ((FormWorkflowBase)base.Form).sbpiWorkstation.SubItems.Add(subitem);
                        SortSbItemWorkstation(((FormWorkflowBase)base.Form).sbpiWorkstation);
                        if (refresh) ((DevComponents.DotNetBar.BaseItem)((FormWorkflowBase)base.Form).sbpiWorkstation).Refresh();
                        break;
                }

            }
        }

    }
}
