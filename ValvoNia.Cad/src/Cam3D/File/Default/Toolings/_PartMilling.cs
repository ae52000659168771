/*
 * Describes a milling tooling, a 3D path milled on a plane with a milling type, depth, offset and
 * free-text tool description. It derives from _PartTooling, whose identity and status values are
 * written as XML attributes, while these values become named child elements. XmlSerializer calls
 * the default constructor first, so any element missing from the XML keeps the default set there.
 */
using System;

using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    [Serializable]
    public class _PartMilling : _PartTooling
    {
        #region private

        private PartMillingType     type;
        /// <summary>
        /// Serialized as a Path3D element, the same name that contour and scribing use for their
        /// paths.
        /// </summary>
        private Path3D              path;
        private double              depth;
        private double              offset;
        private PartPlane           plane;
        private String              toolDescription;

        #endregion private

        #region public properties

        [XmlElement("Path3D")]
        public Path3D Path
        {
            get { return path; }
            set { path = value; }
        }

        [XmlElement("Type")]
        public PartMillingType Type
        {
            get { return type; }
            set { type = value; }
        }

        [XmlElement("Depth")]
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        [XmlElement("Offset")]
        public double Offset
        {
            get { return offset; }
            set { offset = value; }
        }
        
        [XmlElement("Plane")]
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        [XmlElement("ToolDescription")]
        public String ToolDescription
        {
            get { return toolDescription; }
            set { toolDescription = value; }
        }

        #endregion public properties

        #region constructors

        /// <summary>
		///		Default constructor
		/// </summary>
        public _PartMilling()
        {
            // A new milling is pocketing by default, where scribing and marking types start as
            // Undefined.
            type                = PartMillingType.Pocketing;

            path                = new Path3D();

            // Depth and offset both start at zero until set or read from XML.
            depth               = 0.0;

            offset              = 0.0;

            plane               = PartPlane.Unknown;

            // Empty string rather than null, so an unset description is written as an empty
            // element.
            toolDescription     = string.Empty;
        }

        #endregion constructors
    }

    #endregion Class

}
