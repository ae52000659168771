using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ElnoRa.Graphics
{
    public delegate void AngularDimensioningEventHandler(object sender, AngularDimensioningEventArgs e);

    /// <summary>
    /// The points picked so far for an angular dimension, each with the kind of snap it came from, and the
    /// measured label once the dimension is complete (the viewport raises it after each pick).
    /// </summary>
    public class AngularDimensioningEventArgs : EventArgs
    {
        public Tuple<Point3D, SnapPointType> FirstPoint { get; set; }

        public Tuple<Point3D, SnapPointType> SecondPoint { get; set; }

        /// <summary>The third pick: the angle is measured at the second point between the first and the third.</summary>
        public Tuple<Point3D, SnapPointType> ThirdPoint { get; set; }

        public string Label { get; set; }
    }
}
