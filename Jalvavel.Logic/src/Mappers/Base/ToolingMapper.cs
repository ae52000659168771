/*
 * Converts tooling objects into tooling DTOs one at a time, as a list, as a dictionary keyed by
 * Id, or grouped by treatment. Each collection form calls the single-object ToDto for every
 * element. Every collection form returns null, not an empty container, when the source list is
 * null or empty.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class ToolingMapper
    {
        /// <summary>
        /// Returns null for null input; otherwise copies nine properties into a new ToolingDto.
        /// </summary>
        internal static IToolingDto ToDto(this ITooling tooling)
        {
            ToolingDto dto = null;

            if (tooling != null)
            {
                dto = new ToolingDto
                {
                    Id = tooling.Id,
                    CompanyId = tooling.CompanyId,
                    Name = tooling.Name,
                    Description = tooling.Description,
                    Machining = tooling.Machining,
                    IsStandard = tooling.IsStandard,
                    ShortCode = tooling.ShortCode,
                    TreatmentId = tooling.TreatmentId,
                    PaintingId = tooling.PaintingId,
                };
            }

            return dto;
        }

        /// <summary>
        /// Null and empty input both give null, so callers must check for null rather than for an
        /// empty list. A null element becomes a null entry.
        /// </summary>
        internal static List<IToolingDto> ToDto(this List<ITooling> toolingList)
        {
            List<IToolingDto> dtoList = null;

            if (toolingList != null)
            {
                if (toolingList.Count > 0)
                {
                    dtoList = new List<IToolingDto>();

                    foreach (ITooling tooling in toolingList)
                    {
                        dtoList.Add(tooling.ToDto());
                    }
                }
            }

            return dtoList;
        }

        /// <summary>
        /// Keyed by each tooling's Id, and Dictionary.Add throws ArgumentException if two toolings
        /// share an Id. Returns null for a null or empty list.
        /// </summary>
        internal static Dictionary<int, IToolingDto> ToDtoDictionary(this List<ITooling> toolingList)
        {
            Dictionary<int, IToolingDto> dtoDic = null;

            if (toolingList != null)
            {
                if (toolingList.Count > 0)
                {
                    dtoDic = new Dictionary<int, IToolingDto>();

                    foreach (ITooling tooling in toolingList)
                    {
                        dtoDic.Add(tooling.Id, tooling.ToDto());
                    }
                }
            }

            return dtoDic;
        }


        internal static Dictionary<int, List<IToolingDto>> ToDtoDictionaryByTreatmentId(this List<ITooling> toolingList)
        {
            Dictionary<int, List<IToolingDto>> dtoDic = null;

            if (toolingList != null)
            {
                if (toolingList.Any())
                {
                    dtoDic = new Dictionary<int, List<IToolingDto>>();

                    foreach (ITooling tooling in toolingList)
                    {
                        // The key selector maps a null TreatmentId to 0, so toolings without a
                        // treatment get the same key as those with TreatmentId 0. The value
                        // selector turns each tooling into its DTO.
                        Helper.AddToDictionary(tooling, dtoDic, poco => poco.TreatmentId ?? 0, poco => poco.ToDto());
                    }
                }
            }

            return dtoDic;
        }
    }
}
