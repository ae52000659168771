namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// I Type 型钢
    /// </summary>
    [Serializable]
    [XmlRoot(nameof(TSection_Profile_I_Type))]
    public class TSection_Profile_I_Type : TSection_Profile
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
        /// Web 厚度
        /// </summary>
        private Double webThickness;

        /// <summary>
        /// Flange 厚度
        /// </summary>
        private Double flangeThickness;

        /// <summary>
        /// 内部深度
        /// </summary>
        private Double internalDepth;

        /// <summary>
        /// Flange 斜率
        /// </summary>
        private Double flangeSlope;

        /// <summary>
        /// 根部半径
        /// </summary>
        private Double rootRadius;

        /// <summary>
        /// 边缘半径
        /// </summary>
        private Double edgeRadius;

        /// <summary>
        /// TSection_Profile_I_Type
        /// </summary>
        public TSection_Profile_I_Type()
        {
            // There are eight assignments, one per dimension, made through the public setters. A
            // dimension added to the fields but not listed here still starts at 0.0, the default
            // of a double field.
            this.OverallDepth = 0.0;
            this.OverallWidth = 0.0;
            this.WebThickness = 0.0;
            this.FlangeThickness = 0.0;
            this.InternalDepth = 0.0;
            this.FlangeSlope = 0.0;
            this.RootRadius = 0.0;
            this.EdgeRadius = 0.0;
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

            // There is no validation on assignment: zero, negative and NaN values are all stored
            // and serialized as given.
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
                // Invariant formatting writes '.' as the decimal separator on any machine, so a
                // document written under one culture parses under another.
                return this.OverallDepth.ToString(ih.ffq(123326), CultureInfo.InvariantCulture);
            }

            set
            {
                // With only a provider, Double.Parse allows NumberStyles.Float and AllowThousands.
                // So "300.5" gives 300.5 and "1e2" gives 100, but "300,5" gives 3005. Null throws
                // ArgumentNullException and other non-numeric text throws FormatException, which
                // XmlSerializer surfaces as an InvalidOperationException.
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
            // In this class every attribute name is capitalised and joined with underscores, as in
            // Overall_Width. XML matching is case-sensitive, so an attribute written as
            // overall_width is ignored and OverallWidth is left at 0.0.
            get
            {
                return this.OverallWidth.ToString(ih.ffq(122962), CultureInfo.InvariantCulture);
            }

            set
            {
                this.OverallWidth = Double.Parse(value, CultureInfo.InvariantCulture);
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
        [XmlAttribute("Web_Thickness")]
        public String WebThicknessValue
        {
            get
            {
                // The serializer calls this getter when writing, so the text in the document is
                // the formatted string, not the exact double.
                return this.WebThickness.ToString(ih.ffq(122982), CultureInfo.InvariantCulture);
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
        [XmlAttribute("Flange_Thickness")]
        public String FlangeThicknessValue
        {
            get
            {
                return this.FlangeThickness.ToString(ih.ffq(122893), CultureInfo.InvariantCulture);
            }

            set
            {
                this.FlangeThickness = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// InternalDepth
        /// </summary>
        [XmlIgnore]
        public Double InternalDepth
        {
            get
            {
                return this.internalDepth;
            }

            // InternalDepth is stored as given. Nothing here relates it to OverallDepth or
            // FlangeThickness, so values that disagree with each other are kept.
            set
            {
                this.internalDepth = value;
            }
        }

        /// <summary>
        /// InternalDepthValue
        /// </summary>
        [XmlAttribute("Internal_Depth")]
        public String InternalDepthValue
        {
            get
            {
                return this.InternalDepth.ToString(ih.ffq(122915), CultureInfo.InvariantCulture);
            }

            set
            {
                this.InternalDepth = Double.Parse(value, CultureInfo.InvariantCulture);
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

            // FlangeSlope is kept as a plain double, with no unit conversion in either direction.
            set
            {
                this.flangeSlope = value;
            }
        }

        /// <summary>
        /// FlangeSlopeValue
        /// </summary>
        [XmlAttribute("Flange_Slope")]
        public String FlangeSlopeValue
        {
            get
            {
                return this.FlangeSlope.ToString(ih.ffq(122921), CultureInfo.InvariantCulture);
            }

            set
            {
                this.FlangeSlope = Double.Parse(value, CultureInfo.InvariantCulture);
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
        [XmlAttribute("Root_Radius")]
        public String RootRadiusValue
        {
            get
            {
                return this.RootRadius.ToString(ih.ffq(122935), CultureInfo.InvariantCulture);
            }

            set
            {
                // The text must be the whole number, with optional surrounding whitespace; "12 mm"
                // throws FormatException rather than parsing as 12.
                this.RootRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// EdgeRadius
        /// </summary>
        [XmlIgnore]
        public Double EdgeRadius
        {
            get
            {
                return this.edgeRadius;
            }

            set
            {
                this.edgeRadius = value;
            }
        }

        /// <summary>
        /// EdgeRadiusValue
        /// </summary>
        [XmlAttribute("Edge_Radius")]
        public String EdgeRadiusValue
        {
            get
            {
                // This is the last of the eight string properties. A new dimension needs both an
                // XmlIgnore double property backed by a field and a string property like this one
                // with its own XmlAttribute name.
                return this.EdgeRadius.ToString(ih.ffq(122941), CultureInfo.InvariantCulture);
            }

            set
            {
                this.EdgeRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
