/*
 * Describes one mapping from a PLM entity and one of its properties to a named Tekla user-defined
 * attribute (UDA), for editing in a bound UI and saving as XML. The entity and property are held
 * as combo box items, which XmlSerializer skips. The PlmEntityName and PlmPropertyName strings are
 * serialized in their place, and their setters parse the enum names back into new items when the
 * XML is read. TeklaEntityName is derived from the entity, IDataErrorInfo reports empty fields,
 * and PropertyChanged is raised when a value changes through a property setter. The collection
 * classes supply the entity list and the per-entity list of allowed properties that the combo
 * boxes bind to.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using ValvoNia.Base;
using ValvoNia.Cad;
using ElnoRa;
using System.Security.Permissions;

namespace QuavoRio.ExportCAM3D
{
    /// <summary>
    /// Define a relation between Plm Name and Tekla UserDefinedAttribute
    /// </summary>
    [Serializable]
    public class UserPropertyMapping : IDataErrorInfo, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields. The constructors write these directly, so building a mapping raises no
        /// PropertyChanged. Later changes should go through the properties so bound views are
        /// notified.
        /// </summary>
        PlmEntityComboBoxDataItem plmEntity;
        PlmPropertyComboBoxDataItem plmProperty;
        string teklaUdaName;

        /// <summary>
        /// Excluded from XML because PlmEntityName carries the same value as a plain enum name.
        /// </summary>
        [XmlIgnore]
        public PlmEntityComboBoxDataItem PlmEntity
        {
            get { return plmEntity; }
            set { if (plmEntity != value) { plmEntity = value; OnPropertyChanged(); } }
        }

        public string PlmEntityName
        {
            get
            {
                return plmEntity.Name;
            }
            set
            {

                // Any parse failure, such as an unknown or misspelled name (Enum.Parse is
                // case-sensitive here), falls back to Undefined rather than throwing during
                // deserialization.
                try
                {
                    PlmEntity plmEntityValue;
                    if (value != null)
                        plmEntityValue = (PlmEntity)Enum.Parse(typeof(PlmEntity), value);
                    else
                    {
                        // A null name also yields Undefined. The assignment goes through the
                        // PlmEntity property, so listeners receive "PlmEntity" as the changed
                        // property name, not "PlmEntityName".
                        PlmEntity = new PlmEntityComboBoxDataItem(QuavoRio.ExportCAM3D.PlmEntity.Undefined);
                        return;
                    }
                    PlmEntity = new PlmEntityComboBoxDataItem(plmEntityValue);
                }
                catch
                {
                    PlmEntity = new PlmEntityComboBoxDataItem(QuavoRio.ExportCAM3D.PlmEntity.Undefined);
                }
            }
        }

        /// <summary>
        /// Excluded from XML for the same reason as PlmEntity; PlmPropertyName is saved instead.
        /// </summary>
        [XmlIgnore]
        public PlmPropertyComboBoxDataItem PlmProperty
        {
            get { return plmProperty; }
            set { if (plmProperty != value) { plmProperty = value; OnPropertyChanged(); } }
        }

        /// <summary>
        /// Serialized counterpart of PlmProperty, using the same parse-or-Undefined rules as
        /// PlmEntityName.
        /// </summary>
        public string PlmPropertyName
        {
            get
            {
                return plmProperty.Name;
            }
            set
            {
                try
                {
                    PlmProperty plmPropertyValue;
                    if (value != null)
                        plmPropertyValue = (PlmProperty)Enum.Parse(typeof(PlmProperty), value);
                    else
                    {
                        // Assigning through the PlmProperty setter raises PropertyChanged with the
                        // name "PlmProperty".
                        PlmProperty = new PlmPropertyComboBoxDataItem(QuavoRio.ExportCAM3D.PlmProperty.Undefined);
                        return;
                    }
                    PlmProperty = new PlmPropertyComboBoxDataItem(plmPropertyValue);
                }
                catch
                {
                    PlmProperty = new PlmPropertyComboBoxDataItem(QuavoRio.ExportCAM3D.PlmProperty.Undefined);
                }
            }
        }

        /// <summary>
        /// Not saved, because it is recomputed from PlmEntity each time it is read.
        /// </summary>
        [XmlIgnore]
        public string TeklaEntityName
        {
            get
            {
                // Several PLM entities share one Tekla level. For example, an entity of Drawing
                // returns the translated keyword for TeklaEntity.Assembly, and Contract returns
                // the one for Project.
                switch (PlmEntity.Value)
                {

                    case QuavoRio.ExportCAM3D.PlmEntity.Project:
                    case QuavoRio.ExportCAM3D.PlmEntity.Contract:
                        return Traduction.TradWord(Traduction.GetTradEnumKeyWord(TeklaEntity.Project));
                    case QuavoRio.ExportCAM3D.PlmEntity.Drawing:
                    case QuavoRio.ExportCAM3D.PlmEntity.Assembly:
                        return Traduction.TradWord(Traduction.GetTradEnumKeyWord(TeklaEntity.Assembly));
                    case QuavoRio.ExportCAM3D.PlmEntity.Part:
                        return Traduction.TradWord(Traduction.GetTradEnumKeyWord(TeklaEntity.Part));
                    // Undefined and any entity not listed above show the translated keyword for
                    // TeklaEntity.Undefined.
                    default:
                        return Traduction.TradWord(Traduction.GetTradEnumKeyWord(TeklaEntity.Undefined));
                }
            }
        }

        /// <summary>
        /// Name of the Tekla UDA the PLM property is written to. An empty value makes the mapping
        /// invalid; see Error and the indexer.
        /// </summary>
        public string TeklaUdaName
        {
            get { return teklaUdaName; }
            set { if (teklaUdaName != value) { teklaUdaName = value; OnPropertyChanged(); } }
        }

        /// <summary>
        /// Starts with both items set to Undefined and an empty UDA name. This is the form
        /// XmlSerializer creates before it applies the serialized values.
        /// </summary>
        public UserPropertyMapping()
        {
            plmEntity = new PlmEntityComboBoxDataItem(QuavoRio.ExportCAM3D.PlmEntity.Undefined);
            teklaUdaName = string.Empty;
            plmProperty = new PlmPropertyComboBoxDataItem(QuavoRio.ExportCAM3D.PlmProperty.Undefined);
        }

        /// <summary>
        /// Wraps the given enum values in new combo box items.
        /// </summary>
        public UserPropertyMapping(PlmEntity plmEntity, PlmProperty plmProperty, string teklaUdaName)
        {
            this.plmEntity = new PlmEntityComboBoxDataItem(plmEntity);
            this.plmProperty = new PlmPropertyComboBoxDataItem(plmProperty);
            this.teklaUdaName = teklaUdaName;
        }

        /// <summary>
        /// Keeps the given item instances as they are. If null is passed, the indexer reports that
        /// field as empty.
        /// </summary>
        public UserPropertyMapping(PlmEntityComboBoxDataItem plmEntity, PlmPropertyComboBoxDataItem plmProperty, string teklaUdaName)
        {
            this.plmEntity = plmEntity;
            this.plmProperty = plmProperty;
            this.teklaUdaName = teklaUdaName;
        }

        /// <summary>
        /// Whole-object validation. It returns one translated message if the indexer flags the
        /// entity or the property, or if the UDA name is null or empty; otherwise it returns null.
        /// </summary>
        public string Error
        {
            get
            {
                // The explicit interface variable makes the checks go through the IDataErrorInfo
                // indexer, so both levels of validation use the same rule.
                IDataErrorInfo dataError = this;

                if (dataError[nameof(PlmEntity)] != null
                    || (dataError[nameof(PlmProperty)] != null
                    || (string.IsNullOrEmpty(teklaUdaName))))
                    return Traduction.TradWord(WordTrad.ParamsNotGoodLength2);
                return null;
            }
        }

        /// <summary>
        /// Per-field validation for binding. PlmEntity and PlmProperty fail only when their item is
        /// null, and TeklaUdaName fails when it is null or empty. Any other column name returns
        /// null, as do those three when they are filled.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if
                    (((columnName == nameof(PlmEntity)) && plmEntity == null)
                   || ((columnName == nameof(PlmProperty)) && plmProperty == null)
                    || ((columnName == nameof(TeklaUdaName)) && (string.IsNullOrEmpty(teklaUdaName))))
                    return Traduction.TradWord(WordTrad.MustNotBeEmpty);
                return null;
            }
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so each setter can call this
        /// without arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// Combo box item wrapping a PlmEntity value.
    /// </summary>
    public sealed class PlmEntityComboBoxDataItem : SpComboBoxDataItem<PlmEntity>
    {
        #region Constructors
        public PlmEntityComboBoxDataItem() : base() { }
        /// <summary>
        /// Items built from a value are marked to translate their display text. The parameterless
        /// constructor leaves translates as the base class sets it.
        /// </summary>
        public PlmEntityComboBoxDataItem(PlmEntity value) : base(value) { translates = true; }

        public PlmEntityComboBoxDataItem(PlmEntityComboBoxDataItem item) : base(item.Value) { translates = true; }
        #endregion

        /// <summary>
        /// Creates a new item with the same Value through the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new PlmEntityComboBoxDataItem(this);
        }
    }
    /// <summary>
    /// List of PlmEntity choices for a combo box.
    /// </summary>
    public sealed class PlmEntityComboBoxDataCollection : SpComboBoxDataCollection<PlmEntityComboBoxDataItem>
    {
        public PlmEntityComboBoxDataCollection() : base() { }

        /// <summary>
        /// Adds a clone of each source item, so the copy does not share item instances with the
        /// source collection. A null or empty source adds nothing here.
        /// </summary>
        public PlmEntityComboBoxDataCollection(PlmEntityComboBoxDataCollection collection)
            : base(collection)
        {
            if (collection != null && collection.Count > 0)
                foreach (PlmEntityComboBoxDataItem item in collection)
                    Add((PlmEntityComboBoxDataItem)item.Clone());
        }

        /// <summary>
        /// Clears the list, then adds one item for each declared PlmEntity value, including
        /// Undefined, in the order Enum.GetValues returns them.
        /// </summary>
        public override void Populate()
        {
            Clear();
            foreach (PlmEntity itemEnum in Enum.GetValues(typeof(PlmEntity)))
            {
                PlmEntityComboBoxDataItem item = new PlmEntityComboBoxDataItem(itemEnum);
                Add(item);
            }
        }

        public override object Clone()
        {
            return new PlmEntityComboBoxDataCollection(this);
        }
    }

    /// <summary>
    /// Combo box item for a PlmProperty value. Its Filter is the PlmEntity under which the property
    /// is offered.
    /// </summary>
    public sealed class PlmPropertyComboBoxDataItem : SpComboBoxDataFilteredItem<PlmProperty, PlmEntity>
    {
        #region Constructors
        public PlmPropertyComboBoxDataItem() : base() { }
        public PlmPropertyComboBoxDataItem(PlmProperty value) : base(value) { translates = true; }

        /// <summary>
        /// Builds an item tied to a given entity, so a filtered list can show only the properties
        /// of the selected entity.
        /// </summary>
        public PlmPropertyComboBoxDataItem(PlmEntity filter, PlmProperty value) : base(filter, value) { translates = true; }

        /// <summary>
        /// Copies both Filter and Value, so clones stay under the same entity.
        /// </summary>
        public PlmPropertyComboBoxDataItem(PlmPropertyComboBoxDataItem item) : base(item.Filter, item.Value) { translates = true; }
        #endregion

        public override object Clone()
        {
            return new PlmPropertyComboBoxDataItem(this);
        }
    }
    /// <summary>
    /// List of allowed entity and property pairs for a combo box.
    /// </summary>
    public sealed class PlmPropertyComboBoxDataCollection : SpComboBoxDataCollection<PlmPropertyComboBoxDataItem>
    {
        public PlmPropertyComboBoxDataCollection() : base() { }

        /// <summary>
        /// Copies the source by cloning each item, as the entity collection does.
        /// </summary>
        public PlmPropertyComboBoxDataCollection(PlmPropertyComboBoxDataCollection collection)
            : base(collection)
        {
            if (collection != null && collection.Count > 0)
                foreach (PlmPropertyComboBoxDataItem item in collection)
                    Add((PlmPropertyComboBoxDataItem)item.Clone());
        }

        /// <summary>
        /// Rebuilds the fixed table of valid pairs: 32 items in total. These are one
        /// Undefined/Undefined entry, then for each entity an Undefined entry followed by that
        /// entity's properties.
        /// </summary>
        public override void Populate()
        {
            Clear();

            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Undefined, PlmProperty.Undefined));

            //Contract
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Contract, PlmProperty.Undefined));
            // Contract offers only Name and Description. It is the only entity here with Name.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Contract, PlmProperty.Name));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Contract, PlmProperty.Description));

            //Project
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Undefined));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Description));

            // Project adds Comment1 to Comment3, Client, Designer and Object.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Comment1));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Comment2));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Comment3));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Client));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Designer));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Project, PlmProperty.Object));

            //Drawing
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Drawing, PlmProperty.Undefined));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Drawing, PlmProperty.Description));

            // Drawing offers Description and Comment1 to Comment3 only.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Drawing, PlmProperty.Comment1));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Drawing, PlmProperty.Comment2));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Drawing, PlmProperty.Comment3));

            //Assembly
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.Undefined));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.Description));

            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.Comment1));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.Comment2));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.Comment3));
            // PreparationDegree is offered only for Assembly.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Assembly, PlmProperty.PreparationDegree));

            //Part
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Undefined));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Description));

            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Comment1));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Comment2));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Comment3));
            // Part is the only entity with Comment4, Painting, Treatment and ExecutionClass.
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Comment4));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Painting));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.Treatment));
            Add(new PlmPropertyComboBoxDataItem(PlmEntity.Part, PlmProperty.ExecutionClass));
        }

        /// <summary>
        /// Returns a new collection holding clones of every item.
        /// </summary>
        public override object Clone()
        {
            return new PlmPropertyComboBoxDataCollection(this);
        }
    }
}
