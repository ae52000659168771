/*
 * Describes a contour tooling as an XML-serializable subclass of _PartTooling, made of a 3D path
 * plus its contour type, process, working plane and tool code. The XmlElement attributes fix the
 * child element names; the base class adds id, partId, type, status and origin as attributes.
 * XmlSerializer builds the object with the default constructor and then assigns only the elements
 * it finds, so any element left out of the XML keeps the constructor's default.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    [Serializable]
    public class _PartContour : _PartTooling
    {
        #region private
       
        private PartContourType type;
       
        /// <summary>
        /// Serialized as a Path3D element, not Contour.
        /// </summary>
        private Path3D contour;
       
        private PartContourProcess process;
        
        private String toolCode;
        
        private PartPlane plane;

        #endregion private

        #region public properties

        [XmlElement("Path3D")]
        public Path3D Contour
        {
            get { return contour; }
            set { contour = value; }
        }
        
        [XmlElement("Type")]
        public PartContourType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        [XmlElement("Process")]
        public PartContourProcess Process
        {
            get { return process; }
            set { process = value; }
        }

        [XmlElement("Plane")]
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }

        [XmlElement("ToolCode")]
        public String ToolCode
        {
            get { return toolCode; }
            set { toolCode = value; }
        }

        #endregion public properties

        #region constructors

        /// <summary>
		///		Default constructor
		/// </summary>
        public _PartContour()
        {
            // An empty path rather than null, so Contour is never null unless a caller assigns
            // null to it.
            contour   = new Path3D();
            
            plane     = PartPlane.Unknown;
            
            // A new contour is an outline unless Type is set or read otherwise.
            type      = PartContourType.Outline;

            toolCode  = string.Empty;

            process   = PartContourProcess.Undefined;
        }

        #endregion constructors
    }

    #endregion Class
}
