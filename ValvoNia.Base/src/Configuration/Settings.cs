/*
 * Defines a custom configuration section: UserSettingsSection carries an optional file attribute
 * and a userSettings collection, which is an add/remove/clear map of UserSetting elements keyed by
 * their key attribute. Each type returns a static ConfigurationPropertyCollection from its
 * Properties override, and the framework reads and writes only the properties registered in it.
 * Values are accessed through the static ConfigurationProperty descriptors rather than by
 * attribute names. UserSetting requires a key, and its value defaults to an empty string.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace ValvoNia.Base.Configuration
{
    [ConfigurationCollection(typeof(UserSetting), CollectionType = ConfigurationElementCollectionType.AddRemoveClearMap)]
    public class UserSettings : ConfigurationElementCollection
    {
        /// <summary>
        /// Kept empty: the collection has no attributes of its own, only child elements.
        /// </summary>
        private static ConfigurationPropertyCollection _Properties = new ConfigurationPropertyCollection();

        /// <summary>
        /// Static Constructor
        /// </summary>
        static UserSettings()
        {
        }

        /// <summary>
        /// Setting an index removes any element already there and inserts the new one in its place,
        /// keeping positions of the others.
        /// </summary>
        public UserSetting this[int index]
        {
            get
            {
                return (UserSetting)BaseGet(index);
            }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _Properties; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            // Child elements use the add, remove and clear tags, and removal is matched by the key
            // that GetElementKey returns.
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        /// <summary>
        /// Allow property for accessing setting elements by key.
        /// </summary>
        public new UserSetting this[string key]
        {
            // Hides the base string indexer; a key with no element yields null.
            get
            {
                return (UserSetting)BaseGet(key);
            }
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new UserSetting();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // The key attribute identifies an element, so two entries with the same key refer to
            // the same setting.
            return (element as UserSetting).Key;
        }

        public void Add(UserSetting setting)
        {
            BaseAdd(setting);
        }
    }

    public class UserSetting : ConfigurationElement
    {
        /// <summary>
        /// Key has no default and must be present; Value defaults to an empty string when the
        /// attribute is absent.
        /// </summary>
        private static ConfigurationProperty _Key = new ConfigurationProperty("key", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
        private static ConfigurationProperty _Value = new ConfigurationProperty("value", typeof(string), "", ConfigurationPropertyOptions.None);
        private static ConfigurationPropertyCollection _Properties = new ConfigurationPropertyCollection();

        public UserSetting()
        {
        }

        public UserSetting(string key)
        {
            Key = key;
        }

        public UserSetting(string key, string val)
        {
            Key = key;
            Value = val;
        }

        /// <summary>
        /// Static Constructor
        /// </summary>
        static UserSetting()
        {
            // Runs after the field initializer above, so the collection is rebuilt here with
            // exactly the key and value descriptors.
            _Properties = new ConfigurationPropertyCollection();
            _Properties.Add(_Key);
            _Properties.Add(_Value);
        }

        [ConfigurationProperty("key", IsRequired = true)]
        public string Key
        {
            get
            {
                return (string)base[_Key];
            }
            set
            {
                base[_Key] = value;
            }
        }

        [ConfigurationProperty("value")]
        public string Value
        {
            get
            {
                return (string)base[_Value];
            }
            set
            {
                base[_Value] = value;
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _Properties; }
        }
    }

    public class UserSettingsSection : ConfigurationSection
    {
        private static ConfigurationProperty _File = new ConfigurationProperty("file", typeof(string), null, ConfigurationPropertyOptions.None);
        private static ConfigurationProperty _UserSettings = new ConfigurationProperty("userSettings", typeof(UserSettings), null, ConfigurationPropertyOptions.None);
        private static ConfigurationPropertyCollection _Properties = new ConfigurationPropertyCollection();

        /// <summary>
        /// Static Constructor
        /// </summary>
        static UserSettingsSection()
        {
            _Properties = new ConfigurationPropertyCollection();
            _Properties.Add(_File);
            _Properties.Add(_UserSettings);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public UserSettingsSection()
        {
            // GetType, not the declared class, so a derived section records its own type.
            Type type = GetType();
            AssemblyName curAssembly = new AssemblyName(GetType().Assembly.FullName);
            string className = type.FullName;
            string assemblyFile = curAssembly.Name;
            // Yields the full class name, then a comma and the assembly's simple name without
            // version, culture or key token, for example
            // "ValvoNia.Base.Configuration.UserSettingsSection, " followed by that name; this is
            // the type recorded when the section is declared in a saved file.
            SectionInformation.Type = className + ", " + assemblyFile;
        }

        /// <summary>
        /// Gets the File attribute of the configuration section.
        /// </summary>
        [ConfigurationProperty("file", IsRequired = false)]
        public string File
        {
            get
            {
                // Returns null when the file attribute is absent, as the descriptor has no
                // default.
                return (string)this[_File];
            }
        }

        /// <summary>
        /// Gets the UserSettings of the configuration section.
        /// </summary>
        public UserSettings UserSettings
        {
            get
            {
                // Read through the static descriptor registered under the userSettings name, which
                // the static constructor adds to the collection.
                return (UserSettings)this[_UserSettings];
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return _Properties; }
        }
    }
}
