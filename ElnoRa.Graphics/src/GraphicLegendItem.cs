/*
 * Holds one legend entry as a label, color and symbol, set either through the properties or from a
 * LegendData whose label placeholders are replaced by translated words. Two items are equal when
 * all three values match. The ==, != and both Equals overloads rest on that one comparison, and
 * GetHashCode mixes the same three values, so items can be used as dictionary keys or matched in
 * lists.
 */
using ElnoRa.Graphics.Properties;
using ValvoNia.Base;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using System;
using System.Diagnostics;
using System.Drawing;

namespace ElnoRa.Graphics
{
    public class GraphicLegendItem : IEquatable<GraphicLegendItem>
    {
        // Members
        private string label;
        private Color color;
        private LegendSymbol symbol;

        // Properties

        /// <summary>
        /// Gets or sets the legend label.
        /// </summary>
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        /// <summary>
        /// Gets or sets the legend color.
        /// </summary>
        public Color Color
        {
            get { return color; }
            set { color = value; }
        }
        /// <summary>
        /// Gets or sets the legend symbol.
        /// </summary>
        public LegendSymbol Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        // Constructors

        public GraphicLegendItem()
        {
            // Starts the label empty rather than null; color and symbol keep their default values.
            label = string.Empty;
        }
        public GraphicLegendItem(LegendData legend) : this()
        {
            this.label = legend.Label;
            this.color = legend.Color;
            this.symbol = legend.Symbol;
            // Placeholders are replaced in order: the process tag, then the option tag, then the
            // label tag, each only when its source field is non-empty.
            if (!string.IsNullOrEmpty(legend.Process))
                label = label.Replace(Resources.LEGEND_PROCESS_TAG, Traduction.TradWord(legend.Process));
            if (!string.IsNullOrEmpty(legend.Option))
                label = label.Replace(Resources.LEGEND_OPTION_TAG, Traduction.TradWord(legend.Option));
            // When the source label is non-empty, any label tag in it becomes the translation of
            // NONE_A.
            if (!string.IsNullOrEmpty(legend.Label))
                label = label.Replace(Resources.LEGEND_LABEL_TAG, Traduction.TradWord("NONE_A"));
        }

        // GraphicLegendItem comparison operations
        public static bool operator ==(GraphicLegendItem left, GraphicLegendItem right)
        {
            // handle null's
            if ((object)left == null && (object)right == null) return true;
            // Casting to object compares references, so these null checks don't call this operator
            // again and recurse.
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            // Color equality also compares how the color was made, so a named color and the same
            // ARGB value built with FromArgb compare unequal.
            if (left.label == right.label &&
                left.color == right.color &&
                left.symbol == right.symbol) return true;
            return false;
        }
        public static bool operator !=(GraphicLegendItem left, GraphicLegendItem right)
        {
            return (!(left == right));
        }
        public bool Equals(GraphicLegendItem other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            // The is test turns away null and objects of other types before the cast.
            return other is GraphicLegendItem && this == (GraphicLegendItem)other;
        }
        /// <summary>
        /// Returns a hash built from label, color and symbol, so two items that compare equal
        /// have the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // Unchecked lets the multiply-add wrap on overflow instead of throwing; a null
                // label adds 0.
                int hash = 17;
                hash = hash * 31 + (label == null ? 0 : label.GetHashCode());
                hash = hash * 31 + color.GetHashCode();
                hash = hash * 31 + symbol.GetHashCode();
                return hash;
            }
        }    
    }
}
