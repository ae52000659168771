using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.Tornetor.CustomerImport
{
    /// <summary>
    /// Serializable so the settings can be persisted between runs.
    /// </summary>
    [Serializable]
    public class CustomerImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Connection String corresponding to the database to export in csv 
        /// </summary>
        public string OdbcConnection { get { return odbcConnection; } set { odbcConnection = value; } }

        /// <summary>
        /// Query to executre to do the exportation 
        /// </summary>
        public string OdbcQuery { get { return odbcQuery; } set { odbcQuery = value; } }

        /// <summary>
        /// Connection String corresponding to the database to export in csv 
        /// </summary>
        public string OdbcConnectionOriginal { get { return odbcConnectionOriginal; } }

        /// <summary>
        /// Query to executre to do the exportation 
        /// </summary>
        public string OdbcQueryOriginal { get { return odbcQueryOriginal; } }

        /// <summary>
        /// Interval between two import
        /// </summary>
        public int Interval { get => interval; set => interval = value; }
        public DateTime LastRun { get => lastRun; set => lastRun = value; }

        /// <summary>
        /// Field initializers run before this body, so the Original properties hold the default
        /// connection and query, whatever values are set later.
        /// </summary>
        public CustomerImportOptions()
        {
            odbcConnectionOriginal = odbcConnection;
            odbcQueryOriginal = odbcQuery;
        }

        private string odbcConnection = "Driver { SQL Server Native Client 10 0 };Server=SAGE100\\SAGE100GMAO;Database=SCA;Uid=dallaren; password=12345!";

        private string odbcQuery = "SELECT \"ANACLI\", \"NOM\", \"AUREEMAIL\", \"AURETELE\", \"AUREFAX\", \"LIVTA01\", \"LIVCP01\", \"LIVVI01\", \"LIVPAY01\", \"LIVTEL\", \"LIVMAIL\", \"LIVFAX\",\"AureSTATION\" FROM dbo.AUREMPLOIS";

        private string odbcConnectionOriginal = string.Empty;

        private string odbcQueryOriginal = string.Empty;

        /// <summary>
        /// Time between two automatic imports. LastRun starts at MinValue so the first check finds
        /// the import due.
        /// </summary>
        private int interval = 180;
        private DateTime lastRun = DateTime.MinValue;

        /// <summary>
        /// The source is a database query rather than files, so there are no imported files to
        /// delete.
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            get
            {
                return false;
            }
        }
    }
}
