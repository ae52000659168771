/*
 * Holds a weight as a number and a unit, and serializes to XML with the number as element text and
 * the unit in a UOM attribute. ToMetric converts the number according to the unit.
 * ShouldSerializeUOW follows the XmlSerializer ShouldSerialize naming pattern, so setting
 * SerializeUOW to false leaves the attribute out.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;

namespace ValvoNia.Base
{
    [DebuggerDisplay("{this.Value} {this.UOW}")]
    [Serializable]
    public class Weight
    {
        private bool serializeUOW = true;

        private UOW unit;

        private double value;

        [XmlIgnore]
        public bool SerializeUOW
        {
            get => serializeUOW;
            set => serializeUOW = value;
        }

        [XmlAttribute("UOM")]
        public UOW UOW
        {
            get => unit;
            set
            {
                if (unit != value)
                {
                    unit = value;
                }
            }
        }

        [XmlText]
        public double Value
        {
            get => value;
            set => this.value = value;
        }

        public Weight()
            : this(UOW.kg, 0.0)
        {
        }

        public Weight(UOW unit, double value, bool serializeUOW = true)
        {
            this.serializeUOW = serializeUOW;
            this.unit = unit;
            this.value = value;
        }

        public double ToMetric()
        {
            // Pounds, in either enum spelling, go through GetWeight. Ounces are divided by 16
            // first, so 32 oz passes 2 to it. Grams are divided by 1000, so 2500 g gives 2.5, and
            // any other unit is returned unchanged.
            if (UOW == UOW.lb || UOW == UOW.LB)
            {
                return ConversionFunctions.GetWeight(value);
            }
            // Grams and ounces reach kg too (082's PsrObjectSwitchUnit normalises them so).
            if (UOW == UOW.g) return value / 1000;
            if (UOW == UOW.oz) return ConversionFunctions.GetWeight(value / 16);
            return value;
        }

        public bool ShouldSerializeUOW()
        {
            return serializeUOW;
        }
    }
}
