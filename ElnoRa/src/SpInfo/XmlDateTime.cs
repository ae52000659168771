/*
 * Stores an optional DateTime as separate integer parts so XmlSerializer can write it as child
 * elements, with an Enable attribute marking whether a value is present. FromDateTime fills the
 * parts from a nullable value and ToDateTime rebuilds it. The constructor and both implicit
 * operators route through these two methods, so a class can expose this type and still assign
 * DateTime? values directly.
 */
using System;
using System.Xml.Serialization;

namespace ElnoRa.SpInfo
{
    public class XmlDateTime
    {
        [XmlAttribute]
        public bool Enable { get; set; }

        [XmlElement]
        public int Day { get; set; }

        [XmlElement]
        public int Month { get; set; }

        [XmlElement]
        public int Year { get; set; }

        [XmlElement]
        public int Hour { get; set; }

        [XmlElement]
        public int Minute { get; set; }

        [XmlElement]
        public int Second { get; set; }

        [XmlElement]
        public int Millisecond { get; set; }

        public XmlDateTime()
        {
        }

        public XmlDateTime(DateTime? dateTime)
        {
            FromDateTime(dateTime);
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerializeX to decide whether to write element X, so zero parts
        /// are left out. A missing element reads back as the int default 0, so a time at midnight
        /// (Hour 0) round-trips unchanged.
        /// </summary>
        public bool ShouldSerializeDay()
        {
            return Day > 0;
        }

        public bool ShouldSerializeMonth()
        {
            return Month > 0;
        }

        public bool ShouldSerializeYear()
        {
            return Year > 0;
        }

        public bool ShouldSerializeHour()
        {
            return Hour > 0;
        }

        public bool ShouldSerializeMinute()
        {
            return Minute > 0;
        }

        public bool ShouldSerializeSecond()
        {
            return Second > 0;
        }

        public bool ShouldSerializeMillisecond()
        {
            return Millisecond > 0;
        }

        /// <summary>
        /// Convert XmlDateTime instance back to DateTime instance
        /// </summary>
        /// <returns>Nullable DateTime instance</returns>
        public DateTime? ToDateTime()
        {
            // With Enable set, the parts must form a valid date, or the DateTime constructor
            // throws ArgumentOutOfRangeException, for example when Month is 0. With Enable false
            // the result is null whatever the parts hold.
            if (this.Enable)
                return new DateTime(Year, Month, Day, Hour, Minute, Second, Millisecond);
            else
                return null;
        }

        /// <summary>
        /// Convert from a DateTime instance to a XmlDateTime instance
        /// </summary>
        /// <param name="dateTime">DateTime to convert</param>
        public void FromDateTime(DateTime? dateTime)
        {
            if (dateTime != null)
            {
                this.Enable = true;
                this.Year = dateTime.Value.Year;
                this.Month = dateTime.Value.Month;
                this.Day = dateTime.Value.Day;
                this.Hour = dateTime.Value.Hour;
                this.Minute = dateTime.Value.Minute;
                this.Second = dateTime.Value.Second;
                // Only whole milliseconds are kept, and ticks finer than that are dropped.
                this.Millisecond = dateTime.Value.Millisecond;
            }
            else
            {
                // Zeroing every part means none of them is serialized, which leaves only
                // Enable="false" in the XML.
                this.Enable = false;
                this.Year = 0;
                this.Month = 0;
                this.Day = 0;
                this.Hour = 0;
                this.Minute = 0;
                this.Second = 0;
                this.Millisecond = 0;
            }
        }

        public static implicit operator DateTime?(XmlDateTime xmlDateTime)
        {
            if (xmlDateTime == null)
                return null;
            return xmlDateTime.ToDateTime();
        }

        public static implicit operator XmlDateTime(DateTime? dateTime)
        {
            // A null DateTime? still produces an instance, with Enable false, rather than a null
            // reference.
            return new XmlDateTime(dateTime);
        }
    }
}
