using System;
using System.Diagnostics;
using System.Xml.Serialization;
using NormeLin.Plm.LinearNesting.Result;


namespace NormeLin.Plm.PlateNesting
{
    /// <summary>
    /// Base for plate items; XmlInclude lets the serializer write and read PartPlateItem through a
    /// PlateItem reference.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("ItemType={this.ItemType}")]
    [XmlInclude(typeof(NormeLin.Plm.PlateNesting.PartPlateItem))]
    public abstract class PlateItem
    {
        // This property is not serialized.  The XmlIgnore attribute is
        // used to mark the property that shouldn't be serialized.
        private BeamItemType itemType;

        /// <summary>
        /// ItemType is fixed by the subclass constructor and is never written to XML.
        /// </summary>
        [XmlIgnore]
        public BeamItemType ItemType
        {
            get => itemType;

            private set => itemType = value;
        }

        public PlateItem(BeamItemType itemType)
        {
            // Null is not a valid item type, so every item has a concrete type from construction
            // on.
            if (itemType == BeamItemType.Null) throw new ArgumentOutOfRangeException("itemType");
            this.ItemType = itemType;

        }
    }
}
