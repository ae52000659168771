/*
 * Carries an X/Y/Z triple as text attributes and converts it to and from the geometry library's
 * Point3D and Vector3D.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Interfaces.Plm.Garvefen.Xml
{
    [Serializable]
    public class Point
    {
        private string x;
        private string y;
        private string z;


        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }

        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }

        [XmlAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; the coordinates stay null until the
        /// attributes are read.
        /// </summary>
        public Point()
        {

        }

        /// <summary>
        /// Each coordinate is formatted through ci.r42, so the values are stored and read back as
        /// text, not as raw doubles.
        /// </summary>
        public Point(Point3D pt)
        {
            this.X = pt.X.ToString(ci.r42);
            this.Y = pt.Y.ToString(ci.r42);
            this.Z = pt.Z.ToString(ci.r42);
        }

        public Point3D GetAsPoint()
        {
            return new Point3D(this.X.ToDouble(), this.Y.ToDouble(), this.Z.ToDouble());
        }

        /// <summary>
        /// Parses the same way as GetAsPoint, for coordinates that stand for a direction rather
        /// than a position.
        /// </summary>
        public Vector3D GetAsVector()
        {
            return new Vector3D(this.X.ToDouble(), this.Y.ToDouble(), this.Z.ToDouble());
        }
    }
}
