/*
 * Adds one header column per workstation to the bookmark grid, where the caller threads a running
 * display index through repeated calls so that bookmarked workstations appear in sequence and the
 * rest stay hidden.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using ValvoNia.Base;
using Jalvavel.Logic;
using ZalneBex;
using TeldaRia;
using System.Drawing;
using System.Windows.Forms;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using Alignment = DevComponents.DotNetBar.SuperGrid.Style.Alignment;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormSupervisorManager : FormWorkflowBaseManager<FormSupervisor>
    {
        #region Private Methods

        /// <summary>
        /// The column is tagged with the workstation id, and the return value is the next free
        /// display index: with index 3, a bookmarked workstation gets DisplayIndex 3 and 4 is
        /// returned, while an unbookmarked one returns 3 unchanged.
        /// </summary>
        private int AddWorkstation(WorkstationItem ws, int index)
        {
            var wIcon = default(Bitmap);
            var gwsCol = new GridColumn { Width = 150, Tag = ws.WsId };
            Form.sgBookmark.PrimaryGrid.Columns.Add(gwsCol);
            // A missing or unparsable bookmark value becomes -1, so the column is hidden.
            if (ws.WorkstationViewRow.WsRow.WS_BKMRK.ToInt32(-1) >= 0)
            {
                gwsCol.DisplayIndex = index++;
                gwsCol.Visible = true;
            }
            else
            {
                gwsCol.DisplayIndex = -1;
                gwsCol.Visible = false;
            }
            gwsCol.HeaderText = ws.WorkstationViewRow.WsRow.Name;
            // Formatting turns a null address into an empty string, so the translated "IP" label
            // is shown instead.
            if (!string.IsNullOrWhiteSpace(string.Format("{0}", ws.WorkstationViewRow.WsRow.WS_IP_ADDRESS)))
                gwsCol.ToolTip = string.Format("{0}", ws.WorkstationViewRow.WsRow.WS_IP_ADDRESS);
            else
                gwsCol.ToolTip = Traduction.TradWord("IP");
            gwsCol.HeaderStyles.Default.Alignment = Alignment.BottomCenter;
            gwsCol.HeaderStyles.Default.ImageAlignment = Alignment.MiddleCenter;
            gwsCol.HeaderStyles.Default.ImagePadding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(0, 0, 0, 5);
            gwsCol.HeaderStyles.Default.Padding = new DevComponents.DotNetBar.SuperGrid.Style.Padding(0, 0, 0, 8);
            // A stored workstation image, squared to 32, takes precedence over either type icon.
            wIcon = ws.WorkstationViewRow.WS_IMG.ToBitmap();
            if (wIcon != null)
                gwsCol.HeaderStyles.Default.Image = wIcon.MakeSquare(32);
            else if (ws.WorkstationViewRow.WsRow.WS_BRAND.ToInt32(-1) == 0)
                gwsCol.HeaderStyles.Default.Image = ws.WorkstationType.Icon32Telsazo.ToBitmap();
            else
                gwsCol.HeaderStyles.Default.Image = ws.WorkstationType.Icon32.ToBitmap();
            return index;
        }
        #endregion
    }
}
