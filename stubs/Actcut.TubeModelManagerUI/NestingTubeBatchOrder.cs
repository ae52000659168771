// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManagerUI
{
    /// <summary>Keeps what a tube batch order is given: its tubes to produce and its bars; its section is the tube file's.</summary>
    public class NestingTubeBatchOrder : INestingTubeBatchOrder
    {
        public static INestingTubeBatchOrder Create(IContext context, int ownerId, IEntity quality, IEntity machine, IEntity workshop, IEntity sectionEntity)
        {
            return new NestingTubeBatchOrder { SectionEntity = sectionEntity };
        }

        /// <summary>The 4.1.2 wrapper's (178) form: the order's object kind in place of its owner.</summary>
        public static INestingTubeBatchOrder Create(IContext context, Actcut.ActcutModelHelper.CamObjectType objectType, IEntity quality, IEntity machine, IEntity workshop, IEntity sectionEntity)
            => Create(context, (int)objectType, quality, machine, workshop, sectionEntity);

        public IEntity SectionEntity { get; private set; }
        public IList<IEntity> References { get; } = new List<IEntity>();
        public IList<IEntity> BarTubes { get; } = new List<IEntity>();

        public IEntity AddBatchToProduceReference(IEntity reference, IEntity machine, IEntity workshop)
        {
            if (reference == null) return null;
            References.Add(reference);
            return reference;
        }

        public object AddBatchBarTube(IEntity barTube)
        {
            if (barTube == null) return null;
            BarTubes.Add(barTube);
            return barTube;
        }

        public void InitReference() { }
    }
}
