/*
 * Adds a fabdetId integer attribute to UniqueItem's XML form; because it is not nullable, it is
 * written even when 0.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Mef")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Mef : UniqueItem
    {
        [XmlAttribute("fabdetId")]
        public int FabdetId { get; set; }
    } // class Mef
}
