// Stand-in for Wpm.Implement.Manager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Wpm.Implement.Manager
{
    public interface IModelsRepository
    {
        IEnumerable<IModel> ModelList { get; }
        IContext GetModelContext(string modelName);
    }
}
