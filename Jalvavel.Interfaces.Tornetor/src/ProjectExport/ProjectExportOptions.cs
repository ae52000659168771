/*
 * Holds the ODBC connection string for the project export as a settable option, plus a read-only
 * copy of the value it had when the object was constructed.
 */
using System.Xml.Serialization;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Api.Link;

namespace Jalvavel.Interfaces.Tornetor.ProjectExport
{
    public class ProjectExportOptions : LinkOptions
    {
        private string odbcConnection = "Driver={SQL Server};Server=dbserver.example\\SQLINSTANCE;Database=SpInterfacesTornetor2;Trusted_Connection=yes;Pooling=true;";
        private string odbcConnectionOriginal = string.Empty;

        public string OdbcConnection
        {
            get { return odbcConnection; }
            set { odbcConnection = value; }
        }

        public string OdbcConnectionOriginal
        {
            get { return odbcConnectionOriginal; }
        }

        public ProjectExportOptions()
        {
            // Copies the default before any outside setter can change it.
            odbcConnectionOriginal = odbcConnection;
        }
    }
}
