/*
 * Reconciles each painting's requested tooling ids with the toolings already linked to it, and
 * queues the pairs to remove and to create on a painting manager. Existing links come from a
 * dictionary keyed by painting id, and each requested id is resolved through a tooling lookup
 * keyed by tooling id. A requested tooling must be in the lookup, match the painting's company
 * when a positive company id is set, and have a Machining value of Usinage.Treatment; otherwise a
 * business error is thrown. The painting sequence can be any IEnumerable and is enumerated once.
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
        private void PreparePaintingTooling(
            IEnumerable<IPaintingSaveDto> paintingToPrepareList,
            Dictionary<int, List<IToolingDto>> existingToolingDictionary,
            IPaintingManager paintingManager,
            Dictionary<int, IToolingDto> toolings,
            string itemName
        )
        {
            foreach (var painting in paintingToPrepareList)
            {
                List<IToolingDto> existingToolings = null;
                if (existingToolingDictionary is not null && existingToolingDictionary.ContainsKey(painting.Id))
                {
                    existingToolings = existingToolingDictionary[painting.Id];
                }

                var anyExistingToolings = existingToolings?.Any() == true;
                var hasToolingIdList = painting.ToolingIdList?.Any() == true;
                if (anyExistingToolings == true)
                {
                    foreach (var existingTooling in existingToolings)
                    {
                        // Links that are still requested need no change. A null ToolingIdList
                        // keeps nothing by this test.
                        if (painting.ToolingIdList?.Contains(existingTooling.Id) == true)
                        {
                            continue;
                        }
                        // A positive CompanyIdForToolings limits deletion to toolings of that
                        // company, so links to other companies' toolings stay in place.
                        if (painting.CompanyIdForToolings > 0 && existingTooling.CompanyId != painting.CompanyIdForToolings)
                        {
                            continue;
                        }
                        paintingManager.PaintingToolingToDeleteList.Add(new PaintingToolingSave()
                        {
                            ToolingId = existingTooling.Id,
                            PaintingId = painting.Id
                        });
                    }
                }

                if (hasToolingIdList == true)
                {
                    foreach (var toolingIdToPrepare in painting.ToolingIdList)
                    {
                        // We test to avoid useless issues
                        if (toolings?.ContainsKey(toolingIdToPrepare) != true)
                        {
                            // A null toolings lookup also reaches this throw, because the
                            // null-conditional result is not true.
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.MissingId, String.Format(Messages.BusinessErrorPaintingMissingToolingId, itemName, toolingIdToPrepare));
                        }

                        if (painting.CompanyIdForToolings > 0 && toolings[toolingIdToPrepare].CompanyId != painting.CompanyIdForToolings)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorPaintingCompanyIdForToolings, painting.CompanyIdForToolings, toolings[toolingIdToPrepare].CompanyId, toolingIdToPrepare));
                        }

                        // This runs after the company test, so a tooling that fails both reports
                        // the company error. The message receives the expected and actual
                        // Machining values as integers, plus Environment.NewLine.
                        if (toolings[toolingIdToPrepare].Machining != ValvoNia.Base.Enums.Usinage.Treatment)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.WrongDataType, String.Format(Messages.BusinessErrorPaintingToolingNotTreatment, (int)ValvoNia.Base.Enums.Usinage.Treatment, Environment.NewLine, toolingIdToPrepare, (int)toolings[toolingIdToPrepare].Machining));
                        }

                        // A tooling that is already linked passes every check above but queues
                        // nothing. An unlinked one is queued once for each time it appears in
                        // ToolingIdList.
                        if (existingToolings?.FirstOrDefault(tooling => tooling.Id == toolingIdToPrepare) is null)
                        {
                            paintingManager.PaintingToolingToCreateList.Add(new PaintingToolingSave()
                            {
                                ToolingId = toolingIdToPrepare,
                                PaintingId = painting.Id
                            });
                        }
                    }
                }
            }
        }
    }
}
