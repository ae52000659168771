/*
 * Keeps a duration in two serialized forms, raw seconds and a formatted string, which the
 * write-only Value property sets together.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    /// <summary>
    /// Helper class to serialize seconds and time strings into a single element
    /// </summary>
    [Serializable]
    public class TimeManager
    {

        #region public Properties

        [XmlElement("TimeAsSeconds")]
        public double TimeAsSeconds
        {
            get;
            set;
        }

        [XmlElement("TimeAsString")]
        public string TimeAsString
        {
            get;
            set;
        }
        [XmlIgnore]
        public double Value
        {
            // A positive value fills both forms. Zero, a negative value or NaN fails the test and
            // resets them to 0 and an empty string.
            set
            {
                if (value > 0)
                {
                    // The two stored properties stay in step only through this setter; assigning
                    // either one directly leaves the other unchanged.
                    TimeAsSeconds = value;
                    TimeAsString = Helper.TimeSpanToDurationString(TimeSpan.FromSeconds(value));
                }
                else
                {
                    TimeAsSeconds = 0;
                    TimeAsString = string.Empty;
                }
            }
        }
        #endregion public Properties

        #region Overrides
        public override string ToString()
        {
            return TimeAsString;
        }
        #endregion Overrides

        public double ToSeconds()
        {
            // Rounds to two decimals; for example, 90.4567 becomes 90.46.
            return Math.Round(TimeAsSeconds, 2);
        }
        public TimeSpan ToTimeSpan()
        {
            return TimeSpan.FromSeconds(TimeAsSeconds);
        }
    }
}
