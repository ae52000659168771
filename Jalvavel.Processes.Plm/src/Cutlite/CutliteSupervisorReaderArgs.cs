using ValvoNia.Base.Enums;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Cutlite
{
    /// <summary>
    /// Cutlite Workstation reader arguments
    /// </summary>
    public class CutliteSupervisorReaderArgs
    {

       // private workstations to read
        private CutliteSupervisorReaderWsArgs[] m_WsArgs;

        /// <summary>
        /// Keys are alarm codes as strings; it may be left null.
        /// </summary>
        private Dictionary<string, string> m_DicAlarmMsg;
        
        /// <summary>
        /// Nullable, but the constructor sets French by default.
        /// </summary>
        private Langue? m_Language;

        
        /// <summary>
        /// WorkStation to read
        /// </summary> 
        public CutliteSupervisorReaderWsArgs[] WsArgs
        {
            get
            {
                return this.m_WsArgs;
            }

            set
            {
                this.m_WsArgs = value;
            }
        }

      
        /// <summary>
        /// Cutlite alarm messages
        /// </summary>
        public Dictionary<string, string> DicAlarmMsg
        {
            get
            {
                return this.m_DicAlarmMsg;
            }

            set
            {
                this.m_DicAlarmMsg = value;
            }
        }

      
        /// <summary>
        /// Language for dictionnary alarm
        /// </summary>
        public Langue? Language
        {
            get
            {
                return this.m_Language;
            }

            set
            {
                this.m_Language = value;
            }
        }

       /// <summary>
       /// constructor class
       /// </summary>
        public CutliteSupervisorReaderArgs() 
        {
            // French is the default; callers override it after construction.
            this.Language = Langue.FRANCAIS;
           
        }
    }
}
