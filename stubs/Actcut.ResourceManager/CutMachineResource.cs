// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager and resource model), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>
    /// A machine's resource: its simple parameters (declared in the resource model, or set), the per-material parameters
    /// set on it (by key and the entities they are set for) and its evacuation. Save keeps the values set since the last save;
    /// a resource read again answers the saved values.
    /// </summary>
    public class CutMachineResource : ICutMachineResource
    {
        private readonly Dictionary<string, object> saved = new Dictionary<string, object>();
        private Dictionary<string, object> values = new Dictionary<string, object>();

        public MachineResourceModel MachineResourceModel { get; } = new MachineResourceModel();
        public Evacuation Evacuation { get; } = new Evacuation();

        public object GetSimpleParameterValue(string key)
        {
            if (values.TryGetValue(key, out var value)) return value;
            return MachineResourceModel.SimpleParameterList.Find(key)?.Value;
        }

        public void SetSimpleParameterValue(string key, object value) => values[key] = value;

        public bool SimpleParameterExist(string key) => values.ContainsKey(key) || MachineResourceModel.SimpleParameterList.Find(key) != null;

        public object GetParameterValue(string key, IEntity mainEntity, IEntity entity) => GetSimpleParameterValue(Key(key, mainEntity, entity));

        public object GetParameterValue(string key, IEntity mainEntity, IEntity entity, IEntity toolClassEntity, IEntity angleEntity)
            => GetSimpleParameterValue(Key(key, mainEntity, entity, toolClassEntity, angleEntity));

        /// <summary>The key a per-entity parameter is kept under: the parameter key and the ids of the entities it is set for.</summary>
        public static string Key(string key, params IEntity[] entities) => key + string.Concat(entities.Where(e => e != null).Select(e => "|" + e.Id));

        public void Save()
        {
            lock (saved) { foreach (var v in values) saved[v.Key] = v.Value; }
        }

        internal CutMachineResource Read()
        {
            lock (saved) { values = new Dictionary<string, object>(saved); }
            return this;
        }
    }
}
