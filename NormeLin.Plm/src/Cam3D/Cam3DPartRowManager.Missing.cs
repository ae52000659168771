using System;

namespace NormeLin.Plm.Cam3D
{
    /// <summary>
    /// Steps that other-version pieces of Cam3DPartRowManager call and no piece holds: building the 3D part from the CAM data step by
    /// step (Cam3DPartRowManager.UpdateCam3D), loading the graphics, the sector update (Update) and two helpers under obfuscated names
    /// (Cam3DPartRowManager.UpdateFromCam3D). Their bodies did not come with the commit and nothing in the tree shows them: each one throws
    /// NotSupportedException when reached.
    /// </summary>
    public sealed partial class Cam3DPartRowManager
    {
        private void AddReferenceLinear() { throw new NotSupportedException("Cam3DPartRowManager.AddReferenceLinear: its body did not come with the commit"); }
        private void AddMaterial() { throw new NotSupportedException("Cam3DPartRowManager.AddMaterial: its body did not come with the commit"); }
        private void AddStopHoles() { throw new NotSupportedException("Cam3DPartRowManager.AddStopHoles: its body did not come with the commit"); }
        private void AddBlindHoles() { throw new NotSupportedException("Cam3DPartRowManager.AddBlindHoles: its body did not come with the commit"); }
        private void AddChanfrein() { throw new NotSupportedException("Cam3DPartRowManager.AddChanfrein: its body did not come with the commit"); }
        private void AddProfil() { throw new NotSupportedException("Cam3DPartRowManager.AddProfil: its body did not come with the commit"); }
        private void AddItemLength() { throw new NotSupportedException("Cam3DPartRowManager.AddItemLength: its body did not come with the commit"); }
        private void AddToolings() { throw new NotSupportedException("Cam3DPartRowManager.AddToolings: its body did not come with the commit"); }
        private void AddAdditionnals(bool fromCam) { throw new NotSupportedException("Cam3DPartRowManager.AddAdditionnals: its body did not come with the commit"); }
        private bool TryAddContours() { throw new NotSupportedException("Cam3DPartRowManager.TryAddContours: its body did not come with the commit"); }
        private void AddContours() { throw new NotSupportedException("Cam3DPartRowManager.AddContours: its body did not come with the commit"); }
        private void AddContourHoles() { throw new NotSupportedException("Cam3DPartRowManager.AddContourHoles: its body did not come with the commit"); }
        private void LoadGraphics() { throw new NotSupportedException("Cam3DPartRowManager.LoadGraphics: its body did not come with the commit"); }
        private void UpdateSectors(bool initCheckingState, bool updateWeight) { throw new NotSupportedException("Cam3DPartRowManager.UpdateSectors: its body did not come with the commit"); }
        private void imo(bool a, bool b) { throw new NotSupportedException("Cam3DPartRowManager.imo: its body did not come with the commit"); }
        private void imp() { throw new NotSupportedException("Cam3DPartRowManager.imp: its body did not come with the commit"); }
    }
}
