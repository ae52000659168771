/*
 * Describes one mapping between a PLM entity/property pair and a Kiss entity/property pair, each
 * side held as a combo-box data item that wraps an enum value. The item-typed properties are
 * marked XmlIgnore, so XML persistence goes through the string *Name properties. Their setters
 * parse the text with Enum.Parse and fall back to the Undefined value on null or unparsable input.
 * Changing an item property raises PropertyChanged, and IDataErrorInfo reports a field as
 * mandatory while it is null or Undefined. The classes after the mapping wrap PlmEntity and
 * PlmProperty values as combo-box items, and one collection fills itself with every PlmEntity
 * value.
 */
using ElnoRa;
using ValvoNia.Base;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Plm.Kiss.Import
{
    [Serializable]
    public class PropertyMapping : IDataErrorInfo, INotifyPropertyChanged
    {
        private KissEntityComboBoxDataItem kissEntity;
        private KissPropertyComboBoxDataItem kissProperty;
        private PlmEntityComboBoxDataItem plmEntity;
        private PlmPropertyComboBoxDataItem plmProperty;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor, and it sets all four sides to
        /// Undefined, so a new mapping fails validation until each part is set.
        /// </summary>
        public PropertyMapping()
        {
            plmEntity = new PlmEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmEntity.Undefined);
            kissEntity = new KissEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissEntity.Undefined);
            plmProperty = new PlmPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmProperty.Undefined);
            kissProperty = new KissPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissProperty.Undefined);
        }

        public PropertyMapping
            (PlmEntity plmEntity, PlmProperty plmProperty, KissEntity kissEntity, KissProperty kissProperty)
        {
            this.plmEntity = new PlmEntityComboBoxDataItem(plmEntity);
            this.kissEntity = new KissEntityComboBoxDataItem(kissEntity);
            this.plmProperty = new PlmPropertyComboBoxDataItem(plmProperty);
            this.kissProperty = new KissPropertyComboBoxDataItem(kissProperty);
        }

        /// <summary>
        /// Stores the given items as they are, with no copy and no null check; a null side is
        /// reported by the indexer, but reading its *Name property throws NullReferenceException.
        /// </summary>
        public PropertyMapping
            (PlmEntityComboBoxDataItem plmEntity, PlmPropertyComboBoxDataItem plmProperty
            , KissEntityComboBoxDataItem kissEntity, KissPropertyComboBoxDataItem kissProperty)
        {
            this.plmEntity = plmEntity;
            this.kissEntity = kissEntity;
            this.plmProperty = plmProperty;
            this.kissProperty = kissProperty;
        }

        [XmlIgnore]
        public PlmEntityComboBoxDataItem PlmEntity
        {
            get { return plmEntity; }
            set
            {
                // PropertyChanged fires only when != reports a different item, and the *Name
                // setters always pass a newly created item.
                if (plmEntity != value)
                {
                    plmEntity = value;
                    // CallerMemberName supplies "PlmEntity", so listeners see the item property
                    // change, not PlmEntityName.
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// This string is what XmlSerializer reads and writes for the PLM entity, because PlmEntity
        /// is XmlIgnore; the getter returns the item's Name.
        /// </summary>
        public string PlmEntityName
        {
            get { return plmEntity.Name; }
            set
            {
                PlmEntity plmEntity;
                try
                {
                    // A null value maps to Undefined before Enum.Parse is reached.
                    if (value == null)
                    {
                        this.PlmEntity = new PlmEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmEntity.Undefined);
                    }
                    else
                    {
                        // Enum.Parse here is case-sensitive and also accepts numeric text, so "3"
                        // yields (PlmEntity)3 whether or not such a member is defined; an unknown
                        // name or an empty string throws.
                        plmEntity = (PlmEntity)Enum.Parse(typeof(PlmEntity), value);
                        this.PlmEntity = new PlmEntityComboBoxDataItem(plmEntity);
                    }
                }
                catch
                {
                    // Any exception resets this side to Undefined, so stored text that cannot be
                    // parsed loads as an unset field rather than making deserialization fail.
                    this.PlmEntity = new PlmEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmEntity.Undefined);
                }
            }
        }

        [XmlIgnore]
        public PlmPropertyComboBoxDataItem PlmProperty
        {
            get { return plmProperty; }
            set
            {
                if (plmProperty != value)
                {
                    plmProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Uses the same null and parse fallback as PlmEntityName, applied to the PlmProperty enum.
        /// </summary>
        public string PlmPropertyName
        {
            get { return plmProperty.Name; }
            set
            {
                PlmProperty plmProperty;

                try
                {
                    if (value == null)
                    {
                        this.PlmProperty = new PlmPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmProperty.Undefined);
                    }
                    else
                    {
                        plmProperty = (PlmProperty)Enum.Parse(typeof(PlmProperty), value);
                        this.PlmProperty = new PlmPropertyComboBoxDataItem(plmProperty);
                    }
                }
                catch
                {
                    this.PlmProperty = new PlmPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.PlmProperty.Undefined);
                }
            }
        }

        [XmlIgnore]
        public KissEntityComboBoxDataItem KissEntity
        {
            get { return kissEntity; }
            set
            {
                if (kissEntity != value)
                {
                    kissEntity = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Uses the same null and parse fallback as PlmEntityName, applied to the KissEntity enum.
        /// </summary>
        public string KissEntityName
        {
            get { return kissEntity.Name; }
            set
            {
                KissEntity kissEntity;

                try
                {
                    if (value == null)
                    {
                        this.KissEntity = new KissEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissEntity.Undefined);
                    }
                    else
                    {
                        kissEntity = (KissEntity)Enum.Parse(typeof(KissEntity), value);
                        this.KissEntity = new KissEntityComboBoxDataItem(kissEntity);
                    }
                }
                catch
                {
                    this.KissEntity = new KissEntityComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissEntity.Undefined);
                }
            }
        }

        [XmlIgnore]
        public KissPropertyComboBoxDataItem KissProperty
        {
            get { return kissProperty; }
            set
            {
                if (kissProperty != value)
                {
                    kissProperty = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Uses the same null and parse fallback as PlmEntityName, applied to the KissProperty
        /// enum.
        /// </summary>
        public string KissPropertyName
        {
            get { return kissProperty.Name; }
            set
            {
                KissProperty kissProperty;

                try
                {
                    if (value == null)
                    {
                        this.KissProperty = new KissPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissProperty.Undefined);
                    }
                    else
                    {
                        kissProperty = (KissProperty)Enum.Parse(typeof(KissProperty), value);
                        this.KissProperty = new KissPropertyComboBoxDataItem(kissProperty);
                    }
                }
                catch
                {
                    this.KissProperty = new KissPropertyComboBoxDataItem(Jalvavel.Interfaces.Plm.Kiss.Import.KissProperty.Undefined);
                }
            }
        }

        /// <summary>
        /// Returns null only when all four field checks pass; otherwise it returns one general
        /// message keyed "ErrorMapping", and the indexer gives the detail for each field.
        /// </summary>
        public string Error
        {
            get
            {
                if (this["PlmEntity"] == null && this["PlmProperty"] == null && this["KissEntity"] == null
                    && this["KissProperty"] == null)
                {
                    return null;
                }
                return Traduction.TradWord("ErrorMapping");
            }
        }

        /// <summary>
        /// Any column name other than the four in the switch leaves isError false and returns null,
        /// so "PlmEntityName" or an empty string is never flagged.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var isError = false;

                switch (columnName)
                {
                    case "PlmEntity":
                        // Null is possible through the item constructor or the item setters, and
                        // Undefined is the default after parsing or construction; both count as
                        // missing.
                        isError = plmEntity == null || plmEntity.Value == Jalvavel.Interfaces.Plm.Kiss.Import.PlmEntity.Undefined;
                        break;
                    case "PlmProperty":
                        isError = plmProperty == null || plmProperty.Value == Jalvavel.Interfaces.Plm.Kiss.Import.PlmProperty.Undefined;
                        break;
                    case "KissEntity":
                        isError = kissEntity == null || kissEntity.Value == Jalvavel.Interfaces.Plm.Kiss.Import.KissEntity.Undefined;
                        break;
                    case "KissProperty":
                        isError = kissProperty == null || kissProperty.Value == Jalvavel.Interfaces.Plm.Kiss.Import.KissProperty.Undefined;
                        break;
                }

                if (isError)
                {
                    // The message comes from Traduction.TradWord with the key "MandatoryField".
                    return Traduction.TradWord("MandatoryField");
                }
                return null;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// propertyName defaults to the caller's member name, which is why the setters call this
        /// without an argument.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    /// <summary>
    /// Wraps a PlmEntity value; the value and copy constructors set translates to true, while the
    /// parameterless constructor leaves the base default.
    /// </summary>
    public sealed class PlmEntityComboBoxDataItem : SpComboBoxDataItem<PlmEntity>
    {
        public PlmEntityComboBoxDataItem()
        { }

        public PlmEntityComboBoxDataItem(PlmEntity value) : base(value)
        {
            translates = true;
        }

        /// <summary>
        /// Copies only Value and sets translates to true, so a Clone made through this constructor
        /// always translates, whatever the source's translates was.
        /// </summary>
        public PlmEntityComboBoxDataItem(PlmEntityComboBoxDataItem item) : base(item.Value)
        {
            translates = true;
        }

        public override Object Clone()
        {
            return new PlmEntityComboBoxDataItem(this);
        }
    }

    public sealed class PlmEntityComboBoxDataCollection : SpComboBoxDataCollection<PlmEntityComboBoxDataItem>
    {
        public PlmEntityComboBoxDataCollection()
        { }

        /// <summary>
        /// Each source item is cloned before it is added, so this collection does not share item
        /// objects with the source; a null or empty source adds nothing here.
        /// </summary>
        public PlmEntityComboBoxDataCollection(PlmEntityComboBoxDataCollection collection) : base(collection)
        {
            if (collection != null && collection.Count > 0)
            {
                foreach (var item in collection)
                {
                    Add((PlmEntityComboBoxDataItem)item.Clone());
                }
            }
        }

        public override void Populate()
        {
            // Clear comes first so that repeated calls do not duplicate entries; then one item is
            // added for each defined PlmEntity value, Undefined included, in Enum.GetValues order,
            // which sorts by underlying value.
            Clear();
            foreach(PlmEntity value in Enum.GetValues(typeof(PlmEntity)))
            {
                Add(new PlmEntityComboBoxDataItem(value));
            }
        }

        public override Object Clone()
        {
            return new PlmEntityComboBoxDataCollection(this);
        }
    }

    /// <summary>
    /// Wraps a PlmProperty value, optionally with a PlmEntity filter; the single-value constructor
    /// passes no filter to the base.
    /// </summary>
    public sealed class PlmPropertyComboBoxDataItem : SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>
    {
        public PlmPropertyComboBoxDataItem()
        { }

        public PlmPropertyComboBoxDataItem(PlmProperty value) : base(value)
        {
            translates = true;
        }

        public PlmPropertyComboBoxDataItem(PlmEntity filter, PlmProperty value) : base(filter, value)
        {
            translates = true;
        }

        /// <summary>
        /// The copy keeps both Filter and Value, and it sets translates to true regardless of the
        /// source.
        /// </summary>
        public PlmPropertyComboBoxDataItem(PlmPropertyComboBoxDataItem item) : base(item.Filter, item.Value)
        {
            translates = true;
        }

        public override Object Clone()
        {
            return new PlmPropertyComboBoxDataItem(this);
        }
    }
}
