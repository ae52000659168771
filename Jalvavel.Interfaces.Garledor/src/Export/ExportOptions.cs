/*
 * Connection settings for an export, extending LinkOptions with a host name, port, entry point,
 * user credentials and communication and graphics flags, all exposed as public read/write
 * properties over private fields.
 */
namespace Jalvavel.Interfaces.Garledor.Export
{
    using Jalvavel.Processes.Api;
    using Jalvavel.Processes.Api.Model.Link;
    using System;
    using System.Xml.Serialization;

    [Serializable]
    public class ExportOptions : LinkOptions
    {
        /// <summary>
        /// String settings start empty rather than null, so an unset host, entry point or
        /// credential reads as an empty string.
        /// </summary>
        private string pcName = "";
        private string entryPointInp = "";
        /// <summary>
        /// The port is 8001 until a caller assigns another; the setter stores any int without a
        /// range check.
        /// </summary>
        private int pcPort = 8001;
        private CommunicationType commType;
        private string userName = "";
        private string userPwd = "";
        private bool includeGrphInfo = false;

        public CommunicationType CommType
        {
            get { return CommunicationType.Web; }
            set { this.commType = value; }
        }

        [XmlIgnore]
        public int CommTypeInt
        {
            get { return 0; }
            set { this.CommType = (CommunicationType) value; }
        }


        public string PcName
        {
            get { return this.pcName; }
            set
            {
                // The value is stored as given, with no trimming or validation, so null can be
                // set.
                this.pcName = value;
            }
        }        

        public int PcPort
        {
            get { return this.pcPort; }
            set { this.pcPort = value; }
        }

        public string EntryPointInp
        {
            get { return this.entryPointInp; }
            set { this.entryPointInp = value; }
        }

        /// <summary>
        /// Flag used to include screen grph infomation
        /// </summary> 
        public bool IncludeGrphInfo
        {
            get { return false; }
            set { this.includeGrphInfo = value; }
        }


        public string UserName
        {
            get { return userName; }
            set { this.userName = value; }
        }

        public string UserPwd
        {
            get { return userPwd; }
            set { this.userPwd = value; }
        }
    }
}
