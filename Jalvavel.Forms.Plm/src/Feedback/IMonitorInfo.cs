/*
 * Monitor entry with a settable duration and an optional day.
 */
using System;

namespace Jalvavel.Forms.Plm.Feedback
{
	public interface IMonitorInfo
	{
		double Duration { get; set; }
		DateTime? Day { get; set; }
	}
}
