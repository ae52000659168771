using System.Configuration;

namespace ElnoRa.Data.Alridex.Dashboard.Config
{
    /// <summary>
    /// Section for dashboard.
    /// </summary>
    public class DashboardSection : ValvoNia.Base.Configuration.SectionBase
    {
        /// <summary>
        /// Property collection.
        /// </summary>
        private static readonly ConfigurationPropertyCollection properties;

        /// <summary>
        /// Definition.
        /// </summary>
        private static readonly ConfigurationProperty definitionStringProperty;

        /// <summary>
        /// Gets or sets definition string.
        /// </summary>
        #region DefinitionString

        /// <summary>
        /// Gets or sets definition.
        /// </summary>
        public string DefinitionString
        {
            get
            {
                // Reads through the string key, so it returns the empty-string default declared in
                // the static constructor when the attribute is absent, never null.
                return (string)base["DefinitionString"];
            }
            set
            {
                base["DefinitionString"] = value;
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
                return DashboardSection.properties;
            }
        }
        #endregion

        /// <inheritdoc/>
        static DashboardSection()
        {
            // The collection is built once per type and shared by every instance; the property
            // name must match the indexer key used by DefinitionString.
            properties = new ConfigurationPropertyCollection();
            // Default is an empty string and no option flags, so the attribute is optional and not
            // treated as a key.
            definitionStringProperty = new ConfigurationProperty("DefinitionString", typeof(string), "", ConfigurationPropertyOptions.None);
            properties.Add(definitionStringProperty);
        }
    }
}
