/*
 * Compares each material type's requested material code ids with the codes already linked to it,
 * and queues link deletions and creations on a material type manager. Existing links come from a
 * dictionary keyed by material type id, and requested ids are resolved through a code lookup keyed
 * by code id; either dictionary may be null. A requested id that is missing from the lookup, or
 * that belongs to another company when the type sets a positive company id, throws a business
 * error and ends the run.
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
        private void PrepareMaterialType(
            List<IMaterialTypeSaveDto> materialTypeToPrepareList,
            Dictionary<int, List<IMaterialCodeDto>> existingMaterialCodeDictionary,
            IMaterialTypeManager materialTypeManager,
            Dictionary<int, IMaterialCodeDto> materialCodes,
            string itemName
        )
        {
            foreach (var materialType in materialTypeToPrepareList)
            {
                List<IMaterialCodeDto> existingMaterialCodes = null;
                if (existingMaterialCodeDictionary is not null && existingMaterialCodeDictionary.ContainsKey(materialType.Id))
                {
                    existingMaterialCodes = existingMaterialCodeDictionary[materialType.Id];
                }

                var anyExistingMaterialCodes = existingMaterialCodes?.Any() == true;
                var hasMaterialCodeIds = materialType.MaterialCodeIds?.Any() == true;
                if (anyExistingMaterialCodes == true)
                {
                    foreach (var existingMaterialCode in existingMaterialCodes)
                    {
                        // A null MaterialCodeIds makes this test false, so the link goes on to the
                        // company test.
                        if (materialType.MaterialCodeIds?.Contains(existingMaterialCode.Id) == true)
                        {
                            continue;
                        }
                        // With a positive company id, only existing links to that company's codes
                        // may be deleted, and links to other companies' codes are kept. Example:
                        // company 5, existing codes 10 (company 5) and 11 (company 7), nothing
                        // requested: only 10 is queued for deletion.
                        if (materialType.CompanyIdForMaterialCodes > 0 && existingMaterialCode.CompanyId != materialType.CompanyIdForMaterialCodes)
                        {
                            continue;
                        }
                        materialTypeManager.MaterialCodeMaterialTypeIdToDeleteList.Add(new MaterialCodeMaterialTypeSave()
                        {
                            MaterialCodeId = existingMaterialCode.Id,
                            MaterialTypeId = materialType.Id
                        });
                    }
                }

                if (hasMaterialCodeIds == true)
                {
                    foreach (var materialCodeIdToPrepare in materialType.MaterialCodeIds)
                    {
                        // We test to avoid useless issues
                        if (materialCodes?.ContainsKey(materialCodeIdToPrepare) != true)
                        {
                            // A null materialCodes gives a null result, which is not true, so it
                            // also throws here before any indexing.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.MissingId, String.Format(Messages.BusinessErrorMaterialTypeMissingMaterialCodeId, itemName, materialCodeIdToPrepare));
                        }

                        // The check above guarantees the id is in materialCodes, so this indexing
                        // finds an entry.
                        if (materialType.CompanyIdForMaterialCodes > 0 && materialCodes[materialCodeIdToPrepare].CompanyId != materialType.CompanyIdForMaterialCodes)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorMaterialTypeCompanyIdForMaterialCodes, materialType.CompanyIdForMaterialCodes, materialCodes[materialCodeIdToPrepare].CompanyId, materialCodeIdToPrepare));
                        }

                        // Requested ids that are already linked queue nothing, so sending an
                        // unchanged list again adds nothing to either manager list for that type.
                        if (existingMaterialCodes?.FirstOrDefault(materialCode => materialCode.Id == materialCodeIdToPrepare) is null)
                        {
                            materialTypeManager.MaterialCodeMaterialTypeIdToAddList.Add(new MaterialCodeMaterialTypeSave()
                            {
                                MaterialCodeId = materialCodeIdToPrepare,
                                MaterialTypeId = materialType.Id
                            });
                        }
                    }
                }
            }
        }
    }
}
