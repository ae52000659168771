// Written to fill the members of BoundingBox that the project calls and this piece had lost.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Cad.Geometry;

public partial class BoundingBox
{
    public BoundingBox() { }

    /// <summary>
    /// The smallest box that holds every box of the list.
    /// </summary>
    public static BoundingBox FromBoundingBoxList(List<BoundingBox> boxes)
    {
        if (boxes is null || boxes.Count == 0)
            return new BoundingBox();
        return new BoundingBox(
            new Point3D(boxes.Min(b => b.Min.X), boxes.Min(b => b.Min.Y), boxes.Min(b => b.Min.Z)),
            new Point3D(boxes.Max(b => b.Max.X), boxes.Max(b => b.Max.Y), boxes.Max(b => b.Max.Z)));
    }
}
