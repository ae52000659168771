/*
 * Describes an angle section profile by depth, width, thickness and two fillet radii, on top of
 * the common profile attributes. Each dimension is a double for code and a string proxy for the
 * serializer, converted with the invariant culture. The attribute names mix capitalised words with
 * underscores, such as Internal_fillet_radius, and must match the XML exactly.
 */
using System;
using System.Globalization;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    [Serializable]
    [XmlRoot(ElementName = "TSection_Profile_Angle")]
    public class TSection_Profile_Angle : TSection_Profile
    {
        [XmlIgnore]
        public double Depth { get; set; }

        [XmlAttribute("Depth")]
        public string DepthValue
        {
            get
            {
                // A depth of 0.25 is written as "0.25" under every culture, since this conversion
                // ignores the thread's decimal separator.
                return Depth.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                // Text that is not a number throws here, and the serializer reports it as a
                // failure of the whole read.
                Depth = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }



        [XmlIgnore]
        public double Width { get; set; }

        [XmlAttribute("Width")]
        public string WidthValue
        {
            get
            {
                return Width.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                Width = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }



        [XmlIgnore]
        public double Thickness { get; set; }

        [XmlAttribute("Thickness")]
        public string ThicknessValue
        {
            get
            {
                return Thickness.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                Thickness = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }



        [XmlIgnore]
        public double InternalFilletRadius { get; set; }

        /// <summary>
        /// Only this name and Edge_fillet_radius use underscores; renaming either stops existing
        /// XML from filling the value.
        /// </summary>
        [XmlAttribute("Internal_fillet_radius")]
        public string InternalFilletRadiusValue
        {
            get
            {
                return InternalFilletRadius.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                InternalFilletRadius = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }


        [XmlIgnore]
        public double EdgeFilletRadius { get; set; }

        [XmlAttribute("Edge_fillet_radius")]
        public string EdgeFilletRadiusValue
        {
            get
            {
                return EdgeFilletRadius.ToString(CultureInfo.InvariantCulture);
            }
            set
            {
                EdgeFilletRadius = double.Parse(value, CultureInfo.InvariantCulture);
            }

        }

        /// <summary>
        /// All five dimensions start at 0, which is also what a deserialized angle keeps for any
        /// dimension attribute missing from the XML.
        /// </summary>
        public TSection_Profile_Angle()
        {
            Depth = 0;
            Width = 0;
            Thickness = 0;
            InternalFilletRadius = 0;
            EdgeFilletRadius = 0;
        }
    }
}
