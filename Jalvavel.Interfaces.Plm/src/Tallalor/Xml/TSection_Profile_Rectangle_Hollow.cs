/*
 * Extends the rectangular section with a wall thickness and an internal fillet radius. Each is
 * kept as a double and exposed to XmlSerializer through a string attribute property that is
 * formatted and parsed with the invariant culture. The base constructor zeroes the three inherited
 * dimensions first, then this one zeroes its own two, so a hollow element missing any attribute
 * reads back with 0.0 there.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;

    /// <summary>
    /// Rectangle Hollow 型钢
    /// </summary>
    [Serializable]
    [XmlRoot(nameof(TSection_Profile_Rectangle_Hollow))]
    public class TSection_Profile_Rectangle_Hollow : TSection_Profile_Rectangle
    {
        /// <summary>
        /// 壁厚
        /// </summary>
        private Double wallThickness;

        /// <summary>
        /// Fillet 半径
        /// </summary>
        private Double internalFilletRadius;

        /// <summary>
        /// TSection_Profile_Rectangle_Hollow
        /// </summary>
        public TSection_Profile_Rectangle_Hollow()
        {
            this.WallThickness = 0.0;
            this.InternalFilletRadius = 0.0;
        }

        /// <summary>
        /// WallThickness
        /// </summary>
        [XmlIgnore]
        public Double WallThickness
        {
            get
            {
                return this.wallThickness;
            }

            // No check ties WallThickness to OverallWidth or OverallDepth, so a wall thicker than
            // the section is stored as given.
            set
            {
                this.wallThickness = value;
            }
        }

        /// <summary>
        /// WallThicknessValue
        /// </summary>
        [XmlAttribute("Wall_Thickness")]
        public String WallThicknessValue
        {
            get
            {
                return this.WallThickness.ToString(ih.ffq(123109), CultureInfo.InvariantCulture);
            }

            set
            {
                // The parsing rules are the same as in the base class: "6.3" gives 6.3, and null
                // or non-numeric text throws.
                this.WallThickness = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// InternalFilletRadius
        /// </summary>
        [XmlIgnore]
        public Double InternalFilletRadius
        {
            get
            {
                return this.internalFilletRadius;
            }

            set
            {
                this.internalFilletRadius = value;
            }
        }

        /// <summary>
        /// InternalFilletRadiusValue
        /// </summary>
        [XmlAttribute("Internal_Fillet_Radius")]
        public String InternalFilletRadiusValue
        {
            get
            {
                return this.InternalFilletRadius.ToString(ih.ffq(123123), CultureInfo.InvariantCulture);
            }

            set
            {
                // InternalFilletRadius is set independently of ExternalFilletRadius; neither is
                // derived from the other.
                this.InternalFilletRadius = Double.Parse(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
