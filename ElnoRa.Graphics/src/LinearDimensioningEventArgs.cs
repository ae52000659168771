using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The points picked so far for a linear dimension, each with the kind of snap it came from, and the
    /// measured label once the dimension is complete (the viewport raises it after each pick).
    /// </summary>
    public class LinearDimensioningEventArgs : EventArgs
    {
        public Tuple<Point3D, SnapPointType> FirstPoint { get; set; }

        public Tuple<Point3D, SnapPointType> SecondPoint { get; set; }

        public string Label { get; set; }
    }
}
