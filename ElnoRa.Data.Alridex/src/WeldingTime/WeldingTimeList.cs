/*
 * Keeps a grid of welding times keyed by thickness and length: two sorted sets hold the axis
 * values and a list holds the filled cells. Each mutating method updates the collections first and
 * then raises its own event. Every notification helper except OnAfterCopy also raises HasChanged
 * afterwards. Removing an axis value drops the cells on it, and emptying either axis clears the
 * other axis. CreateFrom builds a list from a web-service table and skips rows whose time is not
 * positive.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;

namespace ElnoRa.Data.Alridex.WeldingTime
{
public class WeldingTimeList
{
    public SortedSet<double> Lengths
    {
        get { return m_lengths; }
        set { m_lengths = value; }
    }
    private SortedSet<double> m_lengths = new SortedSet<double>();

	public SortedSet<double> Thicknesses
    {
        get { return m_thicknesses; }
        set { m_thicknesses = value; }
    }
    private SortedSet<double> m_thicknesses = new SortedSet<double>();

	public List<WeldingTimeInfo> Selection
    {
        get { return m_selection; }
        set { m_selection = value; }
    }
    private List<WeldingTimeInfo> m_selection = new List<WeldingTimeInfo>();

	public WeldingTimeList()
	{
	}

	public event System.EventHandler Cleared;
	/// <summary>
	/// Cleared listeners run before HasChanged listeners.
	/// </summary>
	private void OnCleared()
	{
		if (Cleared != null)
		{
            Cleared(this, new System.EventArgs());
		}

		OnHasChanged();
	}

	public event System.EventHandler HasChanged;
	private void OnHasChanged()
	{
		if (HasChanged != null)
		{
            HasChanged(this, new System.EventArgs());
		}
	}

	public event MeasureEventHandler LengthAdded;
	private void OnLengthAdded(object sender, double length)
	{
		if (LengthAdded != null)
		{
            LengthAdded(sender, length);
		}

        OnHasChanged();
	}

	public event MeasureEventHandler LengthDeleted;
	private void OnLengthDeleted(object sender, double length)
	{
		if (LengthDeleted != null)
		{
			LengthDeleted(sender, length);
		}

        OnHasChanged();
	}

	public event MeasureEventHandler ThicknessAdded;
	private void OnThicknessAdded(object sender, double thickness)
	{
		if (ThicknessAdded != null)
		{
			ThicknessAdded(sender, thickness);
		}

        OnHasChanged();
	}

	public event MeasureEventHandler ThicknessDeleted;
	private void OnThicknessDeleted(object sender, double thickness)
	{
		if (ThicknessDeleted != null)
		{
			ThicknessDeleted(sender, thickness);
		}

        OnHasChanged();
	}

	public event MeasureSelectionEventHandler SelectionAdded;
	private void OnSelectionAdded(object sender, double thickness, double length)
	{
		if (SelectionAdded != null)
		{
			SelectionAdded(sender, thickness, length);
		}

        OnHasChanged();
	}

	public event MeasureSelectionEventHandler SelectionDeleted;
	private void OnSelectionDeleted(object sender, double thickness, double length)
	{
		if (SelectionDeleted != null)
		{
            SelectionDeleted(sender, thickness, length);
		}

        OnHasChanged();
	}

	public event WeldingTimeCopyEventHandler AfterCopy;
    /// <summary>
    /// This helper does not raise HasChanged; Copy produces a change notification only when
    /// AddSelection creates a new target cell.
    /// </summary>
    private void OnAfterCopy(double sourceThickness, double sourceLength, double targetThickness, double targetLength)
    {
        if (AfterCopy != null)
        {
            AfterCopy(this, sourceThickness, sourceLength, targetThickness, targetLength);
        }
    }

	/// <summary>
	/// All three collections are emptied before the event fires, so handlers see an empty list; no
	/// per-item delete events are raised.
	/// </summary>
	public void Clear()
	{
		Lengths.Clear();
		Thicknesses.Clear();
        Selection.Clear();

		OnCleared();
	}

    /// <summary>
    /// A source cell with no time makes this a no-op, and AfterCopy is not raised. The target
    /// thickness and length are not added to the axis sets.
    /// </summary>
    public void Copy(double sourceThickness, double sourceLength, double targetThickness, double targetLength)
    {
        double? value = GetTimeValue(sourceThickness, sourceLength);
        if (value != null)
        {
            AddSelection(targetThickness, targetLength, (double)value);
            OnAfterCopy(sourceThickness, sourceLength, targetThickness, targetLength);
        }
    }

	public void AddLength(double length)
    {
        // A repeated length returns here, so no LengthAdded or HasChanged is raised for it.
        if (m_lengths.Contains(length))
            return;

        m_lengths.Add(length);
        OnLengthAdded(this, length);
    }

	public void RemoveLength(double length)
	{
		// RemoveWhere returns the number of removed values. The cells on that length are dropped
		// before the event, so handlers see a selection that matches the axes.
		if (m_lengths.RemoveWhere(len => len == length) > 0)
		{
            m_selection.RemoveAll(info => info.Length == length);

            OnLengthDeleted(this, length);

            // The thicknesses are cleared silently, without ThicknessDeleted events.
            if (m_lengths.Count == 0)
            {
                m_thicknesses.Clear();
            }
		}
	}

	public void AddThickness(double thickness)
	{
		if (m_thicknesses.Contains(thickness))
			return;

		m_thicknesses.Add(thickness);
        OnThicknessAdded(this, thickness);
	}

	public void RemoveThickness(double thickness)
	{
		if (m_thicknesses.Contains(thickness))
		{
			m_thicknesses.Remove(thickness);

            m_selection.RemoveAll(m => m.Thickness == thickness);

            OnThicknessDeleted(this, thickness);
			
			// As in RemoveLength, the lengths are cleared without LengthDeleted events.
			if (m_thicknesses.Count == 0)
			{
				m_lengths.Clear();
			}
		}
	}

	public double? GetTimeValue(double thickness, double length)
	{
        // The match goes through WeldingTimeInfo's == operator against a new instance built from
        // the two keys, so it finds an entry only if that operator compares thickness and length.
        var info = m_selection.Find(match => match == new WeldingTimeInfo(thickness, length));
		// Returns null when no cell exists for the pair.
		return (info != null) ? new System.Nullable<double>(info.Time) : null;
	}

	public void AddSelection(double thickness, double length, double timeValue)
	{
        WeldingTimeInfo item = m_selection.Find(match => match == new WeldingTimeInfo(thickness, length));

		// Only a new cell raises SelectionAdded. An existing cell just has its time overwritten,
		// with no event.
		if (item == null)
		{
			item = new WeldingTimeInfo(thickness, length);
			item.Time = timeValue;
			m_selection.Add(item);
			OnSelectionAdded(this, thickness, length);
			return;
		}
		item.Time = timeValue;
	}

	public void RemoveSelection(double thickness, double length)
	{
        var item = new WeldingTimeInfo(thickness, length);

		// Contains and Remove use WeldingTimeInfo's Equals rather than ==.
		if (m_selection.Contains(item))
		{
			m_selection.Remove(item);
			OnSelectionDeleted(this, thickness, length);
		}
	}

	public static WeldingTimeList CreateFrom(NormeLin.Plm.WsWeldingTime.WsWeldingTime_Table wsWeldingTimeTable)
	{
		if (wsWeldingTimeTable == null)
			throw new System.ArgumentNullException();

        // The list is new, so the events raised while filling it have no subscribers.
        var list = new WeldingTimeList();

		foreach (var row in wsWeldingTimeTable)
		{
            double time = row.WWT_TIM.ToDouble();
            // Rows with a zero or negative time are skipped.
            if (time <= 0)
                continue;

            // The length is always 0, so every cell lands on one length column. For example, rows
            // with thicknesses 2 and 3 give the lengths {0} and the thicknesses {2, 3}. A later
            // row with the same thickness overwrites the earlier time.
            double length = 0;
            double thickness = row.WWT_THK.ToDouble();

            list.AddLength(length);
            list.AddThickness(thickness);
            list.AddSelection(thickness, length, time);
		}
        return list;
	}
}
}
