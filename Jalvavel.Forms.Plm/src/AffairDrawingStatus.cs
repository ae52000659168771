using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Project;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartGraphics;

namespace Jalvavel.Forms.Plm
{
    // The two routines of the affair manager that the drawing and project screens call, moved here from its piece
    // FormGestionAffaireManager.SetJobStatus.cs, which stays out with the affair screen (its 60-odd pieces wait for the Plan, Ship,
    // Nesting, Production and ProjectManager folders); DrawingStatus.Abort is this version's Abandonne and DrawingStatus.None its Null (an unreadable status).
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

        public static List<Drawing_Row> GetDrawingsStatusToChangeFromProjectStatus(Project_Row project, Drawing_Table drawingTable)
        {
            List<Drawing_Row> bradavanToReturn = new List<Drawing_Row>();
            DrawingStatus projectStatus = project.COM_CAT.ToEnumType(DrawingStatus.Null);

            // An aborted project pulls every drawing not yet aborted, whatever its current status.
            if(projectStatus == DrawingStatus.Abandonne)
            {
                bradavanToReturn = drawingTable
                    .Where(dwgRow => dwgRow.DWG_CATint != (int)DrawingStatus.Abandonne)
                    .ToList();
            }
            else
            {
                // On save the current value may differ from the one loaded; the original version
                // is what the project left, so drawings still at that old status follow the
                // project too.
                DrawingStatus initialProjectStatus = project.DataRow["COM_CAT", System.Data.DataRowVersion.Original].ToEnumType(DrawingStatus.Null);

                // With one drawing no filter is set, so the single drawing always follows the
                // project. With several, only drawings at or above the new status (but below
                // Abort) or still at the old project status are taken; leaving Delivered skips the
                // filter.
                if (drawingTable.Count > 1 && initialProjectStatus != DrawingStatus.Delivered)
                {
                    // The expression reads as (DWG_CAT >= new AND DWG_CAT < Abort) OR DWG_CAT =
                    // old, since AND binds tighter than OR. Example with new = 3, old = 2:
                    // drawings at 2 and from 3 up to below Abort match.
                    drawingTable.Filter = string.Format("DWG_CAT >= {0} AND DWG_CAT < {1} OR DWG_CAT = {2}",
                        (int)projectStatus, (int)DrawingStatus.Abandonne, (int)initialProjectStatus);
                }
                if (drawingTable.Count > 0)
                {
                    bradavanToReturn = drawingTable
                        .Where(dwgRow => dwgRow.DWG_CATint != (int)DrawingStatus.Abandonne)
                        .ToList();
                }
                // Delivery removes the part graphics of the whole project and flags its parts for
                // a graphics update; this runs while the drawing list is being worked out, not
                // when it is applied.
                if (projectStatus == DrawingStatus.Delivered)
                {
                    PartGraphics_Factory.DeleteByComId(project.COM_ID.ToInt32(0));
                    Part_Factory.SetPartGraphicsUpdate(project.COM_ID.ToInt32(0));      
                }
            }
            return bradavanToReturn;
        }
    }
}
