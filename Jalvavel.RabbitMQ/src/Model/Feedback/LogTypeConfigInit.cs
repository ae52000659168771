/*
 * Pairs a log type's activation flag, fixed at construction, with a settable start date that
 * FeedbackConfig.Initialize copies into each new log type entry.
 */
using System;

namespace Jalvavel.RabbitMQ.Model.Feedback
{
	public class LogTypeConfigInit
	{
		private readonly bool isActive;
		private DateTime startDate;

		public bool IsActive
		{
			get => isActive;
		}

		public DateTime StartDate
		{
			get
			{
				return this.startDate;
			}

			set
			{
				this.startDate = value;
			}
		}

		public LogTypeConfigInit(bool isActive, DateTime startDate)
		{
			this.isActive = isActive;
			StartDate = startDate;
		}
	}
}
