/*
 * Defines the configuration entry that stores a list view column's name and width, and the
 * collection that holds these entries. Each element is keyed by its name property, so the
 * collection finds and removes columns by name. The collection also builds empty elements for the
 * configuration system to fill when entries are read back. Property definitions live in static
 * fields that all instances share.
 */
using System.Configuration;

namespace ElnoRa
{
    public sealed class ListViewColumnElement : ConfigurationElement
    {
        /// <summary>
        /// Built once in the static constructor and returned by Properties, so every element shares
        /// the same property definitions.
        /// </summary>
        static readonly ConfigurationPropertyCollection properties;

        static readonly ConfigurationProperty name;

        static readonly ConfigurationProperty width;

        static ListViewColumnElement()
        {
            ListViewColumnElement.properties = new ConfigurationPropertyCollection();
            // Marked IsKey, which makes the name the element's identity within a keyed collection;
            // it has no default value.
            ListViewColumnElement.name = (new ConfigurationProperty(cp.eab(12611), typeof(string), null, ConfigurationPropertyOptions.IsKey));
            // Width is stored as an int and defaults to 100 when the configuration omits it.
            ListViewColumnElement.width = (new ConfigurationProperty(cp.eab(12617), typeof(int), 100, ConfigurationPropertyOptions.None));
            ListViewColumnElement.properties.Add(ListViewColumnElement.name);
            ListViewColumnElement.properties.Add(ListViewColumnElement.width);
        }

        /// <summary>
        /// Used by CreateNewElement, which builds an empty element that the configuration system
        /// then fills from stored values.
        /// </summary>
        public ListViewColumnElement()
        {
        }

        public ListViewColumnElement(string name, int width)
        {
            this[cp.eab(12606)] = (object)name;
            this[cp.eab(12597)] = (object)width;
        }

        public string Name
        {
            get
            {
                return (string)this[cp.eab(12945)];
            }
            set
            {
                this[cp.eab(12642)] = (object)value;
            }
        }

        public int Width
        {
            get
            {
                return (int)this[cp.eab(12665)];
            }
            set
            {
                this[cp.eab(12671)] = (object)value;
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return ListViewColumnElement.properties;
            }
        }
    }

    public class ListViewColumnElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                // With BasicMap, elements appear directly under their element name, with no add,
                // remove or clear directives.
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                return cp.eab(12555);
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                // Returns a new empty collection on each call, so the collection declares no
                // attributes of its own.
                return new ConfigurationPropertyCollection();
            }
        }

        public new ListViewColumnElement this[int index]
        {
            get
            {
                return (ListViewColumnElement)this.BaseGet(index);
            }
            set
            {
                // Setting an index replaces the element there: any existing one is removed first,
                // and the new one is inserted at the same position.
                if (this.BaseGet(index) != null)
                    this.BaseRemoveAt(index);
                this.BaseAdd(index, value);
            }
        }

        public new ListViewColumnElement this[string nom]
        {
            get
            {
                return (ListViewColumnElement)this.BaseGet(nom);
            }
        }

        public void Add(ListViewColumnElement item)
        {
            this.BaseAdd(item);
        }

        public void Remove(ListViewColumnElement item)
        {
            // Removal goes by key, that is the item's Name, so a stored element with the same name
            // is removed, whether or not it is this instance.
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

        protected override ConfigurationElement CreateNewElement()
        {
            return new ListViewColumnElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // A null element yields a null key instead of throwing.
            if (element != null)
                return ((ListViewColumnElement)element).Name;
            else
                return null;
        }
    }
}
