// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    /// <summary>A sheet format handed to a batch order, with the quantity of it the batch may use.</summary>
    public interface IBatchFormat
    {
        IEntity Format { get; }
        int Quantity { get; set; }
    }
}
