/*
 * Shows one machine tool as a row in a comparison tree. It fills named cells from the tool's
 * values and maps the tool's change state to a node state. The constructor stores the unit
 * converter before calling UpdateCells, because the diameter is formatted through it. UpdateCells
 * can be called again to refresh the image, text and cells. SetCell builds each cell on first use
 * and then reuses it by name.
 */
using ValvoNia.Base;
using DevComponents.AdvTree;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Fnc.Tools;
using Jalvavel.Forms.Plm.Actcut;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Enums;
namespace Jalvavel.Forms.Plm.MachineTools
{
    public class FncToolNode : ActcutCompareNode
    {
        private UnitConverter unitConverter;
        private FncTool tool;
        public FncTool Tool
        {
            get
            {
                return this.tool;
            }
            internal set
            {
                this.tool = value;
            }
        }
        /// <summary>
        /// The base call reads tool.KeyString and tool.KeyInt, so the tool must be non-null.
        /// </summary>
        public FncToolNode(FncTool tool, UnitConverter unitMgr) : base(tool.KeyString, "", tool.KeyInt)
        {
            // Must come before UpdateCells, which formats DN through this converter; otherwise
            // that call would hit a null converter.
            unitConverter = unitMgr;
            this.Tool = tool;
            this.ImageKey = "Mac_Tool";
            this.UpdateCells();
            this.StateNode = this.ToStateNode(tool.State);
            this.Tooltip = tool.Name;
        }
        public void UpdateCells()
        {
            string diameter = string.Empty;
            string station = string.Empty;
            string code = string.Empty;
            string remark = string.Empty;
            // The else branch clears Text, so a node that is enabled again loses the disabled
            // label.
            if (base.Disabled)
            {
                this.ImageKey = "Cross_CopyPaste";
                this.Text = Traduction.TradWord("Désactivé");
            }
            else
            {
                this.ImageKey = "Mac_Tool";
                this.Text = string.Empty;
            }
            // Dummy tools get no cell writes, so on a refresh their cells keep whatever text they
            // had before.
            if (this.Tool.State != FncToolState.Dummy)
            {
                station = this.Tool.TS.ToString();
                diameter = this.unitConverter.SetVal(this.Tool.DN);
                code = this.Tool.COD;
                this.SetCell("Delete", diameter, false);
                this.SetCell("Status", station, false);
                this.SetCell("StockNo", code, false);
                // A zero value shows as an empty cell: Width 0.0 gives "", while any nonzero width
                // goes through ToStringValue.
                string text = (this.Tool.Width == 0.0) ? "" : this.Tool.Width.ToStringValue(null);
                this.SetCell("Width", text, false);
                text = ((this.Tool.EMin == 0.0) ? "" : this.Tool.EMin.ToStringValue(null));
                this.SetCell("Lenght_Min", text, false);
                text = ((this.Tool.EMax == 0.0) ? "" : this.Tool.EMax.ToStringValue(null));
                this.SetCell("Lenght_Max", text, false);
                text = ((this.Tool.Speed == 0.0) ? "" : this.Tool.Speed.ToStringValue(null));
                this.SetCell("Speed", text, false);
                text = ((this.Tool.HStart == 0.0) ? "" : this.Tool.HStart.ToStringValue(null));
                this.SetCell("StartZ", text, false);
                text = ((this.Tool.HEnd == 0.0) ? "" : this.Tool.HEnd.ToStringValue(null));
                this.SetCell("Z_penetration", text, false);
                text = ((this.Tool.Angle == 0.0) ? "" : this.Tool.Angle.ToStringValue(null));
                this.SetCell("Angle", text, false);
                this.SetCell("Remark", remark, false);
                text = ((this.Tool.DMin == 0.0) ? "" : this.Tool.DMin.ToStringValue(null));
                this.SetCell("Diamater_Min", text, false);
                this.SetCell("Diamater_Max", ((this.Tool.DMax == 0.0) ? "" : this.Tool.DMax.ToStringValue(null)), false);
            }
        }
        /// <summary>
        /// Looks up the cell by name and creates it with that name if it is missing, so later calls
        /// update the same cell. The tooltip copies the text unless noTooltip is true, and every
        /// call here passes false.
        /// </summary>
        private void SetCell(string name, string text, bool noTooltip = false)
        {
            DevComponents.AdvTree.Cell cell = base.Cells[name];
            if (cell == null)
            {
                cell = new DevComponents.AdvTree.Cell(text)
                {
                    Name = name
                };
                base.Cells.Add(cell);
            }
            else
            {
                cell.Text = text;
            }
            if (!noTooltip)
            {
                cell.Tooltip = text;
            }
        }
        /// <summary>
        /// Maps Delete to ToTest, Insert to Incomplete and Update to Different; any other state,
        /// Dummy included, maps to Same.
        /// </summary>
        private StateNode ToStateNode(FncToolState state)
        {
            switch (state)
            {
                case FncToolState.Delete:
                    return StateNode.ToTest;
                case FncToolState.Insert:
                    return StateNode.Incomplete;
                case FncToolState.Update:
                    return StateNode.Different;
                default:
                    return StateNode.Same;
            }
        }
    }
}
