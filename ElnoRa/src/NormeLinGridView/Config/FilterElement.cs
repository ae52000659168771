/*
 * Stores one saved filter row as a configuration element: its key Index, two index values, the
 * filter text and an Enabled flag. All of these are kept in the base class's property bag under
 * the attribute names that the static constructor registers. The shared schema is built once and
 * returned from Properties for every instance. The five-argument constructor writes each attribute
 * through the same names that the accessors read.
 */
using System;
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public sealed class FilterElement : ConfigurationElement
    {
        private static readonly ConfigurationPropertyCollection PropertiesColl;
        private static readonly ConfigurationProperty PropertyIndexKey;
        private static readonly ConfigurationProperty PropertyPropertyIndex;
        private static readonly ConfigurationProperty PropertyFilterTypeIndex;
        private static readonly ConfigurationProperty PropertyFilterValue;
        private static readonly ConfigurationProperty PropertyEnabled;

        static FilterElement()
        {
            PropertiesColl = new ConfigurationPropertyCollection();
            // Index is the key and defaults to -1, so two entries written without it both get key
            // -1 and collide in FilterElementCollection, which keys on Index.
            PropertyIndexKey = new ConfigurationProperty("Index",typeof(int), -1, ConfigurationPropertyOptions.IsKey);
            PropertyPropertyIndex = new ConfigurationProperty("PropertyIndex",typeof(int), -1, ConfigurationPropertyOptions.None);
            PropertyFilterTypeIndex = new ConfigurationProperty("FilterTypeIndex",typeof(int), -1, ConfigurationPropertyOptions.None);
            // FilterValue defaults to null, so a reader of an element without it gets a null
            // string. The other four properties are value types with defaults, so they always
            // yield a value.
            PropertyFilterValue = new ConfigurationProperty("FilterValue",typeof(string), null, ConfigurationPropertyOptions.None);
            PropertyEnabled = new ConfigurationProperty("Enabled",typeof(bool), true, ConfigurationPropertyOptions.None);

            PropertiesColl.Add(PropertyIndexKey);
            PropertiesColl.Add(PropertyPropertyIndex);
            PropertiesColl.Add(PropertyFilterTypeIndex);
            PropertiesColl.Add(PropertyFilterValue);
            PropertiesColl.Add(PropertyEnabled);
        }

        public FilterElement()
        {
        }

        public FilterElement(int index, int propertyIndex, int filterTypeIndex, string filterValue, bool enabled)
        {
            this["Index"] = index;
            this["PropertyIndex"] = propertyIndex;
            this["FilterTypeIndex"] = filterTypeIndex;
            this["FilterValue"] = filterValue;
            this["Enabled"] = enabled;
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

        public int FilterTypeIndex
        {
            get { return (int) this["FilterTypeIndex"]; }
            set { this["FilterTypeIndex"] = value; }
        }

        public string FilterValue
        {
            get { return (string) this["FilterValue"]; }
            set { this["FilterValue"] = value; }
        }

        public bool Enabled
        {
            get { return (bool) this["Enabled"]; }
            set { this["Enabled"] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return PropertiesColl; }
        }
    }
}
