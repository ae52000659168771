/*
 * Converts nesting headers between the Objects.Nesting and ZalneBex.Nesting forms, copying only
 * Id, Number, Description and CompanyId. NestingToNestingDto and NestingDtoToNesting handle single
 * objects and return null for null input. NestingListToNestingListDto and the extension method
 * ToDtoDictionary map a whole list through NestingToNestingDto, returning null for a null list and
 * an empty collection for an empty one.
 */
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Nesting 
{
    internal static class NestingMapper
    {
        internal static ZalneBex.Nesting.NestingDto NestingToNestingDto(Objects.Nesting.INesting nesting)
        {
            ZalneBex.Nesting.NestingDto nestingDto = null;
            if (nesting != null)
            {
                nestingDto = new ZalneBex.Nesting.NestingDto();
                nestingDto.Id = nesting.Id;
                nestingDto.Number = nesting.Number;
                nestingDto.Description = nesting.Description;
                nestingDto.CompanyId = nesting.CompanyId;
            }
            return nestingDto;
        }

        internal static Objects.Nesting.Nesting NestingDtoToNesting(ZalneBex.Nesting.INestingDto nestingDto)
        {
            Objects.Nesting.Nesting nesting = null;
            if (nestingDto != null)
            {
                nesting = new Objects.Nesting.Nesting();
                nesting.Id = nestingDto.Id;
                nesting.Number = nestingDto.Number;
                nesting.Description = nestingDto.Description;
                nesting.CompanyId = nestingDto.CompanyId;
              
            }
            return nesting;
        }

        /// <summary>
        /// Keeps order and count; a null element becomes a null entry because NestingToNestingDto
        /// returns null for it.
        /// </summary>
        internal static List<ZalneBex.Nesting.INestingDto> NestingListToNestingListDto(List<Objects.Nesting.INesting> nestingList)
        {
            List<ZalneBex.Nesting.INestingDto> nestingListDto = null;
            if (nestingList != null)
            {
                nestingListDto = new List<ZalneBex.Nesting.INestingDto>();
                if (nestingList.Count > 0)
                {
                    foreach (var nesting in nestingList)
                        nestingListDto.Add(NestingToNestingDto(nesting));
                }
            }
            return nestingListDto;
        }

        /// <summary>
        /// Keys each DTO by its nesting Id through Dictionary.Add, so two nestings with Id 7 make
        /// the second Add throw ArgumentException, and a null element throws NullReferenceException
        /// when its Id is read.
        /// </summary>
        internal static Dictionary<int, ZalneBex.Nesting.INestingDto> ToDtoDictionary(this List<Objects.Nesting.INesting> nestingList)
        {
            Dictionary<int, ZalneBex.Nesting.INestingDto> nestingListDto = null;
            if (nestingList != null)
            {
                nestingListDto = new Dictionary<int, ZalneBex.Nesting.INestingDto>();
                if (nestingList.Count > 0)
                {
                    foreach (var nesting in nestingList)
                        nestingListDto.Add(nesting.Id, NestingToNestingDto(nesting));
                }
            }
            return nestingListDto;
        }
    }
}
