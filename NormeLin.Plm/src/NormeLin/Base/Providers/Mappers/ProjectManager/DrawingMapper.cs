/*
 * Converts drawing rows from the Plm data layer into IDrawing objects, singly or as a list built
 * from a whole table. The list overload feeds each row through the row overload in table order. A
 * null row or null table maps to null, and an empty table maps to an empty list.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Collections.Generic;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    static class DrawingMapper
    {
        internal static IDrawing ToPoco(this Plm.Drawing.Drawing_Row drawingRow)
        {
            IDrawing drawing = null;

            if (drawingRow != null)
            {
                // The fields below are written onto the object that GetLogicObjectReference
                // returns for this row.
                drawing = drawingRow.GetLogicObjectReference<Logic.Objects.ProjectManager.Drawing>();

                drawing.ProductionStartDate = drawingRow.DWG_DEB_PROD.ToDateTimeNullable();
                // An unreadable identifier becomes 0 and does not throw. Status falls back to
                // Unknown the same way.
                drawing.Id = drawingRow.DWG_ID.ToInt32(0);
                drawing.Status = drawingRow.DWG_CAT.ToEnumType(DrawingStatus.Unknown);
                // Unlike the carriage mapper, ProjectId falls back to 0 instead of using a
                // Nullable conversion, and both names use ToTrim rather than ToTrimNullable.
                drawing.ProjectId = drawingRow.COM_ID.ToInt32(0);
                drawing.DeliveryDate = drawingRow.DWG_LIV.ToDateTimeNullable();
                drawing.ProductionEndDate = drawingRow.DWG_FIN_PROD.ToDateTimeNullable();
                drawing.Name = drawingRow.DWG_NAM.ToTrim();
                drawing.ProjectName = drawingRow.COM_NAM.ToTrim();
            }

            return drawing;
        }

        internal static List<IDrawing> ToPoco(this Plm.Drawing.Drawing_Table drawingTable)
        {
            List<IDrawing> drawingList = null;

            if (drawingTable != null)
            {
                // The list is created before the Count check, so an empty table yields an empty
                // list and only a null table yields null.
                drawingList = new List<IDrawing>();

                if (drawingTable.Count > 0)
                {
                    foreach (var drawingRow in drawingTable)
                    {
                        drawingList.Add(drawingRow.ToPoco());
                    }
                }
            }

            return drawingList;
        }
    }
}
