/*
 * Plain data read and written by XmlSerializer as XPos, GageOnLeg and PunchCode child elements.
 * Numbers stay 0 and PunchCode keeps its default value when their elements are missing.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class FlashWelderPosition
    {
        private double xPos;
        private double gageOnLeg;
        private PunchCode punchCode;

        [XmlElement("XPos")]
        public double XPos
        {
            get { return xPos; }
            set { this.xPos = value; }
        }

        [XmlElement("GageOnLeg")]
        public double GageOnLeg
        {
            get { return gageOnLeg; }
            set { this.gageOnLeg = value; }
        }

        [XmlElement("PunchCode")]
        public PunchCode PunchCode
        {
            get { return punchCode; }
            set { this.punchCode = value; }
        }
    }
}
