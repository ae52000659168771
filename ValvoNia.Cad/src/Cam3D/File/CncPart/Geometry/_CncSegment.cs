using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart.Geometry
{
    /// <summary>
    /// Straight line between two points, with both endpoints converted and flattened the same way.
    /// </summary>
    [Serializable]
    public class _CncSegment : _CncCurve
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="_CncSegment"/> class
        /// </summary>
        public _CncSegment()
        {
            this.CurveType = CurveType.Segment;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="_CncSegment"/> class
        /// </summary>
        /// <param name="segment3D"></param>
        /// <param name="sourceUnit"></param>
        public _CncSegment(Segment3D segment3D, UOM sourceUnit, PartPlane plane = PartPlane.Unknown) : this()
        {
            this.Start = new _CncPoint(segment3D.StartPoint, sourceUnit, plane);
            this.End = new _CncPoint(segment3D.EndPoint, sourceUnit, plane);
        }

        /// <summary>
        /// Overrides the ToString method
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // string.Format shows a null Start or End as an empty string instead of throwing.
            return string.Format("Start: {0} | End: {1}", this.Start, this.End);
        }
    }
}
