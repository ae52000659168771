using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Base
{
    /// <summary>
    /// Service gérant les objets de la base (peinture, usinage, ...)
    /// </summary>
    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {
        /// <summary>
        /// Fills Toolings on each painting when the mode includes WithToolings; any other mode
        /// except None leaves the paintings unchanged.
        /// </summary>
        void ExpandPaintings(IEnumerable<IPaintingDto> paintingToExpandList, PaintingExpandMode paintingExpandMode, int companyId)
        {
            if (paintingExpandMode != PaintingExpandMode.None)
            {
                if (paintingToExpandList != null && paintingToExpandList.Any())
                {
                    bool expandToolings = paintingExpandMode.HasFlag(PaintingExpandMode.WithToolings);
                    var paintingIds = new HashSet<int>();
                    foreach(var painting in paintingToExpandList)
                    {
                        // Ids of zero or less are not sent to the lookup; such paintings find no
                        // key and get an empty list.
                        if (painting.Id > 0)
                        {
                            paintingIds.Add(painting.Id);
                        }
                    }

                    Dictionary<int, List<IToolingDto>> toolingByPaintingIdDictionary = null;

                    if (expandToolings)
                    {
                        toolingByPaintingIdDictionary = GetToolingByPaintingIdsAsDictionaryByPaintingId(paintingIds, companyId);
                    }

                    // When the lookup returns no entries, no painting is touched, so their
                    // Toolings keep the value they already had instead of becoming empty.
                    var expandComponentWitImg = toolingByPaintingIdDictionary == null ? false : toolingByPaintingIdDictionary.Any();

                    foreach (var treatment in paintingToExpandList)
                    {
                        if (expandToolings && expandComponentWitImg)
                        {
                            if (toolingByPaintingIdDictionary.TryGetValue(treatment.Id, out List<IToolingDto> toolings))
                            {
                                // The cast to ToolingDto throws if the lookup returns another
                                // IToolingDto type.
                                treatment.Toolings = toolings == null ? null : toolings.Cast<ToolingDto>().ToList();
                            } else
                            {
                                // A painting with no toolings gets an empty list rather than null.
                                treatment.Toolings = new List<ToolingDto>();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recupère les usinages d'une entreprise de type donné
        /// </summary>
        public List<IToolingDto> GetToolingForMachining(int companyId, Usinage machining)
        {
            return baseInfoRepository.GetToolingForMachining(companyId, machining).ToDto();
        }

        /// <summary>
        /// Informe de l'existance d'un usinage du type donné
        /// </summary>
        public bool HasToolingForMachining(int companyId, Usinage machining)
        {
            return baseInfoRepository.HasToolingForMachining(companyId, machining);
        }

        /// <summary>
        /// Recupère la liste des usinages avec les ids donnés
        /// </summary>
        public Dictionary<int, IToolingDto> GetToolingByIds(HashSet<int> toolingIds)
        {
            return baseInfoRepository.GetToolingByIds(toolingIds).ToDtoDictionary();
        }

        /// <summary>
        /// Recupère la liste des usinages des traitements donnés dans un dictionnaire avec les Ids de traitements en Key
        /// </summary>
        public Dictionary<int, List<IToolingDto>> GetToolingByTreatmentIdsAsDictionaryByTreatmentId(HashSet<int> treatmentIds, int companyId)
        {
            return baseInfoRepository.GetToolingByTreatmentIds(treatmentIds, companyId).ToDtoDictionaryByTreatmentId();
        }

        /// <summary>
        /// Recupère la liste des usinages des peintures données dans un dictionnaire avec les Ids de peintures en Key
        /// </summary>
        public Dictionary<int, List<IToolingDto>> GetToolingByPaintingIdsAsDictionaryByPaintingId(HashSet<int> paintingIds, int companyId)
        {
            return baseInfoRepository.GetToolingByPaintingIds(paintingIds, companyId).ToDtoDictionaryByPaintingId();
        }

        /// <summary>
        /// Recupére la liste des infos de semaines à partir d'une date de début
        /// </summary>
        public IEnumerable<IWeekInfo> GetWeekInfos(DateTime startDate, int weeksCount)
        {
            List<IWeekInfo> weekInfoList = new List<IWeekInfo>();
            var actualDate = WeekNumber.GetWeekNumber(startDate);

            // Only a start week that has fully ended is refused; a start date earlier this week is
            // still accepted because the check uses the week's last date.
            if (DateTime.Now.Date > actualDate.LastDate)
            {
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidValue, "startDate must be greater than Today");
            }

            // From here on startDate is the last day of the start week, so endDate is measured
            // from it. Example: weeksCount 3 puts endDate 14 days after that last day.
            startDate = actualDate.LastDate;
            DateTime endDate = startDate.AddDays((weeksCount - 1) * 7);

            // The do-while always adds the start week, so zero or a negative weeksCount still
            // returns one week.
            do
            {

                weekInfoList.Add(new WeekInfo(actualDate));

                actualDate = actualDate.GetNext(1);

            } while (actualDate.FirstDate <= endDate);

            return weekInfoList;
        }
    }
}
