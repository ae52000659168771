/*
 * Describes a marking tooling, with text placed at a 3D point on a plane and given an angle,
 * height, depth, process, type and process quality. It derives from _PartTooling for id, partId,
 * status and origin, which are written as XML attributes, and each value here maps to a named
 * XmlSerializer element. The constructor sets every field, so values missing from the XML keep
 * those defaults.
 */
using System;
using System.Xml.Serialization;

using ValvoNia.Cad.Geometry.Geometry3D;

using ValvoNia.Cad.Macro.Ini;

using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    #region Class

    [Serializable]
    public class _PartMarking : _PartTooling
    {
        #region private

        /// <summary>
        /// Serialized as a Point3D element, not Point.
        /// </summary>
        private Point3D point;

        private String text;

        private PartPlane plane;

        private double angle;

        private PartMarkingProcess process;

        private double height;

        private double depth;

        private PartMarkingType type;

        /// <summary>
        /// Exposed and serialized as ProcessQuality, not under the field's name.
        /// </summary>
        private Mark3DProcessQuality quality;

        #endregion private

        #region public properties

        [XmlElement("Point3D")]
        public Point3D Point
        {
            get { return point; }
            set { point = value; }
        }

        [XmlElement("Text")]
        public String Text
        {
            get { return text; }
            set { text = value; }
        }

       
        [XmlElement("Plane")]
        public PartPlane Plane
        {
            get { return plane; }
            set { plane = value; }
        }
       
        [XmlElement("Angle")]
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        [XmlElement("Process")]
        public PartMarkingProcess Process
        {
            get { return process; }
            set { process = value; }
        }
       
        [XmlElement("Height")]
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        [XmlElement("Depth")]
        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        [XmlElement("Type")]
        public PartMarkingType Type
        {
            get { return type; }
            set { type = value; }
        }
        
        [XmlElement("ProcessQuality")]
        public Mark3DProcessQuality ProcessQuality
        {
            get { return quality; }
            set { quality = value; }
        }
        
        #endregion public properties

        #region constructors

        /// <summary>
		///		Default constructor
		/// </summary>
        public _PartMarking()
        {
            // A fresh Point3D rather than null, so Point has a value before any is assigned.
            point	            = new Point3D();

            text                = string.Empty;

            // Unlike contour, milling and scribing, which start on PartPlane.Unknown, a marking
            // starts on FrontWeb.
            plane               = PartPlane.FrontWeb;

            angle               = 0.0;

            process             = PartMarkingProcess.Undefined;

            // The height default comes from Param.DefaultMarkingHeight rather than a literal,
            // while depth below is a fixed 0.5.
            height              = Param.DefaultMarkingHeight;

            depth               = 0.5;

            type                = PartMarkingType.Undefined;

            quality             = Mark3DProcessQuality.Default;
        }

        #endregion constructors
    }

    #endregion Class

}
