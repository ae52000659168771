/*
 * Builds a serializable CNC arc from an Arc3D by turning its start, end and center into _CncPoint
 * values for the given unit and plane. Radius is never set here, so it stays zero and
 * ShouldSerializeRadius leaves it out of the XML.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart.Geometry
{
    [Serializable]
    public class _CncArc : _CncCircle
    {
        #region Constructors

        public _CncArc()
        {
            // The base _CncCircle constructor runs first and sets Circle, so this line must come
            // after it to mark the curve as Arc.
            this.CurveType = CurveType.Arc;
        }

        public _CncArc(Arc3D arc3D, UOM sourceUnit, PartPlane plane = PartPlane.Unknown) : this()
        {
            // The _CncPoint constructor converts each point to the unit, rounds it and zeroes the
            // coordinate that the plane drops.
            this.Start = new _CncPoint(arc3D.StartPoint, sourceUnit, plane);
            this.End = new _CncPoint(arc3D.EndPoint, sourceUnit, plane);
            this.Center = new _CncPoint(arc3D.Center, sourceUnit, plane);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return this.Start.ToString() + " | " +
                this.End.ToString() + " | " +
                this.Center.ToString();
        }

        #endregion Methods
    }
}
