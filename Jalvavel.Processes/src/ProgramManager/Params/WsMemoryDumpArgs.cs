namespace Jalvavel.Processes.ProgramManager.Params
{
    using System;

    using ValvoNia.Base.Enums;

    /// <summary>
    /// Argument set for dumping the memory of a workshop workstation to a file.
    /// </summary>
    [Serializable]
    public class WsMemoryDumpArgs : ProcessArgs
    {
        private string _fileName;
        private string _ipAdresse;

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public string IpAdresse
        {
            get { return _ipAdresse; }
            set { _ipAdresse = value; }
        }

        public WsMemoryDumpArgs()
        {
            ProcessType = RunProgramProcess.WsMemoryDump;
        }
    }
}
