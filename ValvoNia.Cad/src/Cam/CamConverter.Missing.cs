using System;
using ValvoNia.Cad.Cam3D.ProjectStructure;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Steps of CamConverter that ConvertPartCam calls after ConvertCAMParser but whose bodies did
    /// not come with the commit: the parse of the part's CAD data and the update of the part's
    /// faces. Each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class CamConverter
    {
        /// <summary>Parses the CAD data of the part after its CAM data.</summary>
        private static void ConveryCadParser(Part part, CCam cam)
        {
            throw new NotSupportedException("CamConverter.ConveryCadParser: its body did not come with the commit");
        }

        /// <summary>Updates the faces of the part from both parses.</summary>
        private static void AutoUpdateFacesForPart(Part part)
        {
            throw new NotSupportedException("CamConverter.AutoUpdateFacesForPart: its body did not come with the commit");
        }
    }
}
