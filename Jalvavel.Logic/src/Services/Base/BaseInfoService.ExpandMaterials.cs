/*
 * Fills in related data on material and treatment DTOs, and turns incoming treatment and
 * material-type save DTOs into create and update lists on a manager object. The two expand methods
 * collect distinct positive ids, run one batch lookup per requested expansion flag, then assign
 * the results to each item. The two prepare methods first reset the manager's lists, then validate
 * and map each item. Each item is routed to update when its id is positive, or to create under a
 * negative local id. They then batch-load the referenced child records and pass everything to the
 * matching child-link preparation method.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using ZalneBex.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Base;
using Jalvavel.Logic.Mappers.Stock;
using ZalneBex.Exceptions;
using ZalneBex.Enums;
using Jalvavel.Logic.Services.Analysis;

namespace Jalvavel.Logic.Services.Base
{
    internal partial class BaseInfoService : ServiceBase, IBaseInfoService
    {
        #region Prepare helper

        /// <summary>
        /// Example: mode Type|Code on materials 5 and 7, both with type 2, gives type set {2} and
        /// id set {5,7}. That is one type lookup and one code lookup; if only material 5 has codes,
        /// material 7 gets an empty code list.
        /// </summary>
        private void ExpandMaterials(List<IMaterialDto> materialToExpandList, MaterialExpandMode materialExpandMode, int companyId)
        {
            // NoExpand returns before any lookup, so the DTOs are left exactly as passed in.
            if (materialExpandMode == MaterialExpandMode.NoExpand)
            {
                return;
            }
            if (materialToExpandList == null || !materialToExpandList.Any())
            {
                return;
            }

            // HasFlag tests bits, so a combined mode expands several parts at once, and each part
            // is handled independently below.
            bool mustExpandMaterialType = materialExpandMode.HasFlag(MaterialExpandMode.Type);
            bool mustExpandMaterialCode = materialExpandMode.HasFlag(MaterialExpandMode.Code);
            bool mustExpandEquivalence = materialExpandMode.HasFlag(MaterialExpandMode.Equivalence);

            // The sets remove duplicates, so a type shared by many materials is queried once.
            HashSet<int> materialTypeIdSet = new HashSet<int>();
            HashSet<int> materialIdSet = new HashSet<int>();
            foreach (var material in materialToExpandList)
            {
                // Null or non-positive type ids and non-positive material ids are skipped, so they
                // never reach a lookup.
                if (material.TypeId != null && material.TypeId > 0)
                {
                    materialTypeIdSet.Add(material.TypeId.Value);
                }

                if (material.Id > 0)
                {
                    materialIdSet.Add(material.Id);
                }
            }

            Dictionary<int, IMaterialTypeDto> materialTypeDictionaryByMaterialId = null;
            if (mustExpandMaterialType)
            {
                // When no material carries a type, the type dictionary stays null and no material
                // gets a Type assigned.
                if (materialTypeIdSet.Any())
                {
                    materialTypeDictionaryByMaterialId = GetMaterialTypeByIdsAsDictionary(materialTypeIdSet);
                }
            }

            Dictionary<int, List<IMaterialCodeDto>> materialCodeByMaterialIdDictionaryByMaterialId = null;
            if (mustExpandMaterialCode)
            {
                // Unlike the type lookup, this call and the equivalence call below are made even
                // when the material id set is empty.
                materialCodeByMaterialIdDictionaryByMaterialId = GetMaterialCodeByMaterialIdsAsDictionaryByMaterialId(materialIdSet, companyId);
            }

            Dictionary<int, List<IMaterialDto>> materialEquivalenceByMaterialIdDictionaryByMaterialId = null;
            if (mustExpandEquivalence)
            {
                materialEquivalenceByMaterialIdDictionaryByMaterialId = GetMaterialEquivalenceByMaterialIds(materialIdSet, companyId);
            }

            // A null or empty result becomes false, and then the loop below leaves that property
            // untouched instead of overwriting it with empty lists.
            bool materialTypeDictionaryContainsAny = materialTypeDictionaryByMaterialId?.Any() ?? false;
            bool materialCodeByMaterialIdDictionaryContainsAny = materialCodeByMaterialIdDictionaryByMaterialId?.Any() ?? false;
            bool materialEquivalenceByMaterialIdDictionaryByMaterialIdContainsAny = materialEquivalenceByMaterialIdDictionaryByMaterialId?.Any() ?? false;

            foreach (var material in materialToExpandList)
            {
                if (mustExpandMaterialType && material.TypeId != null && material.TypeId > 0 && materialTypeDictionaryContainsAny)
                {
                    // The type dictionary is keyed by type id, so it is read with the material's
                    // TypeId, not its own Id.
                    material.Type = materialTypeDictionaryByMaterialId[material.TypeId.Value] as MaterialTypeDto;
                }
                if (mustExpandMaterialCode && materialCodeByMaterialIdDictionaryContainsAny)
                {
                    // Once some codes were found, a material missing from the result gets a new
                    // empty list, replacing whatever it held. The cast turns the interface
                    // elements into the concrete type the DTO property stores.
                    if (materialCodeByMaterialIdDictionaryByMaterialId.TryGetValue(material.Id, out var materialCodeList))
                    {
                        material.MaterialCodes = materialCodeList?.Cast<MaterialCodeDto>().ToList();
                    }
                    else
                    {
                        material.MaterialCodes = new List<MaterialCodeDto>();
                    }
                }
                if (mustExpandEquivalence && materialEquivalenceByMaterialIdDictionaryByMaterialIdContainsAny)
                {
                    // Same rule as for codes: with a non-empty result, materials without
                    // equivalences get an empty list.
                    if (materialEquivalenceByMaterialIdDictionaryByMaterialId.TryGetValue(material.Id, out var materialEquivalenceList))
                    {
                        material.Equivalences = materialEquivalenceList?.Cast<MaterialDto>().ToList();
                    }
                    else
                    {
                        material.Equivalences = new List<MaterialDto>();
                    }
                }
            }
        }

        /// <summary>
        /// Fills the manager with treatments to create or update, then loads the linked toolings so
        /// that PrepareTreatmentToolings can work out which tooling links to add or delete.
        /// </summary>
        private void PrepareTreatment(ITreatmentManager treatmentManager, List<ITreatmentSaveDto> treatmentToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (treatmentManager == null)
            {
                throw new ArgumentNullException(nameof(treatmentManager));
            }
            if (treatmentToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(treatmentToPrepareList));
            }

            // The lists are reset before the empty-input return, so a reused manager never keeps
            // entries from an earlier call, and empty input leaves all four lists empty.
            treatmentManager.TreatmentToCreateKeyList = new TreatmentSaveKeyList();
            treatmentManager.TreatmentToUpdateKeyList = new TreatmentSaveKeyList();
            treatmentManager.TreatmentToolingToCreateList = new List<ITreatmentToolingSave>();
            treatmentManager.TreatmentToolingToDeleteList = new List<ITreatmentToolingSave>();

            if (treatmentToPrepareList?.Any() != true)
            {
                return;
            }

            // Both settings are read once before the loop and apply to every treatment in the
            // batch.
            var hasToolingForMachining = HasToolingForMachining(-1, ValvoNia.Base.Enums.Usinage.Polishing);
            var subcontractingEnabled = SpConfiguration.Value.GeneralConfiguration.SubcontractingEnabled;

            // New treatments get ids -1, -2, -3 and so on in input order, which cannot clash with
            // stored positive ids.
            int localId = -1;
            string itemName = nameof(TreatmentDto);
            HashSet<int> existingTreatmentIdSet = new HashSet<int>();
            HashSet<int> existingToolingIdSet = new HashSet<int>();

            foreach (var treatment in treatmentToPrepareList)
            {
                // Validation runs before the item is mapped or added; the maximum lengths passed
                // are 31 for Name and 34 for Description.
                CheckIdForCreateOrUpdate(treatment.Id, isCreateAllowed, isUpdateAllowed, itemName);
                CheckTextLength(treatment.Name, true, 31, itemName, nameof(treatment.Name));
                CheckTextLength(treatment.Description, false, 34, itemName, nameof(treatment.Description));

                // A null description is stored as an empty string before mapping, so the save
                // object never carries null here.
                treatment.Description = treatment.Description ?? string.Empty;
                // Without tooling for machining, both tooling fields are cleared first, so the
                // subcontracting check below sees the cleared status.
                if (!hasToolingForMachining)
                {
                    treatment.ToolingPartType = ToolingPartType.Undefined;
                    treatment.ToolingStatus = ToolingStatus.Undefined;
                }
                // The throw stops the whole loop, so the manager may already hold the treatments
                // processed before this one.
                if (!subcontractingEnabled && treatment.ToolingStatus == ToolingStatus.OutsourcedTool)
                {
                    throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.SubcontractingNotEnabled, nameof(TreatmentDto.ToolingStatus));
                }

                var treatmentSavePoco = TreatmentMapper.ToSavePoco(treatment);
                // Positive ids are updates and are remembered so their current toolings can be
                // fetched. Everything else is treated as new.
                if (treatmentSavePoco.Id > 0)
                {
                    existingTreatmentIdSet.Add(treatmentSavePoco.Id);
                    treatmentManager.TreatmentToUpdateKeyList.Add(treatmentSavePoco);
                }
                else
                {
                    treatmentSavePoco.Id = localId--;
                    // The DTO receives the same negative id, so the later tooling step can pair it
                    // with its save object.
                    treatment.Id = treatmentSavePoco.Id; // Sync Dto and Object
                    treatmentManager.TreatmentToCreateKeyList.Add(treatmentSavePoco);
                }
                // Tooling ids referenced by all treatments are merged into one set, so they are
                // fetched with a single call.
                if (treatment.ToolingIdList?.Any() == true)
                {
                    existingToolingIdSet.UnionWith(treatment.ToolingIdList);
                }
            }
            // Either dictionary stays null when there is nothing to look up, and it is passed on
            // that way.
            Dictionary<int, IToolingDto> toolings = null;
            if (existingToolingIdSet.Any())
            {
                toolings = GetToolingByIds(existingToolingIdSet);
            }

            Dictionary<int, List<IToolingDto>> existingToolingDictionary = null;
            if (existingTreatmentIdSet.Any())
            {
                existingToolingDictionary = GetToolingByTreatmentIdsAsDictionaryByTreatmentId(existingTreatmentIdSet, -1);
            }

            PrepareTreatmentToolings(treatmentManager, treatmentToPrepareList, itemName, toolings, existingToolingDictionary);
        }

        /// <summary>
        /// Follows the same pattern as ExpandMaterials, with a single Tooling flag and lookups by
        /// treatment id.
        /// </summary>
        private void ExpandTreatments(List<ITreatmentDto> treatmentToExpandList, TreatmentExpandMode treatmentExpandMode, int companyId)
        {
            if (treatmentExpandMode == TreatmentExpandMode.NoExpand)
            {
                return;
            }
            if (treatmentToExpandList == null || !treatmentToExpandList.Any())
            {
                return;
            }

            var mustExpandToolings = treatmentExpandMode.HasFlag(TreatmentExpandMode.Tooling);

            HashSet<int> treatmentIdSet = new HashSet<int>();
            foreach (var treatment in treatmentToExpandList)
            {
                // Only stored treatments with positive ids are queried; others can only receive an
                // empty list below.
                if (treatment.Id > 0)
                {
                    treatmentIdSet.Add(treatment.Id);
                }
            }

            var toolingDictionaryByTratmentId = (Dictionary<int, List<IToolingDto>>)null;
            if (mustExpandToolings)
            {
                toolingDictionaryByTratmentId = GetToolingByTreatmentIdsAsDictionaryByTreatmentId(treatmentIdSet, companyId);
            }
            // An empty or absent result leaves every Toolings property unchanged. Otherwise,
            // treatments missing from the result get an empty list.
            var toolingDictionaryContainsAny = toolingDictionaryByTratmentId?.Any() ?? false;

            foreach (var treatment in treatmentToExpandList)
            {
                if (mustExpandToolings && toolingDictionaryContainsAny)
                {
                    if (toolingDictionaryByTratmentId.TryGetValue(treatment.Id, out var toolingList))
                    {
                        treatment.Toolings = toolingList?.Cast<ToolingDto>().ToList();
                    }
                    else
                    {
                        treatment.Toolings = new List<ToolingDto>();
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors PrepareTreatment for material types and their linked material code ids, but
        /// applies no tooling or subcontracting rules.
        /// </summary>
        private void PrepareMaterialType(IMaterialTypeManager materialTypeManager, List<IMaterialTypeSaveDto> materialTypeToPrepareList, bool isCreateAllowed, bool isUpdateAllowed)
        {
            if (materialTypeManager == null)
            {
                throw new ArgumentNullException(nameof(materialTypeManager));
            }
            if (materialTypeToPrepareList == null)
            {
                throw new ArgumentNullException(nameof(materialTypeToPrepareList));
            }

            // These are reset before the empty check, for the same reason as in PrepareTreatment.
            materialTypeManager.MaterialTypeToCreateKeyList = new MaterialTypeSaveKeyList();
            materialTypeManager.MaterialTypeToUpdateKeyList = new MaterialTypeSaveKeyList();
            materialTypeManager.MaterialCodeMaterialTypeIdToAddList = new List<IMaterialCodeMaterialTypeSave>();
            materialTypeManager.MaterialCodeMaterialTypeIdToDeleteList = new List<IMaterialCodeMaterialTypeSave>();

            if (materialTypeToPrepareList?.Any() != true)
            {
                return;
            }

            // New material types receive ids -1, -2 and so on, which are also written back to
            // their DTOs.
            int localId = -1;
            // The item name used in validation errors here is the material-type name.
            string itemName = nameof(MaterialTypeDto);
            HashSet<int> existingMaterialTypeIdSet = new HashSet<int>();
            HashSet<int> existingMaterialCodeIdSet = new HashSet<int>();

            foreach (var materialType in materialTypeToPrepareList)
            {
                CheckIdForCreateOrUpdate(materialType.Id, isCreateAllowed, isUpdateAllowed, itemName);
                CheckTextLength(materialType.Name, true, 31, itemName, nameof(materialType.Name));
                // Name and Description are both checked against a length of 31 here.
                CheckTextLength(materialType.Description, false, 31, itemName, nameof(materialType.Description));

                var materialTypeSavePoco = MaterialMapper.ToSavePoco(materialType);
                // Positive ids go to the update list and are kept so that their current material
                // codes can be loaded.
                if (materialTypeSavePoco.Id > 0)
                {
                    existingMaterialTypeIdSet.Add(materialTypeSavePoco.Id);
                    materialTypeManager.MaterialTypeToUpdateKeyList.Add(materialTypeSavePoco);
                }
                else
                {
                    materialTypeSavePoco.Id = localId--;
                    materialType.Id = materialTypeSavePoco.Id; // Sync Dto and Object
                    materialTypeManager.MaterialTypeToCreateKeyList.Add(materialTypeSavePoco);
                }
                // All referenced material code ids are merged so that they are loaded in one call.
                if (materialType.MaterialCodeIds?.Any() == true)
                {
                    existingMaterialCodeIdSet.UnionWith(materialType.MaterialCodeIds);
                }
            }
            Dictionary<int, IMaterialCodeDto> materialCodes = null;
            if (existingMaterialCodeIdSet.Any())
            {
                materialCodes = GetMaterialCodeByIds(existingMaterialCodeIdSet);
            }

            Dictionary<int, List<IMaterialCodeDto>> existingMaterialCodeDictionary = null;
            if (existingMaterialTypeIdSet.Any())
            {
                // Current codes per existing material type are loaded here; they are compared with
                // the requested ids in PrepareMaterialTypeMaterialCodes.
                existingMaterialCodeDictionary = GetMaterialCodeByMaterialTypeIdsAsDictionaryByMaterialTypeId(existingMaterialTypeIdSet, -1);
            }

            // Either dictionary may be null when no codes were referenced or no existing types
            // were sent.
            PrepareMaterialTypeMaterialCodes(materialTypeManager, materialTypeToPrepareList, itemName, materialCodes, existingMaterialCodeDictionary);
        }

        #endregion Prepare helper
    }
}
