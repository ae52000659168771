/*
 * Holds one part's descriptive values as strings and nests a RotationMatrix and a Point, so that
 * XmlSerializer can write and read it as a Part element with child element names taken from the
 * XmlElement attributes. Each property only reads or writes its field. The constructor sets
 * defaults, and the serializer overwrites them for each element it finds.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{

    /// <summary>
    /// [Serializable] serves the runtime serializers; XmlSerializer instead relies on the public
    /// parameterless constructor and the public read/write properties below.
    /// </summary>
    [Serializable()]
    [XmlRoot("Part")]
    public class Part
    {
        private string _partMark;
        [XmlElement("PartMark")]
        public string PartMark
        {
            get { return _partMark; }
            set { _partMark = value; }

        }

        private string _partType;
        [XmlElement("PartType")]
        public string PartType
        {
            get { return _partType; }
            set { _partType = value; }
        }

        private string _mainMaterial;
        [XmlElement("MainMaterial")]
        public string MainMaterial
        {
            get { return _mainMaterial; }
            set { _mainMaterial = value; }
        }

        private string _surfaceFinish;
        [XmlElement("SurfaceFinish")]
        public string SurfaceFinish
        {
            get { return _surfaceFinish; }
            set { _surfaceFinish = value; }
        }

        private string _partProfile;
        [XmlElement("PartProfile")]
        public string PartProfile
        {
            get { return _partProfile;}
            set { _partProfile = value; }
        }

        private string _partMaterial;
        [XmlElement("PartMaterial")]
        public string PartMaterial
        {
            get { return _partMaterial;}
            set { _partMaterial = value; }
        }

        private string _partLength;
        [XmlElement("PartLength")]
        public string PartLength
        {
            get { return _partLength;}
            set { _partLength = value; }
        }

        /// <summary>
        /// The constructor leaves only _partGUID as null, so XmlSerializer writes no PartGUID
        /// element until a value is assigned.
        /// </summary>
        private string _partGUID;
        [XmlElement("PartGUID")]
        public string PartGUID
        {
            get { return _partGUID; }
            set { _partGUID = value; }
        }

        private string _DSTV;
        [XmlElement("DSTV")]
        public string DSTV
        {
            get { return _DSTV;  }
            set { _DSTV = value; }
        }

        private RotationMatrix _matrix;
        /// <summary>
        /// When the matrix is nested, this attribute's name decides the tag, not the XmlRoot on
        /// RotationMatrix, so renaming the element means changing it here.
        /// </summary>
        [XmlElement("RotationMatrix")]
        public RotationMatrix Matrix
        {
            get { return _matrix; }
            set { _matrix = value; }
        }

        private Point _globalPosition;
        [XmlElement("GlobalPosition")]
        public Point GlobalPosition
        {
            get { return _globalPosition; }
            set { _globalPosition = value; }
        }

        /// <summary>
        /// The nested objects are created here, so a new Part serializes with empty RotationMatrix
        /// and GlobalPosition elements instead of leaving them out.
        /// </summary>
        public Part()
        {
            _partMark = string.Empty;
            _partType = string.Empty;
            _mainMaterial = string.Empty;
            _surfaceFinish = string.Empty;
            _partProfile = string.Empty;
            _partMaterial = string.Empty;
            _partLength = string.Empty;
            _DSTV = string.Empty;
            _matrix = new RotationMatrix();
            _globalPosition = new Point();
        }

    }
}
