// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>
    /// The machines of the engine's models: a machine is an entity of the model (its id); its resource (technology, tools,
    /// parameters) is kept per model and machine, and what is set on it is read back.
    /// </summary>
    public class MachineManager : IMachineManager
    {
        private static readonly Dictionary<string, CutMachine> machines = new Dictionary<string, CutMachine>();

        public static IMachineManager Create() => new MachineManager();

        public ICutMachine GetCutMachine(IContext context, long machineId) => Get(context, machineId);

        public ICut3DMachine GetCut3DMachine(IContext context, long machineId) => Get(context, machineId);

        private static CutMachine Get(IContext context, long machineId)
        {
            var entity = context?.EntityManager.GetEntity(machineId, CutMachine.EntityTypeKey) ?? context?.EntityManager.GetEntity(machineId, CutMachine.Entity3DTypeKey);
            if (entity == null)
                return null;
            string key = context.Model.DatabaseName + "|" + machineId;
            lock (machines)
            {
                if (!machines.TryGetValue(key, out var machine))
                {
                    machine = new CutMachine(entity);
                    machines.Add(key, machine);
                }
                return machine;
            }
        }
    }
}
