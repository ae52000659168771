/*
 * Exposes the configuration section that holds the list view column entries. Its only property is
 * marked IsDefaultCollection, so column elements sit directly inside the section element instead
 * of under a wrapping element.
 */
using System.Configuration;

namespace ElnoRa
{
    public class ListViewSection : ValvoNia.Base.Configuration.SectionBase
    {
        static readonly ConfigurationPropertyCollection properties;

        static readonly ConfigurationProperty columns;

        static ListViewSection()
        {
            ListViewSection.properties = new ConfigurationPropertyCollection();
            ListViewSection.columns = (new ConfigurationProperty(cp.eab(13006), typeof(ListViewColumnElementCollection), null, ConfigurationPropertyOptions.IsDefaultCollection));
            ListViewSection.properties.Add(ListViewSection.columns);
        }

        public ListViewColumnElementCollection Columns
        {
            get
            {
                // Indexing by the ConfigurationProperty object returns the collection that the
                // configuration system created for this section.
                return (ListViewColumnElementCollection)this[ListViewSection.columns];
            }
        }

        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return ListViewSection.properties;
            }
        }
    }
}
