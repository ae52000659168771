using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.CncPart.Geometry
{
    [Serializable]
    public class _CncCircle : _CncCurve
    {
        #region Properties

        /// <summary>
        /// Gets or sets the circle center
        /// </summary>
        [XmlElement("Center")]
        public _CncPoint Center { get; set; }

        /// <summary>
        /// Gets or sets the radius
        /// </summary>
        [XmlElement("Radius")]
        public double Radius { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncCircle"/> class
        /// </summary>
        public _CncCircle()
        {
            // CurveType is not serialized, so after deserialization it comes from whichever
            // constructor the serializer runs for the element type.
            this.CurveType = CurveType.Circle;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncCircle"/> class
        /// </summary>
        /// <param name="circle3D"></param>
        /// <param name="sourceUnit"></param>
        public _CncCircle(Circle3D circle3D, UOM sourceUnit, PartPlane plane = PartPlane.Unknown) : this()
        {
            this.Center = new _CncPoint(circle3D.Center, sourceUnit, plane);
            // The radius is copied unchanged, with no unit conversion and no rounding, unlike the
            // center point.
            this.Radius = circle3D.Radius;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Determines if the property Radius should be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeRadius()
        {
            // A zero radius is omitted from the XML; a missing Radius element reads back as zero.
            return this.Radius != 0;
        }

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Center is null on a default-constructed circle or one read from XML with no Center
            // element; it is then shown as empty.
            return "Center: " + this.Center?.ToString() + " - Radius: " + this.Radius.ToString("F3");
        }

        #endregion Methods
    }
}
