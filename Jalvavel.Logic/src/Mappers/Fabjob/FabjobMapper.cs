/*
 * Copies fabjob records field by field between the domain interface and its DTO, in both
 * directions, using the same sixteen properties each way with no value changed. The list and
 * dictionary forms are built on the single-item ToDto. Each single-item conversion returns null
 * for a null input instead of throwing. Because ToDto is an extension method that handles null, a
 * null element inside a list or dictionary becomes a null entry in the result rather than causing
 * an exception.
 */
using Jalvavel.Logic.Objects.Fabjob;
using System.Collections.Generic;
using ZalneBex.Fabjob;

namespace Jalvavel.Logic.Mappers.Fabjob
{
    internal static class FabjobMapper
    {
        /// <summary>
        /// A null DTO returns null; otherwise a new Fabjob is built with every value copied
        /// unchanged.
        /// </summary>
        internal static IFabjob ToPoco(this IFabjobDto fabjobDto)
        {
            IFabjob fabjob = null;
            if (fabjobDto != null)
            {
                fabjob = new Objects.Fabjob.Fabjob()
                {
                    Id = fabjobDto.Id,
                    CompanyId = fabjobDto.CompanyId,
                    Name = fabjobDto.Name,
                    Description = fabjobDto.Description,
                    Comment1 = fabjobDto.Comment1,
                    Comment2 = fabjobDto.Comment2,
                    Comment3 = fabjobDto.Comment3,
                    Priority = fabjobDto.Priority,
                    IsToolingsCheckNeeded = fabjobDto.IsToolingsCheckNeeded,
                    ProductionCheck = fabjobDto.ProductionCheck,
                    ArchivingStatus = fabjobDto.ArchivingStatus,
                    ExternalId = fabjobDto.ExternalId,
                    Status = fabjobDto.Status,
                    EstimatedProductionDate = fabjobDto.EstimatedProductionDate,
                    IsProgressUpToDate = fabjobDto.IsProgressUpToDate,
                    ScheduledEndDate = fabjobDto.ScheduledEndDate
                };
            }

            return fabjob;
        }

        /// <summary>
        /// This mirrors ToPoco. It returns the concrete FabjobDto, which the collection methods
        /// below store as IFabjobDto.
        /// </summary>
        internal static FabjobDto ToDto(this IFabjob fabjob)
        {
            FabjobDto fabjobDto = null;
            if (fabjob != null)
            {
                fabjobDto = new FabjobDto
                {
                    Id = fabjob.Id,
                    CompanyId = fabjob.CompanyId,
                    Name = fabjob.Name,
                    Description = fabjob.Description,
                    Comment1 = fabjob.Comment1,
                    Comment2 = fabjob.Comment2,
                    Comment3 = fabjob.Comment3,
                    Priority = fabjob.Priority,
                    IsToolingsCheckNeeded = fabjob.IsToolingsCheckNeeded,
                    ProductionCheck = fabjob.ProductionCheck,
                    ArchivingStatus = fabjob.ArchivingStatus,
                    ExternalId = fabjob.ExternalId,
                    Status = fabjob.Status,
                    EstimatedProductionDate = fabjob.EstimatedProductionDate,
                    IsProgressUpToDate = fabjob.IsProgressUpToDate,
                    ScheduledEndDate = fabjob.ScheduledEndDate
                };
            }

            return fabjobDto;
        }

        /// <summary>
        /// A null list gives null, not an empty list, while an empty list gives a new empty list.
        /// Element order is kept, and null elements become null entries.
        /// </summary>
        internal static List<IFabjobDto> ToDtoList(this List<IFabjob> fabjobList)
        {
            List<IFabjobDto> fabjobDto = null;
            if (fabjobList != null)
            {
                fabjobDto = new List<IFabjobDto>();
                foreach (var fabjob in fabjobList)
                {
                    IFabjobDto f = fabjob.ToDto();
                    fabjobDto.Add(f);
                }
            }

            return fabjobDto;
        }

        /// <summary>
        /// Each key is copied unchanged and each value is converted through ToDto. Add cannot meet
        /// a duplicate key, because the keys come from a dictionary. A null map gives null.
        /// </summary>
        internal static Dictionary<int, IFabjobDto> ToDtoDictionaryByNesId(this Dictionary<int, IFabjob> fabjobList)
        {
            Dictionary<int, IFabjobDto> fabjobDto = null;
            if (fabjobList != null)
            {
                fabjobDto = new Dictionary<int, IFabjobDto>();
                foreach (var fabjob in fabjobList)
                {
                    var f = fabjob.Value.ToDto();
                    fabjobDto.Add(fabjob.Key, f);
                }
            }

            return fabjobDto;
        }
    }
}
