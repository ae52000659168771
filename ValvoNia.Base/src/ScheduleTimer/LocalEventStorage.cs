namespace ValvoNia.Base.ScheduleTimer
{
	using System;

	/// <summary>
	/// Keeps the last check time in memory on the client machine.
	/// </summary>
	public class LocalEventStorage :
		IEventStorage
	{
		private DateTime _lastCheckTime;

		/// <summary>
		/// Constructor
		/// </summary>
		public LocalEventStorage()
		{
			// MaxValue marks "never recorded" for ReadLastTime.
			this._lastCheckTime = DateTime.MaxValue;
		}

		/// <summary>
		/// Record last time
		/// </summary>
		/// <param name="Time"></param>
		public void RecordLastTime(DateTime Time)
		{
			this._lastCheckTime = Time;
		}

		/// <summary>
		/// Read last time
		/// </summary>
		/// <returns></returns>
		public DateTime ReadLastTime()
		{
			// DateTime.MaxValue means no time recorded yet; the first read then stores and returns
			// the current time, so later reads keep that value until RecordLastTime replaces it.
			if (this._lastCheckTime == DateTime.MaxValue)
			{
				this._lastCheckTime = DateTime.Now;
			}

			return this._lastCheckTime;
		}
	}
}
