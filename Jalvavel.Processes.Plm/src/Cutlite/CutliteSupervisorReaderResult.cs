using Jalvavel.Processes.Api.Model;

namespace Jalvavel.Processes.Plm.Cutlite
{
    /// <summary>
    /// Supervisor CutLite reader result
    /// </summary>
    public class CutliteSupervisorReaderResult
    {
        /// <summary>
        /// Null when no station was read, never an empty array.
        /// </summary>
        private MonitoringWorkstationItem[] m_WsItems;

       
        /// <summary>
        /// Retrieve WorkStation items
        /// </summary>
        public MonitoringWorkstationItem[] WsItems
        {
            get
            {
                return this.m_WsItems;
            }

            set
            {
                this.m_WsItems = value;
            }
        }
    }
}
