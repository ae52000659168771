/*
 * Displays one tool as a row of named cells on a comparison tree node. Setting Tool also copies
 * the tool's Disabled flag onto the node, and UpdateCells then derives the icon, caption and cell
 * texts from the tool. Which cells are filled depends on ToolCompareType: ActCut adds properties,
 * description, the angle list and thread, while CNCImport adds length and milling limits. Zero
 * numeric values are shown as empty cells, and a Dummy tool leaves diameter, code, drill type,
 * properties, description and thread blank.
 */
using DevComponents.AdvTree;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using System;

namespace Jalvavel.Forms.Plm.Actcut
{
    /// <summary>
    /// Noeud de type Outil
    /// </summary>
    public partial class ToolNode : ActcutCompareNode
    {
        private UnitConverter _uc = new UnitConverter();  //Convertisseur d'unité;
        private GenericTool _tool;
        
        #region Prop
        /// <summary>
        /// Outil
        /// </summary>
        public GenericTool Tool
        {
            get { return _tool; }
            // This dereferences the new value, so Tool cannot be set to null. The node's Disabled
            // state is copied from the tool here, and UpdateCells reads that copy.
            set { _tool = value;Disabled=_tool.Disabled; }
        }
        #endregion

        /// <summary>
        /// Mettre à jour les cellules du noeud
        /// </summary>
        public void UpdateCells()
        {
            string code = string.Empty;
            string properties = string.Empty;
            string drillType = string.Empty;
            string screwThread = string.Empty;
            string desc = string.Empty;
            string diameter = string.Empty;

            #region State
            // A disabled node gets a dedicated icon and a translated caption; an enabled one has
            // both cleared, so an earlier disabled display does not linger.
            ImageKey = Disabled ? "tool0.mr3.root" : ""; 
            Text = Disabled ? Traduction.TradWord("mr3.notDisplayed") : "";

            if (Tool.State != ItemState.Dummy)
            {
                diameter = _uc.SetVal(Tool.Diameter);

                // A zero flag set yields an empty cell instead of a translated flag list.
                if (Tool.Properties != 0)
                    properties = Tool.Properties.GetFlagTrad();

                desc = Tool.Description;

                code = Tool.Code.ToString();
                drillType = Tool.DrillType; 
                // Thread is shown for code 72 whatever the type, and for code 71 only on a
                // drilling tool; for example, a saw with code 71 leaves it empty.
                if((Tool.Type == ToolType.Drilling && code.ToInt32() == 71) || code.ToInt32() == 72)
                    screwThread = _uc.SetVal(Tool.ScrewThread);
            }
            #endregion

            #region Commun
            AssignCellValue("Diameter", diameter,false);

            AssignCellValue("Code", code, false);
            AssignCellValue("DrillType", drillType, false);

            if (Tool.ToolCompareType == ToolCompareType.ActCut)
            {
                AssignCellValue("Properties", properties, false);
                AssignCellValue("Description", desc, false);
            }
            #endregion

            #region ToolLength
            if (Tool.ToolCompareType == ToolCompareType.CNCImport)
            {
                string val = Tool.ToolLength== 0 ? "" : Tool.ToolLength.ToStringValue();
                AssignCellValue("ToolLength", val, false);
            }
            string val2 = Tool.Width == 0 ? "" : Tool.Width.ToStringValue();
            AssignCellValue("Width", val2, false);
            #endregion

            #region Saw
            if (Tool.ToolCompareType == ToolCompareType.ActCut)
            {
                // An empty or blank list shows nothing, the exact value "0," shows the translated
                // word for all angles, and anything else is shown as it is. The text is also set
                // as the tooltip.
                string val = string.IsNullOrWhiteSpace(Tool.ListeAngles) ? "" : Tool.ListeAngles == "0," ? Traduction.TradWord("mr3.All") : Tool.ListeAngles;
                AssignCellValue("Angle", val, true);
                AssignCellValue("ScrewThread", screwThread, false);
            }
            #endregion

            #region Mill
            if (Tool.ToolCompareType == ToolCompareType.CNCImport)
            {
                string val = Tool.EMin==0 ? "" : Tool.EMin.ToStringValue();
                AssignCellValue("EMin", val, false);

                val = Tool.EMax==0 ? "" : Tool.EMax.ToStringValue();
                AssignCellValue("EMax", val, false);

                val = Tool.Speed == 0 ? "" : Tool.Speed.ToStringValue();
                AssignCellValue("Speed", val, false);

                val = Tool.HBegin==0 ? "" : Tool.HBegin.ToStringValue();
                AssignCellValue("HBegin", val, false);

                val = Tool.HEnd == 0 ? "" : Tool.HEnd.ToStringValue();
                AssignCellValue("HEnd", val, false);

                val = Tool.Angle == 0 ? "" : Tool.Angle.ToStringValue();
                // CNCImport writes its single angle value into the same Angle cell that ActCut
                // uses for its list, without a tooltip.
                AssignCellValue("Angle", val, false);

                AssignCellValue("ScrewThread", screwThread, false);
                
                val = Tool.DiameterMini == 0 ? "" : Tool.DiameterMini.ToStringValue();
                AssignCellValue("DiameterMini", val, false);

                val = Tool.DiameterMaxi == 0 ? "" : Tool.DiameterMaxi.ToStringValue();
                AssignCellValue("DiameterMaxi", val, false);
            }
            #endregion
        }

        /// <summary>
        /// Finds the cell by name, creating and appending it when absent and otherwise replacing
        /// its text. The tooltip is touched only when requested, so a tooltip set earlier stays in
        /// place otherwise.
        /// </summary>
        private void AssignCellValue(string cellName,string value,bool useTooltip = false)
        {
            Cell cell = Cells[cellName];
            if (cell == null)
            {
                cell = new Cell(value) {Name= cellName };
                Cells.Add(cell);
            }
            else
                cell.Text= value;

            if(useTooltip)
                cell.Tooltip = value;
        }
    }
}
