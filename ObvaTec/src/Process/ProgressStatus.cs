/*
 * Immutable snapshot of a progress percentage and an optional status text, which the one-argument
 * constructor sets to an empty string.
 */
using System;

namespace ObvaTec.Process;

public class ProgressStatus
{
	private int _percent;

	private string _status;

	public int Percent
	{
		get
		{
			return _percent;
		}
		private set
		{
			_percent = value;
		}
	}

	public string Status
	{
		get
		{
			return _status;
		}
		private set
		{
			_status = value;
		}
	}

	public ProgressStatus(int percent) : this(percent, string.Empty)
	{
	}

	public ProgressStatus(int percent, string status)
	{
		// Both ends are allowed, so 0 and 100 pass while -1 or 101 throw.
		if (percent < 0 || percent > 100)
		{
			throw new ArgumentOutOfRangeException(al.mp(17767), al.mp(17695));
		}
		Percent = percent;
		Status = status;
	}
}
