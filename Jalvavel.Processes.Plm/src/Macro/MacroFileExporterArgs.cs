/*
 * Holds the settings for one macro-file export run, each as a plain read/write property: a
 * workstation id, a code string, an advanced-logs flag and the macro file type.
 */
using ValvoNia.Cad;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Macro
{
    public class MacroFileExporterArgs
    {
        /// <summary>
        /// Starts at -1 and the code string starts empty; the exporter passes both unchanged to the
        /// database load.
        /// </summary>
        private int _workstationId = -1;
        private string _profationalCode = string.Empty;
        private bool _advancedLogs;
        private MacroFileType _macroFileType;

        public int WsId
        {
            get { return _workstationId; }
            set { _workstationId = value; }
        }

        public string PrfCod
        {
            get { return _profationalCode; }
            set { _profationalCode = value; }
        }

        public bool AdvancedLogs
        {
            get { return _advancedLogs; }
            set { _advancedLogs = value; }
        }

        public MacroFileType MacroFileType
        {
            get { return _macroFileType; }
            set { _macroFileType = value; }
        }
    }
}
