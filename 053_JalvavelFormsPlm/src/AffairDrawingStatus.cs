using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;

namespace Jalvavel.Forms.Plm
{
    // The one routine of the affair manager that the drawing screen calls, moved here from its piece
    // FormGestionAffaireManager.61.cs, which stays out with the affair screen (its 60-odd pieces wait for the Plan, Ship,
    // Nesting, Production and ProjectManager folders); DrawingStatus.Abort is this version's Abandonne.
    public partial class FormGestionAffaireManager
    {
        public static bool CanDrawingStatusChangeProjectStatus(Drawing_Row drawingRow, int? projectStatusId)
        {
            // The drawing can only raise the project: its status must be above the project's and
            // neither side may be Abandonne. A null project status gives false.
            bool isAllDrawingDeliver = projectStatusId != null && drawingRow.DWG_CATint > projectStatusId.Value && 
                drawingRow.DWG_CATint != (int)DrawingStatus.Abandonne && projectStatusId.Value.ToEnumType<DrawingStatus>() != DrawingStatus.Abandonne;
            if (isAllDrawingDeliver)
            {
                // Drawings are read fresh from the database, so the stored status of the selected
                // drawing is not used here; it is skipped by id.
                foreach(Drawing_Row dwgRow in Drawing_Factory.GetByProjectId(drawingRow.COM_ID.ToInt32(0)))
                {
                    if (dwgRow.DWG_ID.ToInt32(0) != drawingRow.DWG_ID.ToInt32(0))
                    {
                        // Other drawings already at the project's status block the raise. A
                        // differing one is only let through when this drawing is Delivered and the
                        // other is aborted or itself at or past Delivered; the loop breaks on the
                        // first blocker.
                        if (dwgRow.DWG_CATint != projectStatusId)
                        {
                            if (drawingRow.DWG_CATint != (int)DrawingStatus.Delivered)
                                continue;
                            if (dwgRow.DWG_CATint == (int)DrawingStatus.Abandonne)
                                continue;
                            if (dwgRow.DWG_CATint >= (int)DrawingStatus.Delivered)
                                continue;
                        }
                        isAllDrawingDeliver = false;
                        break;
                    }
                }
            }
            return isAllDrawingDeliver;
        }
    }
}
