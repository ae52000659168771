// Stand-in for the devDept Eyeshot library (devDept.Geometry), which no registry serves.
using System;

namespace devDept.Geometry
{
    /// <summary>A rotation as a unit quaternion (X, Y, Z the vector part, W the scalar part).</summary>
    public class Quaternion
    {
        public Quaternion(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        /// <summary>The quaternion of a rotation matrix (its upper-left 3 x 3 block, rows first).</summary>
        public Quaternion(double[,] m)
        {
            double trace = m[0, 0] + m[1, 1] + m[2, 2];
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                W = 0.25 * s;
                X = (m[2, 1] - m[1, 2]) / s;
                Y = (m[0, 2] - m[2, 0]) / s;
                Z = (m[1, 0] - m[0, 1]) / s;
            }
            else if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                double s = Math.Sqrt(1.0 + m[0, 0] - m[1, 1] - m[2, 2]) * 2.0;
                W = (m[2, 1] - m[1, 2]) / s;
                X = 0.25 * s;
                Y = (m[0, 1] + m[1, 0]) / s;
                Z = (m[0, 2] + m[2, 0]) / s;
            }
            else if (m[1, 1] > m[2, 2])
            {
                double s = Math.Sqrt(1.0 + m[1, 1] - m[0, 0] - m[2, 2]) * 2.0;
                W = (m[0, 2] - m[2, 0]) / s;
                X = (m[0, 1] + m[1, 0]) / s;
                Y = 0.25 * s;
                Z = (m[1, 2] + m[2, 1]) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m[2, 2] - m[0, 0] - m[1, 1]) * 2.0;
                W = (m[1, 0] - m[0, 1]) / s;
                X = (m[0, 2] + m[2, 0]) / s;
                Y = (m[1, 2] + m[2, 1]) / s;
                Z = 0.25 * s;
            }
        }

        public double X { get; set; }

        public double Y { get; set; }

        public double Z { get; set; }

        public double W { get; set; }
    }
}
