/*
 * Copies analysis periods into AnalysisPeriodDto objects field by field: start date, end date,
 * period index and period type. The list overload reuses the single mapper for each entry.
 */
using Jalvavel.Logic.Objects.Analysis;
using System.Collections.Generic;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Mappers.Analysis
{
    internal static class AnalysisPeriodMapper
    {
        internal static class ToDto
        {
      
            internal static AnalysisPeriodDto AnalysisPeriodDto(IAnalysisPeriod analysisPeriod)
            {
                AnalysisPeriodDto analysisPeriodDto = null;

                // A null period maps to null instead of an empty DTO.
                if(analysisPeriod != null)
                {
                    analysisPeriodDto = new AnalysisPeriodDto();
                    analysisPeriodDto.StartDate = analysisPeriod.StartDate;
                    analysisPeriodDto.EndDate = analysisPeriod.EndDate;
                    analysisPeriodDto.PeriodIndex = analysisPeriod.PeriodIndex;
                    analysisPeriodDto.PeriodType = analysisPeriod.PeriodType;
                }

                return analysisPeriodDto;
            }

            internal static List<IAnalysisPeriodDto> AnalysisPeriodDto(List<IAnalysisPeriod> analysisPeriodList)
            {
                List<IAnalysisPeriodDto> analysisPeriodDtoList = null;

                // A null list yields null and an empty list yields an empty list. Any null entry
                // stays in place as a null element, so the output's length and order match the
                // input.
                if(analysisPeriodList != null)
                {
                    analysisPeriodDtoList = new List<IAnalysisPeriodDto>();

                    foreach (IAnalysisPeriod analysisPeriod in analysisPeriodList)
                    {
                        analysisPeriodDtoList.Add(AnalysisPeriodDto(analysisPeriod));
                    }
                }

                return analysisPeriodDtoList;
            }
        }
    }
}
