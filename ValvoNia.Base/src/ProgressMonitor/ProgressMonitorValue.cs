/*
 * Holds one colored progress segment: an ARGB color converted once to a Color, a percent value,
 * label text and optional display text. Equality uses color and label only, so a set of these
 * keeps one segment per color and text, whatever its percent.
 */
using System.Diagnostics;
using System.Drawing;

namespace ValvoNia.Base.ProgressMonitor
{
    [DebuggerDisplay("Text={this.Text}, DisplayValue={this.DisplayValue}")]
    public class ProgressMonitorValue
    {
                public Color Color { get => _color; }

                public ProgressMonitorPercentValue Value { get => _value; }

                public string Text { get => _text; set => _text = value; }

                public string DisplayValue { get => _displayValue; }

                public ProgressMonitorValue(int argbColor, ProgressMonitorPercentValue value, string text, string displayValue = null)
        {
            _text = text;
            _displayValue = displayValue;
            _argbColor = argbColor;
            _color = Color.FromArgb(argbColor);
            _value = value;
        }

                public override bool Equals(object obj)
        {
            ProgressMonitorValue progressMonitorValue = obj as ProgressMonitorValue;
            // Value and DisplayValue take no part, so a segment with a new percent still equals
            // the old one.
            return progressMonitorValue != null && progressMonitorValue._argbColor == _argbColor && progressMonitorValue.Text == Text;
        }

                public override int GetHashCode()
        {
            // A constant hash stays consistent with Equals even after Text changes through its
            // setter, but every instance shares one hash bucket.
            return 0;
        }

                public static bool operator ==(ProgressMonitorValue left, ProgressMonitorValue right)
        {
            // Casting to object keeps the null checks from calling this operator again; two nulls
            // are equal, one null is not.
            return (object)left == null && (object)right == null || ((object)left != null && (object)right != null && left.Equals(right));
        }

                public static bool operator !=(ProgressMonitorValue left, ProgressMonitorValue right)
        {
            return !(left == right);
        }

                private int _argbColor;

                private Color _color = Color.Empty;

                /// <summary>
                /// Set through the implicit float conversion; the constructor always replaces it.
                /// </summary>
                private ProgressMonitorPercentValue _value = 0f;

                private string _text = string.Empty;

                private string _displayValue;
    }
}
