/*
 * Holds the Filter child elements of the dashboard gadget section as a map keyed by each element's
 * GflId. Elements can be read by position or by GflId. Removal by element looks up its key through
 * GetElementKey. While the configuration is read, CreateNewElement supplies empty elements that
 * are then filled.
 */
using System.Configuration;

namespace ElnoRa.Data.Alridex.Dashboard.Config
{
    /// <summary>
    /// Collection for dashboard gadget filters.
    /// </summary>
    public class DashboardGadgetFilterElementCollection : ConfigurationElementCollection
    {
        /// <summary>
        /// With BasicMap, each element appears directly as a Filter entry, with no add, remove or
        /// clear directives.
        /// </summary>
        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        protected override string ElementName
        {
            get
            {
                return "Filter";
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return new ConfigurationPropertyCollection();
            }
        }

        public DashboardGadgetFilterElement this[int index]
        {
            get
            {
                return (DashboardGadgetFilterElement)this.BaseGet(index);
            }
            set
            {
                // Setting an index replaces the existing element there, removing it before the new
                // one is inserted at the same position.
                if (this.BaseGet(index) != null)
                {
                    this.BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        /// <inheritdoc/>
        public new DashboardGadgetFilterElement this[string gflId]
        {
            get
            {
                return (DashboardGadgetFilterElement)this.BaseGet(gflId);
            }
        }

        public void Add(DashboardGadgetFilterElement item)
        {
            base.BaseAdd(item);
        }

        public void Remove(DashboardGadgetFilterElement item)
        {
            // Removal matches on the GflId key, not on the instance itself.
            base.BaseRemove(GetElementKey(item));
        }

        public new void RemoveAt(int index)
        {
            base.BaseRemoveAt(index);
        }

        public new void Clear()
        {
            base.BaseClear();
        }

        protected override ConfigurationElement CreateNewElement()
        {
            return new DashboardGadgetFilterElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            // A null element yields a null key.
            if (element != null)
                return ((DashboardGadgetFilterElement)element).GflId;
            return null;
        }
    }
}
