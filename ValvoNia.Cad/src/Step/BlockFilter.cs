/*
 * Holds one name rule, made of a comparison mode and a text, and tests names against it with case
 * ignored. The mode is stored as an enum but is also exposed as a string, so XML serialization
 * writes and reads it by name. Property setters raise a change notification through a hand-written
 * event whose subscriber list is updated without locks. Match reads the current fields on each
 * call, so a change to BlockName or FilterType takes effect on the next test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
namespace ValvoNia.Cad.Step
{
    public class BlockFilter
    {
        protected FilterType filterType;
        protected string blockName;
        private PropertyChangedEventHandler _propertyChanged;
        /// <summary>
        /// String form of FilterType that XmlSerializer uses, since FilterType itself is marked
        /// XmlIgnore; the getter yields the enum member name.
        /// </summary>
        public string FilterTypeName
        {
            get
            {
                return FilterType.ToString();
            }
            set
            {
                try
                {
                    // Enum.IsDefined with a string checks member names exactly, so "Contain" is
                    // accepted, while "contain", a numeric string such as "1", or null all fall
                    // back to Equals.
                    if (value == null || !Enum.IsDefined(typeof(FilterType), value))
                    {
                        FilterType = FilterType.Equals;
                    }
                    else
                    {
                        var filterType = (FilterType)Enum.Parse(typeof(FilterType), value);
                        FilterType = filterType;
                    }
                }
                catch
                {
                    // Any exception from the check or the parse also ends in Equals, so a bad
                    // stored value never escapes the setter.
                    FilterType = FilterType.Equals;
                }
            }
        }
        [XmlIgnore]
        public FilterType FilterType
        {
            get
            {
                return filterType;
            }

            set
            {
                filterType = value;
                OnPropertyChanged("FilterType");
            }
        }
        public string BlockName
        {
            get
            {
                return blockName;
            }

            set
            {
                blockName = value;
                OnPropertyChanged("BlockName");
            }
        }
        /// <summary>
        /// A new filter starts as StartWith with an empty name, which matches nothing until
        /// BlockName is set.
        /// </summary>
        public BlockFilter()
        {
            filterType = FilterType.StartWith;
            blockName = string.Empty;
        }
        public BlockFilter(FilterType comparer)
        {
            filterType = comparer;
            blockName = string.Empty;
        }
        public BlockFilter(BlockFilter clone)
        {
            filterType = clone.FilterType;
            blockName = clone.BlockName;
        }
        public bool Match(string testedString)
        {
            bool retValue = true;
            // Both an empty tested string and an empty BlockName give false, so an empty pattern
            // never matches every name under StartWith, EndWith or Contain.
            if (string.IsNullOrEmpty(testedString) || string.IsNullOrEmpty(blockName))
                return false;
            switch (filterType)
            {
                case FilterType.Equals:
                    // Example with BlockName "PL": "pl" matches in every mode, "PL-20" only under
                    // StartWith and Contain, and "BPL" only under EndWith and Contain.
                    retValue = testedString.Equals(this.blockName, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case FilterType.StartWith:
                    retValue = testedString.StartsWith(this.blockName, StringComparison.CurrentCultureIgnoreCase);
                    break;
                case FilterType.Contain:
                    // Both strings are upper-cased with the current culture before the substring
                    // test, which gives the case-insensitive match that the other modes get from
                    // CurrentCultureIgnoreCase.
                    retValue = testedString.ToUpper().Contains(this.blockName.ToUpper());
                    break;
                case FilterType.EndWith:
                    retValue = testedString.EndsWith(this.blockName, StringComparison.CurrentCultureIgnoreCase);
                    break;
            }
            return retValue;
        }
        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler handler = null;
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    // The list is read again on each pass; if another thread swapped it in the
                    // meantime, CompareExchange returns that newer list, the loop test fails and
                    // the combine is redone on it.
                    oldHandler = _propertyChanged;
                    newHandler =
                      (PropertyChangedEventHandler)System.Delegate.Combine(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                      ref _propertyChanged, newHandler, oldHandler);
                }
                while (oldHandler != handler);
            }
            remove
            {
                PropertyChangedEventHandler handler = null;
                PropertyChangedEventHandler oldHandler = _propertyChanged;
                PropertyChangedEventHandler newHandler;
                do
                {
                    oldHandler = _propertyChanged;
                    newHandler = (PropertyChangedEventHandler)System.Delegate.Remove(oldHandler, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                      ref _propertyChanged, newHandler, oldHandler);
                }
                while (oldHandler != handler);
            }
        }
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (_propertyChanged != null)
                _propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
