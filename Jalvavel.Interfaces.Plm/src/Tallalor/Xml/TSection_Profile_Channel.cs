/*
 * Carries the seven dimensions of a channel section and maps each to an XML attribute for
 * XmlSerializer. Every dimension has a double property marked XmlIgnore, which other code uses,
 * and a string property marked XmlAttribute, which the serializer uses. The string getter formats
 * the double and the string setter parses text into it, both with the invariant culture. When
 * deserializing, the serializer runs the parameterless constructor, which sets all seven to 0.0,
 * and then calls the string setter for each attribute it finds, so a missing attribute reads as
 * 0.0.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Channel 型钢
    /// </summary>
    [Serializable]
    [XmlRoot(nameof(TSection_Profile_Channel))]
    public class TSection_Profile_Channel : TSection_Profile
    {
        /// <summary>
        /// 外形深度
        /// </summary>
        private Double overallDepth;

        /// <summary>
        /// 翼缘宽度
        /// </summary>
        private Double flangeWidth;

        /// <summary>
        /// Web 厚度
        /// </summary>
        private Double webThickness;

        /// <summary>
        /// Flange 厚度
        /// </summary>
        private Double flangeThickness;

        /// <summary>
        /// 根部半径
        /// </summary>
        private Double rootRadius;

        /// <summary>
        /// Fillet 半径
        /// </summary>
        private Double filletRadius;

        /// <summary>
        /// Flange 斜率
        /// </summary>
        private Double flangeSlope;

        /// <summary>
        /// TSection_Profile_Channel
        /// </summary>
        public TSection_Profile_Channel()
        {
            // These go through the public setters. The double fields would start at 0.0 anyway, so
            // this makes that default explicit; it is the value a dimension keeps when its
            // attribute is absent from the XML.
            this.OverallDepth = 0.0;
            this.FlangeWidth = 0.0;
            this.WebThickness = 0.0;
            this.FlangeThickness = 0.0;
            this.RootRadius = 0.0;
            this.FilletRadius = 0.0;
            this.FlangeSlope = 0.0;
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

            // Any double is stored without a range check, so a negative, zero or NaN depth is kept
            // and later written to XML as is.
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
                // The invariant culture keeps the decimal separator as '.' whatever the thread's
                // culture is, which is what the invariant Parse in the setter below expects when
                // the document is read back.
                return this.OverallDepth.ToString(ih.ffq(123380), CultureInfo.InvariantCulture);
            }

            set
            {
                // Double.Parse with only a provider allows NumberStyles.Float and AllowThousands.
                // So " 203.2 " gives 203.2 and "1,203.5" gives 1203.5, but "203,2" gives 2032
                // because ',' is taken as a group separator. Null throws ArgumentNullException and
                // non-numeric text throws FormatException, which XmlSerializer reports as an
                // InvalidOperationException from Deserialize.
                this.OverallDepth = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// FlangeWidth
        /// </summary>
        [XmlIgnore]
        public Double FlangeWidth
        {
            get
            {
                return this.flangeWidth;
            }

            set
            {
                this.flangeWidth = value;
            }
        }

        /// <summary>
        /// FlangeWidthValue
        /// </summary>
        [XmlAttribute("flange_width")]
        public String FlangeWidthValue
        {
            // XML attribute names match case-sensitively, so a document must spell this one in
            // lower case as flange_width, unlike Overall_Depth above. An attribute spelled any
            // other way is not matched, and FlangeWidth stays 0.0.
            get
            {
                return this.FlangeWidth.ToString(ih.ffq(123266), CultureInfo.InvariantCulture);
            }

            set
            {
                this.FlangeWidth = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// WebThickness
        /// </summary>
        [XmlIgnore]
        public Double WebThickness
        {
            get
            {
                return this.webThickness;
            }

            set
            {
                this.webThickness = value;
            }
        }

        /// <summary>
        /// WebThicknessValue
        /// </summary>
        [XmlAttribute("web_thickness")]
        public String WebThicknessValue
        {
            get
            {
                // What goes into the document is this text rather than the raw double, so the
                // value seen after reading back is whatever Double.Parse makes of it.
                return this.WebThickness.ToString(ih.ffq(123272), CultureInfo.InvariantCulture);
            }

            set
            {
                this.WebThickness = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// FlangeThickness
        /// </summary>
        [XmlIgnore]
        public Double FlangeThickness
        {
            get
            {
                return this.flangeThickness;
            }

            set
            {
                this.flangeThickness = value;
            }
        }

        /// <summary>
        /// FlangeThicknessValue
        /// </summary>
        [XmlAttribute("flange_thickness")]
        public String FlangeThicknessValue
        {
            get
            {
                return this.FlangeThickness.ToString(ih.ffq(123286), CultureInfo.InvariantCulture);
            }

            set
            {
                this.FlangeThickness = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// RootRadius
        /// </summary>
        [XmlIgnore]
        public Double RootRadius
        {
            get
            {
                return this.rootRadius;
            }

            set
            {
                this.rootRadius = value;
            }
        }

        /// <summary>
        /// RootRadiusValue
        /// </summary>
        [XmlAttribute("root_radius")]
        public String RootRadiusValue
        {
            get
            {
                return this.RootRadius.ToString(ih.ffq(123292), CultureInfo.InvariantCulture);
            }

            set
            {
                // Setting RootRadiusValue is the only path by which deserialization reaches
                // rootRadius; code that builds the object directly sets RootRadius instead.
                this.RootRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// FilletRadius
        /// </summary>
        [XmlIgnore]
        public Double FilletRadius
        {
            get
            {
                return this.filletRadius;
            }

            set
            {
                this.filletRadius = value;
            }
        }

        /// <summary>
        /// FilletRadiusValue
        /// </summary>
        [XmlAttribute("fillet_radius")]
        public String FilletRadiusValue
        {
            get
            {
                return this.FilletRadius.ToString(ih.ffq(123306), CultureInfo.InvariantCulture);
            }

            set
            {
                // Parsing accepts only the whole text as a number, so a unit suffix such as "12mm"
                // throws FormatException.
                this.FilletRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// FlangeSlope
        /// </summary>
        [XmlIgnore]
        public Double FlangeSlope
        {
            get
            {
                return this.flangeSlope;
            }

            set
            {
                this.flangeSlope = value;
            }
        }

        /// <summary>
        /// FlangeSlopeValue
        /// </summary>
        [XmlAttribute("flange_slope")]
        public String FlangeSlopeValue
        {
            get
            {
                // The slope is formatted like the lengths, with its own format argument; no unit
                // or angle conversion happens here in either direction.
                return this.FlangeSlope.ToString(ih.ffq(123312), CultureInfo.InvariantCulture);
            }

            set
            {
                this.FlangeSlope = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
