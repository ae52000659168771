/*
 * Defines the XML form of a delivery sheet: a package list, an address and an optional shipment
 * type, written after the inherited ShipElement members. The constructor supplies an empty list
 * and a new Address. A fresh sheet therefore writes an Address element, but no Packages element
 * until a package is added.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Jalvavel.Fnc;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("DeliverySheet")]
    [System.Diagnostics.DebuggerDisplay("Id={Id}, Name={Name}, ProjectId={ProjectId}, ProjectName={ProjectName}")]
    public sealed class DeliverySheet : ShipElement
    {
        public DeliverySheet()
        {
            Packages = new List<Package>();
            Address = new Address();
        }

        [XmlArray("Packages", Order = 10)]
        public List<Package> Packages
        {
            get { return _packages; }
            set { _packages = value; }
        }
        /// <summary>
        /// XmlSerializer checks this flag before writing Packages, so a null or empty list produces
        /// no Packages element at all.
        /// </summary>
        [XmlIgnore]
        public bool PackagesSpecified => Packages != null && Packages.Count > 0;

        [XmlElement("Address", Order = 11)]
        public Address Address
        {
            get { return _address; }
            set { _address = value; }
        }

        [XmlElement("ShipmentType", Order = 12)]
        public int? ShipmentType
        {
            get { return _shipmentType; }
            set { _shipmentType = value; }
        }
        /// <summary>
        /// ShipmentType is written only when it holds a value, and otherwise it is left out.
        /// </summary>
        [XmlIgnore]
        public bool ShipmentTypeSpecified => ShipmentType.HasValue;

        #region Private Vars

        private List<Package> _packages;
        private Address _address;
        private int? _shipmentType;

        #endregion
    }
}
