/*
 * Holds the outcome of a configuration read; the constructor assigns a new ConfigurationParams, so
 * ConfigParams starts non-null.
 */
namespace Jalvavel.Processes.Plm.Configuration
{
    using ValvoNia.Base;

    public class ConfigurationParamsReaderResult
    {
        private ConfigurationParams configParams;

        public ConfigurationParamsReaderResult()
        {
            this.ConfigParams = new ConfigurationParams();
        }

        public ConfigurationParams ConfigParams
        {
            get
            {
                return this.configParams;
            }
            set
            {
                this.configParams = value;
            }
        }
    }
}
