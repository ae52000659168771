/*
 * Holds one assembly record for XML serialization: identifying strings, two dates kept as unparsed
 * strings, start and end points, phase and sequence labels, and its list of parts. XmlSerializer
 * reads and writes each public property as a child element. The constructor fills every member, so
 * a new instance writes empty elements rather than leaving them out.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Sds2.Objects
{
    [Serializable, XmlRoot("Assembly")]
    public class Assembly
    {
        private string _sAssemblyName;
        private string _sAssemblyType;
        private string _sAssemblyShipDate;
        private string _sDrawingShipDate;
        private string _sAssemblyGUID;
        private Point _pAssemblyStartPoint;
        private Point _pAssemblyEndPoint;
        private string _sPhase;
        private string _sSequence;
        private List<Part> _lPart;
        
        [XmlElement("AssemblyName")]
        public string AssemblyName
        {
            get { return _sAssemblyName; }
            set { _sAssemblyName = value; }
        }
        [XmlElement("AssemblyType")]
        public string AssemblyType
        {
            get { return _sAssemblyType; }
            set { _sAssemblyType = value; }
        }
        /// <summary>
        /// Serialized under the element name ProjectedShipDate, not the property name, so incoming
        /// XML must use that tag for this value to load.
        /// </summary>
        [XmlElement("ProjectedShipDate")]
        public string AssemblyShipDate
        {
            get { return _sAssemblyShipDate; }
            set { _sAssemblyShipDate = value; }
        }
        /// <summary>
        /// Serialized as ReceivedOnJobsite; the property name and the XML tag differ, so renaming
        /// either side breaks round-tripping of this field.
        /// </summary>
        [XmlElement("ReceivedOnJobsite")]
        public string DrawingShipDate
        {
            get { return _sDrawingShipDate; }
            set { _sDrawingShipDate = value; }
        }
        [XmlElement("AssemblyGUID")]
        public string AssemblyGUID
        {
            get { return _sAssemblyGUID; }
            set { _sAssemblyGUID = value; }
        }
        /// <summary>
        /// Each point is written as a nested element using the Point type's own mapping.
        /// </summary>
        [XmlElement("AssemblyStartPoint")]
        public Point AssemblyStartPoint
        {
            get { return _pAssemblyStartPoint; }
            set { _pAssemblyStartPoint = value; }
        }
        [XmlElement("AssemblyEndPoint")]
        public Point AssemblyEndPoint
        {
            get { return _pAssemblyEndPoint; }
            set { _pAssemblyEndPoint = value; }
        }
        [XmlElement("Phase")]
        public string Phase
        {
            get { return _sPhase; }
            set { _sPhase = value; }
        }
        [XmlElement("Sequence")]
        public string Sequence
        {
            get { return _sSequence; }
            set { _sSequence = value; }
        }
        /// <summary>
        /// Written as a Parts wrapper element holding one Part element per list entry.
        /// </summary>
        [XmlArray("Parts"), XmlArrayItem("Part")]
        public List<Part> Parts
        {
            get { return _lPart; }
            set { _lPart = value; }
        }

        #region Construcor
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It starts strings as empty
        /// and creates fresh points and an empty parts list, so callers can add parts without a
        /// null check.
        /// </summary>
        public Assembly()
        {
            AssemblyName = string.Empty;
            AssemblyType = string.Empty;
            AssemblyShipDate = string.Empty;
            DrawingShipDate = string.Empty;
            AssemblyGUID = string.Empty;
            AssemblyStartPoint = new Point();
            AssemblyEndPoint = new Point();
            Phase = string.Empty;
            Sequence = string.Empty;
            Parts = new List<Part>();
        }
        #endregion
    }
}
