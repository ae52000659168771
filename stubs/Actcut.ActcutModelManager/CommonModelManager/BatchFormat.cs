// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    public class BatchFormat : IBatchFormat
    {
        public BatchFormat(IEntity format) { Format = format; }
        public IEntity Format { get; }
        public int Quantity { get; set; }
    }
}
