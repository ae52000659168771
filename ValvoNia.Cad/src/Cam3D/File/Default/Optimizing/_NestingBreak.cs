/*
 * Serializable record for one break entry, listed under Breaks in _BarNesting, with an id
 * attribute and with the type, side and two angle values as child elements.
 */
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.Default.Optimizing
{
    [Serializable]
    public class _NestingBreak
    {
        // Fields
        private int id;
        private PartBreakType type;
        private PartBreakSide side;
        private double webAngle;
        private double flangeAngle;


        // Constructors
        public _NestingBreak()
        {
            // Type and side start as their Unknown members and both angles at 0, and these values
            // survive deserialization when the XML omits them; the angles have no range check, so
            // any double read from the file is kept.
            this.id = -1;
            this.type = PartBreakType.Unknown;
            this.side = PartBreakSide.Unknown;
            this.webAngle = 0;
            this.flangeAngle = 0;
        }


        // Properties
        [XmlAttribute("id")]
        public int Id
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

        [XmlElement("Type")]
        public PartBreakType Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        [XmlElement("Side")]
        public PartBreakSide Side
        {
            get
            {
                return this.side;
            }
            set
            {
                this.side = value;
            }
        }

        /// <summary>
        /// WebAngle and FlangeAngle are stored as given, with no unit conversion or normalization
        /// in this class.
        /// </summary>
        [XmlElement("WebAngle")]
        public double WebAngle
        {
            get
            {
                return this.webAngle;
            }
            set
            {
                this.webAngle = value;
            }
        }

        [XmlElement("FlangeAngle")]
        public double FlangeAngle
        {
            get
            {
                return this.flangeAngle;
            }
            set
            {
                this.flangeAngle = value;
            }
        }


    }
}
