/*
 * Records one status change as action and datetime attributes; datetime is kept as raw text, and
 * the Status value is always written because an enum is never null.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class StatusChange
    {
        private Status action;
        private string dateTime;

        [XmlAttribute("action")]
        public Status Action
        {
            get { return action; }
            set { action = value; }
        }

        [XmlAttribute("datetime")]
        public string DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }
    }
}
