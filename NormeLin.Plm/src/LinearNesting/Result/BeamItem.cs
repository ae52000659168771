/*
 * Abstract base for one item placed along a beam. It holds an item type, which the subclass
 * constructor fixes, and a linear location. The location reaches XML only through a string
 * attribute, so the double round-trips in invariant culture. The typed properties are ignored by
 * the serializer.
 */
using System;
using System.Xml.Serialization;
using System.Globalization;
using System.Diagnostics;


namespace NormeLin.Plm.LinearNesting.Result
{

    [Serializable()]
    [XmlInclude(typeof(PartBeamItem))]
    [XmlInclude(typeof(RemainBeamItem))]
    [DebuggerDisplay("ItemType={this.ItemType}, LinearLocation={this.LinearLocation}")]
    public abstract class BeamItem
    {
        private BeamItemType itemType = BeamItemType.Null;
        private double linearLocation = 0D;


        #region Public Properties

        [XmlIgnore()]
        public BeamItemType ItemType
        {
            get { return this.itemType; }
        }

        [XmlIgnore()]
        public double LinearLocation
        {
            get { return this.linearLocation; }
            set { this.linearLocation = value; }
        }
        [XmlAttribute("LinearLocation")]
        public string LinearLocationString
        {
            get { return this.linearLocation.ToString("R", CultureInfo.InvariantCulture); }
            set
            {
                // Invariant text such as "12.5" is tried first, and then the current culture. If
                // both parses fail, TryParse leaves the location at 0.
                if (!Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out this.linearLocation))
                {
                    Double.TryParse(value, out this.linearLocation);
                }
            }
        }

        #endregion

        public BeamItem(BeamItemType itemType)
        {
            // Null is rejected, and there is no setter, so every item keeps a concrete type for
            // its whole life.
            if (itemType == BeamItemType.Null)
            {
                throw new ArgumentOutOfRangeException("itemType");
            }
            this.itemType = itemType;
        }

    }
}
