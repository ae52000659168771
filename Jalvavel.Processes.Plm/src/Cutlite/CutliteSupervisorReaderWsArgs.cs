using ValvoNia.Base.WorkstationType;

namespace Jalvavel.Processes.Plm.Cutlite
{
    /// <summary>
    /// Arguments parameter for workstation
    /// </summary>
    public class CutliteSupervisorReaderWsArgs
    {
       
        // private WorkStation ID
        private int m_WsId;

        // private IPAdress
        private string m_WsIpAddress;

        // private WsType
        private WsType m_WsType;

        // private WsTypeName
        private string m_WsName;

        /// <summary>
        /// WorkStation reader ID 
        /// </summary>
        public int WsId
        {
            get
            {
                return this.m_WsId;
            }

            set
            {
                this.m_WsId = value;
            }
        }

        /// <summary>
        /// Ip Adress for Connect
        /// </summary>
        public string WsIpAddress
        {
            get
            {
                return this.m_WsIpAddress;
            }

            set
            {
                this.m_WsIpAddress = value;
            }
        }

        /// <summary>
        /// Ws Type
        /// </summary>
        public WsType WsType
        {
            get
            {
                return this.m_WsType;
            }

            set
            {
                this.m_WsType = value;
            }
        }

        /// <summary>
        /// Ws Type Name
        /// </summary>
        public string WsNam
        {
            get
            {
                return this.m_WsName;
            }

            internal set
            {
                this.m_WsName = value;
            }
        }

        /// <summary>
        /// Constructor class
        /// </summary>
        public CutliteSupervisorReaderWsArgs()
        {
        }
    }
}
