using System.Collections.Generic;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Drawing;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// While the affair screen is out (its 60-odd pieces wait for the Plan, Ship, Nesting, Production and ProjectManager
    /// folders), the one routine of it that the drawing screen calls, as its piece FormGestionAffaireManager.61.cs holds it,
    /// on this version's names (DrawingStatus.Abort -> Abandonne). This piece goes when the affair screen comes in.
    /// </summary>
    public partial class FormGestionAffaireManager
    {
        public static bool CanDrawingStatusChangeProjectStatus(Drawing_Row drawingRow, int? projectStatusId)
        {
            bool isAllDrawingDeliver = projectStatusId != null && drawingRow.DWG_CATint > projectStatusId.Value &&
                drawingRow.DWG_CATint != (int)DrawingStatus.Abandonne && projectStatusId.Value.ToEnumType<DrawingStatus>() != DrawingStatus.Abandonne;
            if (isAllDrawingDeliver)
            {
                foreach (Drawing_Row dwgRow in Drawing_Factory.GetByProjectId(drawingRow.COM_ID.ToInt32(0)))
                {
                    if (dwgRow.DWG_ID.ToInt32(0) != drawingRow.DWG_ID.ToInt32(0))
                    {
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
