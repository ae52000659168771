// Stand-in for the Crystal Reports runtime (CrystalDecisions), which no registry serves.
namespace CrystalDecisions.Shared
{
    /// <summary>The database logon a report's tables read through.</summary>
    public class ConnectionInfo
    {
        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }

        public bool IntegratedSecurity { get; set; }
    }
}
