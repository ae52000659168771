/*
 * Exposes the tooling type and plane inherited from ToolingOption as combo-box items for data
 * binding, and validates them through IDataErrorInfo. The item properties read and write the
 * inherited tooling and plane fields directly and raise a change notification only when a value
 * actually changes. DxfToolingComboBoxDataItem is the item type used for the tooling value.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Cad.Autocad;
using System.ComponentModel;
using System.Xml.Serialization;
using static ValvoNia.Base.Traduction;

namespace ElnoRa.Data.Cad.Autocad
{
    public class ToolingOptionComboboxItem : ToolingOption, IDataErrorInfo
    {
        [XmlIgnore]
        public DxfToolingComboBoxDataItem ToolingComboItem
        {
            // A new item is built on every read, so this getter never yields null.
            get => new DxfToolingComboBoxDataItem(tooling);
            set
            {
                // A null assignment is ignored, and an equal value raises no notification.
                if (value != null && value.Value != tooling)
                {
                    tooling = value.Value;
                    OnPropertyChanged("ToolingComboItem");
                }
            }
        }

        [XmlIgnore]
        public DxfPlaneComboBoxDataItem PlaneComboItem
        {
            get => new DxfPlaneComboBoxDataItem(plane);
            set
            {
                // Null is ignored in the same way as for ToolingComboItem.
                if (value != null)
                {
                    if (value.Value != plane)
                    {
                        plane = value.Value;
                        OnPropertyChanged("PlaneComboItem");
                    }
                }
            }
        }

        public ToolingOptionComboboxItem() { }

        public ToolingOptionComboboxItem(DxfToolingType type, DxfPlane plane) : base(type, plane) { }
        /// <summary>
        /// Both arguments must be non-null because their Value is read before the base constructor
        /// runs.
        /// </summary>
        public ToolingOptionComboboxItem(DxfToolingComboBoxDataItem type,  DxfPlaneComboBoxDataItem plane) : base(type.Value, plane.Value) { }

        public string Error
        {
            get
            {
                IDataErrorInfo me = this;
                // The object-level error is null only when both columns pass the indexer's check;
                // otherwise the translated message below is returned.
                if (me["ToolingComboItem"] == null && me["PlaneComboItem"] == null)
                {
                    return null;
                }
                return TradWord("l'outil ne peut avoir plusieurs plans simultanément");
            }
        }

        public string this[string columnName]
        {
            get
            {
                bool err = false;
                if (columnName == "ToolingComboItem")
                {
                    // The getter never returns null, so only an Undefined tooling sets the error.
                    err = ToolingComboItem == null || tooling == DxfToolingType.Undefined;
                }
                else if (columnName == "PlaneComboItem")
                {
                    err = PlaneComboItem == null || plane==DxfPlane.Undefined;
                }
                if (err)
                {
                    // Column names other than the two checked above always return null.
                    return TradWord("Champ requis");
                }
                return null;
            }
        }
    }

    public sealed class DxfToolingComboBoxDataItem : SpComboBoxDataItem<DxfToolingType>
    {
        /// <summary>
        /// Unlike the other constructors, this one leaves translates at the base class's default.
        /// </summary>
        public DxfToolingComboBoxDataItem() { }
        public DxfToolingComboBoxDataItem(DxfToolingType value) : base(value) 
        {
            translates = true;
        }
        public DxfToolingComboBoxDataItem(DxfToolingComboBoxDataItem item) : base(item.Value)
        {
            translates = true;
        }
        public override object Clone()
        {
            // Cloning goes through the copy constructor, so the clone has the same Value and
            // translates set to true.
            return new DxfToolingComboBoxDataItem(this);
        }
    }

}
