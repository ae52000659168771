/*
 * Wraps another configuration system and passes every section request through to it, except
 * appSettings and connectionStrings. For those two it builds copies that carry database connection
 * values taken from a FabtrolDataBaseConnectionInfo. Each rebuilt section is cached on first
 * request and returned from then on. RefreshConfig drops a cached section so that the next
 * GetSection call rebuilds it from the refreshed base configuration.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Configuration.Internal;


namespace Jalvavel.Interfaces.FabtrolPro
{
    /// <summary>
    /// Every lookup for other section names, and every refresh, is forwarded to the wrapped system.
    /// </summary>
    internal sealed class ConfigProxy : IInternalConfigSystem
    {
        private readonly IInternalConfigSystem myInterface;
        /// <summary>
        /// Cached appSettings copy; null means it has not been built yet or was dropped by
        /// RefreshConfig.
        /// </summary>
        private object mySection;
        private object myConnectionSection;
        /// <summary>
        /// Read each time a section is rebuilt, so changes to this object show up only after
        /// RefreshConfig clears the cache.
        /// </summary>
        private FabtrolDataBaseConnectionInfo myConnectionInfo;

        /// <summary>
        /// Nothing is built here; each section is assembled on the first GetSection call for it.
        /// </summary>
        public ConfigProxy(IInternalConfigSystem baseconf, FabtrolDataBaseConnectionInfo connectionInfo)
        {
            this.myInterface = baseconf;
            this.myConnectionInfo = connectionInfo;
        }


        /// <summary>
        /// This method is responsible for returning the different sections 
        /// </summary>
        public object GetSection(string configKey)
        {
            // Repeated calls return the same cached instance, so the base system is not consulted
            // again until a refresh.
            if (configKey == "appSettings" && this.mySection != null)
            {
                return this.mySection;
            }
            if (configKey == "connectionStrings" && this.myConnectionSection != null)
            {
                return this.myConnectionSection;
            }

            // For any other key, this base result is returned unchanged.
            var obj = this.myInterface.GetSection(configKey);

            // If the base result is not a NameValueCollection, nothing is overridden and nothing
            // is cached, so later calls fetch from the base again.
            if (configKey == "appSettings" && obj is NameValueCollection) // this code block is associated with appSettings verbage
            {
                // Working on a copy leaves the base section's collection unmodified.
                var settings = new NameValueCollection((NameValueCollection)obj);
                // Credentials are written only for SQL authentication; in integrated mode any
                // username or password entries from the file stay in the copy.
                if (!this.myConnectionInfo.IntegretedSecurity)
                {
                    // now add the appropriate values for the customer...
                    settings[FabtrolDataBaseConnectionInfo.CONNECTION_TYPE_KEY] = FabtrolDataBaseConnectionInfo.SQL_SERVER_VALUE;
                    settings[FabtrolDataBaseConnectionInfo.USERNAME_KEY] = this.myConnectionInfo.UserName;
                    settings[FabtrolDataBaseConnectionInfo.PASSWORD_KEY] = this.myConnectionInfo.Password;
                }
                else
                {
                    settings[FabtrolDataBaseConnectionInfo.CONNECTION_TYPE_KEY] = FabtrolDataBaseConnectionInfo.WINNT_VALUE;
                }

                settings[FabtrolDataBaseConnectionInfo.HOST_KEY] = this.myConnectionInfo.ServerName;
                settings[FabtrolDataBaseConnectionInfo.DATABASE_KEY] = this.myConnectionInfo.DataBaseName;
                // The port entry is cleared in both modes.
                settings[FabtrolDataBaseConnectionInfo.PORT_KEY] = "";
                // line allows for changing which mode is being utilized on configuration binding.
                settings[FabtrolDataBaseConnectionInfo.INTEGRETED_KEY] = FabtrolDataBaseConnectionInfo.NO_VALUE;
                settings[FabtrolDataBaseConnectionInfo.PROVIDER_KEY] = FabtrolDataBaseConnectionInfo.PROVIDER_VALUE;
                settings[FabtrolDataBaseConnectionInfo.DRIVER_KEY] = FabtrolDataBaseConnectionInfo.DRIVER_VALUE;
                settings[FabtrolDataBaseConnectionInfo.DATABASE_TYPE_KEY] = FabtrolDataBaseConnectionInfo.DATABASE_TYPE_VALUE;

                obj = this.mySection = settings;
            }
            // this block of statements is associated with connectionstrings block of configuration verbage
            else if (configKey == "connectionStrings" && obj is ConnectionStringsSection)
            {
                // A fresh section holds the file's entries plus the two generated ones, without
                // adding to the base section.
                var css = new ConnectionStringsSection();

                // for each setting within the section, add to the rebuilt section...
                foreach (ConnectionStringSettings connectionString in ((ConnectionStringsSection)obj).ConnectionStrings)
                {
                    css.ConnectionStrings.Add(connectionString);
                }

                string sqlConnString = null;
                if (this.myConnectionInfo.IntegretedSecurity)
                {
                    // For example, ServerName "srv" and DataBaseName "db" give "Data
                    // Source=srv;Initial Catalog=db;Integrated Security=True"; the values are
                    // inserted as they are, without escaping.
                    sqlConnString = String.Format("Data Source={0};Initial Catalog={1};Integrated Security=True", this.myConnectionInfo.ServerName, this.myConnectionInfo.DataBaseName);
                }
                else
                {
                    sqlConnString = String.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3}", this.myConnectionInfo.ServerName, this.myConnectionInfo.DataBaseName, this.myConnectionInfo.UserName, this.myConnectionInfo.Password);
                }

                string efConnString = null;
                if (this.myConnectionInfo.IntegretedSecurity)
                {
                    efConnString = String.Format(@"provider=System.Data.SqlClient;provider connection string=""Data Source={0};Initial Catalog={1};Integrated Security=True;MultipleActiveResultSets=True""", this.myConnectionInfo.ServerName, this.myConnectionInfo.DataBaseName);
                }
                else
                {
                    // The Entity Framework form wraps the same SQL settings; integrated mode adds
                    // MultipleActiveResultSets, while SQL authentication adds Connect Timeout=900.
                    efConnString = String.Format(@"provider=System.Data.SqlClient;provider connection string=""Data Source={0};Initial Catalog={1};User ID={2};Password={3};Connect Timeout=900""", this.myConnectionInfo.ServerName, this.myConnectionInfo.DataBaseName, this.myConnectionInfo.UserName, this.myConnectionInfo.Password);
                }

                var connectionString1 = new ConnectionStringSettings("MyConnectionString", sqlConnString);
                var connectionString2 = new ConnectionStringSettings("PLMEntities", efConnString);
                // The generated entries are added after the copied file entries.
                css.ConnectionStrings.Add(connectionString1);
                css.ConnectionStrings.Add(connectionString2);

                obj = this.myConnectionSection = css;
            }
            // return the section (converted contents, or) default otherwise...
            return obj;
        }

        /// <summary>
        /// This method is responsible for refreshing the configuration being utilized.
        /// The cached appSettings and connectionStrings sections are dropped so that GetSection(..) rebuilds them.
        /// </summary>
        public void RefreshConfig(string sectionName)
        {
            // Only these two names drop a cache; every name is still forwarded to the base below.
            if (sectionName == "appSettings")
            {
                this.mySection = null;
            }

            if (sectionName == "connectionStrings")
            {
                this.myConnectionSection = null;
            }

            // The base system is refreshed as well, so the rebuild reads current file values
            // rather than stale ones.
            this.myInterface.RefreshConfig(sectionName);
        }

        /// <summary>
        /// Interop method requirement associated with the System.Configuration.* API...
        /// </summary>
        public bool SupportsUserConfig => this.myInterface.SupportsUserConfig;
    }
}
