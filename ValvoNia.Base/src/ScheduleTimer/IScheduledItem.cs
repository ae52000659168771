namespace ValvoNia.Base.ScheduleTimer
{
	using System;
	using System.Collections;

	/// <summary>
	/// A schedule: the times at which an event runs.
	/// </summary>
	public interface IScheduledItem
	{
		/// <summary>
		/// Adds to list the times of the events that fall between begin and end.
		/// </summary>
		void AddEventsInInterval(DateTime begin, DateTime end, ArrayList list);

		/// <summary>
		/// The next time the event runs after time (or at time, when allowExact is set).
		/// </summary>
		DateTime NextRunTime(DateTime time, bool allowExact);
	}
}
