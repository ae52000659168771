// Stand-in for Actcut.NestingManager (the CAM engine's sheet nesting manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Actcut.NestingManager
{
    /// <summary>The engine's nesting session: nestings loaded from the model or created on sheet formats, with the parts placed on them.</summary>
    public interface INestingEngine
    {
        IEnumerable<INesting> NestingList { get; }
        void Init(IContext context, IEntity nestingEntity);
        void Init(IContext context, IEntity materialEntity, IEntity machineEntity, IEntity conditionEntity);
        void AddNesting(IEntity nestingEntity);
        void AddNesting(IEntity nestingEntity, ref string errorMessage);
        IFormat AddFormat(IEntity sheetEntity);
        IPart AddPart(IEntity partEntity, bool quantityFromEntity);
        INesting CreateNesting(IFormat format);
        bool Save(ITransaction transaction);
    }
}
