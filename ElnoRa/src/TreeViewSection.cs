/*
 * Defines the configuration schema for tree view column layouts: a section whose default
 * collection holds one TreeViewColumn element per column, keyed by Name, each carrying Width,
 * Visible, AutoSize and DisplayIndex. Property descriptors are built once in static constructors
 * and returned from the Properties overrides, which lets the base configuration classes read and
 * write the attributes by name. The collection is a basic map, so elements are written under their
 * own tag without add, remove or clear directives.
 */
using Core = ValvoNia;
using System.Configuration;

namespace ElnoRa
{
    public class TreeViewSection : Core.Base.Configuration.SectionBase
    {
        /// <summary>
        /// Static, so the descriptor set is built once for every section instance.
        /// </summary>
        private static readonly ConfigurationPropertyCollection _properties;

        private static readonly ConfigurationProperty _itemProperty;

        public TreeViewColumnElementCollection Columns
        {
            get
            {
                return (TreeViewColumnElementCollection)base[_itemProperty];
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return _properties;
            }
        }

        static TreeViewSection()
        {
            _properties = new ConfigurationPropertyCollection();
            // IsDefaultCollection places the TreeViewColumn elements directly inside the section
            // element, with no wrapping Columns element; the default value is null.
            _itemProperty = new ConfigurationProperty(
              "Columns",
              typeof(TreeViewColumnElementCollection), null,
              ConfigurationPropertyOptions.IsDefaultCollection);
            _properties.Add(_itemProperty);
        }
    }

    public sealed class TreeViewColumnElement : ConfigurationElement
    {
        private const string NameProperty = "Name";
        private const string WidthProperty = "Width";
        private const string VisibleProperty = "Visible";
        private const string AutoSizeProperty = "AutoSize";
        private const string DisplayIndexPrpoerty = "DisplayIndex";
        private static readonly ConfigurationPropertyCollection _properties;
        private static readonly ConfigurationProperty _nameProperty;
        private static readonly ConfigurationProperty _WidthProperty;
        private static readonly ConfigurationProperty _VisibleProperty;
        private static readonly ConfigurationProperty _AutoSizeProperty;
        private static readonly ConfigurationProperty _DisplayIndexProperty;

        /// <summary>
        /// Name is the key, so entries are found, replaced and removed by it; its default is null.
        /// </summary>
        public string Name
        {
            get
            {
                return (string)base[NameProperty];
            }
            set
            {
                base[NameProperty] = value;
            }
        }

        /// <summary>
        /// Unset widths read back as 100, the default given in the static constructor.
        /// </summary>
        public int Width
        {
            get
            {
                return (int)base[WidthProperty];
            }
            set
            {
                base[WidthProperty] = value;
            }
        }

        public bool Visible
        {
            get
            {
                return (bool)base[VisibleProperty];
            }
            set
            {
                base[VisibleProperty] = value;
            }
        }
        public bool AutoSize
        {
            get
            {
                return (bool)base[AutoSizeProperty];
            }
            set
            {
                base[AutoSizeProperty] = value;
            }
        }
        /// <summary>
        /// -1 by default, which column ordering treats as no stored position.
        /// </summary>
        public int DisplayIndex
        {
            get
            {
                return (int)base[DisplayIndexPrpoerty];
            }
            set
            {
                base[DisplayIndexPrpoerty] = value;
            }
        }
        /// <summary>
        /// The accessors and the indexed constructor look up descriptors by name in this
        /// collection, so a name must be registered here to be readable.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }
        static TreeViewColumnElement()
        {
            _properties = new ConfigurationPropertyCollection();

            _nameProperty = new ConfigurationProperty(NameProperty,
                    typeof(string), null,
                    ConfigurationPropertyOptions.IsKey);

            _WidthProperty = new ConfigurationProperty(WidthProperty,
                  typeof(int), 100,
                  ConfigurationPropertyOptions.None);

            _VisibleProperty = new ConfigurationProperty(VisibleProperty,
                  typeof(bool), true,
                  ConfigurationPropertyOptions.None);

            _AutoSizeProperty = new ConfigurationProperty(AutoSizeProperty,
                  typeof(bool), true,
                  ConfigurationPropertyOptions.None);

            _DisplayIndexProperty = new ConfigurationProperty(DisplayIndexPrpoerty,
                  typeof(int), -1,
                  ConfigurationPropertyOptions.None);

            _properties.Add(_nameProperty);
            _properties.Add(_WidthProperty);
            _properties.Add(_VisibleProperty);
            _properties.Add(_DisplayIndexProperty);
            _properties.Add(_AutoSizeProperty);
        }

        public TreeViewColumnElement() { }

        /// <summary>
        /// Sets values through the name indexer, which relies on the descriptors the static
        /// constructor has already built; unlike the parameterless form used when loading, every
        /// value is given explicitly.
        /// </summary>
        public TreeViewColumnElement(string name, int width, bool visible, bool autoSize, int displayIndex)
        {
            this[NameProperty] = name;
            this[VisibleProperty] = visible;
            this[WidthProperty] = width;
            this[AutoSizeProperty] = autoSize;
            this[DisplayIndexPrpoerty] = displayIndex;
        }
    }

    public class TreeViewColumnElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get { return "TreeViewColumn"; }
        }

        /// <summary>
        /// Builds a fresh empty collection on each call; the collection itself has no attributes.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return new ConfigurationPropertyCollection(); }
        }

        public TreeViewColumnElement this[int index]
        {
            get
            {
                return (TreeViewColumnElement)BaseGet(index);
            }
            // Replacing at an index removes any element there first, then inserts the new one at
            // the same position.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Lookup by Name yields null when no entry matches, which ConfigTreeView uses to decide
        /// between updating and adding.
        /// </summary>
        public new TreeViewColumnElement this[string nom]
        {
            get
            {
                return (TreeViewColumnElement)BaseGet(nom);
            }
        }
        public void Add(TreeViewColumnElement item)
        {
            base.BaseAdd(item);
        }
        /// <summary>
        /// Removes by the item's Name key, so any entry with that name goes, whether or not it is
        /// the same object.
        /// </summary>
        public void Remove(TreeViewColumnElement item)
        {
            this.BaseRemove(GetElementKey(item));
        }
        public void RemoveAt(int index)
        {
            this.BaseRemoveAt(index);
        }
        public void Clear()
        {
            this.BaseClear();
        }
        /// <summary>
        /// Used by the framework to create an empty element when reading each TreeViewColumn entry.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new TreeViewColumnElement();
        }

        /// <summary>
        /// A null element maps to a null key.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            if (element != null)
            {
                return ((TreeViewColumnElement)element).Name;
            }
            return null;
        }
    }
}
