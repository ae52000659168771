/*
 * Extends ProjectItem's XML form with one integer Manual element, which is written even when 0.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{   
    [Serializable]
    [XmlRoot("Assembly")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Assembly : ProjectItem
    {
        [XmlElement("Manual", Order = 0)]
        public int Manual { get; set; }
    } // class Assembly
}
