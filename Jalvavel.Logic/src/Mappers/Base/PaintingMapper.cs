/*
 * Extension methods that map paintings to DTOs, a painting save DTO back to a save POCO, and a
 * tooling list into DTO lists grouped by painting id. The list and dictionary methods return null
 * for a null or empty input, and the list method hands each item to the single-painting ToDto,
 * which maps null to null.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class PaintingMapper
    {
        internal static IPaintingDto ToDto(this IPainting painting)
        {
            IPaintingDto paintingDto = null;

            if (painting != null)
            {
                // The DTO's ToolingPartType is taken from the painting's PartTypes property; every
                // other field copies across under the same name.
                paintingDto = new PaintingDto
                {
                    Id = painting.Id,
                    Name = painting.Name,
                    Description = painting.Description,
                    Thickness = painting.Thickness,
                    UnitaryBundle = painting.UnitaryBundle,
                    SymmetryX = painting.SymmetryX,
                    SymmetryY = painting.SymmetryY,
                    SymmetryXY = painting.SymmetryXY,
                    ToolingPartType = painting.PartTypes,
                    ToolingStatus = painting.ToolingStatus
                };
            }

            return paintingDto;
        }

        internal static List<IPaintingDto> ToDto(this IEnumerable<IPainting> paintingList)
        {
            List<IPaintingDto> paintingDtoList = null;

            if (paintingList != null)
            {
                // Any() and the foreach each enumerate the source, so a deferred query passed in
                // is evaluated twice.
                if (paintingList.Any())
                {
                    paintingDtoList = new List<IPaintingDto>();

                    foreach (IPainting painting in paintingList)
                    {
                        paintingDtoList.Add(painting.ToDto());
                    }
                }
            }
            return paintingDtoList;
        }

        internal static IPaintingSave ToSavePoco(this IPaintingSaveDto paintingDto)
        {
            IPaintingSave paintingSave = null;

            if (paintingDto != null)
            {
                // Description is not set on the save object, and the three symmetry flags go
                // through the ValvoNia ToBoolean extension with true as its argument rather than
                // being copied directly.
                paintingSave = new PaintingSave
                {
                    Id = paintingDto.Id,
                    Name = paintingDto.Name,
                    Thickness = paintingDto.Thickness,
                    UnitaryBundle = paintingDto.UnitaryBundle,
                    SymmetryX = paintingDto.SymmetryX.ToBoolean(true),
                    SymmetryY = paintingDto.SymmetryY.ToBoolean(true),
                    SymmetryXY = paintingDto.SymmetryXY.ToBoolean(true),
                    ToolingPartType = paintingDto.ToolingPartType,
                    ToolingStatus = paintingDto.ToolingStatus
                };
            }

            return paintingSave;
        }

        internal static Dictionary<int, List<IToolingDto>> ToDtoDictionaryByPaintingId(this List<ITooling> toolingList)
        {
            Dictionary<int, List<IToolingDto>> toolingDtoDictionaryByOrderId = null;

            if (toolingList != null)
            {
                if (toolingList.Any())
                {
                    toolingDtoDictionaryByOrderId = new Dictionary<int, List<IToolingDto>>();

                    foreach (ITooling tooling in toolingList)
                    {
                        // Each tooling is keyed by its PaintingId, with a null PaintingId becoming
                        // 0 through GetValueOrDefault, and is converted with ToolingMapper.ToDto;
                        // Helper.AddToDictionary receives the key selector and the converter and
                        // fills the dictionary.
                        Helper.AddToDictionary(tooling, toolingDtoDictionaryByOrderId, poco => poco.PaintingId.GetValueOrDefault(), poco => ToolingMapper.ToDto(poco));

                    }
                }
            }

            return toolingDtoDictionaryByOrderId;
        }
    }
}
