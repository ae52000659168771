/*
 * Holds one segment definition for a stacked percentage bar: a fill color, the name of a
 * bound-item property whose value gives the segment size, and an optional label for tooltip text.
 * The parameterless constructor leaves all three unset.
 */
using System.Drawing;

namespace ElnoRa
{
    public class SP_100BarColumnValue
    {
        private Color _color;
        private string _property;
        private string _libtooltip;

        public Color Color
        {
            get { return this._color; }
            set { this._color = value; }
        }

        public string PropertyName
        {
            get { return this._property; }
            set { this._property = value; }
        }

        public string LibTooltip
        {
            get { return this._libtooltip; }
            set { this._libtooltip = value; }
        }

        public SP_100BarColumnValue()
        {

        }

        public SP_100BarColumnValue(Color color, string property)
        {
            this._color = color;
            this._property = property;
        }

        /// <summary>
        /// Chains to the two-argument constructor, then adds the tooltip label.
        /// </summary>
        public SP_100BarColumnValue(Color color, string property, string libtooltip):this(color, property)
        {
            this._libtooltip = libtooltip;
        }
    }
}
