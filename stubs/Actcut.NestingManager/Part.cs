// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>A part of the session: named after its reference entity's default value, with one part set of its own.</summary>
    public class Part : IPart
    {
        public Part(IEntity referenceEntity, long partSetId)
        {
            ReferenceEntity = referenceEntity;
            Name = referenceEntity.DefaultValue;
            PartSet = new PartSet(this, partSetId);
        }

        public string Name { get; }
        public IEntity ReferenceEntity { get; }
        public IPartSet PartSet { get; }
    }
}
