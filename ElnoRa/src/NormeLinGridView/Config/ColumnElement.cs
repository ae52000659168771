/*
 * Holds the saved layout of one grid column (name, width, visibility, display position and
 * auto-size flag) as a configuration element whose values live in the base class's property bag.
 * The static constructor builds the schema once, and every instance returns that same collection
 * through Properties. The constructor and accessors read and write by the same attribute strings,
 * so those strings must match the schema. Name is declared as the key, and ColumnElementCollection
 * also uses it to identify entries.
 */
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public sealed class ColumnElement : ConfigurationElement
    {
        /// <summary>
        /// Shared by all instances; filled once by the static constructor and returned from
        /// Properties.
        /// </summary>
        private static readonly ConfigurationPropertyCollection PropertiesColl;
        private static readonly ConfigurationProperty PropertyName;
        private static readonly ConfigurationProperty PropertySize;
        private static readonly ConfigurationProperty PropertyVisible;
        private static readonly ConfigurationProperty PropertyDisplayIndex;
        private static readonly ConfigurationProperty PropertyAutoSize;

        static ColumnElement()
        {
            PropertiesColl = new ConfigurationPropertyCollection();
            // Name has no default, so an element read without it returns null from Name and gets a
            // null key in ColumnElementCollection.
            PropertyName = new ConfigurationProperty("Name",typeof(string), null, ConfigurationPropertyOptions.IsKey);
            PropertySize = new ConfigurationProperty("Size",typeof(int), 100, ConfigurationPropertyOptions.None);
            PropertyVisible = new ConfigurationProperty("Visible",typeof(bool), true, ConfigurationPropertyOptions.None);
            // Unset attributes fall back to these defaults: Size 100, Visible true, DisplayIndex
            // -1 and AutoSize true. An element read without them still yields these values from
            // the getters.
            PropertyDisplayIndex = new ConfigurationProperty("DisplayIndex",typeof(int), -1, ConfigurationPropertyOptions.None);
            PropertyAutoSize = new ConfigurationProperty("AutoSize",typeof(bool), true, ConfigurationPropertyOptions.None);

            PropertiesColl.Add(PropertyName);
            PropertiesColl.Add(PropertySize);
            PropertiesColl.Add(PropertyVisible);
            PropertiesColl.Add(PropertyDisplayIndex);
            PropertiesColl.Add(PropertyAutoSize);
        }

        public ColumnElement()
        {
        }

        public ColumnElement(string name, int width, bool visible, bool autoSize, int displayIndex)
        {
            this["Name"] = name;
            this["Size"] = width;
            this["Visible"] = visible;
            this["AutoSize"] = autoSize;
            this["DisplayIndex"] = displayIndex;
        }

        public string Name
        {
            get { return (string) this["Name"]; }
            set { this["Name"] = value; }
        }

        /// <summary>
        /// The width is stored under the attribute name Size, so the string Size must stay the same
        /// here and in the schema, or saved widths are no longer read back.
        /// </summary>
        public int Width
        {
            get { return (int) this["Size"]; }
            set { this["Size"] = value; }
        }

        public bool Visible
        {
            get { return (bool) this["Visible"]; }
            set { this["Visible"] = value; }
        }

        public int DisplayIndex
        {
            get { return (int) this["DisplayIndex"]; }
            set { this["DisplayIndex"] = value; }
        }

        public bool AutoSize
        {
            get { return (bool) this["AutoSize"]; }
            set { this["AutoSize"] = value; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return PropertiesColl; }
        }
    }
}
