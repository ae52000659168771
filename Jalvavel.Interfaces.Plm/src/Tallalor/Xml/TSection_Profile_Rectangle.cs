/*
 * Carries the overall depth, overall width and external fillet radius of a rectangular section.
 * Each maps to an XML attribute in the same pattern as the other profiles: a double property plus
 * a string property, formatted and parsed with the invariant culture. XmlInclude registers the
 * hollow subclass, so a serializer built for this type also reads elements whose xsi:type names
 * the hollow one and writes hollow instances with that marker. The constructor zeroes all three
 * dimensions, and the hollow subclass's constructor runs after it.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Rectangle 型钢
    /// </summary>
    [Serializable]
    [XmlRoot(nameof(TSection_Profile_Rectangle))]
    [XmlInclude(typeof(TSection_Profile_Rectangle_Hollow))]
    public class TSection_Profile_Rectangle : TSection_Profile
    {
        /// <summary>
        /// 外形深度
        /// </summary>
        private Double overallDepth;

        /// <summary>
        /// 外形宽度
        /// </summary>
        private Double overallWidth;

        /// <summary>
        /// 外 Fillet 半径
        /// </summary>
        private Double externalFilletRadius;

        /// <summary>
        /// TSection_Profile_Rectangle
        /// </summary>
        public TSection_Profile_Rectangle()
        {
            // This runs before the subclass constructor when a hollow section is created, so these
            // three dimensions start at 0.0 in both types.
            this.OverallDepth = 0.0;
            this.OverallWidth = 0.0;
            this.ExternalFilletRadius = 0.0;
        }

        /// <summary>
        /// OverallDepth
        /// </summary>
        [XmlIgnore]
        public Double OverallDepth
        {
            get
            {
                return this.overallDepth;
            }

            set
            {
                this.overallDepth = value;
            }
        }

        /// <summary>
        /// OverallDepthValue
        /// </summary>
        [XmlAttribute("Overall_Depth")]
        public String OverallDepthValue
        {
            get
            {
                // The invariant culture keeps this text readable on any machine by the invariant
                // Parse in the setter below.
                return this.OverallDepth.ToString(ih.ffq(123083), CultureInfo.InvariantCulture);
            }

            set
            {
                // " 150 " parses to 150 and "1,500" to 1500. Null throws ArgumentNullException and
                // non-numeric text throws FormatException.
                this.OverallDepth = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// OverallWidth
        /// </summary>
        [XmlIgnore]
        public Double OverallWidth
        {
            get
            {
                return this.overallWidth;
            }

            set
            {
                this.overallWidth = value;
            }
        }

        /// <summary>
        /// OverallWidthValue
        /// </summary>
        [XmlAttribute("Overall_Width")]
        public String OverallWidthValue
        {
            get
            {
                return this.OverallWidth.ToString(ih.ffq(123089), CultureInfo.InvariantCulture);
            }

            set
            {
                this.OverallWidth = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// ExternalFilletRadius
        /// </summary>
        [XmlIgnore]
        public Double ExternalFilletRadius
        {
            get
            {
                return this.externalFilletRadius;
            }

            set
            {
                this.externalFilletRadius = value;
            }
        }

        /// <summary>
        /// ExternalFilletRadiusValue
        /// </summary>
        [XmlAttribute("External_Fillet_Radius")]
        public String ExternalFilletRadiusValue
        {
            get
            {
                // The hollow subclass inherits External_Fillet_Radius and writes it alongside its
                // own Wall_Thickness and Internal_Fillet_Radius attributes.
                return this.ExternalFilletRadius.ToString(ih.ffq(123103), CultureInfo.InvariantCulture);
            }

            set
            {
                this.ExternalFilletRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
