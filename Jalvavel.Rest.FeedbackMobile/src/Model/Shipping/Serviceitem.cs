/*
 * Declares shipping data contracts: a shipped package's id, name and quantity; gross and net
 * weight deltas with a changed shipment detail table; and a carriage bundle holding a carriage id,
 * a company id and five lists of Shipment. PartInstance groups six integer ids and carries no
 * serialization attributes, only a debugger display. Every member is a plain get/set wrapper with
 * no checks, so values pass through exactly as assigned or deserialized, and reference members
 * stay null until set.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using Units = ValvoNia.Base.Enums.Unite;

namespace Jalvavel.Rest.FeedbackMobile.Model.Shipping
{
    /// <summary>
    /// Uses the ShippingMobile contract namespace, while ShipmentCompoChanges below uses
    /// FeedbackMobile, so the two serialize under different XML namespaces.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = nameof(PackageShippedInfo))]
    public class PackageShippedInfo
    {

        private int _packageShipmentId;
        private string _packageShipmentName;
        private int _packageShippedQuantity;

        /// <summary>
        /// Rest protocol Id serviceItem property
        /// </summary>        
        [DataMember]
        public int PackageShipmentId
        {
            get { return _packageShipmentId; }
            set { _packageShipmentId = value; }
        }

        
        /// <summary>
        /// Rest protocol PackageShipmentName serviceItem property
        /// </summary>        
        [DataMember]
        public string PackageShipmentName
        {
            get { return _packageShipmentName; }
            set { _packageShipmentName = value; }
        }

        /// <summary>
        /// Has no Description attribute, unlike most members here; zero or negative quantities are
        /// stored and sent unchanged.
        /// </summary>
        [DataMember]
        public int PackageShippedQuantity
        {
            get { return _packageShippedQuantity; }
            set { _packageShippedQuantity = value; }
        }

    }

    /// <summary>
    /// Serializing this object also serializes the ShipmentDet_Table it holds, so that table type
    /// must itself be serializable by the data contract serializer or the whole object fails to
    /// serialize.
    /// </summary>
    [DataContract(Namespace = "FeedbackMobile", Name = nameof(ShipmentCompoChanges))]
    [Description(nameof(ShipmentCompoChanges))]
    public class ShipmentCompoChanges
    {

        private double _dltGrsWgt;
        private double _dltNetWgt;
        /// <summary>
        /// Null until set; the setter stores the table reference it is given, so later edits to
        /// that table show up here.
        /// </summary>
        private NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table _shpDetTable;

        /// <summary>
        /// Delta du poids brut
        /// </summary>
        [DataMember]
        [Description("Delta du poids brut")]
        public double DltGrsWgt
        {
            get { return _dltGrsWgt; }
            set { _dltGrsWgt = value; }
        }

        /// <summary>
        /// Delta du poids net
        /// </summary>
        [DataMember]
        [Description("Delta du poids net")]
        public double DltNetWgt
        {
            get { return _dltNetWgt; }
            set { _dltNetWgt = value; }
        }

        /// <summary>
        /// Changements dans la table de détails d'un bordereau
        /// </summary>
        [DataMember]
        [Description("Changements dans la table de détails d'un bordereau")]
        public NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table ShpDetTable
        {
            get { return _shpDetTable; }
            set { _shpDetTable = value; }
        }

     
    }

    /// <summary>
    /// Each of the six ids defaults to zero; the DebuggerDisplay lists all six so instances can be
    /// told apart in the debugger without expanding them.
    /// </summary>
    [DebuggerDisplay("ComId={this.ComId}, AssemblageId={this.AssemblageId}, DrawingId={this.DrawingId}, KeyDiId={this.KeyDiId}, KeyRiId={this.KeyRiId}, PceId={this.PceId}")]
    public class PartInstance
    {
        private int _assemblageId;
        private int _drawingId;
        private int _keyDiId;
        private int _keyRiId;
        private int _pceId;
        private int _comId;

        public int AssemblageId
        {
            get { return _assemblageId; }
            set { _assemblageId = value; }
        }

        public int DrawingId
        {
            get { return _drawingId; }
            set { _drawingId = value; }
        }

        public int KeyDiId
        {
            get { return _keyDiId; }
            set { _keyDiId = value; }
        }

        public int KeyRiId
        {
            get { return _keyRiId; }
            set { _keyRiId = value; }
        }

        public int PceId
        {
            get { return _pceId; }
            set { _pceId = value; }
        }

        public int ComId
        {
            get { return _comId; }
            set { _comId = value; }
        }
    }

    /// <summary>
    /// The five Shipment lists share one type and identical code; what separates added, removed,
    /// updated, available and current lies only in how callers fill and read them.
    /// </summary>
    [DataContract(Namespace = "ShippingMobile", Name = nameof(ShipmentCarriageOfflineData))]
    [Description(nameof(ShipmentCarriageOfflineData))]
    public class ShipmentCarriageOfflineData
    {
        private int _carriageId;
        private int _companyId;

        /// <summary>
        /// None of these lists has an initializer, so each is null until set or deserialized, and
        /// consumers must handle null as well as empty lists.
        /// </summary>
        private List<Model.Shipping.Shipment> _addedShipmentCarriages;
        private List<Model.Shipping.Shipment> _removedShipmentCarriages;
        private List<Model.Shipping.Shipment> _updatedShipmentCarriages;
        private List<Model.Shipping.Shipment> _availableShipmentCarriages;
        private List<Model.Shipping.Shipment> _currentShippingCarriages;

        /// <summary>
        ///  CarriageId
        /// </summary>
        [DataMember]
        [Description("CarriageId")]
        public int CarriageId
        {
            get { return _carriageId; }
            set { _carriageId = value; }
        }

        /// <summary>
        ///  CompanyId
        /// </summary>
        [DataMember]
        [Description("CompanyId")]
        public int CompanyId
        {
            get { return _companyId; }
            set { _companyId = value; }
        }

        /// <summary>
        ///  AddedShipmentCarriages
        /// </summary>
        [DataMember]
        [Description("AddedShipmentCarriages")]
        public List<Model.Shipping.Shipment> AddedShipmentCarriages
        {
            get { return _addedShipmentCarriages; }
            set { _addedShipmentCarriages = value; }
        }

        /// <summary>
        ///  RemovedShipmentCarriages
        /// </summary>
        [DataMember]
        [Description("RemovedShipmentCarriages")]
        public List<Model.Shipping.Shipment> RemovedShipmentCarriages
        {
            get { return _removedShipmentCarriages; }
            set { _removedShipmentCarriages = value; }
        }

        /// <summary>
        ///  UpdatedShipmentCarriages
        /// </summary>
        [DataMember]
        [Description("UpdatedShipmentCarriages")]
        public List<Model.Shipping.Shipment> UpdatedShipmentCarriages
        {
            get { return _updatedShipmentCarriages; }
            set { _updatedShipmentCarriages = value; }
        }

        /// <summary>
        ///  AvailableShipmentCarriages
        /// </summary>
        [DataMember]
        [Description("AvailableShipmentCarriages")]
        public List<Model.Shipping.Shipment> AvailableShipmentCarriages
        {
            get { return _availableShipmentCarriages; }
            set { _availableShipmentCarriages = value; }
        }

        /// <summary>
        ///  CurrentShipmentCarriages
        /// </summary>
        [DataMember]
        [Description("CurrentShipmentCarriages")]
        public List<Model.Shipping.Shipment> CurrentShipmentCarriages
        {
            // The wire name CurrentShipmentCarriages comes from the property, not from the backing
            // field _currentShippingCarriages, so renaming the field does not change the contract
            // but renaming the property does.
            get { return _currentShippingCarriages; }
            set { _currentShippingCarriages = value; }
        }

   
    }
}
