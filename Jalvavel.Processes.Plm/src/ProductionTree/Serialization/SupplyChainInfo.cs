/*
 * Holds delivery and production dates, a customer ID and a truck number as XML attributes. As with
 * Angles, emptiness is a flag: any setter clears it, even with a default value such as TruckId =
 * 0, and only Clear sets it back.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Processes.Plm.ProductionTree.Serialization
{
    [XmlRoot("SupplyChainInfo")]
    [Serializable]
    public class SupplyChainInfo
    {
        private DateTime deliveryDate = DateTime.MinValue;
        private DateTime productionDate = DateTime.MinValue;
        /// <summary>
        /// Starts from an abc.lch lookup, while Clear resets it to "", so a cleared object need not
        /// match a new one in this field.
        /// </summary>
        private string customerId = abc.lch(17336);
        private int truckId;
        [XmlAttribute("DeliveryDate")]
        public DateTime DeliveryDate
        {
            get { return deliveryDate; }
            set { deliveryDate = value; isEmpty = false; }
        }

        [XmlAttribute("ProductionDate")]
        public DateTime ProductionDate
        {
            get { return productionDate; }
            set { productionDate = value; isEmpty = false; }
        }

        [XmlAttribute("CustomerId")]
        public string CustomerId
        {
            get { return customerId; }
            set { customerId = value; isEmpty = false; }
        }

        [XmlAttribute("TruckId")]
        public int TruckId
        {
            get { return truckId; }
            set { truckId = value; isEmpty = false; }
        }

        [XmlIgnore]
        public bool IsEmpty
        {
            get { return isEmpty; }
        }

        public void Clear()
        {
            deliveryDate = DateTime.MinValue;
            productionDate = DateTime.MinValue;
            customerId = "";
            truckId = 0;
            isEmpty = true;
        }

        /// <summary>
        /// Starts true, so Part leaves the element out until some property is assigned.
        /// </summary>
        private bool isEmpty = true;
    }
}
