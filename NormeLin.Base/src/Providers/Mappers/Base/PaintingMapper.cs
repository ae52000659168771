/*
 * Maps painting rows to IPainting objects, and writes IPaintingSave and IPaintingToolingSave
 * objects back into rows. Reads copy each PNT_ column into the object obtained through
 * GetLogicObjectReference. Writes first set LogicObject to the source object and then fill the
 * columns. Each ToNewRow overload creates a row from its table's GetTable() result and hands it to
 * the matching ToRow.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Painting;
using NormeLin.Base.Painting_Tooling;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class PaintingMapper
    {
        internal static IPainting ToPoco(this Painting_Row paintingRow)
        {
            IPainting painting = null;
            if (paintingRow is not null)
            {
                painting = paintingRow.GetLogicObjectReference<Jalvavel.Logic.Objects.Base.Painting>();
                // PNT_TYP goes to PartTypes with no default argument. PNT_USI passes
                // ToolingStatus.Production as the default value to ToEnumType.
                painting.PartTypes = paintingRow.PNT_TYP.ToEnumType<ToolingPartType>();
                painting.SymmetryX = paintingRow.PNT_SYMX.ToBoolean();
                painting.UnitaryBundle = paintingRow.PNT_BUN_UNIT.ToBoolean();
                painting.Name = paintingRow.PNT_NOM.ToTrim();
                painting.Id = paintingRow.PNT_ID.ToInt32();
                painting.SymmetryXY = paintingRow.PNT_SYMXY.ToBoolean();
                painting.SymmetryY = paintingRow.PNT_SYMY.ToBoolean();
                painting.Thickness = paintingRow.PNT_THK.ToDouble();
                painting.ToolingStatus = paintingRow.PNT_USI.ToEnumType<ToolingStatus>(ToolingStatus.Production);
            }

            return painting;
        }

        internal static List<IPainting> ToPoco(this Painting_Table paintingTable)
        {
            // This stays null for a null or an empty table, so callers never get an empty list.
            List<IPainting> paintingsList = null;
            if (paintingTable is not null)
            {
                if (paintingTable.Count > 0)
                {
                    paintingsList = new List<IPainting>();
                    foreach (Painting_Row paintingRow in paintingTable)
                    {
                        paintingsList.Add(paintingRow.ToPoco());
                    }
                }
            }

            return paintingsList;
        }

        internal static void ToRow(this IPaintingSave painting, Painting_Row paintingRow)
        {
            paintingRow.LogicObject = painting;

            // Every column is written unconditionally, unlike in the location mapper. Enums are
            // stored as their int values, and flags as 0 or 1 through Convert.ToInt32; for
            // example, SymmetryX true gives PNT_SYMX 1. Name is stored untrimmed, although reads
            // trim it. PNT_ID is not written.
            paintingRow.PNT_USI = (int)painting.ToolingStatus;
            paintingRow.PNT_THK = painting.Thickness;
            paintingRow.PNT_SYMXY = Convert.ToInt32(painting.SymmetryXY);
            paintingRow.PNT_NOM = painting.Name;
            paintingRow.PNT_SYMY = Convert.ToInt32(painting.SymmetryY);
            paintingRow.PNT_BUN_UNIT = Convert.ToInt32(painting.UnitaryBundle);
            paintingRow.PNT_SYMX = Convert.ToInt32(painting.SymmetryX);
            // The type comes from ToolingPartType here, while reads put PNT_TYP into PartTypes.
            paintingRow.PNT_TYP = (int)painting.ToolingPartType;
        }


        internal static Painting_Row ToNewRow(this IPaintingSave painting, Painting_Table paintingTable)
        {
            var paintingRow = new Painting_Row(paintingTable.GetTable());

            ToRow(painting, paintingRow);

            return paintingRow;
        }

        internal static Painting_Tooling_Row ToNewRow(this IPaintingToolingSave paintingTooling, Painting_Tooling_Table paintingToolingTable)
        {
            var paintingToolingRow = new Painting_Tooling_Row(paintingToolingTable.GetTable());

            ToRow(paintingTooling, paintingToolingRow);

            return paintingToolingRow;
        }

        internal static void ToRow(this IPaintingToolingSave paintingTooling, Painting_Tooling_Row paintingToolingRow)
        {
            // After the link is set, only TOL_ID and PNT_ID are filled, from ToolingId and
            // PaintingId.
            paintingToolingRow.LogicObject = paintingTooling;

            paintingToolingRow.TOL_ID = paintingTooling.ToolingId;
            paintingToolingRow.PNT_ID= paintingTooling.PaintingId;
        }
    }
}
