using System.Configuration;

namespace ElnoRa.Data.Alridex.Dashboard.Config
{
    /// <summary>
    /// Section for dashboard gadget.
    /// </summary>
    public class DashboardGadgetSection : ValvoNia.Base.Configuration.SectionBase
    {
        /// <summary>
        /// Property collection.
        /// </summary>
        private static readonly ConfigurationPropertyCollection properties;

        /// <summary>
        /// Filters.
        /// </summary>
        private static readonly ConfigurationProperty filtersProperty;

        /// <summary>
        /// Selected group by ID.
        /// </summary>
        private static readonly ConfigurationProperty selectedGroupByIdProperty;

        /// <summary>
        /// Gets or sets selected group by ID.
        /// </summary>
        #region SelectedGroupById

        /// <summary>
        /// Gets or sets selected group by ID.
        /// </summary>
        public int SelectedGroupById
        {
            get
            {
                // The cast cannot fail on a missing attribute because the declared default is the
                // boxed int -1.
                return (int)base["SelectedGroupById"];
            }
            set
            {
                base["SelectedGroupById"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets filters.
        /// </summary>
        #region Filters

        /// <summary>
        /// Gets filters.
        /// </summary>
        public DashboardGadgetFilterElementCollection Filters
        {
            get
            {
                // Read through the static property rather than by name; the collection instance
                // comes from the configuration system, so the getter needs no setter.
                return (DashboardGadgetFilterElementCollection)base[DashboardGadgetSection.filtersProperty];
            }
        }
        #endregion

        /// <summary>
        /// Gets properties.
        /// </summary>
        #region Properties

        /// <summary>
        /// Gets properties.
        /// </summary>
        protected override ConfigurationPropertyCollection Properties
        {
            get
            {
                return DashboardGadgetSection.properties;
            }
        }
        #endregion

        /// <inheritdoc/>
        static DashboardGadgetSection()
        {
            properties = new ConfigurationPropertyCollection();
            // IsDefaultCollection lets the Filter elements sit directly inside the section element
            // instead of under a wrapping Filters element.
            filtersProperty = new ConfigurationProperty("Filters", typeof(DashboardGadgetFilterElementCollection), default, ConfigurationPropertyOptions.IsDefaultCollection);
            properties.Add(filtersProperty);
            // A default of -1 means no grouping has been chosen yet; the getter's int cast relies
            // on this declared type and default.
            selectedGroupByIdProperty = new ConfigurationProperty("SelectedGroupById", typeof(int), -1, ConfigurationPropertyOptions.None);
            properties.Add(selectedGroupByIdProperty);
        }
    }
}
