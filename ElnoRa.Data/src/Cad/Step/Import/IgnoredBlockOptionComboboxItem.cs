/*
 * Provides the row type of the ignored-block grid and the choices of its Comparer column.
 * IgnoredBlockOptionComboboxItem extends BlockFilter with IDataErrorInfo, so the grid can mark
 * rows and cells whose block name is empty. It also exposes its filter type wrapped as a combo
 * item. BlockNameComparerComboBoxDataItem wraps a single FilterType value.
 * BlockNameComparerComboBoxDataCollection fills itself with one such item per FilterType value.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Step;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ElnoRa.Data.Cad.Step.Import
{
    /// <summary>
    /// Grid item that be use to edit a filter of ignored block
    /// </summary>
    public class IgnoredBlockOptionComboboxItem : BlockFilter, IDataErrorInfo
    {
        #region Object members

        /// <summary>
        /// Kept out of XML because it is only a view of filterType. The getter builds a new wrapper
        /// on each call.
        /// </summary>
        [XmlIgnore]
        public BlockNameComparerComboBoxDataItem IgnoredBlockComboItem
        {
            get { return new BlockNameComparerComboBoxDataItem(filterType); }
            set
            {
                // Writes and notifies only when the wrapped value differs from the current filter
                // type.
                if (value.Value != filterType)
                {
                    this.filterType = value.Value;
                    OnPropertyChanged("FileNameSettingComboItem");
                }
            }
        }
       
        #endregion

        #region Construtor

        /// <summary>
        /// Leaves the filter type to the BlockFilter default.
        /// </summary>
        public IgnoredBlockOptionComboboxItem() : base()
        {
        }

        /// <summary>
        /// Used by the grid's AddingNew handler to start new rows with a chosen comparer.
        /// </summary>
        public IgnoredBlockOptionComboboxItem(FilterType comparer) : base(comparer)
        {

        }

        /// <summary>
        /// Takes the comparer from the combo item's Value.
        /// </summary>
        public IgnoredBlockOptionComboboxItem(BlockNameComparerComboBoxDataItem type) : base(type.Value)
        {
        }
        #endregion

        #region Interface IDataErrorInfo
        /// <summary>
        /// Get global error
        /// </summary>
        public string Error
        {
            get // global error
            {
                // A null or empty BlockName gives a translated row-level error. Any other name
                // gives null, meaning the row has no error.
                if (string.IsNullOrEmpty(this.BlockName))
                {
                    return Traduction.TradWord("empty not allowed");
                }


                return null; // dont care
            }

        }

        /// <summary>
        /// Get error for a property
        /// </summary>
        /// <param name="columnName"></param>
        /// <returns></returns>
        public string this[string columnName]
        {
            get
            {
                // Only the BlockName and FilterType columns are checked, and any other column name
                // yields null. For example, BlockName "" on the BlockName column returns the
                // translated message, which the grid shows on that cell.
                if ((columnName == "BlockName") || (columnName == "FilterType"))
                {
                    if ((columnName == "FilterType" && this.IgnoredBlockComboItem == null) ||
                        (columnName == "BlockName" && string.IsNullOrEmpty(this.BlockName)))
                    {
                        return Traduction.TradWord("empty not allowed");
                    }
                }
                return null;
            }
        }
        #endregion
    }

    /// <summary>
    ///  Combobox item to store Comparer type
    /// </summary>
    public sealed class BlockNameComparerComboBoxDataItem : SpComboBoxDataItem<FilterType>
    {
        #region Contructor

        public BlockNameComparerComboBoxDataItem() : base()
        {
        }

        public BlockNameComparerComboBoxDataItem(FilterType value) : base(value)
        {
            // Value-based items are marked for translation; the parameterless constructor does not
            // set this flag.
            this.translates = true;
        }

        public BlockNameComparerComboBoxDataItem(BlockNameComparerComboBoxDataItem item) : base(item.Value)
        {
            this.translates = true;
        }

        #endregion


        /// <summary>
        /// Get a copy of the current item
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The copy holds the same FilterType value.
            return new BlockNameComparerComboBoxDataItem(this);
        }
    }

    /// <summary>
    /// Collection of ComparerType available base
    /// </summary>
    public sealed class BlockNameComparerComboBoxDataCollection : SpComboBoxDataCollection<BlockNameComparerComboBoxDataItem>
    {
        /// <summary>
        /// Contructor
        /// </summary>
        public BlockNameComparerComboBoxDataCollection()
            : base()
        {
            // Filled at construction, so the column has every comparer choice as soon as it is
            // created.
            this.Populate();
        }

        /// <summary>
        /// Copie Contructor
        /// </summary>
        /// <param name="collection"></param>
        public BlockNameComparerComboBoxDataCollection(BlockNameComparerComboBoxDataCollection collection)
            : base(collection)
        {
            if (collection != null && collection.Count > 0)
            {
                foreach (var item in collection)
                {
                    this.Add((BlockNameComparerComboBoxDataItem)item.Clone());
                }
            }

            this.Populate();
        }

        public override void Populate()
        {
            // Clearing first means repeated calls still give exactly one item per FilterType
            // value, in the order Enum.GetValues returns them.
            this.Clear();
            foreach (FilterType pos in Enum.GetValues(typeof(FilterType)))
            {
                this.Add(new BlockNameComparerComboBoxDataItem(pos));
            }
        }

        /// <summary>
        /// Return a copy of the current collection
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // Built through the copy constructor, which ends by repopulating from the enum.
            return new BlockNameComparerComboBoxDataCollection(this);
        }
    }
}
