using Actcut.ActcutRemoteControl;
using System.Collections.Generic;
using System.Threading;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    /// <summary>
    /// Written piece (no piece declares them): the fields the request wait (SolrozoCamUI.Core) and the nesting edit
    /// (SolrozoCamUI.6) read. Nothing in the pieces counts runtime up, cancels ErrorTokenSource or fills
    /// dictSolidIndentifierByRemoteId.
    /// </summary>
    public partial class SolrozoCamUI
    {
        // The seconds a request has been waited on; the wait resets it.
        private int runtime;

        // Cancels a request wait.
        private CancellationTokenSource ErrorTokenSource = new CancellationTokenSource();

        // The solid identifier a request was sent for, by the request's id (the nesting edit waits longer for these).
        private Dictionary<IRemoteControlId, object> dictSolidIndentifierByRemoteId = new Dictionary<IRemoteControlId, object>();
    }
}
