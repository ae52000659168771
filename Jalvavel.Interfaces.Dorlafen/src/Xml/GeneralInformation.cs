/*
 * Maps the GeneralInformation element to six text attributes through plain get/set properties over
 * private fields. Nothing is formatted or validated, so Time and Date reach the file exactly as
 * the caller writes them, and a null property omits its attribute.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dorlafen.Xml
{
    public class GeneralInformation
    {
        private string time;
        [XmlAttribute("Time")]
        public string Time
        {
            get { return time; }
            set { time = value; }
        }
        private string date;
        [XmlAttribute("Date")]
        public string Date
        {
            get { return date; }
            set { date = value; }
        }
        private string units;
        [XmlAttribute("Units")]
        public string Units
        {
            get { return units; }
            set { units = value; }
        }
        private string user;
        [XmlAttribute("User")]
        public string User
        {
            get { return user; }
            set { user = value; }
        }
        private string level;
        [XmlAttribute("Level")]
        public string Level
        {
            get { return level; }
            set { level = value; }
        }
        private string version;
        [XmlAttribute("Version")]
        public string Version
        {
            get { return version; }
            set { version = value; }
        }
    }
}
