/*
 * XmlSerializer mapping classes for end-cut and limit data: EndCutFace groups template, parameters
 * and position child elements, and Limits holds Start and End faces.
 */
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dorlafen.Xml
{
    public class EndCutFace
    {
        [XmlElement("Template")]
        public EndCutTemplate Template { get; set; }

        [XmlElement("Parameters")]
        public EndCutParameters Parameters { get; set; }

        [XmlElement("Position")]
        public EndCutPosition Position { get; set; }
    }

    public class Limits
    {
        [XmlElement("Start")]
        public LimitFace Start { get; set; }

        [XmlElement("End")]
        public LimitFace End { get; set; }
    }

    public class LimitFace
    {
        /// <summary>
        /// Both angles stay raw attribute strings with no numeric parsing, so unit and format
        /// handling is left to whoever reads them.
        /// </summary>
        [XmlAttribute("WebAngle")]
        public string WebAngle { get; set; }

        [XmlAttribute("FlangeAngle")]
        public string FlangeAngle { get; set; }
    }
}
