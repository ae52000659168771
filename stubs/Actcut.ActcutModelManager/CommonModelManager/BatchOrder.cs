// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    /// <summary>Keeps what an order is given: its parts to produce and its sheet formats.</summary>
    public class BatchOrder : IBatchOrder
    {
        public static IBatchOrder Create(IContext context, CamObjectType objectType, IEntity material, IEntity machine, IEntity condition)
        {
            return new BatchOrder { ObjectType = objectType, Material = material, Machine = machine, Condition = condition };
        }

        public CamObjectType ObjectType { get; private set; }
        public IEntity Material { get; private set; }
        public IEntity Machine { get; private set; }
        public IEntity Condition { get; private set; }
        public IList<IEntity> References { get; } = new List<IEntity>();
        public IList<IBatchFormat> Formats { get; } = new List<IBatchFormat>();

        /// <summary>Adds a part to produce (the order's machine and condition are the engine's; the stand-in keeps the order's).</summary>
        public void AddBatchToProduceReference(IEntity reference, IEntity machine, IEntity condition)
        {
            if (reference != null) References.Add(reference);
        }

        public IBatchFormat AddBatchFormat(IEntity format)
        {
            var batchFormat = new BatchFormat(format);
            Formats.Add(batchFormat);
            return batchFormat;
        }
    }
}
