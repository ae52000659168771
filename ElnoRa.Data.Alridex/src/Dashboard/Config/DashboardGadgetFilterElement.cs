using System.Configuration;
using System.Globalization;

namespace ElnoRa.Data.Alridex.Dashboard.Config
{
    /// <summary>
    /// Element for dashboard gadget filter.
    /// </summary>
    public sealed class DashboardGadgetFilterElement : ConfigurationElement
    {
        /// <summary>
        /// Property collection.
        /// </summary>
        private static readonly ConfigurationPropertyCollection properties;

        /// <summary>
        /// GFL ID.
        /// </summary>
        private static readonly ConfigurationProperty gflIdProperty;

        /// <summary>
        /// GFL type.
        /// </summary>
        private static readonly ConfigurationProperty gflTypProperty;

        /// <summary>
        /// Criteria value.
        /// </summary>
        private static readonly ConfigurationProperty criteriaValueProperty;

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
                return DashboardGadgetFilterElement.properties;
            }
        }
        #endregion

        /// <summary>
        /// Gets selected GFL ID.
        /// </summary>
        #region SelectedGflId

        /// <summary>
        /// Gets selected GFL ID.
        /// </summary>
        public string GflId
        {
            get
            {
                return (string)base["GflId"];
            }
            set
            {
                base["GflId"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets selected GFL type.
        /// </summary>
        #region SelectedGflTyp

        /// <summary>
        /// Gets selected GFL type.
        /// </summary>
        public string GflTyp
        {
            get
            {
                return (string)base["GflTyp"];
            }
            set
            {
                base["GflTyp"] = value;
            }
        }
        #endregion

        /// <summary>
        /// Gets criteria value.
        /// </summary>
        #region CriteriaValue

        /// <summary>
        /// Gets criteria value.
        /// </summary>
        public string CriteriaValue
        {
            get
            {
                return (string)base["CriteriaValue"];
            }
            set
            {
                base["CriteriaValue"] = value;
            }
        }
        #endregion

        /// <inheritdoc/>
        static DashboardGadgetFilterElement()
        {
            properties = new ConfigurationPropertyCollection();
            // GflId is the key, so two Filter elements with the same GflId collide in the
            // collection, and the value is compared as a string.
            gflIdProperty = new ConfigurationProperty("GflId", typeof(string), null, ConfigurationPropertyOptions.IsKey);
            properties.Add(gflIdProperty);
            // Type and criteria default to null, so an element created with the parameterless
            // constructor returns null for both until they are set.
            gflTypProperty = new ConfigurationProperty("GflTyp", typeof(string), null, ConfigurationPropertyOptions.None);
            properties.Add(gflTypProperty);
            criteriaValueProperty = new ConfigurationProperty("CriteriaValue", typeof(string), null, ConfigurationPropertyOptions.None);
            properties.Add(criteriaValueProperty);
        }

        /// <inheritdoc/>
        public DashboardGadgetFilterElement()
        {

        }

        /// <inheritdoc/>
        public DashboardGadgetFilterElement(int gflId)
        {
            // Stored with the invariant culture so the key text does not depend on the user's
            // number format, for example 1234 stays "1234".
            this["GflId"] = gflId.ToString(CultureInfo.InvariantCulture);

            // Criteria starts empty rather than null for elements built from an ID; GflTyp is left
            // null.
            this["CriteriaValue"] = string.Empty;
        }
    }
}
