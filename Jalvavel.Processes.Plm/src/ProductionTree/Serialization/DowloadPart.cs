/*
 * Carries two time strings written as XML attributes; IsEmpty is computed from the values and is
 * true only while both still equal the empty string they start as.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("DowloadPart")]
    [Serializable]
    public class DowloadPart
    {
        private string time = "";
        private string timeShort = "";

        [XmlAttribute("Time")]
        public string Time
        {
            get { return time; }
            set { time = value; }
        }

        [XmlAttribute("TimeShort")]
        public string TimeShort
        {
            get { return timeShort; }
            set { timeShort = value; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get
            {
                // A null assigned to either field makes this false, since null does not equal "".
                return (time == "" && timeShort == "");
            }
        }
    }
}
