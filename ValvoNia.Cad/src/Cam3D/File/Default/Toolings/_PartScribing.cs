/*
 * Describes a scribing tooling, a 3D path scribed to a depth on a plane, with a process, type,
 * process quality, reference and tool description. It derives from _PartTooling, which supplies
 * the id, part id and status attributes. Each property maps to a fixed XML element name that
 * XmlSerializer reads and writes. The default constructor gives every field a non-null starting
 * value, and those values remain wherever the XML leaves an element out.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    [Serializable]
    public class _PartScribing : _PartTooling
    {
        #region private

        /// <summary>
        /// Written as a Path3D element, not Path.
        /// </summary>
        private Path3D                  path;

        private double                  depth;
        
        private PartPlane               plane;
        
        private PartScribingProcess     process;
        
        private PartScribingType        type;
        
        /// <summary>
        /// Exposed and serialized as ProcessQuality.
        /// </summary>
        private PartScribingProcessQuality quality;
        
        private PartScribingReference   reference;

        private String                  toolDescription;

        #endregion private

        #region public properties

        [XmlElement("Path3D")]
        public Path3D Path
        {
            get { return path; }
            set { path = value; }
        }

        [XmlElement("Depth")]
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }
        
        [XmlElement("Plane")]
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }
        
        [XmlElement("Process")]
        public PartScribingProcess Process
        {
            get { return process; }
            set { process = value; }
        }
        
        [XmlElement("Type")]
        public PartScribingType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        [XmlElement("ProcessQuality")]
        public PartScribingProcessQuality ProcessQuality
        {
            get { return quality; }
            set { quality = value; }
        }
        
        [XmlElement("Reference")]
        public PartScribingReference Reference
        {
            get { return reference; }
            set { reference = value; }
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
        public _PartScribing()
        {
            // An empty path rather than null, so Path is usable before any is assigned.
            path              = new Path3D();

            depth             = 0.0;
            
            plane             = PartPlane.Unknown;
            
            // Process, type and reference start as Undefined and quality as Default, so a scribing
            // read without these elements carries no chosen process settings.
            process           = PartScribingProcess.Undefined;
            
            type              = PartScribingType.Undefined;
            
            quality           = PartScribingProcessQuality.Default;
            
            reference         = PartScribingReference.Undefined;

            // Empty rather than null, like the tool fields of contour and milling.
            toolDescription   = string.Empty;
        }

        #endregion constructors
    }

    #endregion Class

}
