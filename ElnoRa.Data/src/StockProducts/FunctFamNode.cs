/*
 * Shows one functional-family row as a tree node of nine cells, each tied to a row column by name.
 * Edits go from a cell to the row through UpdateRowProperty, which writes into the owning node's
 * Row. ResetBinding goes the other way, copying one column's current value back into its cell. The
 * node's Name and DataKey both come from FAM_ID, and the system classification helpers read
 * FAM_SYS as a FuncFamSys value.
 */
using ElnoRa.Data.Nodes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Funct_Fam;
using System;
using System.Diagnostics;
using System.Linq;

namespace ElnoRa.Data.StockProducts
{
    [DebuggerDisplay("PropertyName={this.PropertyName}")]
    internal class FunctFamCell : DevComponents.AdvTree.Cell
    {
        /// <summary>
        /// Set by the FunctFamNode constructor to the cell's position in Cells, counting from 0.
        /// </summary>
        public int Index { get; set; }
        public string PropertyName { get; set; }

        public FunctFamCell(string text)
            : base(text)
        {

        }

        public FunctFamCell(string propertyName, string text)
            : base(text)
        {
            this.PropertyName = propertyName;
        }

        /// <summary>
        /// Whitespace-only or empty text is stored as null and other text is trimmed; for FAM_ELEC
        /// it is also uppercased, so " ab " becomes "AB". The cell must belong to a FunctFamNode,
        /// because any other parent makes the cast yield null and the assignment throw
        /// NullReferenceException.
        /// </summary>
        public void UpdateRowProperty()
        {
            string value = string.IsNullOrWhiteSpace(Text) ? null : Text.Trim();
            if (PropertyName == "FAM_ELEC")
            {
                if (value != null)
                    value = value.ToUpper();
            }
            (Parent as FunctFamNode).Row[PropertyName] = value;
        }
    }

    public class FunctFamNode : BaseNode<Funct_Fam_Row>
    {
        internal FunctFamCell cellSystm, cellFName, cellDescr
                            , cellSpec1, cellSpec2, cellSpec3, cellSpec4, cellSpec5, cellIncrease;

        public FunctFamNode(Funct_Fam_Row row, DevComponents.DotNetBar.ButtonItem contextMenu) 
            : base(row, contextMenu)
        {            
            // A row with FAM_ID 12 gets the name "funct_Fam_Node_12" and DataKey 12.
            Name = $"funct_Fam_Node_{Row.FAM_ID.ToInt32()}";

            DataKey = Row.FAM_ID.ToInt32();

            // The system cell shows FAM_SYS as integer text, and the other cells show their column
            // values through interpolation.
            cellSystm = new FunctFamCell("FamSys", $"{Row.FAM_SYS.ToInt32()}");
            cellFName = new FunctFamCell("FAM_NAME" , $"{Row.FAM_NAME}");
            cellDescr = new FunctFamCell("FAM_DES"  , $"{Row.FAM_DES}");
            cellSpec1 = new FunctFamCell("FAM_PRD_HINT_SPEC1", $"{Row.FAM_PRD_HINT_SPEC1}");
            cellSpec2 = new FunctFamCell("FAM_PRD_HINT_SPEC2", $"{Row.FAM_PRD_HINT_SPEC2}");
            cellSpec3 = new FunctFamCell("FAM_PRD_HINT_SPEC3", $"{Row.FAM_PRD_HINT_SPEC3}");
            cellSpec4 = new FunctFamCell("FAM_PRD_HINT_SPEC4", $"{Row.FAM_PRD_HINT_SPEC4}");
            cellSpec5 = new FunctFamCell("FAM_PRD_HINT_SPEC5", $"{Row.FAM_PRD_HINT_SPEC5}");
            cellIncrease = new FunctFamCell("FAM_MAJO", $"{Row.FAM_MAJO}");

            // Removes any cells already on the node, so the nine FunctFamCells below are the only
            // ones, in column order. The Index loop and its cast rely on every cell being a
            // FunctFamCell.
            Cells.Clear();

            Cells.Add(cellSystm);
            Cells.Add(cellFName);
            Cells.Add(cellDescr);
            Cells.Add(cellSpec1);
            Cells.Add(cellSpec2);
            Cells.Add(cellSpec3);
            Cells.Add(cellSpec4);
            Cells.Add(cellSpec5);
            Cells.Add(cellIncrease);

            for (int i = 0; i < Cells.Count; i++)   
                (Cells[i] as FunctFamCell).Index = i;

            Style = new DevComponents.DotNetBar.ElementStyle();
        }

        public bool IsBolt()
        {
            // FAM_SYS values that cannot be converted count as Aucun, so they never count as Boulon.
            return Row.FAM_SYS.ToEnumType(FuncFamSys.Aucun) == FuncFamSys.Boulon;
        }
        /// <summary>
        /// Any FAM_SYS that converts to a member other than Aucun counts as a system; unconvertible
        /// values fall back to Aucun and do not.
        /// </summary>
        public bool IsSystem()
        {
            return Row.FAM_SYS.ToEnumType(FuncFamSys.Aucun) != FuncFamSys.Aucun;
        }
        /// <summary>
        /// Only the first cell whose PropertyName matches is refreshed, with the value trimmed. A
        /// null or blank name, or a name no cell carries, leaves every cell unchanged.
        /// </summary>
        protected override void ResetBinding(string propertyName = null)
        {
            if (!string.IsNullOrWhiteSpace(propertyName))
            {
                var cell = Cells.OfType<FunctFamCell>().FirstOrDefault(ffc => ffc.PropertyName == propertyName);
                if (cell != null)
                {
                    cell.Text = Row[propertyName].ToString().Trim();
                }
            }

        }
    }
}
