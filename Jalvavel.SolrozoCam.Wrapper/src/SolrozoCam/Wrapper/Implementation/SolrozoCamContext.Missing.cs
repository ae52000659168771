using System;
using System.Collections.Generic;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.Implementation
{
    /// <summary>
    /// Front for the context, as the other fronts of this folder are (no piece holds it; SolrozoCamUI's
    /// constructor names it): every member forwards to the instance SolrozoCamManager loads.
    /// </summary>
    public class SolrozoCamContext : SolrozoCamBase, ISolrozoCamContext
    {
        /// <summary>
        /// Held per instance, so each SolrozoCamContext keeps the instance its constructor fetched.
        /// </summary>
        private ISolrozoCamContext _solrozoCamContext;

        public override string Name => nameof(SolrozoCamContext);

        public SolrozoCamContext()
        {
            _solrozoCamContext = SolrozoCamManager.GetSolrozoCamContextInstance();
        }

        public SolrozoCamContext(string modelName) : this()
        {
            ModelName = modelName;
        }

        public string ModelName
        {
            get { return _solrozoCamContext?.ModelName; }
            set { if (_solrozoCamContext != null) { _solrozoCamContext.ModelName = value; } }
        }

        public IContext Context => _solrozoCamContext?.Context;

        public IModelsRepository ModelsRepository => _solrozoCamContext?.ModelsRepository;

        public Version ModelVersion => _solrozoCamContext?.ModelVersion;

        public DateTime? BackupDate => _solrozoCamContext?.BackupDate;

        public bool IsReady => _solrozoCamContext?.IsReady ?? false;

        public Dictionary<int, string> GetDatabaseList() => _solrozoCamContext?.GetDatabaseList();

        public Dictionary<int, string> GetUserList(string database) => _solrozoCamContext?.GetUserList(database);

        public bool CheckGlobalConfiguration(bool fixError) => _solrozoCamContext?.CheckGlobalConfiguration(fixError) ?? false;

        public bool CheckWpmIniConfiguration(bool fixError, bool isSpEnv, Dictionary<string, string> configValues) => _solrozoCamContext?.CheckWpmIniConfiguration(fixError, isSpEnv, configValues) ?? false;

        public bool Backup(string fileName, string comment, bool minimalBackup) => _solrozoCamContext?.Backup(fileName, comment, minimalBackup) ?? false;

        public bool BackupNestingList(string fileName, List<INesting> listNesting) => _solrozoCamContext?.BackupNestingList(fileName, listNesting) ?? false;
    }
}
