// Stand-in for Actcut.TubeModelManager (the CAM engine's tube model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManager
{
    /// <summary>The tube models of a bar: the tube nestings whose bar field names it (field chosen).</summary>
    public static class TubeModelManager
    {
        public const string BarGuidField = "_BAR_GUID";
        /// <summary>The tube nestings' entity type (as the engine's constants name it).</summary>
        public const string NestingTubeEntityType = "_NESTING_TUBE";

        public static List<IEntity> GetTubeModelByBar(IContext context, string barGuid)
        {
            var list = context.EntityManager.GetEntityList(NestingTubeEntityType, BarGuidField, Wpm.Schema.Kernel.ConditionOperator.Equal, barGuid);
            list.Fill(false);
            return list.ToList();
        }
    }
}
