/*
 * Holds one timed transform step whose start and end times are attribute values, and derives from
 * them a Duration that is not written to XML.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.FabJobSimulation.Xml.Deserialization
{
    /// <remarks/>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class Transform
    {
        private string id = "";
        private double startTime;
        private double endTime;

        /// <remarks/>
        [XmlAttribute("ID")]
        public string ID
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        /// <remarks/>
        [XmlAttribute("StartTime")]
        public double StartTime {
            get {
                return this.startTime;
            }
            set {
                this.startTime = value;
            }
        }
    
        /// <remarks/>
        [XmlAttribute("EndTime")]
        public double EndTime {
            get {
                return this.endTime;
            }
            set {
                this.endTime = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TimeSpan Duration {
            get
            {
                // The catch returns zero when the difference is too large for a TimeSpan, for
                // example when EndTime is infinite.
                try
                {
                    // Treats the times as seconds: StartTime 10.5 and EndTime 70.5 give 60
                    // seconds, while an end at or before the start, or a NaN value, gives zero.
                    return StartTime < EndTime ? TimeSpan.FromSeconds(EndTime - StartTime) : TimeSpan.Zero;
                }
                catch { return TimeSpan.Zero; };
                
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        private string DebuggerDisplay
        {
            // Used only by the DebuggerDisplay attribute; formats ID, StartTime and the derived
            // Duration with a resource format string.
            get
            {
                return string.Format(Properties.Resources.TransformDebuggerDisplayFormat, ID, StartTime, Duration);
            }
        }
    }
}
