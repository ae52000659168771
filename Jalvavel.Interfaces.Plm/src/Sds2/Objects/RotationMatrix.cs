/*
 * Holds a three-by-three matrix as nine string properties, named by row and column, which
 * XmlSerializer writes as attributes on a single element. Nothing here converts or checks the
 * entries, so any text assigned is written as given.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    /// <summary>
    /// XmlRoot names the element only when this type is serialized on its own; when it is nested
    /// inside Part, the tag comes from Part's XmlElement attribute instead.
    /// </summary>
    [Serializable()]
    [XmlRoot("RotationMatrix")]
    public class RotationMatrix
    {
        /// <summary>
        /// The names follow the pattern R, row, C, column, so R2C3 is the entry in row 2, column 3.
        /// </summary>
        private string _r1C1;
        [XmlAttribute("R1C1")]
        public string R1C1
        {
            get { return _r1C1; }
            set { _r1C1 = value; }
        }

        private string _r1C2;
        [XmlAttribute("R1C2")]
        public string R1C2
        {
            get { return _r1C2; }
            set { _r1C2 = value; }
        }

        private string _r1C3;
        [XmlAttribute("R1C3")]
        public string R1C3
        {
            get { return _r1C3; }
            set { _r1C3 = value; }
        }

        private string _r2C1;
        [XmlAttribute("R2C1")]
        public string R2C1
        {
            get { return _r2C1; }
            set { _r2C1 = value; }
        }

        private string _r2C2;
        [XmlAttribute("R2C2")]
        public string R2C2
        {
            get { return _r2C2; }
            set { _r2C2 = value; }
        }

        private string _r2C3;
        [XmlAttribute("R2C3")]
        public string R2C3
        {
            get { return _r2C3; }
            set { _r2C3 = value; }
        }

        private string _r3C1;
        [XmlAttribute("R3C1")]
        public string R3C1
        {
            get { return _r3C1; }
            set { _r3C1 = value; }
        }

        private string _r3C2;
        [XmlAttribute("R3C2")]
        public string R3C2
        {
            get { return _r3C2; }
            set { _r3C2 = value; }
        }

        private string _r3C3;
        [XmlAttribute("R3C3")]
        public string R3C3
        {
            get { return _r3C3; }
            set { _r3C3 = value; }
        }

        /// <summary>
        /// All nine entries start empty rather than null, so every attribute is written, and an
        /// untouched matrix is all blanks rather than an identity matrix.
        /// </summary>
        public RotationMatrix()
        {
            R1C1 = string.Empty;
            R1C2 = string.Empty;
            R1C3 = string.Empty;
            R2C1 = string.Empty;
            R2C2 = string.Empty;
            R2C3 = string.Empty;
            R3C1 = string.Empty;
            R3C2 = string.Empty;
            R3C3 = string.Empty;
        }
    }
}
