// Stand-in for the devDept Eyeshot library (devDept.Eyeshot.Entities), which no registry serves.
using System.Collections.Generic;
using System.Linq;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>A planar region: the first contour is the outline and the others are holes.</summary>
    public class Region : Entity
    {
        public Region(ICurve[] contours, Plane plane)
        {
            ContourList = contours.ToList();
            Plane = plane;
        }

        public List<ICurve> ContourList { get; set; }

        public Plane Plane { get; set; }

        /// <summary>The planar surface bounded by the region's contours.</summary>
        public PlanarSurface ConvertToSurface()
        {
            return new PlanarSurface(this);
        }

        /// <summary>Contour selection belongs to the viewer: nothing is selected in the stand-in.</summary>
        public void ClearSubContoursSelection(selectionStatusType status)
        {
        }

        public override void Regen(double chordalErr)
        {
            var corners = new List<Point3D>();
            foreach (Entity entity in ContourList.OfType<Entity>())
            {
                entity.Regen(chordalErr);
                corners.Add(entity.BoxMin);
                corners.Add(entity.BoxMax);
            }
            Point3D min, max;
            CurveMath.Box(corners, out min, out max);
            BoxMin = min;
            BoxMax = max;
        }
    }
}
