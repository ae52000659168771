/*
 * Reconciles each treatment's requested tooling ids with the toolings already linked to it, and
 * queues the links to delete and to create on a treatment manager. Existing links are found by
 * treatment id in a dictionary; a null dictionary or a missing id both mean no links. Every
 * requested tooling must be in the lookup, belong to the treatment's company when that id is
 * positive, and have Machining equal to Usinage.Polishing; the first failure throws a business
 * error. For each treatment, deletions are decided before creations, and both only append to the
 * manager lists.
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
        private void PrepareTreatment(
            List<ITreatmentSaveDto> treatmentToPrepareList,
            Dictionary<int, List<IToolingDto>> existingToolingDictionary,
            ITreatmentManager treatmentManager,
            Dictionary<int, IToolingDto> toolings,
            string itemName
        )
        {
            // An exception stops the loop, and entries queued for earlier treatments remain in the
            // manager lists.
            foreach (var treatment in treatmentToPrepareList)
            {
                List<IToolingDto> existingToolings = null;
                if (existingToolingDictionary is not null && existingToolingDictionary.ContainsKey(treatment.Id))
                {
                    existingToolings = existingToolingDictionary[treatment.Id];
                }

                var anyExistingToolings = existingToolings?.Any() == true;
                var hasToolingIdList = treatment.ToolingIdList?.Any() == true;
                if (anyExistingToolings == true)
                {
                    foreach (var existingTooling in existingToolings)
                    {
                        // Existing links named in ToolingIdList are kept. A null ToolingIdList
                        // keeps none by this test.
                        if (treatment.ToolingIdList?.Contains(existingTooling.Id) == true)
                        {
                            continue;
                        }
                        // Example: with CompanyIdForToolings 3, an unrequested tooling 8 of
                        // company 4 is skipped and stays linked, while an unrequested tooling of
                        // company 3 is queued for deletion.
                        if (treatment.CompanyIdForToolings > 0 && existingTooling.CompanyId != treatment.CompanyIdForToolings)
                        {
                            continue;
                        }
                        treatmentManager.TreatmentToolingToDeleteList.Add(new TreatmentToolingSave()
                        {
                            ToolingId = existingTooling.Id,
                            TreatmentId = treatment.Id
                        });
                    }
                }

                if (hasToolingIdList == true)
                {
                    foreach (var toolingIdToPrepare in treatment.ToolingIdList)
                    {
                        // We test to avoid useless issues
                        if (toolings is null || toolings.ContainsKey(toolingIdToPrepare) == false)
                        {
                            // A null toolings dictionary counts as not holding the id.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorTreatmentMissingToolingId, itemName, toolingIdToPrepare));
                        }

                        // A CompanyIdForToolings of zero or less accepts toolings of any company.
                        if (treatment.CompanyIdForToolings > 0 && toolings[toolingIdToPrepare].CompanyId != treatment.CompanyIdForToolings)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorTreatmentCompanyIdForToolings, treatment.CompanyIdForToolings, toolings[toolingIdToPrepare].CompanyId, toolingIdToPrepare));
                        }

                        // Only toolings whose Machining is Usinage.Polishing may be linked to a
                        // treatment. The error message receives the expected and actual values as
                        // integers.
                        if (toolings[toolingIdToPrepare].Machining != ValvoNia.Base.Enums.Usinage.Polishing)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorTreatmentToolingNotPolishing, (int)ValvoNia.Base.Enums.Usinage.Polishing, Environment.NewLine, toolingIdToPrepare, (int)toolings[toolingIdToPrepare].Machining));
                        }

                        // Creation is queued only for ids without a current link. Example:
                        // existing {4} and requested {4, 6} delete nothing and queue only 6 for
                        // creation.
                        if (existingToolings?.FirstOrDefault(tooling => tooling.Id == toolingIdToPrepare) is null)
                        {
                            treatmentManager.TreatmentToolingToCreateList.Add(new TreatmentToolingSave()
                            {
                                ToolingId = toolingIdToPrepare,
                                TreatmentId = treatment.Id
                            });
                        }
                    }
                }
            }
        }
    }
}
