/*
 * Options saved for the SAP feedback export: a Division text and the SAP connection options. The
 * constructor creates the connection options, so a new instance never has them null.
 */
using System.Runtime.Serialization;
using Jalvavel.Processes.Api.Model.Link;
using System.Windows.Forms;
using Jalvavel.Interfaces.Garvevan.Sap;

namespace Jalvavel.Interfaces.Garvevan.Sap.FeedbackExport
{
    public class ExportOptions : LinkOptions
    {

        public ExportOptions()
        {
            this.ConnectionOptions = new SapHUConnectionOptions();
        }

        /// <summary>
        /// Bound to the Division text box, so edits in the dialog land here at once.
        /// </summary>
        private string _division;
        public string Division { get { return _division; } set { _division = value; } }


        private SapHUConnectionOptions connectionOptions;
        public SapHUConnectionOptions ConnectionOptions { get { return connectionOptions; } set { connectionOptions = value; } }
    }
}
