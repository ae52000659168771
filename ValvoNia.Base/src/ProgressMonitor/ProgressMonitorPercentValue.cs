/*
 * Wraps a float percentage with optional text, formats them as a string, and converts implicitly
 * to and from float and double so plain numbers can be passed where this type is expected.
 */
using System;

namespace ValvoNia.Base.ProgressMonitor
{
    public class ProgressMonitorPercentValue
    {
                public float Percent { get => _percent; }

                public string Text { get => _text; }

                public ProgressMonitorPercentValue(float percent, string text = null)
        {
            _percent = percent;
            _text = text;
        }

                public string GetStringValue(bool multiLine = false)
        {
            // Text is used only when it has a non-whitespace character; it is trimmed and placed
            // after the percent, separated by a line break when multiLine is true, otherwise the
            // percent is formatted alone.
            return !string.IsNullOrEmpty(_text) && !string.IsNullOrWhiteSpace(_text) ? string.Format(cd.caa(15969), _percent, multiLine ? Environment.NewLine : cd.caa(15975), _text.Trim()) : string.Format(cd.caa(15987), _percent);
        }

                public override string ToString()
        {
            return GetStringValue(false);
        }

                public static implicit operator float(ProgressMonitorPercentValue value)
        {
            // A null value converts to 0 instead of throwing.
            return value == null ? 0f : value._percent;
        }

                public static implicit operator double(ProgressMonitorPercentValue value)
        {
            return value == null ? 0.0 : (double)value._percent;
        }

                public static implicit operator ProgressMonitorPercentValue(float value)
        {
            return new ProgressMonitorPercentValue(value, null);
        }

                public static implicit operator ProgressMonitorPercentValue(double value)
        {
            // Narrowing to float can lose precision.
            return new ProgressMonitorPercentValue((float)value, null);
        }

                private float _percent;

                private string _text;
    }
}
