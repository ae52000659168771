/*
 * Event data with Dll typed as IPalletizingApplication and no workstation; only the remoting
 * context is fixed in the constructor, while Dll, Args, WaitForExitMs, Visible and Maximize stay
 * settable.
 */
using System;
using ValvoNia.Base.Remoting;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;

namespace Jalvavel.Solrozo.Base.Remoting
{
    public class DynamicDllPalletizingEventArgs : EventArgs
    {
        public IPalletizingApplication Dll { get; set; }
        public RemotingContext RemotingContext { get; }
        public string Args { get; set; }
        public int WaitForExitMs { get; set; }
        public bool Visible { get; set; }
        public bool Maximize { get; set; }

        public DynamicDllPalletizingEventArgs(RemotingContext context)
        {
            RemotingContext = context;
        }
    }
}
