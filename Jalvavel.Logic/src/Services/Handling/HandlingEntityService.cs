/*
 * Builds the handling view for a workstation and sends handled bars back. GetEntities reads the
 * workstation's feedback entities and makes a DTO for each bundle. It collects the processing ids
 * of bundles and bars, loads nestings for those ids, and attaches them to bundles with a matching
 * processing id. SendEntities flattens the sent bundles into a map of bundle id to bar id to
 * length and tracking id. It passes that map, with the workstation id, to the handling repository
 * and returns its result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Handling.Interfaces;
using Jalvavel.Logic.Repositories.Feedback;
using Jalvavel.Logic.Repositories.Handling;
using Jalvavel.Logic.Repositories.Processing;
using ZalneBex.Enums.Feedback;
using ZalneBex.Handling;

namespace Jalvavel.Logic.Services.Handling
{
    internal class HandlingEntityService : ServiceBase, IHandlingEntityService
    {
        private IViewFeedbackManRepository feedbackRepository;
        private IProcessingRepository processingRepository;
        private IHandlingRepository handlingRepository;

        public HandlingEntityService(
            IViewFeedbackManRepository feedbackRepository,
            IProcessingRepository processingRepository,
            IHandlingRepository handlingRepository)
        {
            this.feedbackRepository = feedbackRepository;
            this.processingRepository = processingRepository;
            this.handlingRepository = handlingRepository;
        }

        public IHandlingEntitiesDto GetEntities(int workstationId)
        {
            var result = new HandlingEntitiesDto();

            var entities = this.feedbackRepository.GetByWorkstation(workstationId);

            // Sets drop repeated processing ids, so each id is queried only once even when several
            // entities share it.
            var bundlesIds = new HashSet<int>();
            var barsIds = new HashSet<int>();

            // Only bundle entities become top-level entries. Bar entities only add their
            // processing id to the nesting queries.
            result.Bundles = new List<IHandlingBundleProcessingEntityDto>();

            foreach (var entity in entities)
            {
                if (entity.Type == FeedbackEntityType.Bundle)
                {
                    bundlesIds.Add(entity.ProcessingId);
                    result.Bundles.Add(new HandlingBundleEntityDto
                    {
                        MaterialName = entity.MaterialName,
                        CuttingSheet = entity.CuttingSheet,
                        Number = entity.Number,
                        NextWorkstation = entity.NextWorkstation,
                        PaintingName = entity.PaintingName,
                        JobNumber = entity.JobNumber,
                        ProcessingId = entity.ProcessingId,
                        TreatmentName = entity.TreatmentName,
                        Sent = entity.Sent,
                        BarQuantity = entity.BarQuantity,
                        ProfileName = entity.ProfileName,
                        Length = entity.Length,
                    });
                }
                else if (entity.Type == FeedbackEntityType.Bar)
                {
                    // Bar nestings are loaded, but only those whose processing id equals some
                    // bundle's processing id get attached below. The rest stay unused.
                    barsIds.Add(entity.ProcessingId);
                }
            }

            var nestings = new List<IHandlingNestingEntity>();

            // When a set is empty, its repository query is skipped.
            if (bundlesIds.Count > 0)
            {
                nestings.AddRange(this.processingRepository.GetForProcessingBundle(bundlesIds.ToList()));
            }

            if (barsIds.Count > 0)
            {
                nestings.AddRange(this.processingRepository.GetForProcessingBar(barsIds.ToList()));
            }

            // This groups nestings by processing id. For example, ids 5, 5 and 8 give {5: two
            // nestings, 8: one}. GroupBy yields each key once, so ToDictionary never meets a
            // duplicate key.
            var processingDic = nestings.GroupBy(i => i.ProcessingId, i => i).ToDictionary(i => i.Key, i => i.ToList());

            foreach (var bundle in result.Bundles)
            {
                // A bundle with no matching nestings keeps whatever Nestings value its DTO was
                // created with.
                if (processingDic.ContainsKey(bundle.ProcessingId))
                {
                    bundle.Nestings = new List<IHandlingNestingEntityDto>();
                    foreach (var nesting in processingDic[bundle.ProcessingId])
                    {
                        IHandlingNestingEntityDto nestingDto = new HandlingNestingEntityDto
                        {
                            BarId = nesting.BarId,
                            Length = nesting.Length,
                            Number = nesting.Number,
                            Quantity = nesting.BarQuantity,
                            Warehouse = nesting.Warehouse,
                            StorageLocation = nesting.StorageLocation,
                            TrackingId = nesting.TrackingId,
                            TreatmentName = nesting.TreatmentName,
                            PaintingName = nesting.PaintingName,
                            MaterialName = nesting.MaterialName,
                            NextWorkstation = nesting.NextWorkstation,
                            RemnantLength = nesting.RemnantLength,
                            Width = nesting.Width,
                            ProfileName = nesting.ProfileName
                        };

                        bundle.Nestings.Add(nestingDto);
                    }
                }
            }

            return result;
        }

        public bool SendEntities(HandlingSendEntitiesDto entities)
        {
            // The outer key is the bundle id and the inner key is the bar id. Each value pairs the
            // nesting's length with its tracking id.
            var dic = new Dictionary<int, Dictionary<int, Tuple<double, string>>>();

            entities.Bundles.ForEach(bundle =>
            {
                // Bundles that repeat an id share one inner dictionary.
                if (!dic.ContainsKey(bundle.Id))
                {
                    dic.Add(bundle.Id, new Dictionary<int, Tuple<double, string>>());
                }

                bundle.Nestings.ForEach(nesting =>
                {
                    // Dictionary.Add throws ArgumentException if a bar id appears twice under one
                    // bundle id, even when the two come from separate bundle entries with the same
                    // id.
                    dic[bundle.Id].Add(nesting.BarId, new Tuple<double, string>(nesting.Length, nesting.TrackingId));
                });
            });

            return this.handlingRepository.Send(entities.WorkstationId, dic);
        }
    }
}
