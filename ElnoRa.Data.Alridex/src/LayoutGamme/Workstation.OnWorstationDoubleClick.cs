/*
 * Handles the workstation control's mouse, menu and tooling-list events and recomputes its
 * geometry. The EventArgs handlers forward to parameterless methods. The two tooling list-change
 * handlers keep toolingCollection, buttonZones and checkBoxZones aligned index by index with
 * WorkstationViewRow.ToolingLinkCollection. Delete-icon and checkbox clicks use that shared index
 * to write back into the row, depending on the parent Layout's WorkflowMode. SetPictureBoxLocation
 * rebuilds the size and the header, tooling-header and four connector rectangles from the tooling
 * count and expand state, and repaints the parent unless it is scaling.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ElnoRa.Data.Alridex.Production;
using ElnoRa.ZoneControl;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm;
using NormeLin.Plm.WorkstationView;

#endregion

using WorkstationType = ValvoNia.Base.WorkstationType;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    public partial class Workstation : PictureBox, IGridItem
    {
        /// <summary>
        /// Event-signature wrapper; the parameterless OnWorstationDoubleClick is also reached from
        /// OnSizePositionChanged on a header click.
        /// </summary>
        private void OnWorstationDoubleClick(object sender, EventArgs e)
        {
            OnWorstationDoubleClick();
        }

        /// <summary>
        /// Each of these wrappers drops sender and EventArgs so the action can be called directly
        /// as well as from a menu or control event.
        /// </summary>
        private void OnOpenLayout(object sender, EventArgs e)
        {
            OnOpenLayout();
        }

        private void OnEditWorkstationTimes(object sender, EventArgs e)
        {
            OnEditWorkstationTimes();
        }

        private void OnBookmark(object sender, EventArgs e)
        {
            OnBookmark();
        }

        private void OnWsRefresh(object sender, EventArgs e)
        {
            OnWsRefresh();
        }

        /// <summary>
        /// Times are editable for every WsType except Lane, Node, Tools, Facility and Part; any
        /// other value returns true.
        /// </summary>
        private bool CanEditWorkstationTime()
        {
            return !(workstationItem.WorkstationType.Type == WorkstationType.WsType.Lane
                     || workstationItem.WorkstationType.Type == WorkstationType.WsType.Node
                     || workstationItem.WorkstationType.Type == WorkstationType.WsType.Tools
                     || workstationItem.WorkstationType.Type == WorkstationType.WsType.Facility
                     || workstationItem.WorkstationType.Type == WorkstationType.WsType.Part);
        }

        /// <summary>
        /// Invalidate only queues a repaint, so several list changes in a row produce one paint.
        /// </summary>
        private void OnToolingCollectionChanged(object sender, ListChangedEventArgs e)
        {
            Invalidate();
        }

        /// <summary>
        /// Mirrors the workstation's tooling links into the item list toolingCollection so both keep the same
        /// order; an index in the event always refers to the same position in both.
        /// </summary>
        private void OnWorkStationToolingCollectionChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Appends rather than inserts, so positions line up when the new link is the last
                // one in ToolingLinkCollection.
                toolingCollection.Add(new ToolingItem(workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex].ToolingRow));
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // For ItemDeleted, NewIndex carries the position the link was removed from.
                toolingCollection.Remove(toolingCollection[e.NewIndex]);
            }
            else if (e.ListChangedType == ListChangedType.ItemMoved)
            {
                // A move drops the entry at the old position and inserts a fresh ToolingItem built
                // from the link now at the new position, so the moved entry is rebuilt rather than
                // reused.
                toolingCollection.Remove(toolingCollection[e.OldIndex]);
                toolingCollection.Insert(e.NewIndex, new ToolingItem(workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex].ToolingRow));
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Only a change to the GrpFabEnabled property updates a checkbox; a change event
                // with no PropertyDescriptor is ignored here.
                if (e.PropertyDescriptor != null)
                {
                    if (e.PropertyDescriptor.Name == TOL_GrpFabEnabled)
                    {
                        ZoneControl.CheckBoxZone checkBoxTmp;
                        checkBoxTmp = (CheckBoxZone)checkBoxZones[e.NewIndex];
                        // Visibility is recomputed first because a flag that became null hides the
                        // box; the checked state is only refreshed while the box is visible.
                        checkBoxTmp.Visible = GetCheckBoxVisibility(WorkstationViewRow.ToolingLinkCollection[e.NewIndex]);
                        if (checkBoxTmp.Visible)
                        {
                            // The flag is stored as a value whose trimmed text is TOL_GrpFabEnabled_True ("x") when
                            // checked; any other text leaves it unchecked.
                            checkBoxTmp.CheckedValue = WorkstationViewRow.ToolingLinkCollection[e.NewIndex].GrpFabEnabled.ToString().Trim() == TOL_GrpFabEnabled_True;
                        }
                    }
                }
            }
        }

        private void OnWorkstationItemPropertyChanged(object s, PropertyChangedEventArgs e)
        {
            // Nothing is done while the control has no parent.
            if (this.Parent == null)
                return;
            MultiThreading.InvokeMethod(this, new MethodInvoker(delegate
            {
                if (e.PropertyName == "CPB_Code")
                {
                }
            }));
        }

        /// <summary>
        /// Despite the name, this reacts to a left-button press inside the header band that is
        /// outside all four connector anchors, and then runs the double-click action; any other
        /// button, or a press on an anchor, returns.
        /// </summary>
        private void OnSizePositionChanged(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
            // Any hit on an anchor returns before the action, even when the anchor overlaps the
            // header band.
            if (!headerBounds.Contains(point) || connectorUp.AnchorZone.Contains(e.Location) || connectorDown.AnchorZone.Contains(e.Location)
                || connectorLeft.AnchorZone.Contains(e.Location) || connectorRight.AnchorZone.Contains(e.Location))
                return;

            OnWorstationDoubleClick();
        }

        /// <summary>
        /// Keeps one delete button in buttonZones and one checkbox in checkBoxZones per tooling link, at the same
        /// index as the link, so a click can find its row by index.
        /// </summary>
        private void OnWorkStationToolingCheckBoxChanged(object sender, ListChangedEventArgs e)
        {
            ButtonZone newButtonZone = null;
            CheckBoxZone newCheckBox = null;

            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                // Each tooling link gets a delete icon whose visibility comes from
                // GetToolingIconVisibility for that link.
                newButtonZone = new ButtonZone(zoneControlManager);

                var toolingItemIcon = newButtonZone;
                toolingItemIcon.Icon = manager.DeleteTooling;
                toolingItemIcon.IconOver = manager.DeleteTooling_Over;
                toolingItemIcon.Clic += OnIconToolingClick;
                toolingItemIcon.Visible = GetToolingIconVisibility(workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex]);
                // Inserting at NewIndex keeps the icon at the link's index, which
                // OnIconToolingClick relies on.
                buttonZones.Insert(e.NewIndex, toolingItemIcon);
                zoneControlManager.ZoneControleCollection.Add(toolingItemIcon);


                // Each link also gets a checkbox, inserted at the same index in checkBoxZones.
                newCheckBox = new CheckBoxZone(zoneControlManager);


                // Starts checked when the flag has no value; otherwise shows the stored state.
                newCheckBox.CheckedValue = workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex].GrpFabEnabled.IsNullOrDbNull()
                    || workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex].GrpFabEnabled.ToString().Trim() == TOL_GrpFabEnabled_True;
                newCheckBox.Visible = GetCheckBoxVisibility(workstationItem.WorkstationViewRow.ToolingLinkCollection[e.NewIndex]);
                newCheckBox.Enabled = GetCheckBoxEnability();
                newCheckBox.CheckedChanged += OnCheckBoxTimeGrpFabChanged;
                checkBoxZones.Insert(e.NewIndex, newCheckBox);
                zoneControlManager.ZoneControleCollection.Add(newCheckBox);
                // The control height depends on the tooling count, so size and anchors are rebuilt
                // after every add or delete.
                SetPictureBoxLocation();
            }
            else if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                // Both zones are looked up by the removed index before either list shrinks; each
                // is unregistered from zoneControlManager, unhooked and disposed, so later zones
                // shift down in step with the links.
                newButtonZone = (ButtonZone)buttonZones[e.NewIndex];

                zoneControlManager.ZoneControleCollection.Remove(newButtonZone);


                CheckBoxZone cbTrs;
                cbTrs = (CheckBoxZone)checkBoxZones[e.NewIndex];


                buttonZones.Remove(newButtonZone);

                newButtonZone.Clic -= OnIconToolingClick;

                newButtonZone.Dispose();


                cbTrs.CheckedChanged -= OnCheckBoxTimeGrpFabChanged;
                checkBoxZones.Remove(cbTrs);

                zoneControlManager.ZoneControleCollection.Remove(cbTrs);
                cbTrs.Dispose();
                SetPictureBoxLocation();
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                // Refresh repaints at once rather than queueing.
                Refresh();
            }
        }

        /// <summary>
        /// The delete icon shows only under a Layout parent and outside supervisor use; in Read
        /// mode it always shows, otherwise only when the link has DisplayedInfo.
        /// </summary>
        private bool GetToolingIconVisibility(ToolingLink toolingLinkRow)
        {
            Layout layout = Parent as Layout;
            if (layout != null && !isCalledBySupervisor)
            {
                if (layout.Mode == WorkflowMode.Read)
                    return true;
                return toolingLinkRow.DisplayedInfo != null;
            }
            return false;
        }

        private bool GetCheckBoxVisibility(ToolingLink toolingLinkRow)
        {
            // Does not depend on the mode: the box is shown for any link whose flag has a value,
            // unless called by the supervisor.
            return !toolingLinkRow.GrpFabEnabled.IsNullOrDbNull() && !isCalledBySupervisor;
        }

        /// <summary>
        /// The checkbox is clickable only in Setting mode under a Layout parent and outside
        /// supervisor use.
        /// </summary>
        private bool GetCheckBoxEnability()
        {
            Layout layout = Parent as Layout;
            if (layout != null && !isCalledBySupervisor && layout.Mode == WorkflowMode.Setting)
                return true;
            return false;
        }

        private void OnIconExpandClick(object sender, EventArgs e)
        {
            Expand = !Expand;
        }

        private void OnIconToolingClick(object sender, EventArgs e)
        {
            // The sender's position in buttonZones is used as an index into toolingCollection, so
            // both lists must stay aligned.
            if (!bCanDeleteTooling)
                return;
            int index;
            Layout layout = Parent as Layout;
            if (layout == null)
                return;
            index = this.buttonZones.IndexOf(sender as ButtonZone);
            if (index < 0)
                return;
            // In Read mode the tooling is removed from the row directly and repainted; in any
            // other mode its TOL_ID is handed to OnProductionToolingRemoved instead.
            if (layout.Mode == WorkflowMode.Read)
            {
                this.WorkstationViewRow.RemoveTooling(toolingCollection[index].DataRow);
                this.Refresh();
                return;
            }

            OnProductionToolingRemoved(this, Convert.ToInt32(this.toolingCollection[index].DataRow.TOL_ID));
        }

        private void OnCheckBoxTimeGrpFabChanged(object sender, EventArgs e)
        {
            int index;

            CheckBoxZone cbTrs = sender as CheckBoxZone;
            if (cbTrs == null)
                return;

            Layout layout;
            layout = Parent as Layout;
            if (layout == null)
                return;
            // The box's position in checkBoxZones selects the tooling link it belongs to.
            index = checkBoxZones.IndexOf(cbTrs);
            if (index < 0)
                return;
            // The flag is written back only in Setting mode; clicks in other modes change the box but
            // not the data.
            if (layout.Mode != WorkflowMode.Setting)
                return;
            // A link whose flag is null is left untouched, so this handler never gives it a value;
            // otherwise checked writes TOL_GrpFabEnabled_True and unchecked writes
            // TOL_GrpFabEnabled_False.
            if (!workstationItem.WorkstationViewRow.ToolingLinkCollection[index].GrpFabEnabled.IsNullOrDbNull())
            {
                if (cbTrs.CheckedValue)
                {
                    workstationItem.WorkstationViewRow.ToolingLinkCollection[index].GrpFabEnabled = TOL_GrpFabEnabled_True;
                }
                else
                {
                    workstationItem.WorkstationViewRow.ToolingLinkCollection[index].GrpFabEnabled = TOL_GrpFabEnabled_False;
                }
            }
        }

        private void SetPictureBoxLocation()
        {
            float middle;
            float textMiddle;
            float height;


            // Height is the header plus title band, plus one row of toolingSpacing per tooling when expanded;
            // e.g. 20 + 30 + 3 * 15 = 95.
            height = toolingBottomMargin + spaceY;
            if (expand)
                height += toolingCollection.Count * toolingSpacing;
            // controlHeight keeps the unrounded height; Size rounds it up with Size.Ceiling, e.g.
            // 95.4 becomes 96.
            controlHeight = height;

            // SuspendLayout and ResumeLayout bracket the resize so child layout runs once.
            SuspendLayout();
            Size = Size.Ceiling(new SizeF(workstationWidth, height));

            // The content rectangle is inset by one pixel on each side, e.g. a 200 x 96 client
            // area gives 198 x 94 at (1, 1).
            controlBounds = new RectangleF(ClientRectangle.Location.X + 1, ClientRectangle.Location.Y + 1, ClientRectangle.Size.Width - 2, ClientRectangle.Size.Height - 2);

            headerBounds = new RectangleF(controlBounds.X, controlBounds.Y, controlBounds.Width, spaceY);
            // The tooling header sits directly below the header band and is one pixel shorter than
            // toolingBottomMargin.
            toolingHeaderBounds = new RectangleF(controlBounds.X, controlBounds.Y + spaceY, controlBounds.Width, toolingBottomMargin - 1);

            // Icon offset and signal size are scaled by both the DPI manager and the zoom level.
            imageOffset = dpiManager.GetX(6f) * zoomLevel;
            signalSize = new SizeF(dpiManager.GetX(16f) * zoomLevel, dpiManager.GetY(16f) * zoomLevel);

            middle = (ClientRectangle.X + ClientRectangle.Width) / 2f;
            // textMiddle is the vertical centre of the header band as measured from the top of the
            // control, e.g. Y 1 and height 20 give 10.5.
            textMiddle = (headerBounds.Y + headerBounds.Height) / 2f;

            // Every connector anchor is a square with side toolingMarginTop; the left and right
            // ones are centred on textMiddle at the side edges.
            connectorLeft.AnchorZone = new RectangleF(ClientRectangle.X, textMiddle - toolingMarginTop / 2f, toolingMarginTop, toolingMarginTop);

            connectorRight.AnchorZone = new RectangleF(ClientRectangle.X + ClientSize.Width - toolingMarginTop - 1f, textMiddle - toolingMarginTop / 2f, toolingMarginTop, toolingMarginTop);

            // The up and down anchors are centred horizontally; the right and bottom anchors are
            // pulled in one extra pixel so they stay inside the client area.
            connectorUp.AnchorZone = new RectangleF(middle - toolingMarginTop / 2f, ClientRectangle.Y, toolingMarginTop, toolingMarginTop);
            connectorDown.AnchorZone = new RectangleF(middle - toolingMarginTop / 2f, ClientRectangle.Y + ClientSize.Height - toolingMarginTop - 1f, toolingMarginTop, toolingMarginTop);

            ResumeLayout();

            Layout layout;

            layout = Parent as Layout;
            // Repainting is skipped while the parent Layout is scaling.
            if (layout != null && !layout.ScaleAction)
            {
                Refresh();
                layout.Refresh();
            }
        }
    }
}
