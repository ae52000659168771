/*
 * Maps phase objects to DTOs carrying id, name and project id, singly or over a list whose
 * elements pass through the single-item ToDto.
 */
using System.Collections.Generic;
using System.Linq;
using ZalneBex.ProjectManager;

namespace Jalvavel.Logic.Mappers.ProjectManager
{
    internal static class PhaseMapper
    {
        internal static IPhaseDto ToDto(this Objects.ProjectManager.IPhase phase)
        {
            IPhaseDto dto = null;

            // A null phase yields a null DTO, which the list method stores as a null entry.
            if (phase != null)
            {
                dto = new PhaseDto
                {
                    Id = phase.Id,
                    Name = phase.Name,
                    ProjectId = phase.ProjectId
                };
            }

            return dto;
        }

        internal static List<IPhaseDto> ToDto(this List<Objects.ProjectManager.IPhase> phaseList)
        {
            List<IPhaseDto> dtoList = null;

            if (phaseList != null)
            {
                // Returns null for an empty list as well as for a null one.
                if (phaseList.Any())
                {
                    dtoList = new List<IPhaseDto>();

                    foreach (var phase in phaseList)
                    {
                        dtoList.Add(phase.ToDto());
                    }
                }
            }

            return dtoList;
        }
    }
}
