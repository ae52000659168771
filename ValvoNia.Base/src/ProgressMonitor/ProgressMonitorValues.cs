/*
 * Groups progress segments under a caption, optionally with a fill segment built from its own
 * percent, color and text. The segments live in a HashSet, so adding one whose color and text
 * match an existing entry leaves the set unchanged.
 */
using System.Collections.Generic;

namespace ValvoNia.Base.ProgressMonitor
{
    public class ProgressMonitorValues
    {
                public ProgressMonitorValue FillValue { get => _fillValue; }

                public HashSet<ProgressMonitorValue> Values { get => _values; }

                public string Text { get => _text; }

                public bool FillValueEnabled { get => _fillValueEnabled; }

                public bool Superpose { get => _superpose; set => _superpose = value; }

                internal ProgressMonitorData ProgressMonitorData { get => _progressMonitorData; set => _progressMonitorData = value; }

                public ProgressMonitorValues(string text)
        {
            // The text-only constructor leaves FillValue null and turns FillValueEnabled off,
            // overriding the field's true initializer.
            _values = new HashSet<ProgressMonitorValue>();
            _text = text;
            _fillValue = null;
            _fillValueEnabled = false;
        }

                public ProgressMonitorValues(string text, ProgressMonitorPercentValue fillValue, int fillColorArgb, string fillText)
        {
            _values = new HashSet<ProgressMonitorValue>();
            _fillValueEnabled = true;
            // The fill segment gets no display value.
            _fillValue = new ProgressMonitorValue(fillColorArgb, fillValue, fillText, null);
            _text = text;
        }

                private ProgressMonitorValue _fillValue;

                private HashSet<ProgressMonitorValue> _values;

                private string _text = string.Empty;

                private ProgressMonitorData _progressMonitorData;

                private bool _fillValueEnabled = true;

                private bool _superpose;
    }
}
