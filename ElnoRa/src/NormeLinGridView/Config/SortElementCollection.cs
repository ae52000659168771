/*
 * Keeps the saved sort levels of a grid as SortElement objects keyed by their integer Index. They
 * are read from SortElement tags placed directly under the parent, as a BasicMap. Access is either
 * by position through the int indexer or by key through the string indexer, and changes are passed
 * straight to the base collection methods.
 */
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public class SortElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "SortElement"; }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get { return new ConfigurationPropertyCollection(); }
        }

        public SortElement this[int index]
        {
            get { return (SortElement) BaseGet(index); }
            set
            {
                // Removing the current occupant first makes the setter replace the element at that
                // position instead of pushing it back one place.
                if (BaseGet(index) != null)
                    BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Lookup by key goes through BaseGet(object); the key is an int, so the string argument
        /// is parsed and boxed as an int before the lookup.
        /// </summary>
        public new SortElement this[string nom]
        {
            get
            {
                int cle;
                // Parsing "3" gives the key 3, and the object cast routes it to the key lookup, so
                // the element whose Index is 3 comes back, wherever it sits.
                return int.TryParse(nom, out cle) ? (SortElement) BaseGet((object) cle) : null;
            }
        }

        public void Add(SortElement item)
        {
            BaseAdd(item);
        }

        public void Remove(SortElement item)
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
            return new SortElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // Boxes Index as the key, so a string such as "3" would not match the stored key 3
            // without the parse in the string indexer.
            return element != null ? (object) ((SortElement) element).Index : null;
        }
    }
}
