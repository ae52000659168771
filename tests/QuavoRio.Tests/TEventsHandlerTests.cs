using System;
using QuavoRio.Api.Model;
using Tekla.Structures.Model;
using Xunit;

namespace QuavoRio.Tests
{
    /// <summary>Clash-check handlers of each version's events wrapper, over the stand-in's clash check.</summary>
    public class TEventsHandlerTests : TeklaModel
    {
        [Theory]
        [InlineData(typeof(QuavoRio.V2024.Model.TEvents))]
        [InlineData(typeof(QuavoRio.V2025.Model.TEvents))]
        [InlineData(typeof(QuavoRio.V2026.Model.TEvents))]
        public void HandlerAddedTwice_IsNotCalledOnceRemovedTwice(Type eventsType)
        {
            QuavoRio.Api.Model.TEvents events = (QuavoRio.Api.Model.TEvents)Activator.CreateInstance(eventsType, new Events());
            int calls = 0;
            QuavoRio.Api.Model.TEvents.ClashCheckDoneDelegate handler = count => calls++;
            events.ClashCheckDone += handler;
            events.ClashCheckDone += handler;
            events.ClashCheckDone -= handler;
            events.ClashCheckDone -= handler;

            events.Register();
            try
            {
                Assert.True(new Model().GetClashCheckHandler().RunClashCheck());
            }
            finally
            {
                events.Unregister();
            }
            Assert.Equal(0, calls);
        }
    }
}
