/*
 * Wraps a cell value with its SP_ImageColumn and the icon, image and tooltip chosen for it, and
 * maps a cutting flag to an icon and a translated tooltip. CellValueInfo keeps the raw value and
 * its string form. ApplyCuttingValue reads that string form and writes Ico and ToolTipText back
 * onto the same instance.
 */
using Core = ValvoNia;
using ElnoRa.Properties;
using ZalneBex;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Cellule SP_ImageCell
    /// </summary>
    public partial class SP_ImageCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        /// <summary>
        /// Wrapper pour histoire de casse et typage des données 
        /// </summary>
        private class CellValueInfo
        {
            private string stringValue = string.Empty;
            private SP_ImageColumn column;
            private string toolTipText = string.Empty;
            private Icon icon;
            private Image image;
            private object rawValue;
            public object Value => rawValue;
            public string StringValue => stringValue;
            /// <summary>
            /// ColumnType, ImageColumn's stock-type call and GetStockTypeCollection all read
            /// through column, so they need a non-null SP_ImageColumn.
            /// </summary>
            public SP_ImageColumnType ColumnType => column.TypeColumn;
            public SP_ImageColumn ImageColumn => column;
            public Icon Ico
            { get => icon; set => icon = value; }
            public Image Image
            { get => image; set => image = value; }
            public string ToolTipText
            { get => toolTipText; set => toolTipText = value; }

            public CellValueInfo(SP_ImageColumn imageColumn, object value)
            {
                rawValue = value;
                try
                {
                    // Convert.ToString gives an empty string for null; the catch covers a ToString
                    // override that throws, so StringValue falls back to empty.
                    this.stringValue = System.Convert.ToString(value);
                }
                catch
                {
                    stringValue = string.Empty;
                }

                this.column = imageColumn;
            }

            public Core.Base.TradCombos.StockTypeCollection GetStockTypeCollection() => column.GetStockTypeCollection();
        }

        /// <summary>
        /// Example: "True" sets num to 1 and gives the cutting icon and tooltip; "False" sets 0 and
        /// gives the empty icon; any other text goes through ObjectExtensions.ToInt32.
        /// </summary>
        private static void ApplyCuttingValue(SP_ImageCell.CellValueInfo info)
        {
            int num;
            if (bool.TryParse(info.StringValue, out bool result))
            {
                num = ((result == true) ? 1 : 0);
            }
            else
            {
                num = Core.Base.Extensions.ObjectExtensions.ToInt32(info.StringValue);
            }
            // Only exactly 1 counts as set; 2 or -1 fall through to the empty icon.
            if (num == 1)
            {
                info.Ico = Resources.btn3DCutting_Icon;
                info.ToolTipText = Core.Base.Traduction.TradWord(cp.eab(19939));
                return;
            }
            // Both properties are reset, so reusing an info for a non-cutting value clears earlier
            // results.
            info.Ico = Resources.empty;
            info.ToolTipText = string.Empty;
        }
    }
}
