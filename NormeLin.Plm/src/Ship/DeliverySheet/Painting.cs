/*
 * Adds an optional Thickness element to UniqueItem's XML form; a null Thickness makes
 * ThicknessSpecified false, so no Thickness element is written at all.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [XmlRoot("Painting")]
    [DebuggerDisplay("Id={Id}, Name={Name}")]
    public class Painting : UniqueItem
    {
        [XmlElement("Thickness", Order = 0)]
        public double? Thickness { get; set; }

        [XmlIgnore]
        public bool ThicknessSpecified
        {
            get { return this.Thickness.HasValue; }
        }
    } // class Painting
}
