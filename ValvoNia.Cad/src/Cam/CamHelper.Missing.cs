using System;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Members of CamHelper that NormeLin.Plm's PartView_Table (another version's sub-assembly builds) calls but that
    /// no piece holds: how the plate of a folded part or of a profile level is unfolded did not come with the commit.
    /// Each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class CamHelper
    {
        /// <summary>The flat plate of a folded U beam, folded with the given ratio.</summary>
        public static CPostCam GetFoldedPlatePartCamBeamU(CPostCam source, double foldRatio)
        {
            throw new NotSupportedException("CamHelper.GetFoldedPlatePartCamBeamU: its body did not come with the commit");
        }

        /// <summary>The flat plate of a folded L beam, folded with the given ratio.</summary>
        public static CPostCam GetFoldedPlatePartCamBeamL(CPostCam source, double foldRatio)
        {
            throw new NotSupportedException("CamHelper.GetFoldedPlatePartCamBeamL: its body did not come with the commit");
        }

        /// <summary>The flat plate of a folded C beam, folded with the given ratio.</summary>
        public static CPostCam GetFoldedPlatePartCamBeamC(CPostCam source, double foldRatio)
        {
            throw new NotSupportedException("CamHelper.GetFoldedPlatePartCamBeamC: its body did not come with the commit");
        }

        /// <summary>The plate of one level (web or flange) of a profile part.</summary>
        public static CCam GetPlatePartCam(Niveau level, CCam source, double weldingThickness, bool removeFlangeThickness)
        {
            throw new NotSupportedException("CamHelper.GetPlatePartCam: its body did not come with the commit");
        }
    }
}
