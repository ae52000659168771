using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using Jalvavel.Logic.Objects.Handling;
using Jalvavel.Logic.Objects.Handling.Interfaces;
using Jalvavel.Logic.Objects.Providers.Feedback;
using Jalvavel.Logic.Objects.Providers.Handling;
using Jalvavel.Logic.Repositories.Feedback;
using Jalvavel.Logic.Repositories.Handling;
using Jalvavel.Logic.Repositories.Processing;
using Jalvavel.Logic.Services.Handling;
using Xunit;
using ZalneBex.Enums.Feedback;
using ZalneBex.Handling;

namespace Jalvavel.Logic.Tests
{
    public class HandlingEntityServiceTests
    {
        // In-memory data layer behind the three repositories (137's providers run on SQL Server only).
        private sealed class MemoryProviders : IViewFeedbackManProvider, IProcessingProvider, IHandlingProvider
        {
            public List<IViewFeedbackMan> Feedback = new List<IViewFeedbackMan>();
            public List<IHandlingNestingEntity> Nestings = new List<IHandlingNestingEntity>();
            public int SentWorkstation;
            public Dictionary<int, Dictionary<int, Tuple<double, string>>> Sent;

            public List<IViewFeedbackMan> GetByWorkstation(int workstationId) => Feedback;
            public List<IHandlingNestingEntity> GetForProcessingBar(List<int> processingIds) => new List<IHandlingNestingEntity>();
            public List<IHandlingNestingEntity> GetForProcessingBundle(List<int> processingIds) => Nestings.Where(n => processingIds.Contains(n.ProcessingId)).ToList();

            public bool Send(int workstationId, Dictionary<int, Dictionary<int, Tuple<double, string>>> dicBarsInfos)
            {
                SentWorkstation = workstationId;
                Sent = dicBarsInfos;
                return true;
            }
        }

        private static HandlingEntityService Service(MemoryProviders data) =>
            new HandlingEntityService(new ViewFeedbackManRepository(data), new ProcessingRepository(data), new HandlingRepository(data));

        [Fact]
        public void A_workstation_gets_its_bundles_with_the_bars_of_their_processing_and_sends_back_bar_lengths()
        {
            var data = new MemoryProviders();
            data.Feedback.Add(new ViewFeedbackMan { Type = FeedbackEntityType.Bundle, ProcessingId = 7, Number = 1 });
            data.Feedback.Add(new ViewFeedbackMan { Type = FeedbackEntityType.Bundle, ProcessingId = 8, Number = 2 });
            data.Nestings.Add(new HandlingNestingEntity { ProcessingId = 7, BarId = 70, BarQuantity = 3, Length = 6000 });
            var service = Service(data);

            IHandlingEntitiesDto entities = service.GetEntities(4);
            bool sent = service.SendEntities(new HandlingSendEntitiesDto
            {
                WorkstationId = 4,
                Bundles = new List<HandlingSendBundleEntityDto>
                {
                    new HandlingSendBundleEntityDto { Id = 7, Nestings = new List<HandlingNestingEntityDto> { new HandlingNestingEntityDto { BarId = 70, Length = 5990, TrackingId = "T1" } } }
                }
            });

            Assert.Equal(new[] { 7, 8 }, entities.Bundles.Select(b => b.ProcessingId));
            Assert.Equal(3, entities.Bundles[0].Nestings.Single().Quantity);
            Assert.Null(entities.Bundles[1].Nestings);
            Assert.True(sent);
            Assert.Equal(4, data.SentWorkstation);
            Assert.Equal(Tuple.Create(5990.0, "T1"), data.Sent[7][70]);
        }
    }
}
