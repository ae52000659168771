/*
 * Turns each material's requested material code ids into link changes queued on a material
 * manager, with links to drop in one manager list and links to create in another. The caller
 * passes the codes already linked to each material, keyed by material id, and a lookup of the
 * codes that may be linked, keyed by code id; either may be null. Each requested id must be in the
 * lookup and, when the material sets a positive company id, belong to that company, or a business
 * error is thrown. Nothing is saved here: the method only appends to the manager lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Transactions;

using Newtonsoft.Json;

using ValvoNia;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Base;
using ZalneBex.Enums;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Services;
using ZalneBex;
using Jalvavel.Logic.Objects;

namespace Jalvavel.Logic.Services.Base
{
    internal partial class BaseInfoService
    {
        /// <summary>
        /// itemName is used only in the missing-id error message.
        /// </summary>
        private void PrepareMaterial(
            List<IMaterialSaveDto> materialToPrepareList,
            Dictionary<int, List<IMaterialCodeDto>> existingMaterialCodeDictionary,
            IMaterialManager materialManager,
            Dictionary<int, IMaterialCodeDto> materialCodes,
            string itemName
        )
        {
            foreach (var material in materialToPrepareList)
            {
                // Stays null when the dictionary is null or has no entry for this material, and
                // both steps below treat that as no current links.
                List<IMaterialCodeDto> existingMaterialCodes = null;
                if (existingMaterialCodeDictionary is not null && existingMaterialCodeDictionary.ContainsKey(material.Id))
                {
                    existingMaterialCodes = existingMaterialCodeDictionary[material.Id];
                }

                var anyExistingMaterialCodes = existingMaterialCodes?.Any() == true;
                var hasMaterialCodeIds = material.MaterialCodeIds?.Any() == true;
                if (anyExistingMaterialCodes == true)
                {
                    foreach (var existingMaterialCode in existingMaterialCodes)
                    {
                        // An existing link is kept only when the requested ids contain it. A null
                        // MaterialCodeIds makes this test false, so every existing link is queued
                        // for deletion, and no company test applies here. Example: existing {1, 2}
                        // and requested {2, 3} queue the deletion of 1 here and the creation of 3
                        // below, and leave 2 untouched.
                        if (material.MaterialCodeIds?.Contains(existingMaterialCode.Id) == true)
                        {
                            continue;
                        }
                        materialManager.MaterialCodeMaterialIdToDeleteList.Add(new MaterialCodeMaterialSave()
                        {
                            MaterialCodeId = existingMaterialCode.Id,
                            MaterialId = material.Id
                        });
                    }
                }

                if (hasMaterialCodeIds == true)
                {
                    foreach (var materialCodeIdToPrepare in material.MaterialCodeIds)
                    {
                        // We test to avoid useless issues
                        if (materialCodes is null || materialCodes.ContainsKey(materialCodeIdToPrepare) == false)
                        {
                            // A null materialCodes also counts as a missing id, so the indexing
                            // below never runs on a null dictionary.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorMaterialMissingMaterialCodeId, itemName, materialCodeIdToPrepare));
                        }

                        // A CompanyIdForMaterialCodes of zero or less turns this check off.
                        if (material.CompanyIdForMaterialCodes > 0 && materialCodes[materialCodeIdToPrepare].CompanyId != material.CompanyIdForMaterialCodes)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorMaterialCompanyIdForMaterialCodes, material.CompanyIdForMaterialCodes, materialCodes[materialCodeIdToPrepare].CompanyId, materialCodeIdToPrepare));
                        }

                        // Only ids without a current link are queued, so an unlinked id listed
                        // twice is queued twice. A throw part way through leaves the entries
                        // queued so far in the manager lists.
                        if (existingMaterialCodes?.FirstOrDefault(materialCode => materialCode.Id == materialCodeIdToPrepare) is null)
                        {
                            materialManager.MaterialCodeMaterialIdToAddList.Add(new MaterialCodeMaterialSave()
                            {
                                MaterialCodeId = materialCodeIdToPrepare,
                                MaterialId = material.Id
                            });
                        }
                    }
                }
            }
        }
    }
}
