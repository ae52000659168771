/*
 * Maps the repeated column entries of a grid's configuration to ColumnElement objects keyed by
 * column name. As a BasicMap, the entries appear directly as column tags, with no add, remove or
 * clear wrappers. CreateNewElement supplies the empty element that the configuration system fills
 * from each entry.
 */
using System.Configuration;

namespace ElnoRa.NormeLinGridView.Config
{
    public class ColumnElementCollection : ConfigurationElementCollection
    {
        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        protected override string ElementName
        {
            get { return "column"; }
        }

        /// <summary>
        /// A fresh empty collection each call, because the collection element itself carries no
        /// attributes.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return new ConfigurationPropertyCollection(); }
        }

        public ColumnElement this[int index]
        {
            get { return (ColumnElement) BaseGet(index); }
            set
            {
                // Removing the current occupant first makes the setter replace the element at that
                // position instead of pushing it back one place.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }

        /// <summary>
        /// Hides the base indexer that reads properties by attribute name, so on this type a string
        /// index looks up a column by its Name key.
        /// </summary>
        public new ColumnElement this[string nom]
        {
            get { return (ColumnElement) BaseGet(nom); }
        }

        public void Add(ColumnElement item)
        {
            BaseAdd(item);
        }

        public void Remove(ColumnElement item)
        {
            // Removes by the Name key, so whichever stored column has that name is removed, even
            // if it is a different instance.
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
            return new ColumnElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return element != null ? ((ColumnElement) element).Name : null;
        }
    }
}
