using System;
using System.Collections.Generic;
using ValvoNia;

namespace Jalvavel.Hmi.Models.Preview
{
    /// <summary>
    /// Collection of contour sections that contain apart program.
    /// e.g. a part can contain several closed contours e.g. a surrounding line and a hole.
    /// e.g. a cutting head can have different paths resulting in only some marking-contour sections e.g. for plate tilting, measuring, chamfering or break-out.
    /// </summary>
    public class PartSegments : List<ContourSection>
    {
        public List<PartSegments> embededPartSegments = new List<PartSegments>();

        /// <summary>
        /// Only sections with non-null x or y count. With none, the box keeps its sentinels: x and
        /// y are double.MaxValue and width and height come out infinite.
        /// </summary>
        public BoundingBox BoundingBox
        {
            get
            {
                double xmin = double.MaxValue;
                double xmax = double.MinValue;
                double ymin = double.MaxValue;
                double ymax = double.MinValue;

                // Each coordinate is checked against both min and max, so a single point gives a
                // zero-sized box at that point.
                ForEach(v =>
                {
                    if (v.x != null && v.x < xmin) xmin = (double)v.x;
                    if (v.y != null && v.y < ymin) ymin = (double)v.y;
                    if (v.x != null && v.x > xmax) xmax = (double)v.x;
                    if (v.y != null && v.y > ymax) ymax = (double)v.y;
                });

                return new BoundingBox
                {
                    x = xmin,
                    y = ymin,
                    width = Math.Abs(xmax - xmin),
                    height = Math.Abs(ymax - ymin)
                };
            }
        }

        /// <summary>
        /// Returns true if the parameter segments fits inside the self.boundignbox
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Surrounds(PartSegments other)
        {
            BoundingBox otherBox = other.BoundingBox;
            BoundingBox thisBox = BoundingBox;

            // Comparisons are strict, so a box sharing an edge or having equal size with the other
            // does not surround it.
            if (!(thisBox.x < otherBox.x)) return false;
            if (!(thisBox.y < otherBox.y)) return false;
            // The far edges are compared as well. For example, this box at (0,0) sized 10x10 does
            // not surround one at (5,5) sized 8x8, because that one reaches
            // x=13.
            if (!(thisBox.x + thisBox.width > otherBox.x + otherBox.width)) return false;

            return thisBox.y + thisBox.height > otherBox.y + otherBox.height;
        }
    }

    public class BoundingBox
    {
        public double x;
        public double y;
        public double width, height;

        /// <summary>
        /// Example: width 4 and height 2.5 give 10.
        /// </summary>
        public double Surface => this.width * this.height;
    }
}
