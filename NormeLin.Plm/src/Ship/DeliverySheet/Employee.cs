/*
 * Maps an employee record for XmlSerializer, with FirstName as the firstName attribute and Number,
 * Badge and the in and out dates as child elements.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Employee")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Employee : UniqueItem
    {
        [XmlElement("Number", Order = 0)]
        public string Number { get; set; }

        [XmlAttribute("firstName")]
        public string FirstName { get; set; }

        [XmlElement("Badge", Order = 2)]
        public string Badge { get; set; }

        [XmlElement("DateIn", Order = 3)]
        public DateTime DateIn { get; set; }

        [XmlElement("DateOut", Order = 4)]
        public DateTime? DateOut { get; set; }

        /// <summary>
        /// A null DateOut makes this false, so the DateOut element is left out; DateIn is not
        /// nullable and is always written, even at its default value.
        /// </summary>
        [XmlIgnore]
        public bool DateOutSpecified
        {
            get { return this.DateOut.HasValue; }
        }
    } // class Employee
}
