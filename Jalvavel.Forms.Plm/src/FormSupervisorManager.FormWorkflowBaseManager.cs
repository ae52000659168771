/*
 * Refreshes the supervisor grid after workstation data changes. It clears the displayed info,
 * shows or handles the bookmark state, and optionally reloads the items. Then, for each
 * workstation item, it copies the FFC id from a freshly fetched workstation table and fills one
 * column of cells across many grid rows. The matching column is found through the description row,
 * whose cell Tag holds the workstation id. When no cell matches, a new set of cells is built and
 * appended to every row together. usernameOK is a one-shot flag: when set, it triggers the reload
 * and the external button setup, and is then cleared.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using ValvoNia.Cn;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Plm.Production;
using Jalvavel.Logic;
using ZalneBex;
using ZalneBex.Enums;
using Variables = ValvoNia.Base.Variables;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        /// <summary>
        /// Updated workstation variable
        /// </summary>
        void bge()
        {
            // Like the bookmark and button steps below, this UI step is routed through
            // InvokeMethod rather than called directly.
            InvokeMethod(new MethodInvoker(ClearDisplayedInfos));
            bgk();
            // Bookmark
            if ((workstationItems?.Count(wi => wi.IsBookmarked) ?? 0) == 0)
                InvokeMethod(new MethodInvoker(bhl));
            else
            {
                // Reached only when at least one item is bookmarked. A null list counts as zero
                // bookmarks through the null-conditional and the ?? 0, so it takes the other
                // branch.
                ReportLoadingProgress(-1, TradDef.Loading_bookmark);
                Form.btnBookmark.Visible = true;
            }

            // Workstation items are reloaded only when requested, otherwise only variables are updated
            if (usernameOK)
                bgi();
           
            // False for both a null and an empty list, so the whole per-item refresh is skipped in
            // either case.
            if (workstationItems?.Count > 0)
            {
                // Update variables of WorkstationItem from the workstation table
                var table = Ws_Factory.GetByCpyId(CurrentCompany.ID, false, false, false, false);
                // The table is fetched once for the current company before the loop, so every item
                // is looked up in the same snapshot.
                foreach (var wsItem in workstationItems)
                {
                    // Only WS_FFC_ID is copied from the fetched row into the item's own row. Other
                    // workstation fields keep their previous values.
                    var row = table.FindPrimaryKey(wsItem.WsId);
                    wsItem.WorkstationViewRow.WsRow.WS_FFC_ID = row.WS_FFC_ID;
                    // The description row acts as the key row. The column index of its matching
                    // cell locates this workstation's cells in all the other rows.
                    var gridCell = grRWorkCenterDescription.Cells.FirstOrDefault(c => (int)c.Tag == wsItem.WsId || c.Tag == null);
                    DevComponents.DotNetBar.SuperGrid.GridCell cell5, cell6, cell8, cell9, cell10, cell11, cell12;
                    GridCellWithToolTip cell13;
                    DevComponents.DotNetBar.SuperGrid.GridCell cell14;
                    GridCellWithToolTip cell15;
                    GridCellButton cell16;
                    // Marks the cells as newly built so they are appended to the rows at the end
                    // instead of being updated in place.
                    bool blank = false;
                    if (gridCell != null)
                    {
                        // One column index is used for every row, so the rows must keep the same
                        // cell order. Adding a cell to one row without the others would shift the
                        // mapping for later workstations.
                        int column = gridCell.ColumnIndex;
                        cell5 = grRWorkCenterCode.Cells[column];
                        cell6 = grRExternalArticle.Cells[column];
                        cell12 = grIdn_ListingProgramExecution.Cells[column];
                        cell8 = grRMachineNumber.Cells[column];
                        cell9 = grRWorkCenterType.Cells[column];
                        cell10 = grRWorkCenterSubType.Cells[column];
                        cell11 = grRExternalLaunch.Cells[column];
                        // These as-casts give null if the cell at that column is not of the
                        // expected cell type.
                        cell16 = grRExternalSetUp.Cells[column] as GridCellButton;
                        cell13 = grRIdn_PrecisionMarking.Cells[column] as GridCellWithToolTip;
                        cell15 = grRIdn_MarkingSetInformations.Cells[column] as GridCellWithToolTip;
                        cell14 = grRIdn_TypePrecisionMarking.Cells[column];
                    }
                    else
                    {
                        // No column exists yet for this workstation, so a full set of detached
                        // cells is created for it.
                        gridCell = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell5 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell6 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell12 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell8 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell9 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell10 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell11 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        cell16 = new GridCellButton();
                        cell13 = new GridCellWithToolTip();
                        cell15 = new GridCellWithToolTip();
                        cell14 = new DevComponents.DotNetBar.SuperGrid.GridCell();
                        blank = true;
                    }
                    var tooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
                    // The tooltip is attached only when its text is non-blank after trimming.
                    // Otherwise it is set to null, so a reused cell drops any earlier tooltip.
                    if (wsItem.WSSupervisorData.LastElementTooltip.Trim().Length > 0)
                    {
                        tooltip.BodyText = wsItem.WSSupervisorData.LastElementTooltip;
                        superTooltip.SetSuperTooltip(cell15, tooltip);                   
                    }
                    else superTooltip.SetSuperTooltip(cell15, null);
                    
                    // Without an image the text is centred. With an image, the image takes the
                    // centre and the text moves to the bottom centre so the two do not overlap.
                    if (wsItem.WSSupervisorData.LastElementImage == null)
                        cell15.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                    else
                    {
                        cell15.CellStyles.Default.Image = wsItem.WSSupervisorData.LastElementImage;
                        cell15.CellStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                        cell15.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.BottomCenter;
                    }
                    cell15.Value = wsItem.WSSupervisorData.LastElement;

                    // Written for both new and reused cells, so the next refresh can find this
                    // column again by workstation id.
                    gridCell.Tag = wsItem.WsId;
                    // The bookmark image appears only when the row's IP address field is
                    // non-blank. The else branch clears it, so a reused cell does not keep a stale
                    // image.
                    if (!string.IsNullOrWhiteSpace(wsItem.WorkstationViewRow.WsRow.WS_IP_ADDRESS.ToString()))
                        gridCell.CellStyles.Default.Image = Form.ilBookmarkGrid.Images["Mark32.png"];
                    else gridCell.CellStyles.Default.Image = null;
                    gridCell.CellStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

                    // Only these five cells, plus the description cell, carry the workstation id
                    // in their Tag. cell12's Tag holds the lock file path instead.
                    cell5.Tag = wsItem.WsId;
                    cell8.Tag = wsItem.WsId;
                    cell9.Tag = wsItem.WsId;
                    cell10.Tag = wsItem.WsId;
                    cell6.Tag = wsItem.WsId;
                    cell5.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
                    cell6.CellStyles.Default.AllowMultiLine = DevComponents.DotNetBar.SuperGrid.Style.Tbool.True;
                    cell14.Value = wsItem.WSSupervisorData.Employee;
                    cell14.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;

                    // DateTime.MinValue means there is no feedback end date. In that case cell11's
                    // value and style are left untouched.
                    if (wsItem.WSSupervisorData.FeedbackEndDate != DateTime.MinValue)
                    {
                        cell11.Value = wsItem.WSSupervisorData.FeedbackEndDate.ToString(Variables.Culture);
                        cell11.CellStyles.Default.Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                        if (Param.FbkAlert)
                        {
                            // The cell is framed in red once the last feedback ended more than
                            // FbkAlertDelay hours lorsaza. For example, an end at 08:00 with a delay
                            // of 2 is flagged after 10:00. The frame is never removed here, so a
                            // reused cell keeps it even when the feedback is no longer overdue.
                            if (wsItem.WSSupervisorData.FeedbackEndDate.AddHours((double)Param.FbkAlertDelay) < DateTime.Now)
                            {
                                cell11.CellStyles.Default.BorderThickness = new DevComponents.DotNetBar.SuperGrid.Style.Thickness(2);
                                cell11.CellStyles.Default.BorderColor = new DevComponents.DotNetBar.SuperGrid.Style.BorderColor(Color.Red);
                            }
                        }
                    }
                    // The lock state is the cell value, and the lock file path travels in the Tag
                    // alongside its image.
                    cell12.Value = wsItem.WSSupervisorData.LockFileLocked;
                    cell12.Tag = wsItem.WSSupervisorData.LockFilePath;
                    cell12.CellStyles.Default.Image = wsItem.WSSupervisorData.LockFileImage;

                    tooltip = new DevComponents.DotNetBar.SuperTooltipInfo();
                    cell13.CellStyles.Default.ImageAlignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment.MiddleCenter;
                    cell13.CellStyles.Default.Image = wsItem.WSSupervisorData.CheckingProductionImage;
                    tooltip.BodyText = wsItem.WSSupervisorData.CheckingProductionTooltip;
                    // An empty body text clears the tooltip. As with the other tooltip above, a
                    // reused cell does not show outdated text.
                    if (tooltip.BodyText != string.Empty)
                        superTooltip.SetSuperTooltip(cell13, tooltip);
                    else
                        superTooltip.SetSuperTooltip(cell13, null);

                    // The button label is translated again on every refresh, and the padding
                    // widens the button around it.
                    cell16.Value = Traduction.TradWord(TradDef.Validate_);
                    cell16.CellStyles.Default.Padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(15, 5, 15, 5);

                    // New cells are appended to every row in one pass. Each row grows by exactly
                    // one cell, so all of them share the same new column index.
                    if (blank)
                    {
                        // Gantt Tab
                        grRExternalSetUp.Cells.Add(cell16);
                        grRWorkCenterDescription.Cells.Add(gridCell);
                        // Supervision Tab
                        grRExternalArticle.Cells.Add(cell6);
                        grRWorkCenterCode.Cells.Add(cell5);
                        grRMachineNumber.Cells.Add(cell8);
                        grRWorkCenterType.Cells.Add(cell9);
                        grRWorkCenterSubType.Cells.Add(cell10);
                        grRExternalLaunch.Cells.Add(cell11);
                        grIdn_ListingProgramExecution.Cells.Add(cell12);
                        grRIdn_PrecisionMarking.Cells.Add(cell13);
                        grRIdn_TypePrecisionMarking.Cells.Add(cell14);
                        grRIdn_MarkingSetInformations.Cells.Add(cell15);
                    }
                }
            }

            // Sort
            if (usernameOK)
            {
                // The external button cells are set up only after a reload. Clearing usernameOK
                // makes the next call update only the variables.
                InvokeMethod(new MethodInvoker(SetUpExternalButtonCells));
                usernameOK = false;
            }
            // Runs last, after every item's cells have been filled or appended.
            bgl();
        }
    }
}
