/*
 * Parses one row of string fields into a contour point holding an arc-center flag and X and Y
 * coordinates; ExtInfo is never set here and stays null.
 */
using System;
using System.Diagnostics;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Solrozo.Base.Model
{
    [DebuggerDisplay("Arc={IsArcCenter}, {Point}, {ExtInfo}")]
    public class DprContourPoint
    {
        public Boolean IsArcCenter { get; set; }
        public Point2D Point { get; set; }
        public DprContourInfo ExtInfo { get; set; }

        public DprContourPoint()
        {
            Point = new Point2D();
        }


        /// <summary>
        /// Chaining to this() creates Point first, so X and Y can be assigned on it; IsArcCenter is
        /// true only when the first field reads as -1, and fields past the third are ignored.
        /// </summary>
        public DprContourPoint(String[] values) : this()
        {
            if (values != null && values.Length > 0)
            {
                for (Int32 i = 0; i < (Int32)(values.Length); i = i + 1)
                {
                    switch (i)
                    {
                        case 0: IsArcCenter = values[i].ToInt32(0) == -1; break;
                        case 1: Point.X = values[i].ToDouble(0); break;
                        case 2: Point.Y = values[i].ToDouble(0); break;
                    }
                }

            }
        }
    }
}
