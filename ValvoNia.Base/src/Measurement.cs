using System;
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace ValvoNia.Base
{
    /// <summary>
    /// A length with its unit, the counterpart of Weight for UOM.
    /// </summary>
    [DebuggerDisplay("{this.Value} {this.UOM}")]
    [Serializable]
    public partial class Measurement
    {
        private bool serializeUOM = true;

        private UOM unit;

        private double value;

        [XmlIgnore]
        public bool SerializeUOM
        {
            get => serializeUOM;
            set => serializeUOM = value;
        }

        [XmlAttribute("UOM")]
        public UOM UOM
        {
            get => unit;
            set => unit = value;
        }

        [XmlText]
        public double Value
        {
            get => value;
            set => this.value = value;
        }

        public Measurement()
            : this(UOM.mm, 0.0)
        {
        }

        public Measurement(UOM unit, double value, bool serializeUOM = true)
        {
            this.serializeUOM = serializeUOM;
            this.unit = unit;
            this.value = value;
        }

        // The form NormeLin.Plm's feedback table (030) reads a stock length in: its value.
        public static explicit operator double(Measurement measurement) => measurement.Value;

        public Measurement(Measurement other)
            : this(other.unit, other.value, other.serializeUOM)
        {
        }

        /// <summary>
        /// The value converted to mm from the given unit.
        /// </summary>
        public double ToMetric(UOM sourceUnit)
        {
            return value.ToMetric(sourceUnit);
        }

        // The form 082's Pni nestings import reads a measurement in: its value converted to mm from its own unit.
        public double ToMetric() => ToMetric(unit);

        public bool ShouldSerializeUOM()
        {
            return serializeUOM;
        }
    }
}
