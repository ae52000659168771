using System;

namespace NormeLin.Plm.Cam3D
{
    public sealed partial class Cam3DProjectRowManager
    {
        protected override void OnLoad()
            => throw new NotSupportedException("Cam3DProjectRowManager.OnLoad: its body did not come with the commit");

        public override void UpdateCam3D(bool forceUpdate = false)
            => throw new NotSupportedException("Cam3DProjectRowManager.UpdateCam3D: its body did not come with the commit");
    }
}
