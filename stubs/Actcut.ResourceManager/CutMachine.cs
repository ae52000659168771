// Stand-in for Actcut.ResourceManager (the CAM engine's resource manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.ResourceManager
{
    /// <summary>A cutting machine of a model: its entity, its technology and its resource.</summary>
    public class CutMachine : ICut3DMachine
    {
        // The machine entity types of the engine's model (the wrapper's keys).
        public const string EntityTypeKey = "_CUT_MACHINE_TYPE";
        public const string Entity3DTypeKey = "_CUT3D_MACHINE_TYPE";

        private readonly CutMachineResource resource = new CutMachineResource();

        public CutMachine(IEntity entity)
        {
            Entity = entity;
            Techno = new ARsc40.Techno();
        }

        public long Id => Entity.Id;
        public string Name => Entity.DefaultValue;
        public IEntity Entity { get; }
        public IEntity MachineEntity => Entity;
        public ARsc40.Techno Techno { get; }
        public ICutMachineInfo CutMachineInfo => new CutMachineInfo(Entity);
        public ICut3DMachineInfo Cut3DMachineInfo => new CutMachineInfo(Entity);
        /// <summary>The machine's cutting conditions.</summary>
        public IEntityList ConditionEntityList => Linked(Actcut.ResourceManager.CutMachineInfo.ConditionTypeKey);
        public ICut3DMachineResource GetCut3DMachineResource(bool readOnly) => new Cut3DMachineResource();
        public ICut3DMachineResource GetCut3DMachineResource() => GetCut3DMachineResource(true);
        /// <summary>The machine's resource, as last saved (values set and not saved are dropped).</summary>
        public ICutMachineResource GetCutMachineResource(bool readOnly) => resource.Read();

        public ICutMachineResource GetCutMachineResource() => resource.Read();

        // The machine's linked entities of the model: its quality and material sets, tool classes and angles, by the
        // machine field they carry (type keys chosen, as the wrapper's tool class key _CUT_MACHINE_TOOLCLASS).
        public IEntityList QualitySetEntityList => Linked("_ALMACAM_QUALITY_SET");
        public IEntityList MaterialSetEntityList => Linked("_MATERIAL_SET");
        public IEntityList ToolClassEntityList => Linked("_CUT_MACHINE_TOOLCLASS");
        public IEntityList AngleEntityList => Linked("_ANGLE");

        private IEntityList Linked(string entityTypeKey)
        {
            var list = Entity.Context.EntityManager.GetEntityList(entityTypeKey, Entity.EntityTypeKey, Wpm.Schema.Kernel.ConditionOperator.Equal, Entity.Id);
            list.Fill(false);
            return list;
        }
    }
}
