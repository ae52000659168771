/*
 * Maps job objects to DTOs, copying id, name, status, production and delivery dates and project
 * id, singly or over a list through the single-item overload.
 */
using System.Collections.Generic;
using System.Linq;
using ZalneBex.ProjectManager;

namespace Jalvavel.Logic.Mappers.ProjectManager
{
    internal static class JobMapper
    {
        internal static IJobDto ToDto(this Objects.ProjectManager.IJob job)
        {
            IJobDto dto = null;

            // Null input returns null instead of throwing.
            if (job != null)
            {
                dto = new JobDto
                {
                    Id = job.Id,
                    Name = job.Name,
                    Status = job.Status,
                    ProductionDate = job.ProductionDate,
                    DeliveryDate = job.DeliveryDate,
                    ProjectId = job.ProjectId
                };
            }

            return dto;
        }

        internal static List<IJobDto> ToDto(this List<Objects.ProjectManager.IJob> jobList)
        {
            List<IJobDto> dtoList = null;

            if (jobList != null)
            {
                // An empty list also returns null, not an empty list, so callers must handle null
                // for both null and empty input.
                if (jobList.Any())
                {
                    dtoList = new List<IJobDto>();

                    foreach (var job in jobList)
                    {
                        dtoList.Add(job.ToDto());
                    }
                }
            }

            return dtoList;
        }
    }
}
