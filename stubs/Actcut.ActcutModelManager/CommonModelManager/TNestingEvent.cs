// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;

namespace Actcut.CommonModelManager
{
    /// <summary>
    /// A nesting event the engine raises while a nesting is edited: the front line (its type and points, each point cut or not),
    /// the zone (position and size, its clamps) and a clamp (position, active). The wrapper reads its values by these names.
    /// </summary>
    public class TNestingEvent
    {
        public string AdvFrontLineType { get; set; }
        public IEnumerable<object> AdvFrontLine { get; set; }
        public bool AdvFrontLinePointCut { get; set; }
        public double AdvFrontLinePointX { get; set; }
        public double AdvFrontLinePointY { get; set; }
        public double ZoneLength { get; set; }
        public double ZonePosition { get; set; }
        public double ZoneWidth { get; set; }
        public IEnumerable<object> ZoneClamps { get; set; }
        public bool ClampActive { get; set; }
        public double ClampPosition { get; set; }
    }
}
