using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Serialization;
using Jalvavel.Forms.Plm.Ship;
using Xunit;

namespace Jalvavel.Forms.Plm.Tests
{
    public class ShippingMainStateStringTests
    {
        // The main shipping screen's state-string worker: when its work fails, the completion puts the failure's message in
        // the screen's state string rather than reading the worker's result, which rethrows the failure on the screen's thread.
        [Fact]
        public void A_failed_state_worker_shows_its_message()
        {
            var manager = (FormMainShippingManager)FormatterServices.GetUninitializedObject(typeof(FormMainShippingManager));
            MethodInfo completed = typeof(FormMainShippingManager).GetMethod("bgwUpdateShip_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic);

            completed.Invoke(manager, new object[] { null, new RunWorkerCompletedEventArgs(null, new InvalidOperationException("Weights could not be read"), false) });

            Assert.Equal("Weights could not be read", manager.StateString);
        }
    }
}
