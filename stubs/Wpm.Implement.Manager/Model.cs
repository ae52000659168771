// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System;
using System.Collections.Generic;
using Wpm.Schema.Kernel;

namespace Wpm.Implement.Manager
{
    /// <summary>One model (database): its entities by id, and the next id to give.</summary>
    public class Model : IModel, IKernel, IVersion, IModelVersion
    {
        internal readonly Dictionary<long, Entity> Entities = new Dictionary<long, Entity>();
        private long nextId = 1;
        internal readonly ParameterSetManager Parameters = new ParameterSetManager();

        public Model(int id, string databaseName)
        {
            Id32 = id;
            DatabaseName = databaseName;
        }

        public int Id32 { get; }
        public string DatabaseName { get; }
        public IKernel Kernel => this;
        public IModelVersion ModelVersion => this;
        public DateTime? LastBackup { get; internal set; }

        // The engine version the stand-in answers: 4.0.1.
        public int MajorNumber => 4;
        public int MinorNumber => 0;
        public int BuildNumber => 1;
        public string StringVersion => MajorNumber + "." + MinorNumber + "." + BuildNumber;
        IVersion IKernel.Version => this;
        public object UnitSystem => null;
        public IEntityType GetEntityType(string key) => new EntityType(key);

        internal long NewId()
        {
            lock (Entities) { return nextId++; }
        }
    }
}
