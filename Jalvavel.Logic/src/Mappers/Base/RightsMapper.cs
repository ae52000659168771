/*
 * Converts rights objects into their DTO counterparts through extension methods. Contributor
 * rights are copied field by field. Their keyed collection of module-function rights goes to
 * ToDtoList, which converts each entry with the single-object ToDto and keeps its key. Null input
 * gives null from the ToDto overloads but an empty dictionary from ToDtoList.
 */
using Jalvavel.Logic.Objects.Rights;
using ZalneBex.Rights;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Base
{
    internal static class RightsMapper
    {
        /// <summary>
        /// Returns null for null input; otherwise a new ModuleFunctionRightsDto holding the six
        /// copied values.
        /// </summary>
        internal static IModuleFunctionRightsDto ToDto(this IModuleFunctionRights moduleFunctionRights)
        {
            IModuleFunctionRightsDto dto = null;

            if (moduleFunctionRights != null)
            {
                dto = new ModuleFunctionRightsDto
                {
                    Id = moduleFunctionRights.Id,
                    CanDelete = moduleFunctionRights.CanDelete,
                    CanCreate = moduleFunctionRights.CanCreate,
                    Name = moduleFunctionRights.Name,
                    CategoryId = moduleFunctionRights.CategoryId,
                    CanModify = moduleFunctionRights.CanModify,
                };
            }

            return dto;
        }

        /// <summary>
        /// Returns null for null input. The nested rights dictionary goes through ToDtoList, so the
        /// DTO always receives a dictionary, which is empty when the source has none.
        /// </summary>
        internal static IContributorRightsDto ToDto(this IContributorRights contributorRights)
        {
            IContributorRightsDto dto = null;

            if (contributorRights != null)
            {
                dto = new ContributorRightsDto
                {
                    GroupId = contributorRights.GroupId,
                    IsAdmin = contributorRights.IsAdmin,
                    CompanyId = contributorRights.CompanyId,
                    Name = contributorRights.Name,
                    Id = contributorRights.Id,
                    GroupName = contributorRights.GroupName,
                    Visible = contributorRights.Visible,
                    ModuleFunctionRights = contributorRights.ModuleFunctionRights.ToDtoList(),
                };
            }

            return dto;
        }

        /// <summary>
        /// Never returns null: a null or empty source gives an empty dictionary. Keys are copied
        /// unchanged, and a null value maps to a null DTO.
        /// </summary>
        internal static Dictionary<int, ModuleFunctionRightsDto> ToDtoList(this Dictionary<int, IModuleFunctionRights> moduleFunctionRightsDic)
        {
            var moduleFunctionRightsListDic = new Dictionary<int, ModuleFunctionRightsDto>();

            if (moduleFunctionRightsDic != null)
            {
                if (moduleFunctionRightsDic.Any())
                {
                    foreach (KeyValuePair<int, IModuleFunctionRights> moduleFunctionRightsKeyValuePair in moduleFunctionRightsDic)
                    {
                        // The as cast succeeds because ToDto builds a ModuleFunctionRightsDto.
                        moduleFunctionRightsListDic.Add(moduleFunctionRightsKeyValuePair.Key, ToDto(moduleFunctionRightsKeyValuePair.Value) as ModuleFunctionRightsDto);
                    }
                }
            }

            return moduleFunctionRightsListDic;
        }
    }
}
