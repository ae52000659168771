/*
 * Mutable three-coordinate point stored as lowercase x, y and z XML elements. It has a
 * parameterless constructor for XmlSerializer and a copy constructor used by Copy and
 * ICloneable.Clone.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class Point : ICloneable
    {
        private double x;
        private double y;
        private double z;


        [XmlElement("x")]
        public double X
        {
            get { return x; }
            set { x = value; }
        }

        [XmlElement("y")]
        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        [XmlElement("z")]
        public double Z
        {
            get { return z; }
            set { z = value; }
        }


        public Point()
        {
        }

        public Point (double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Point (Point point)
        {
            // A null source throws ArgumentNullException with the parameter name Point.
            if (point == null)
                throw new ArgumentNullException("Point");

            this.x = point.X;
            this.y = point.Y;
            this.z = point.Z;
        }

        /// <summary>
        /// Returns an independent Point: copying (1,2,3) and then setting the copy's X to 5 leaves
        /// the source at (1,2,3).
        /// </summary>
        public Point Copy ()
        {
            return new Point (this);
        }
        object ICloneable.Clone ()
        {
            return this.Copy();
        }
    }
}
