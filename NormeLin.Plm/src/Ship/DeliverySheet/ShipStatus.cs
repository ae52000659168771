/*
 * Records one status check as XML, holding a status code, a check date and a flattened copy of the
 * checking employee's id, number, names, badge and dates. EmployeeId and EmployeeDateOut are
 * optional and are dropped when null.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("ShipStatus")]
    [DebuggerDisplay("Id={Id}, Name={Name}, Status={Status}")]
    public class ShipStatus
    {
        [XmlElement("Status", Order = 0)]
        public int Status { get; set; }

        [XmlElement("CheckDate", Order = 1)]
        public DateTime CheckDate { get; set; }

        [XmlElement("EmployeeId", Order = 2)]
        public int? EmployeeId { get; set; }

        /// <summary>
        /// When EmployeeId is null, this returns false and no EmployeeId element is written. The
        /// employee's string fields are still written when they are set, and EmployeeDateIn, being
        /// non-nullable, is always written.
        /// </summary>
        [XmlIgnore]
        public bool EmployeeIdSpecified
        {
            get { return this.EmployeeId.HasValue; }
        }

        [XmlElement("EmployeeNumber", Order = 3)]
        public string EmployeeNumber { get; set; }

        [XmlElement("EmployeeName", Order = 4)]
        public string EmployeeName { get; set; }

        [XmlElement("EmployeeFirstName", Order = 5)]
        public string EmployeeFirstName { get; set; }

        [XmlElement("EmployeeBadge", Order = 6)]
        public string EmployeeBadge { get; set; }

        [XmlElement("EmployeeDateIn", Order = 7)]
        public DateTime EmployeeDateIn { get; set; }

        [XmlElement("EmployeeDateOut", Order = 8)]
        public DateTime? EmployeeDateOut { get; set; }

        [XmlIgnore]
        public bool EmployeeDateOutSpecified
        {
            get { return this.EmployeeDateOut.HasValue; }
        }
    } // class ShipStatus
}
