/*
 * Defines the abstract shape shared by shipment elements for XmlSerializer: project and
 * workstation references, a status with its history, weights, a validity value, and lists of
 * composition details, drawings, assemblies and parts. The serializer writes the base class's
 * attributes and elements first, then these elements in their Order sequence. The constructor
 * creates every list empty. The Specified properties drop the workstation id when it is null and
 * drop the status history when it is null or empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    /// <summary>
    /// Because the class is abstract, XmlSerializer needs a concrete derived type to deserialize
    /// into.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Id={this.Id}, Name={this.Name}, ProjectId={this.ProjectId}, ProjectName={this.ProjectName}")]
    public abstract class ShipElement : UniqueItem
    {
        private int _projectId;
        /// <summary>
        /// Order restarts at 0 because each class in the hierarchy is ordered separately.
        /// XmlSerializer refuses a class in which only some elements carry an Order.
        /// </summary>
        [XmlElement("ProjectId", Order = 0)]
        public int ProjectId { get { return this._projectId; } set { _projectId = value; } }
        private string _projectName;
        [XmlElement("ProjectName", Order = 1)]
        public string ProjectName { get { return this._projectName; } set { _projectName = value; } }
        private int _status;
        [XmlElement("Status", Order = 2)]
        public int Status { get { return this._status; } set { _status = value; } }
        private List<ShipStatus> _statusHistory;
        [XmlArray("StatusHistory", Order = 3)]
        public List<ShipStatus> StatusHistory { get { return this._statusHistory; } set { _statusHistory = value; } }
        private int? _workstationId;
        [XmlElement("WorkstationId", Order = 4)]
        public int? WorkstationId { get { return this._workstationId; } set { _workstationId = value; } }
        /// <summary>
        /// XmlSerializer checks this before writing WorkstationId, so a null id writes no element.
        /// </summary>
        [XmlIgnore]
        public bool WorkstationIdSpecified { get { return this.WorkstationId.HasValue; } }
        private string _workstationName;
        [XmlElement("WorkstationName", Order = 5)]
        public string WorkstationName { get { return this._workstationName; } set { _workstationName = value; } }
        /// <summary>
        /// The weights have no Specified companion, so they are always written, as 0 when unset.
        /// </summary>
        private double _grossWeight;
        [XmlElement("GrossWeight", Order = 6)]
        public double GrossWeight { get { return this._grossWeight; } set { _grossWeight = value; } }
        private double _netWeight;
        [XmlElement("NetWeight", Order = 7)]
        public double NetWeight { get { return this._netWeight; } set { _netWeight = value; } }
        private int _validity;
        [XmlElement("Validity", Order = 8)]
        public int Validity { get { return this._validity; } set { _validity = value; } }
        private List<CompositionDet> _composition;
        [XmlArray("Composition", Order = 9)]
        public List<CompositionDet> Composition { get { return this._composition; } set { _composition = value; } }
        private List<Drawing> _drawings;
        [XmlArray("Drawings", Order = 10)]
        public List<Drawing> Drawings { get { return this._drawings; } set { _drawings = value; } }
        private List<Assembly> _assemblies;
        [XmlArray("Assemblies", Order = 11)]
        public List<Assembly> Assemblies { get { return this._assemblies; } set { _assemblies = value; } }
        private List<Part> _parts;
        [XmlArray("Parts", Order = 12)]
        public List<Part> Parts { get { return this._parts; } set { _parts = value; } }
        /// <summary>
        /// For example, a new element with no recorded statuses writes no StatusHistory at all.
        /// Composition, Drawings, Assemblies and Parts still write empty wrapper elements.
        /// </summary>
        [XmlIgnore]
        public bool StatusHistorySpecified
        {
            get { return (this.StatusHistory != null) && (this.StatusHistory.Count > 0); }
        }
        /// <summary>
        /// The lists start non-null so callers can add items directly. The setters can still
        /// replace them with null.
        /// </summary>
        public ShipElement() : base()
        {
            this.Drawings = new List<Drawing>();
            this.Composition = new List<CompositionDet>();
            this.Assemblies = new List<Assembly>();
            this.Parts = new List<Part>();
            this.StatusHistory = new List<ShipStatus>();
        }
    }
}
