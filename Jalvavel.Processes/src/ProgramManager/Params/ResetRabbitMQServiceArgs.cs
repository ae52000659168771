/*
 * Holds the server, credentials and list of virtual hosts for a RabbitMQ service reset, and tags
 * itself with that process kind. The host list starts empty so entries can be added right after
 * construction.
 */
namespace Jalvavel.Processes.ProgramManager.Params
{
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;

    public class ResetRabbitMQServiceArgs : ProcessArgs
    {
        /// <summary>
        /// The password is held as a plain string alongside the user name.
        /// </summary>
        private List<string> _appVHosts;
        private string _serverName;
        private string _userName;
        private string _password;

        public List<string> AppVHosts
        {
            get { return _appVHosts; }
            set { _appVHosts = value; }
        }

        public string ServerName
        {
            get { return _serverName; }
            set { _serverName = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public ResetRabbitMQServiceArgs()
        {
            // A non-null empty list lets callers add hosts without a null check; a reset with no
            // hosts listed has an empty list rather than null.
            AppVHosts = new List<string>();
            ProcessType = RunProgramProcess.RabbitMQServiceResetProcess;
        }
    }

}
