/*
 * Maps enum values between the IEnumValue POCO and its DTO, with the nested ToPoco and ToDto
 * classes grouping the two directions. Both single-item methods copy Id, Index, Text and
 * TranslatedText and map null to null.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Base
{
    internal class EnumValueMapper
    {
        internal static class ToPoco
        {
            internal static IEnumValue EnumValueDto(IEnumValueDto enumValueDto)
            {
                IEnumValue enumValuePoco = null;

                if (enumValueDto != null) {
                    enumValuePoco = new EnumValue {
                        Id = enumValueDto.Id,
                        Index = enumValueDto.Index,
                        Text = enumValueDto.Text,
                        TranslatedText = enumValueDto.TranslatedText
                    };
                }

                return enumValuePoco;
            }
        }

        internal static class ToDto
        {
            internal static EnumValueDto EnumValue(IEnumValue enumValue)
            {
                EnumValueDto enumValueDto = null;

                if (enumValue != null) {
                    enumValueDto = new EnumValueDto {
                        Id = enumValue.Id,
                        Index = enumValue.Index,
                        Text = enumValue.Text,
                        TranslatedText = enumValue.TranslatedText
                    };
                }

                return enumValueDto;
            }

            /// <summary>
            /// Returns null, not an empty list, when the input is null or has no items, so callers
            /// must test the result for null.
            /// </summary>
            internal static List<IEnumValueDto> EnumValueList(List<IEnumValue> enumValueList)
            {
                List<IEnumValueDto> enumValueDtoList = null;

                if (enumValueList != null) {
                    if (enumValueList.Count > 0) {
                        enumValueDtoList = new List<IEnumValueDto>();

                        // Declaring the loop variable as EnumValue casts each item, so an
                        // IEnumValue of another concrete type throws InvalidCastException; a null
                        // item passes the cast and adds a null entry to the result.
                        foreach (EnumValue enumValue in enumValueList) {
                            enumValueDtoList.Add(EnumValue(enumValue));
                        }
                    }
                }

                return enumValueDtoList;
            }
        }
    }
}
