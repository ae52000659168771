using ValvoNia.Base;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Psr
{
    /// <summary>
    /// Beinhaltet Programmed part informationen, die auf das Stab Material geschweisst wurde.
    /// </summary>
    [System.Serializable]
    [DebuggerDisplay("{this.Part}, qty={this.Quantity}")]
    public class BarPartInfo
    {
        private PartInfo part;

        private int position;

        private int quantity;

        private Measurement length;

        private Measurement width;

        /// <summary>
        /// Gewicht of this Part
        /// </summary>
        private Weight weight;

        [XmlElement("PartInfo")]
        public PartInfo Part
        {
            get => part;
            set => part = value;
        }

        /// <summary>
        /// Die Position dieses Bauteils auf dem Stab
        /// </summary>
        [XmlElement("Position")]
        public int Position
        {
            get => position;
            set => position = value;
        }

        /// <summary>
        /// Die Stuckzahl dieses Bauteils auf dem Stab
        /// </summary>
        [XmlElement("Quantity")]
        public int Quantity
        {
            get => quantity;
            set => quantity = value;
        }

        /// <summary>
        /// Die Länge des Bauteils
        /// </summary>
        [XmlElement("Length")]
        public Measurement Length
        {
            get => length;
            set => length = value;
        }

        /// <summary>
        /// Die Breite des Bauteils
        /// </summary>
        [XmlElement("Width")]
        public Measurement Width
        {
            get => width;
            set => width = value;
        }

        /// <summary>
        /// Das Gewicht des Bauteils
        /// </summary>
        [XmlElement("Weight")]
        public Weight Weight
        {
            get => this.weight;
            set => this.weight = value;
        }

        #region Constructor

        /// <summary>
        /// Part starts non-null, so code that reads Part.Project and similar members needs no null
        /// check on a fresh object.
        /// </summary>
        public BarPartInfo()
        {
            Part=new PartInfo();
        }
        #endregion Constructor

        /// <summary>
        /// Zero or negative weight is omitted, as in BarInfo; Length and Width have no such filter
        /// and are always written.
        /// </summary>
        public bool ShouldSerializeWeight()
        {
            return (Weight!=null &&( Weight.Value>0));
        }


        /// <summary>
        /// Position 0 or below means "not placed" and is omitted; reading such XML leaves Position
        /// at 0.
        /// </summary>
        public bool ShouldSerializePosition()
        {
            return Position>0;
        }
    }
}
