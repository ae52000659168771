// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using System.Linq;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Actcut.ResourceManager
{
    /// <summary>A machine's cutting conditions: the model's _CUTTING_CONDITION records that name the machine and the material
    /// (type and field keys chosen, as the nesting manager stand-in's _CUTTING_CONDITION/_MATERIAL fields).</summary>
    public class CutMachineInfo : ICut3DMachineInfo
    {
        public const string ConditionTypeKey = "_CUTTING_CONDITION";
        private readonly IEntity machine;

        public CutMachineInfo(IEntity machine) { this.machine = machine; }

        /// <summary>The first condition of the machine for the material, or null when it has none.</summary>
        public IEntity GetDefaultCondition(IEntity material)
        {
            if (material == null) return null;
            var list = machine.Context.EntityManager.GetEntityList(ConditionTypeKey, machine.EntityTypeKey, ConditionOperator.Equal, machine.Id);
            list.Fill(false);
            return list.FirstOrDefault(condition => condition.GetFieldValueAsLong("_MATERIAL") == material.Id);
        }

        /// <summary>The machine's conditions for the material (none without a material).</summary>
        public System.Collections.Generic.IEnumerable<IEntity> GetAvailableConditionForMaterialList(IEntity material)
        {
            if (material == null) return Enumerable.Empty<IEntity>();
            var list = machine.Context.EntityManager.GetEntityList(ConditionTypeKey, machine.EntityTypeKey, ConditionOperator.Equal, machine.Id);
            list.Fill(false);
            return list.Where(condition => condition.GetFieldValueAsLong("_MATERIAL") == material.Id).ToList();
        }

        /// <summary>The stand-in's conditions are read from the model on each call: nothing to load.</summary>
        public void Init(IContext context, IEntity machine) { }
    }
}
