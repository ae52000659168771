/*
 * Acts as a tree cell editor for durations: the cell value is a colon-separated string, which the
 * setter parses into total seconds and passes to the base control's conversion. The public edit
 * events forward subscribers to private backing delegates.
 */
using System;
using DevComponents.AdvTree;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Analysis;

public class EditTimeSpanInput : LongTimeSpanEdit, ICellEditControl
{
    public event EventHandler editComplete;

    public event EventHandler cancelEdit;

    public object CurrentValue
    {
        get => ValvoNia.Base.Tools.ConversionFunctions.TimeSpanToString(TimeSpanValue, true, true, true);
        set
        {
            // Blank or whitespace input means a zero duration; a non-string value makes the cast
            // throw.
            if (string.IsNullOrWhiteSpace((string)value)) value = "00:00:00";
            TimeSpanValue = LongTimeStringToTimeSpan((string)value);
        }
    }

    public void BeginEdit() => AllowDrop = true;

    public void EndEdit() => AllowDrop = false;

    public TimeSpan LongTimeStringToTimeSpan(string timeString)
    {
        var parts = timeString.Split(':');
        double retVal = 0;
        // The first three parts count as hours, minutes and seconds; unparsable parts add nothing
        // and extra parts are ignored, so "01:30:15" gives 3600 + 1800 + 15 = 5415.
        for (var i = 0; i < parts.Length; ++i)
        {
            if (i == 0)
            {
                if (int.TryParse(parts[i], out var part))
                    retVal += part * 3600;
            }
            else if (i == 1)
            {
                if (int.TryParse(parts[i], out var part))
                    retVal += part * 60;
            }
            else if (i == 2)
            {
                if (int.TryParse(parts[i], out var part))
                    retVal += part;
            }
        }

        return ObjectToTimeSpan(retVal, ElnoRa.ValueType.Seconds, false);
    }

    public event EventHandler EditComplete
    {
        add { editComplete += value; }
        remove { editComplete -= value; }
    }

    public event EventHandler CancelEdit
    {
        add { cancelEdit += value; }
        remove { cancelEdit -= value; }
    }

    public bool EditWordWrap { get; set; }
}
