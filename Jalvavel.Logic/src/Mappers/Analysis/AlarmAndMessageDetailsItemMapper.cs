/*
 * Converts alarm and message detail items from the ZalneBex.Analysis interfaces into
 * AlarmAndMessageDetailsItemDto objects, one at a time or as a list. The list overload sends each
 * element through the single-item overload, so both share its field mapping and its null handling.
 */
using Jalvavel.Logic.Objects.Analysis;
using System.Collections.Generic;
using System.Linq;
using ZalneBex.Analysis;

namespace Jalvavel.Logic.Mappers.Analysis
{
    public static class AlarmAndMessageDetailsItemMapper
    {
        internal static class ToDto
        {
            public static IAlarmAndMessageItemDetailsDto AlarmAndMessageDetailsItemDto(IAlarmAndMessageDetailsItem alarmAndMessageItemDetails)
            {
                IAlarmAndMessageItemDetailsDto alarmMessageItemDto = null;

                if (alarmAndMessageItemDetails != null)
                {
                    // Several properties are renamed on the way: DataTypeNumber becomes Number,
                    // FeedbackDataType becomes FeedbackInfoType and DataTypeInfo becomes Type.
                    alarmMessageItemDto = new AlarmAndMessageDetailsItemDto();
                    alarmMessageItemDto.CompanyId = alarmAndMessageItemDetails.CompanyId;
                    alarmMessageItemDto.EndDate = alarmAndMessageItemDetails.EndDate;
                    alarmMessageItemDto.Id = alarmAndMessageItemDetails.Id;
                    alarmMessageItemDto.Number = alarmAndMessageItemDetails.DataTypeNumber;
                    alarmMessageItemDto.StartDate = alarmAndMessageItemDetails.StartDate;
                    alarmMessageItemDto.EndDate = alarmAndMessageItemDetails.EndDate;
                    alarmMessageItemDto.WorkstationCnc = alarmAndMessageItemDetails.WorkstationCnc;
                    alarmMessageItemDto.WorkstationId = alarmAndMessageItemDetails.WorkstationId;
                    alarmMessageItemDto.FeedbackInfoType = alarmAndMessageItemDetails.FeedbackDataType;
                    alarmMessageItemDto.Type = alarmAndMessageItemDetails.DataTypeInfo;
                    // Description is read without a null check, so it must be set on every
                    // non-null input; its two texts are wrapped in a new description DTO.
                    IAlarmAndMessageItemDescriptionDto alarmMessageItemDescription = new AlarmAndMessageItemDescriptionDto(alarmAndMessageItemDetails.Description.Description,
                                                                                                                           alarmAndMessageItemDetails.Description.DefaultDescription);
                    alarmMessageItemDto.Description = alarmMessageItemDescription;
                }

                return alarmMessageItemDto;
            }

            public static List<IAlarmAndMessageItemDetailsDto> AlarmAndMessageDetailsItemDto(IEnumerable<IAlarmAndMessageDetailsItem> alarmAndMessageItemDetails)
            {
                // ToList builds the list eagerly. A null element yields a null entry at the same
                // position, while a null sequence makes Select throw ArgumentNullException.
                return alarmAndMessageItemDetails.Select((alrMsgItemDt) => AlarmAndMessageDetailsItemDto(alrMsgItemDt)).ToList();
            }
        }
    }
}
