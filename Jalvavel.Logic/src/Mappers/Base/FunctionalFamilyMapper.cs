/*
 * Extension methods that turn IFunctionalFamily objects into FunctionalFamilyDto, either singly,
 * as a list, or as a dictionary keyed by Id. The list and dictionary methods build on the
 * single-item ToDto, and both return null for a null or empty input rather than an empty
 * collection.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class FunctionalFamilyMapper
    {
        /// <summary>
        /// Copies all twelve properties one for one; a null input yields null, which also means a
        /// null list element maps to a null entry instead of throwing.
        /// </summary>
        internal static IFunctionalFamilyDto ToDto(this IFunctionalFamily functionalFamily)
        {
            IFunctionalFamilyDto functionalFamilyDto = null;

            if (functionalFamily != null)
            {
                functionalFamilyDto = new FunctionalFamilyDto
                {
                    Id = functionalFamily.Id,
                    ParentId = functionalFamily.ParentId,
                    Name = functionalFamily.Name,
                    Description = functionalFamily.Description,
                    Specification1 = functionalFamily.Specification1,
                    Specification2 = functionalFamily.Specification2,
                    Specification3 = functionalFamily.Specification3,
                    Specification4 = functionalFamily.Specification4,
                    Specification5 = functionalFamily.Specification5,
                    FamilyType = functionalFamily.FamilyType,
                    DimensionCount = functionalFamily.DimensionCount,
                    SurchargePercentage = functionalFamily.SurchargePercentage
                };
            }

            return functionalFamilyDto;
        }

        internal static List<IFunctionalFamilyDto> ToDtoList(this List<IFunctionalFamily> functionalFamilyList)
        {
            List<IFunctionalFamilyDto> functionalFamilyDtoList = null;

            if (functionalFamilyList != null)
            {
                // An empty list gives null, so a caller cannot tell empty input from null input by
                // looking at the result.
                if (functionalFamilyList.Count > 0)
                {
                    functionalFamilyDtoList = new List<IFunctionalFamilyDto>();

                    foreach (IFunctionalFamily functionalFamily in functionalFamilyList)
                    {
                        functionalFamilyDtoList.Add(functionalFamily.ToDto());
                    }
                }
            }

            return functionalFamilyDtoList;
        }

        internal static Dictionary<int, IFunctionalFamilyDto> ToDtoDictionary(this List<IFunctionalFamily> functionalFamilyList)
        {
            Dictionary<int, IFunctionalFamilyDto> functionalFamilyDtoList = null;

            if (functionalFamilyList != null)
            {
                if (functionalFamilyList.Count > 0)
                {
                    functionalFamilyDtoList = new Dictionary<int, IFunctionalFamilyDto>();

                    foreach (IFunctionalFamily functionalFamily in functionalFamilyList)
                    {
                        // Dictionary.Add throws ArgumentException if two families share an Id, and
                        // a null element throws NullReferenceException when its Id is read, unlike
                        // ToDtoList, which just stores null for it.
                        functionalFamilyDtoList.Add(functionalFamily.Id, functionalFamily.ToDto());
                    }
                }
            }

            return functionalFamilyDtoList;
        }
    }
}
