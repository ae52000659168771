using System;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ElnoRa.Graphics
{
    /// <summary>
    /// The snap point under the cursor: its location (null when there is none) and its kind.
    /// </summary>
    public class SnapPointEventArgs : EventArgs
    {
        public Point3D Location { get; set; }

        public SnapPointType Type { get; set; }
    }
}
