namespace Jalvavel.Processes.ProgramManager.Params
{
    using System;
    using System.Collections.Generic;

    using ValvoNia.Base.Enums;

    /// <summary>
    /// Argument set for backing up the database (whole or light) and the nesting files.
    /// </summary>
    [Serializable]
    public class BackupToSteelProcessArgs : ProcessArgs
    {
        private string _databaseName;
        private string _backupFolder;
        private string _backupFileName;
        private bool _includeDocuments;
        private bool _backupLight;
        private bool _backupSolrozoCam;
        private string _backupSolrozoCamExt;
        private string _backupSolrozoCamCnx;
        private PlateNestingSaveMode _metMode;
        private HashSet<int> _nestingIdList;
        private HashSet<int> _projectIdList;
        private HashSet<int> _fabjobIdList;
        private bool _feedback;
        private bool _onlyLocalDatabase;
        private bool _sentToFtp;
        private string _plmConfigFilePath;

        public string DatabaseName
        {
            get { return _databaseName; }
            set { _databaseName = value; }
        }

        public string BackupFolder
        {
            get { return _backupFolder; }
            set { _backupFolder = value; }
        }

        public string BackupFileName
        {
            get { return _backupFileName; }
            set { _backupFileName = value; }
        }

        public bool IncludeDocuments
        {
            get { return _includeDocuments; }
            set { _includeDocuments = value; }
        }

        public bool BackupLight
        {
            get { return _backupLight; }
            set { _backupLight = value; }
        }

        public bool BackupSolrozoCam
        {
            get { return _backupSolrozoCam; }
            set { _backupSolrozoCam = value; }
        }

        public string BackupSolrozoCamExt
        {
            get { return _backupSolrozoCamExt; }
            set { _backupSolrozoCamExt = value; }
        }

        public string BackupSolrozoCamCnx
        {
            get { return _backupSolrozoCamCnx; }
            set { _backupSolrozoCamCnx = value; }
        }

        public PlateNestingSaveMode MetMode
        {
            get { return _metMode; }
            set { _metMode = value; }
        }

        public HashSet<int> NestingIdList
        {
            get { return _nestingIdList; }
            set { _nestingIdList = value; }
        }

        public HashSet<int> ProjectIdList
        {
            get { return _projectIdList; }
            set { _projectIdList = value; }
        }

        public HashSet<int> FabjobIdList
        {
            get { return _fabjobIdList; }
            set { _fabjobIdList = value; }
        }

        public bool Feedback
        {
            get { return _feedback; }
            set { _feedback = value; }
        }

        public bool OnlyLocalDatabase
        {
            get { return _onlyLocalDatabase; }
            set { _onlyLocalDatabase = value; }
        }

        public bool SentToFtp
        {
            get { return _sentToFtp; }
            set { _sentToFtp = value; }
        }

        public string PlmConfigFilePath
        {
            get { return _plmConfigFilePath; }
            set { _plmConfigFilePath = value; }
        }

        public BackupToSteelProcessArgs()
        {
            ProcessType = RunProgramProcess.BackupDataBase;
        }
    }
}
