// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>The model's 3D cut cells (type key chosen); a cell names its machine in its EntityMachine field.</summary>
        public const string Cut3DCellTypeKey = "_CUT3D_CELL";

        public static IEnumerable<IEntity> GetCut3DCellEntityList(IContext context)
        {
            var list = context.EntityManager.GetEntityList(Cut3DCellTypeKey);
            list.Fill(false);
            return list.ToList();
        }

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
