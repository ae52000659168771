/*
 * Event data carrying a Dll value of type T; the remoting context and workstation are set once in
 * the constructor, while Dll, Args, WaitForExitMs, Visible and Maximize stay settable afterwards.
 */
using System;
using ValvoNia.Base.Remoting;

namespace Jalvavel.Solrozo.Base.Remoting
{
    public class DynamicDllActcutEventArgs<T> : EventArgs
    {
        public T Dll { get; set; }
        public RemotingContext RemotingContext { get; }
        public string Workstation { get; }
        public string Args { get; set; }
        public int WaitForExitMs { get; set; }
        public bool Visible { get; set; }
        public bool Maximize { get; set;  }

        public DynamicDllActcutEventArgs(RemotingContext context, string workstation)
        {
            RemotingContext = context;
            Workstation = workstation;
        }
    }
}
