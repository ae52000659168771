/*
 * Stores one saved sort level as a configuration element: its key Index, the sorted property given
 * both by position and by name, a direction value and an AlphaNumeric flag. All values sit in the
 * base class's property bag under the attribute names that the static constructor registers once.
 * Properties returns that shared schema for every instance, so the constructor and accessors must
 * use the same strings.
 */
using System;
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public sealed class SortElement : ConfigurationElement
    {
        private static readonly ConfigurationPropertyCollection PropertiesColl;
        private static readonly ConfigurationProperty PropertyIndexKey;
        private static readonly ConfigurationProperty PropertyPropertyIndex;
        private static readonly ConfigurationProperty PropertyPropertyName;
        private static readonly ConfigurationProperty PropertySortDirectionIndex;
        private static readonly ConfigurationProperty PropertyAlphaNumeric;

        static SortElement()
        {
            PropertiesColl = new ConfigurationPropertyCollection();
            // Index is the key, with default -1. SortElementCollection keys on it, so entries that
            // lack an Index attribute share key -1.
            PropertyIndexKey = new ConfigurationProperty("Index",typeof(int), -1, ConfigurationPropertyOptions.IsKey);
            PropertyPropertyIndex = new ConfigurationProperty("PropertyIndex",typeof(int), -1, ConfigurationPropertyOptions.None);
            // PropertyName defaults to an empty string rather than null, so the getter returns
            // String.Empty when the attribute is absent. PropertyIndex and SortDirectionIndex
            // default to -1, and AlphaNumeric defaults to true.
            PropertyPropertyName = new ConfigurationProperty("PropertyName",typeof(string), String.Empty, ConfigurationPropertyOptions.None);
            PropertySortDirectionIndex = new ConfigurationProperty("SortDirectionIndex",typeof(int), -1, ConfigurationPropertyOptions.None);
            PropertyAlphaNumeric = new ConfigurationProperty("AlphaNumeric",typeof(bool), true, ConfigurationPropertyOptions.None);

            PropertiesColl.Add(PropertyIndexKey);
            PropertiesColl.Add(PropertyPropertyIndex);
            PropertiesColl.Add(PropertyPropertyName);
            PropertiesColl.Add(PropertySortDirectionIndex);
            PropertiesColl.Add(PropertyAlphaNumeric);
        }

        public SortElement()
        {
        }

        public SortElement(int index, int propertyIndex, string propertyName, int sortDirectionIndex,
            bool alphaNumeric)
        {
            this["Index"] = index;
            this["PropertyIndex"] = propertyIndex;
            this["PropertyName"] = propertyName;
            this["SortDirectionIndex"] = sortDirectionIndex;
            this["AlphaNumeric"] = alphaNumeric;
        }

        public int Index
        {
            get { return (int) this["Index"]; }
            set { this["Index"] = value; }
        }

        public int PropertyIndex
        {
            get { return (int) this["PropertyIndex"]; }
            set { this["PropertyIndex"] = value; }
        }

        /// <summary>
        /// Stored apart from PropertyIndex; this class does not check that the two refer to the
        /// same property.
        /// </summary>
        public string PropertyName
        {
            get { return (string) this["PropertyName"]; }
            set { this["PropertyName"] = value; }
        }

        public int SortDirectionIndex
        {
            get { return (int) this["SortDirectionIndex"]; }
            set { this["SortDirectionIndex"] = value; }
        }

        public bool AlphaNumeric
        {
            get { return (bool) this["AlphaNumeric"]; }
            set { this["AlphaNumeric"] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return PropertiesColl; }
        }
    }
}
