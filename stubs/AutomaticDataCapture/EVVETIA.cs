// Stand-in for FabTrol Pro's data-capture service object (FabTrol Pro is not served by any registry).
// Startup reads the connection string the caller wrote to the executable's configuration file; AuthenticateUser opens a
// connection to the database server it names, as the real service does first. This stand-in holds none of
// FabTrol Pro's user or production tables, so a sign-in that reaches the server is answered Failure: no session
// is ever given, and the data calls are never reached with one.
using System;
using System.Configuration;
using System.Data.SqlClient;
using Fabtrol.AutomaticDataCapture.Core.Enum;
using Fabtrol.AutomaticDataCapture.Core.ViewModel;

namespace Fabtrol.AutomaticDataCapture
{
    public class EVVETIA
    {
        private string connectionString;

        public ProductionService Production { get; } = new ProductionService();

        public CoreDataService CoreData { get; } = new CoreDataService();

        public void Startup()
        {
            // Read from the executable's configuration file itself: under Mono, ConfigurationManager.RefreshSection does not
            // reload a section already read, so the values the caller has just saved would not be seen through it.
            ConnectionStringSettings settings = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).ConnectionStrings.ConnectionStrings["CajunEntities"];
            if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
                throw new ConfigurationErrorsException("The connection string 'CajunEntities' is missing from the configuration file.");
            this.connectionString = settings.ConnectionString;
        }

        public void Shutdown()
        {
            this.connectionString = null;
        }

        public UserSession AuthenticateUser(string userName, string password, out AuthenticationResult result)
        {
            if (this.connectionString == null)
                throw new InvalidOperationException("The service is not started.");

            using (var connection = new SqlConnection(this.connectionString))
            {
                connection.Open();
            }

            result = AuthenticationResult.Failure;
            return null;
        }

        public void LogoutUser(UserSession session)
        {
        }
    }
}
