/*
 * Builds and removes one tab per workstation item, each holding a scrollable container around a
 * Layout surface that is registered in layoutManager and the form's stcLayout tab control.
 * AddTabItem copies display settings from the form's own layout, chooses tab visibility from the
 * PLAN column of siteRight, and keeps tabs sorted by name; RemoveItem undoes those steps. en_maj
 * and CreateConnection bracket a rebuild: the first clears connections and suspends every layout
 * at zoom 100, the second re-adds start points from the shared layoutSerializer, redraws
 * connections and restores zoom and painting. layoutValidated writes the serialized layout back
 * into companyRow in Print mode.
 */
using DevComponents.DotNetBar;
using ElnoRa.Data.Alridex.LayoutGamme;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.LayoutGamme.Serialization;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Company;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using ZalneBex.Plm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public abstract partial class FormWorkflowBaseManager<T> : FormStandardManager<T> where T : FormWorkflowBase
    {
        /// <summary>
        /// Only in Print mode is the whole serialized layout stored into the company row's
        /// CPY_LAYOUT field; in other modes a validated layout leaves the row untouched.
        /// </summary>
        private void layoutValidated(object sender, EventArgs e)
        {
            if (Form.Mode == WorkflowMode.Print)
            {
                companyRow.CPY_LAYOUT = LayoutXmlSerialize.Serialize(layoutSerializer);
            }
        }

        private void AddTabItem(WorkstationItem workstationItem)
        {
            LayoutContainer layoutContainer = new LayoutContainer();
            layoutContainer.AutoScroll = true;
            layoutContainer.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
            layoutContainer.Name = "layoutContainer";
            // Print mode gets a transparent background, every other mode a white one.
            if (Form.mode == WorkflowMode.Print)
            {
                layoutContainer.Style.BackColor = Color.Transparent;
                layoutContainer.Style.BackColor2 = Color.Transparent;
            }
            else
            {
                layoutContainer.Style.BackColor = Color.White;
                layoutContainer.Style.BackColor2 = Color.White;
            }
            layoutContainer.Style.BackColorGradientAngle = 90;
            layoutContainer.Style.BorderLeft = eStyleBorderType.None;
            layoutContainer.Style.BorderLeftWidth = 0;
            layoutContainer.Style.BorderRight = eStyleBorderType.None;
            layoutContainer.Style.BorderRightWidth = 0;
            layoutContainer.Style.BorderTop = eStyleBorderType.None;
            layoutContainer.Style.BorderTopWidth = 0;
            layoutContainer.Style.BorderColorSchemePart = eColorSchemePart.BarDockedBorder;
            layoutContainer.Style.BorderBottom = eStyleBorderType.None;
            layoutContainer.Style.BorderBottomWidth = 0;
            layoutContainer.Style.CornerType = eCornerType.Square;
            layoutContainer.Style.TextAlignment = eStyleTextAlignment.Center;
            layoutContainer.Style.TextColorSchemePart = eColorSchemePart.PanelText;
            layoutContainer.StyleMouseDown.CornerType = eCornerType.Square;
            layoutContainer.StyleMouseOver.CornerType = eCornerType.Square;
            layoutContainer.TabIndex = 0;
            layoutContainer.TabStop = true;
            Layout layout = new Layout();
            layout.AllowDrop = true;
            // Mode, multi-select, grid and zoom are copied from the form's own layout, so each
            // workstation tab behaves like it.
            layout.Mode = Form.layout.Mode;
            layout.MultiSelect = Form.layout.MultiSelect;
            layout.LayoutWidth = -1;
            layout.BackColor = Color.White;
            layout.Location = new Point(0, 0);
            layout.Text = "layout";
            layout.Name = "layout";
            layout.Size = new Size(2000, 2000);
            layout.LayoutHeight = -1;
            layout.Zoom = 100;
            layout.ReadOnly = isReadOnly;
            layout.ShowGrid = Form.layout.ShowGrid;
            layout.SuspendPainting = false;
            layout.TabStop = true;
            layout.Zoom = Form.layout.Zoom;
            // Every tab's layout gets the same layoutSerializer instance, so all of them read from
            // and write to one model.
            layout.LayoutXmlSerialize = layoutSerializer;

            SuperTabControlPanel superTabControlPanel = new SuperTabControlPanel();
            superTabControlPanel.Location = new Point(0, 25);
            // Panel and tab names end with the workstation's WS_ID, giving each workstation
            // distinct names; ResetTabMenuItemCollection sorts on them as strings, so
            // "SuperTabItem10" comes before "SuperTabItem2".
            superTabControlPanel.Name = "superTabControlPanel" + workstationItem.WorkstationViewRow.WS_ID.ToInt32();
            superTabControlPanel.Padding = new Padding(0);
            superTabControlPanel.Size = Form.stcLayout.Size;
            superTabControlPanel.TabIndex = 1;

            Form.contextMenuBar1.SetContextMenuEx(layout, Form.cmlayout);
            superTabControlPanel.Controls.Add(layoutContainer);
            superTabControlPanel.Dock = DockStyle.Fill;

            layoutContainer.Controls.Add(layout);
            layoutContainer.Location = new Point(0, 0);
            layoutContainer.Dock = DockStyle.Fill;
            layoutContainer.Size = Form.stcLayout.Size;

            SuperTabItem superTabItem = new SuperTabItem();

            superTabItem.AttachedControl = superTabControlPanel;
            superTabControlPanel.TabItem = superTabItem;
            superTabItem.GlobalItem = false;
            superTabItem.Icon = workstationItem.WorkstationType.Icon16;
            superTabItem.Name = "SuperTabItem" + workstationItem.WorkstationViewRow.WS_ID.ToInt32();
            superTabItem.Text = workstationItem.Text;

            workstationItem.Layout = layout;
            
            workstationItem.TabItem = superTabItem;                       

            // Without siteRight, the tab keeps whatever visibility it was created with.
            if (siteRight != null)
            {
                if (workstationItem.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.Department)
                {
                    // A department tab is shown only when its PLAN value converts to 1; any other
                    // value hides it.
                    superTabItem.Visible =
                        (siteRight.Rows.Find(workstationItem.WorkstationViewRow.WS_ID)[SiteRightTable.VisibleEnum.PLAN.ToString()]).ToInt32(0) == 1;
                }
                else if (workstationItem.WorkstationType.Type == ValvoNia.Base.WorkstationType.WsType.Station)
                {
                    // A station follows its parent department's PLAN right; a parent id of -1, a
                    // missing parent or a parent that is not a department leaves the visibility
                    // unchanged.
                    int parentId = workstationItem.WorkstationViewRow.WsRow.WS_PID.ToInt32();
                    if (parentId != -1)
                    {
                        WorkstationViewRow parent = workstationViewTable.FindByWsId(parentId);
                        if (parent != null && parent.GetWorkstationType().Type == ValvoNia.Base.WorkstationType.WsType.Department)
                        {
                            superTabItem.Visible =
                          (siteRight.Rows.Find(parent.WS_ID)[SiteRightTable.VisibleEnum.PLAN.ToString()]).ToInt32(0) == 1;
                        }
                    }
                    
                }
            }
            
            // A hidden tab is not added to Tabs, yet its panel is still added to the control and
            // its layout still counts in layoutManager.
            if (superTabItem.Visible)
            {
                Form.stcLayout.Tabs.Add(superTabItem);
            }
            
            Form.stcLayout.Controls.Add(superTabControlPanel);

            ResetTabMenuItemCollection();

            layoutManager.Add(layout);
            // The tab strip appears only with more than one layout, and hidden tabs count too;
            // with a single layout its page fills the control without a strip.
            Form.stcLayout.TabsVisible = layoutManager.Count > 1 ? true : false;
        }

        /// <summary>
        /// Reverses AddTabItem for one workstation: the layout loses its context menu, is disposed
        /// and leaves layoutManager, then the panel is unlinked from its tab, removed and disposed.
        /// </summary>
        private void RemoveItem(WorkstationItem workstationItem)
        {
            SuperTabItem superTabItem = workstationItem.TabItem;
            SuperTabControlPanel superTabControlPanel = (SuperTabControlPanel)superTabItem.AttachedControl;
            // If the panel's first control is not a LayoutContainer, the layout cleanup is skipped
            // and only the panel and tab are removed.
            LayoutContainer layoutContainer = superTabControlPanel.Controls[0] as LayoutContainer;
            if (layoutContainer != null)
            {
                Layout layout = (Layout)layoutContainer.LayoutItem;
                Form.contextMenuBar1.SetContextMenuEx(layout, null);
                layout.Dispose();
                layoutManager.Remove(layout);
            }
            superTabControlPanel.TabItem = null;
            superTabItem.AttachedControl = null;
            Form.stcLayout.Controls.Remove(superTabControlPanel);
            superTabControlPanel.Dispose();
            // A tab is in Tabs only if it was visible when added, so a hidden tab item is neither
            // removed nor disposed here.
            if (Form.stcLayout.Tabs.Contains(superTabItem))
            {
                Form.stcLayout.Tabs.Remove(superTabItem);
                superTabItem.Dispose();
            }
            Form.stcLayout.TabsVisible = layoutManager.Count > 1 ? true : false;
        }

        /// <summary>
        /// Rebuilds Tabs in name order: SuperTabItem entries are collected, sorted with
        /// String.Compare and re-added after Clear, so any other tab entry is dropped.
        /// </summary>
        private void ResetTabMenuItemCollection()
        {
            int i = 0;
            SuperTabItem superTabItem;
            List<SuperTabItem> sort = new List<SuperTabItem>();
            while (i < Form.stcLayout.Tabs.Count)
            {
                superTabItem = Form.stcLayout.Tabs[i] as SuperTabItem;
                if (superTabItem != null)
                {
                    sort.Add(superTabItem);
                }
                i++;
            }
            sort.Sort((p1, p2) => String.Compare(p1.Name, p2.Name));
            Form.stcLayout.Tabs.Clear();
            foreach (SuperTabItem it in sort)
            {
                Form.stcLayout.Tabs.Add(it);
            }
        }

        protected Layout GetSelectedLayout()
        {
            // Relies on a selected tab and on the panel, container, layout nesting that AddTabItem
            // builds; any other structure makes a cast or index fail.
            return (((Layout)(((SuperTabControlPanel)Form.stcLayout.SelectedTab.AttachedControl).Controls[0].Controls[0])));
        }

        /// <summary>
        /// First half of a rebuild, to be followed by CreateConnection: each layout loses its
        /// connections and has layout and painting suspended.
        /// </summary>
        private void en_maj()
        {
            for (int i = 0; i < layoutManager.Count; i++)
            {
                layoutManager[i].Connections.Clear();
                layoutManager[i].SuspendLayout();
                layoutManager[i].SuspendPainting = true;
                // Each layout is left at zoom 100 during the rebuild; CreateConnection later sets
                // it back to previousZoom.
                layoutManager[i].Zoom = 100;
            }
        }

        /// <summary>
        /// Second half of a rebuild after en_maj; start points are placed per layout, then
        /// connections are updated and each layout's zoom and painting are restored.
        /// </summary>
        private void CreateConnection()
        {
            int i;
            bool resumePaintingOccurs = false;
            for (i = 0; i < layoutManager.Count; i++)
            {
                Layout layout = layoutManager[i];
                foreach (StartPointXmlSerialize item in layoutSerializer.StartPointList)
                {
                    // A start point belongs to a layout when both are top-level (no parent
                    // workstation and ParentId 0) or when the layout's parent WS_ID equals
                    // ParentId; && binds tighter than ||.
                    if (layout.ParentWorkstation == null && item.ParentId == 0 || layout.ParentWorkstation != null && layout.ParentWorkstation.WorkstationViewRow.WS_ID.ToInt32(0) == item.ParentId)
                    {
                        layout.AddStartPoint(item, new Point(item.X, item.Y), false);
                    }
                }

                UpdateConnections(layout);

                if (layout.Zoom != previousZoom)
                    layout.Zoom = previousZoom;
                // Painting goes back to wasPaintingSuspended for every layout rather than to each
                // layout's earlier value.
                layout.SuspendPainting = wasPaintingSuspended;
                if (!layout.SuspendPainting)
                {
                    // ResumeLayout runs only for layouts that paint again, pairing with the
                    // SuspendLayout in en_maj; the others stay suspended.
                    layout.ResumeLayout();
                    resumePaintingOccurs = true;
                }
            }

            // The form is refreshed once, and only if at least one layout resumed painting.
            if (resumePaintingOccurs)
                Form.Refresh();
        }
    }
}
