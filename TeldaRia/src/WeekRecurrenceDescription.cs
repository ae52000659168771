/*
 * Describes a weekly schedule as a time of day plus one flag per weekday, with value equality over
 * all nine fields. Log and ScheduleSummary render the same fields in the same order: Log writes
 * them to the log as separate Info entries, and ScheduleSummary returns them as one string.
 * Equality is defined only in operator ==, and Equals and operator != both delegate to it, so a
 * change to the compared fields is made there.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.Text;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
namespace TeldaRia
{
	[DataContract]
	public class WeekRecurrenceDescription
	{
		/// <summary>
		/// Hour and Minute are stored as given, with no range check.
		/// </summary>
		private int hour;

		[DataMember]
		public int Hour
		{
			get { return this.hour; }
			set { this.hour = value; }
		}

		private int minute;

		[DataMember]
		public int Minute
		{
			get { return this.minute; }
			set { this.minute = value; }
		}

		private bool monday;

		[DataMember]
		public bool Monday
		{
			get { return this.monday; }
			set { this.monday = value; }
		}

		private bool tuesday;

		[DataMember]
		public bool Tuesday
		{
			get { return this.tuesday; }
			set { this.tuesday = value; }
		}

		private bool wednesday;

		[DataMember]
		public bool Wednesday
		{
			get { return this.wednesday; }
			set { this.wednesday = value; }
		}

		private bool thursday;

		[DataMember]
		public bool Thursday
		{
			get { return this.thursday; }
			set { this.thursday = value; }
		}

		private bool friday;

		[DataMember]
		public bool Friday
		{
			get { return this.friday; }
			set { this.friday = value; }
		}

		private bool saturday;

		[DataMember]
		public bool Saturday
		{
			get { return this.saturday; }
			set { this.saturday = value; }
		}

		private bool sunday;

		[DataMember]
		public bool Sunday
		{
			get { return this.sunday; }
			set { this.sunday = value; }
		}

		public WeekRecurrenceDescription()
		{

		}

		/// <summary>
		/// Writes nine separate Info entries, one per field, rather than one combined line; it is
		/// virtual, so derived types may override it.
		/// </summary>
		public virtual void Log()
		{
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Hour:{0}", this.Hour), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Minute:{0}", this.Minute), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Monday:{0}", this.Monday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Tuesday:{0}", this.Tuesday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Wednesday:{0}", this.Wednesday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Thursday:{0}", this.Thursday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Friday:{0}", this.Friday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Saturday:{0}", this.Saturday), "", "");
			ValvoNia.Base.Log.WriteLog(LogEventType.Info, string.Format("Sunday:{0}", this.Sunday), "", "");
		}

		public virtual string ScheduleSummary
		{
			get
			{
				// For Hour 7, Minute 30 and only Monday set, this gives "Hour: 7; Minute: 30;
				// Monday: True; Tuesday: False; ...; Sunday: False; ", ending with a trailing
				// separator.
				StringBuilder sb=new StringBuilder();

				sb.AppendFormat("Hour: {0}; ",this.Hour);
				sb.AppendFormat("Minute: {0}; ",this.Minute);
				sb.AppendFormat("Monday: {0}; ",this.Monday);
				sb.AppendFormat("Tuesday: {0}; ",this.Tuesday);
				sb.AppendFormat("Wednesday: {0}; ",this.Wednesday);
				sb.AppendFormat("Thursday: {0}; ",this.Thursday);
				sb.AppendFormat("Friday: {0}; ",this.Friday);
				sb.AppendFormat("Saturday: {0}; ",this.Saturday);
				sb.AppendFormat("Sunday: {0}; ",this.Sunday);

				return sb.ToString();
			}
		}

		/// <summary>
		/// A constant hash keeps equal instances hashing alike even though every compared field is
		/// mutable; all instances share one hash value.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}

		public override bool Equals(object obj)
		{
			// The is test also rejects null and accepts derived types, which are then compared on
			// these fields only.
			if(!(obj is WeekRecurrenceDescription))
			{
				return false;
			}

			return this == (WeekRecurrenceDescription)obj;

		}

		public static bool operator ==(WeekRecurrenceDescription obj1, WeekRecurrenceDescription obj2)
		{
			// Operands are cast to object so these null checks use reference comparison instead of
			// recursing into this operator.
			if(((object)obj1 == null) && ((object)obj2 == null))
			{
				return true;
			}

			if(((object)obj1 != null) && ((object)obj2 == null))
			{
				return false;
			}

			if(((object)obj1 == null) && ((object)obj2 != null))
			{
				return false;
			}

			// Both operands are non-null from here on, and the first field that differs returns
			// false at once.
			if(obj1.Hour != obj2.Hour)
			{
				return false;
			}

			if(obj1.Minute != obj2.Minute)
			{
				return false;
			}

			if(obj1.Monday != obj2.Monday)
			{
				return false;
			}

			if(obj1.Tuesday != obj2.Tuesday)
			{
				return false;
			}

			if(obj1.Wednesday != obj2.Wednesday)
			{
				return false;
			}

			if(obj1.Thursday != obj2.Thursday)
			{
				return false;
			}

			if(obj1.Friday != obj2.Friday)
			{
				return false;
			}

			if(obj1.Saturday != obj2.Saturday)
			{
				return false;
			}

			if(obj1.Sunday != obj2.Sunday)
			{
				return false;
			}

			return true;
		}

		public static bool operator !=(WeekRecurrenceDescription obj1, WeekRecurrenceDescription obj2)
		{
			// Defined as the negation of == so the two operators cannot disagree.
			return !(obj1 == obj2);

		}
	}
}
