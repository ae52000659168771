using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro;
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// Serializable point of part geometry, written as X, Y and Z attributes, with Z left out when
    /// it is zero.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("X={this.X}, Y={this.Y}, Z={this.Z}")]
    public class _CncPoint
    {
        #region Properties

        /// <summary>
        /// Gets or sets the X coordinate
        /// </summary>
        [XmlAttribute("X")]
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the Y coordinate
        /// </summary>
        [XmlAttribute("Y")]
        public double Y { get; set; }

        /// <summary>
        /// Gets or sets the Z coordinate
        /// </summary>
        [XmlAttribute("Z")]
        public double Z { get; set; }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncPoint"/> class
        /// </summary>
        public _CncPoint()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncPoint"/> class
        /// </summary>
        /// <param name="point3D"></param>
        /// <param name="unit"></param>
        /// <param name="plane"></param>
        public _CncPoint(Point3D point3D, UOM unit, PartPlane plane = PartPlane.Unknown)
        {
            // X, Y and Z all go through ToMetricOrImperial, so they are converted the same way
            // for the same unit.
            this.X = Utility.Round(point3D.X.ToMetricOrImperial(unit));
            this.Y = Utility.Round(point3D.Y.ToMetricOrImperial(unit));
            this.Z = Utility.Round(point3D.Z.ToMetricOrImperial(unit));

            // Flattens the point onto the working plane: the section faces zero Y, Top and Bottom
            // zero Z, while the web faces and Unknown keep all three coordinates.
            switch (plane)
            {
                case PartPlane.FrontWeb:
                case PartPlane.BackWeb:
                    break;

                case PartPlane.FrontSection:
                case PartPlane.BackSection:
                    this.Y = 0;
                    break;

                case PartPlane.TopFlange:
                case PartPlane.BottomFlange:
                    this.Z = 0;
                    break;
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Determines if this <see cref="_CncPoint"/> is empty
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            // Exact comparison, so a point whose coordinates round to something tiny but not zero
            // is not empty.
            return this.X == 0 && this.Y == 0 && this.Z == 0;
        }

        /// <summary>
        /// Builds a Point3D by applying ToMetric to each stored coordinate with the given unit; the
        /// unit should match the one the point was written in.
        /// </summary>
        public Point3D ToPoint3D(UOM sourceUnit)
        {
            return new Point3D(
                X.ToMetric(sourceUnit),
                Y.ToMetric(sourceUnit),
                Z.ToMetric(sourceUnit));
        }

        /// <summary>
        /// Determines if the Z axis should be serialized
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeZ()
        {
            // XmlSerializer uses this ShouldSerialize pattern, so a zero Z is omitted and reads
            // back as the default zero; flattened points carry no Z attribute.
            return this.Z != 0;
        }

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Fixed three decimals with the current culture, so the decimal separator can vary
            // between machines; this text is for display only.
            return this.X.ToString("F3") + ";" +
                this.Y.ToString("F3") + ";" +
                this.Z.ToString("F3");
        }

        #endregion Methods
    }
}
