/*
 * Stores a position's X, Y and Z as strings that are written as XML attributes, so the values go
 * out exactly as text with no numeric parsing or checks.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    [Serializable()]
    public class Point
    {
        private string _x;
        [XmlAttribute("X")]
        public string X
        {
            get { return _x; }
            set { _x = value; }
        }

        private string _y;
        [XmlAttribute("Y")]
        public string Y
        {
            get { return _y; }
            set { _y = value; }
        }

        private string _z;
        [XmlAttribute("Z")]
        public string Z
        {
            get { return _z; }
            set { _z = value; }
        }

        /// <summary>
        /// Each coordinate starts empty, so a Point that is never set still writes all three
        /// attributes.
        /// </summary>
        public Point()
        {
            X = string.Empty;
            Y = string.Empty;
            Z = string.Empty; 
        }
    }
}
