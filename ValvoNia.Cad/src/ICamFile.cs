/*
 * Extends ICadFile with Cam3D contour analysis, creation and angle rotation, and lead-cut
 * conversion into path cuts; baseCut defaults to null and cutType to Straight.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using System.Collections.Generic;

namespace ValvoNia.Cad {
    public interface ICamFile : ICadFile {
        Cam3D.Cam3D AnalyzeCam3DContours(ICam3DItem cam3D);
        Cam3D.Cam3D RotateAngle(ICam3DItem cam3D);
        Cam3D.Cam3D CreateCam3DContours(ICam3DItem cam3D);
        List<ICamPathCut> ConvertLeadcut(PartLeadcut cut, PartLeadcut baseCut = null, PartLeadcutType cutType = PartLeadcutType.Straight);
    }
}
