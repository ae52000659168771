namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using System;

    /// <summary>
    /// The girder CAM export's stages after SearchPartGraphics, which SetAssemblyRow runs in turn: set the Cam3D, write the
    /// 3dm model, write the machining file, then the optional STEP file. No piece of this version holds them (Export.2-17
    /// are other versions' copies over fields in no part). Nothing shows these stages, so each throws; an assembly whose
    /// parts were found stops there and no file is written.
    /// </summary>
    public partial class Export
    {
        private bool SetCam3d()
        {
            throw new NotSupportedException("Girder CAM export: SetCam3d is in no piece of this version");
        }

        private bool Export3dm()
        {
            throw new NotSupportedException("Girder CAM export: Export3dm is in no piece of this version");
        }

        private void Export3do(string exportFileName)
        {
            throw new NotSupportedException("Girder CAM export: Export3do is in no piece of this version");
        }

        private void ExportStepFile(string exportFileName)
        {
            throw new NotSupportedException("Girder CAM export: ExportStepFile is in no piece of this version");
        }
    }
}
