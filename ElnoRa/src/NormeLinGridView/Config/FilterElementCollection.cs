/*
 * Holds the saved filter rows of a grid as FilterElement objects keyed by their integer Index. The
 * collection is a BasicMap whose entries are FilterElement tags placed directly under the parent,
 * without add, remove or clear wrappers. Entries are reached by position through the int indexer,
 * or by key through the string indexer, which converts the text to the int key.
 */
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public class FilterElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "FilterElement"; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return new ConfigurationPropertyCollection(); }
        }

        /// <summary>
        /// Works by position in the collection, not by the Index key. For example, an element with
        /// Index 5 stored first is returned by this[0] and by this["5"].
        /// </summary>
        public FilterElement this[int index]
        {
            get { return (FilterElement) BaseGet(index); }
            set
            {
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Lookup by key parses the string to match the stored keys, which are boxed ints taken from
        /// Index.
        /// </summary>
        public new FilterElement this[string nom]
        {
            get
            {
                int cle;
                // The cast to object selects the key overload of BaseGet; without it, the int
                // would go to the positional overload. Text that is not an integer, such as "a",
                // yields null.
                return int.TryParse(nom, out cle) ? (FilterElement) BaseGet((object) cle) : null;
            }
        }

        public void Add(FilterElement item)
        {
            BaseAdd(item);
        }

        public void Remove(FilterElement item)
        {
            BaseRemove(GetElementKey(item));
        }

        public void RemoveAt(int index)
        {
            BaseRemoveAt(index);
        }

        public void Clear()
        {
            BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new FilterElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Boxes Index as the key, which is why the string indexer must look up with a boxed
            // int rather than the string.
            return element != null ? (object) ((FilterElement) element).Index : null;
        }
    }
}
