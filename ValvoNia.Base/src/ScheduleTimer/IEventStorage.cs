namespace ValvoNia.Base.ScheduleTimer
{
	using System;

	/// <summary>
	/// Keeps the time at which the schedule was last checked.
	/// </summary>
	public interface IEventStorage
	{
		void RecordLastTime(DateTime Time);

		DateTime ReadLastTime();
	}
}
