// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    public static class EntityCreationHelper
    {
        public const string ToProduceReferenceTubeEntityType = "_TO_PRODUCE_REF_TUBE";

        /// <summary>A tube to produce, in the quantity, of the reference (null without a reference); the caller saves it.</summary>
        public static IEntity CreateToProduceReferenceTube(IContext context, IEntity reference, long quantity)
        {
            if (reference == null)
                return null;
            var toProduce = context.EntityManager.CreateEntity(ToProduceReferenceTubeEntityType);
            toProduce.SetFieldValue("name", reference.DefaultValue);
            toProduce.SetFieldValue("_REFERENCE", reference.Id);
            toProduce.SetFieldValue("_QUANTITY", quantity);
            return toProduce;
        }
    }
}
