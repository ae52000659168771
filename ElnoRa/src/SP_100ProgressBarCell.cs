/*
 * Paints a DataGridView cell as a horizontal stacked bar whose segments are percentages of a total
 * read from the row's bound item, and can fill a rich tooltip listing each segment. On every paint
 * the cell reads its owning SP_100ProgressBarColumn's settings and looks up the total and each
 * configured property on the bound item through TypeDescriptor. It turns each value into a share
 * of 100 and pads the bar with the column's default color when the shares fall short of 100.
 * ColorValeur carries each segment's color and percentage to the ProgressMonitorData that draws
 * them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevComponents.DotNetBar;
using ValvoNia.Base.ProgressMonitor;

namespace ElnoRa
{
    public class SP_100ProgressBarCell : DataGridViewTextBoxCell, ICellSupperToolTip
    {
        /// <summary>
        /// Created on first access to Provider and disposed with the cell; it links this cell to
        /// the column's SuperTooltip.
        /// </summary>
        private CellSuperTooltipProvider _provider;
        /// <summary>
        /// Built on the first paint with tooltips active and registered once with the column's
        /// SuperTooltip; later paints only rewrite its header and body.
        /// </summary>
        private SuperTooltipInfo _tooltip;

        /// <summary>
        /// A null edit type means the grid opens no editing control, so the cell is display-only.
        /// </summary>
        public override Type EditType { get { return null; } }

        public override Type ValueType { get { return typeof(string); } }

        public CellSuperTooltipProvider Provider
        {
            get
            {
                if (_provider == null)
                {
                    _provider = new CellSuperTooltipProvider(this);
                }

                return _provider;
            }
        }

        public SP_100ProgressBarCell()
        {
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            // Blanking the formatted value makes base.Paint draw only the background and borders,
            // not the text, before the bar is drawn on top.
            formattedValue = "";
            List<ColorValeur> listecolor = new List<ColorValeur>();
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            // Any exception raised while reading the bound item or drawing is caught, leaving the
            // cell as base.Paint drew it.
            try
            {
                SP_100ProgressBarColumn col = this.OwningColumn as SP_100ProgressBarColumn;

                // Nothing is drawn beyond the base cell unless the owning column is an
                // SP_100ProgressBarColumn with at least one segment definition.
                if (col != null && col.ColumnsValue.Count > 0)
                {
                    PropertyDescriptorCollection propertyDescriptorCollection = TypeDescriptor.GetProperties(DataGridView.Rows[rowIndex].DataBoundItem);
                    if (propertyDescriptorCollection.Count > 0)
                    {
                        PropertyDescriptor pd = propertyDescriptorCollection.Find(col.TotalColumn, false);
                        double total = 0;
                        // The total goes through its string form, so any bound type that parses as
                        // a double works; a total of zero or less skips the bar, which also keeps
                        // the divisions below from dividing by zero.
                        if (double.TryParse(pd.GetValue(DataGridView.Rows[rowIndex].DataBoundItem).ToString(), out total) && total > 0)
                        {
                            if (col.ActiveTooltip)
                            {
                                if (_tooltip == null)
                                {
                                    _tooltip = new SuperTooltipInfo();
                                    col.SuperTooltip.SetSuperTooltip(Provider, _tooltip);
                                }
                            }

                            double total2 = 0;
                            string messagebodytootip = null;

                            foreach (var valeur in col.ColumnsValue)
                            {
                                // A segment whose property is not found on the bound item adds
                                // nothing to the bar or the tooltip.
                                pd = propertyDescriptorCollection.Find(valeur.PropertyName, false);
                                if (pd != null)
                                {
                                    double value1 = Convert.ToDouble(pd.GetValue(DataGridView.Rows[rowIndex].DataBoundItem));

                                    // Rounds to two decimals away from zero before the share is
                                    // computed, e.g. 0.125 becomes 0.13.
                                    if (col.Round)
                                    {
                                        value1 = Math.Round(value1, 2, MidpointRounding.AwayFromZero);
                                    }

                                    // Each share is the value as a percent of total: with a total
                                    // of 200, values 50 and 100 give 25 and 50, and total2 reaches
                                    // 75.
                                    listecolor.Add(new ColorValeur(valeur.Color, value1 / total * 100));

                                    total2 = total2 + value1 / total * 100;

                                    if (col.ActiveTooltip)
                                    {
                                        // Zero values still add an empty segment but get no
                                        // tooltip row.
                                        if (value1 != 0)
                                        {
                                            var messagetooltip = String.Empty;
                                            switch (col.TooltipType)
                                            {
                                                case SPTooltipMessageColumn.Pourcentage:
                                                    messagetooltip = Math.Round(value1 / total * 100, 2, MidpointRounding.AwayFromZero) + "%";
                                                    break;
                                                case SPTooltipMessageColumn.Value:
                                                    messagetooltip = value1.ToString();
                                                    break;
                                                case SPTooltipMessageColumn.ValuePourcentage:
                                                    messagetooltip = value1 + " - " + Math.Round(value1 / total * 100, 2, MidpointRounding.AwayFromZero) + "%";
                                                    break;
                                                default:
                                                    break;
                                            }

                                            // Appends a swatch cell whose CSS background is the
                                            // color's Name and a label cell with the segment's
                                            // LibTooltip and formatted value.
                                            messagebodytootip = messagebodytootip + @"<td width=""1%""><div style = ""background-color: " + valeur.Color.Name + @""">&nbsp;&nbsp;&nbsp;&nbsp;</div></td><td>" + valeur.LibTooltip + @": " + messagetooltip + "</td>";
                                        }
                                    }
                                }
                            }

                            if (col.ActiveTooltip)
                            {
                                _tooltip.HeaderVisible = true;
                                // Percentage-only tooltips show the column header alone; the other
                                // types append the total, e.g. a header of Qty with a total of 200
                                // gives Qty - 200.
                                switch (col.TooltipType)
                                {
                                    case SPTooltipMessageColumn.Pourcentage:
                                        _tooltip.HeaderText = col.HeaderText;
                                        break;
                                    default:
                                        _tooltip.HeaderText = col.HeaderText + " - " + total;
                                        break;
                                }

                                _tooltip.CustomSize = new Size(0, 0);
                                _tooltip.BodyText = messagebodytootip;
                            }
                            // When the shares fall short of 100 by more than 0.01, the gap is
                            // filled in the default color; in the 25 and 50 example a segment of
                            // 25 is added.
                            if (Math.Abs(100 - total2) > 0.01)
                            {
                                listecolor.Add(new ColorValeur(col.DefaultColor, 100 - total2));
                            }

                            // One series is built, and each segment is appended to its value list
                            // as an ARGB color and a float percentage, then drawn into the cell
                            // bounds with the cell style's font.
                            ProgressMonitorData pm = new ProgressMonitorData("Data");
                            var mysteringValue = new ProgressMonitorValues("Data", 100, col.DefaultColor.ToArgb(), "test");

                            pm.AddValues(mysteringValue);

                            foreach (var item in listecolor)
                            {
                                // With RedIfOver100 set and shares summing above 100, every
                                // segment, including any padding one, is turned red at 100.
                                if (col.RedIfOver100 && total2 > 100)
                                {
                                    item.Color = Color.Red;
                                    item.Value = 100;
                                }

                                mysteringValue.Values.Add(new ProgressMonitorValue(item.Color.ToArgb(), (float)item.Value, ""));
                            }
                            pm.Draw(graphics, cellBounds, Style.Font);
                        }
                    }
                }
            }
            catch {}
        }

        private void DrawBorders(Graphics graphics, int borderPositionX, int borderPositionY, int cellHeight, int cellWidth)
        {
            int borderThickness = (int)Pens.Black.Width;

            //Left
            graphics.DrawLine(Pens.Black, new Point(borderPositionX, borderPositionY),
                     new Point(borderPositionX, borderPositionY + cellHeight - borderThickness));

            //Top
            graphics.DrawLine(Pens.Black, new Point(borderPositionX, borderPositionY),
                     new Point(borderPositionX + cellWidth - borderThickness, borderPositionY));

            //Bottom
            graphics.DrawLine(Pens.Black, new Point(borderPositionX, borderPositionY + cellHeight - borderThickness),
                     new Point(borderPositionX + cellWidth - borderThickness, borderPositionY + cellHeight - borderThickness));

            //Right
            graphics.DrawLine(Pens.Black, new Point(borderPositionX + cellWidth - borderThickness, borderPositionY),
                     new Point(borderPositionX + cellWidth - borderThickness, borderPositionY + cellHeight - borderThickness));
        }

        /// <summary>
        /// Disposes the lazily created provider after the base cleanup and clears the field, so a
        /// later Provider access builds a new one.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (_provider != null)
            {
                _provider.Dispose();
                _provider = null;
            }
        }
    }

    /// <summary>
    /// Mutable pair of a segment color and its percentage of the bar, collected during Paint and
    /// possibly overwritten before drawing.
    /// </summary>
    class ColorValeur
    {
        private Color _color;

        public Color Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        private double _value;

        public double Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        public ColorValeur()
        {
        }

        public ColorValeur(Color color, double valeur)
        {
            this._color = color;
            this._value = valeur;
        }
    }
}
