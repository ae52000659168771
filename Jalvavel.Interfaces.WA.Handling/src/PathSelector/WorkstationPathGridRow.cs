/*
 * A grid row that shows one WorkstationPath: the constructor adds one WorkstationGridCell per
 * Workstation in the path, shows a checkbox, and takes its height from
 * WorkstationPathSelector.WsSize, then SetDefault sets the background colors.
 */
using System;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using NormeLin;

namespace Jalvavel.Interfaces.WA.Handling.PathSelector
{
    public class WorkstationPathGridRow : GridRow
    {
        private WorkstationPath bo;

        public WorkstationPath Path { get { return bo; } private set { bo = value; } }

        public WorkstationPathGridRow(WorkstationPath path)
        {
            // A null path throws before any row state is set.
            if (path == null)
                throw new ArgumentNullException("path");
            bo = path;
            ShowCheckBox = true;
            CellStyles.Empty.Background.Color1 = System.Drawing.Color.White;
            RowHeight = WorkstationPathSelector.WsSize.Height;
            // Cells follow the path's enumeration order.
            foreach (Workstation ws in bo)
                Cells.Add(new WorkstationGridCell(ws));
            SetDefault();
        }

        /// <summary>
        /// One gray covers default, selected, mouse-over and selected-mouse-over states, so
        /// hovering or selecting leaves the background unchanged.
        /// </summary>
        internal void SetDefault()
        {
            System.Drawing.Color defcolor = System.Drawing.Color.LightGray;
            CellStyles.Empty.Background.Color1 = defcolor;
            RowStyles.Default.Background.Color1 = defcolor;
            RowStyles.SelectedMouseOver.Background.Color1 = defcolor;
            RowStyles.Selected.Background.Color1 = defcolor;
            RowStyles.MouseOver.Background.Color1 = defcolor;
            CellStyles.Default.Background.Color1 = defcolor;
        }
    }
}
