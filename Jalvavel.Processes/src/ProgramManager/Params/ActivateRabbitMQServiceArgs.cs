namespace Jalvavel.Processes.ProgramManager.Params
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;

    /// <summary>
    /// Argument set for activating the message-broker service on the given vhosts.
    /// </summary>
    [Serializable]
    public class ActivateRabbitMQServiceArgs : ProcessArgs
    {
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

        public ActivateRabbitMQServiceArgs()
        {
            // Callers add the vhosts to the list straight away.
            AppVHosts = new List<string>();
            ProcessType = RunProgramProcess.RabbitMQServiceActivationProcess;
        }
    }
}
