/*
 * Event argument types for calls made on dynamically loaded application objects, and the
 * ISolrozoControl factory that hands out each application contract over a RemotingContext. The
 * Actcut arguments carry the MethodInfo, the typed instance and a ResourceRootName, while the
 * palletizing arguments carry only the MethodInfo.
 */
using System;
using System.Reflection;

using ValvoNia.Base.Constants.ResourceRootNameNS;

using Jalvavel.Solrozo.Base.Interfaces;

namespace Jalvavel.Solrozo.Base.Remoting
{
    /// <summary>
    /// Constraining T to IActcutBaseApplication gives handlers a typed Instance with the shared
    /// members, so no cast is needed.
    /// </summary>
    public class DynamicDllActcutEventArgs<T> : EventArgs where T : IActcutBaseApplication
    {
        public MethodInfo Method { get; set; }
        public T Instance { get; set; }
        public ResourceRootName ResourceRootName { get; set; }
    }
    public delegate void DynamicDllActcutEventHandler<T>(object sender, DynamicDllActcutEventArgs<T> e) where T : IActcutBaseApplication;

    public class DynamicDllPalletizingEventArgs : EventArgs
    {
        public MethodInfo Method { get; set; }
    }
    public delegate void DynamicDllPalletizingEventHandler(object sender, DynamicDllPalletizingEventArgs e);


    /// <summary>
    /// Get methods take the context plus a default technology or a workstation name. The Run
    /// methods also take the arguments, waitForExitMs, visible and maximize parameters of
    /// IActcutBaseApplication.Run.
    /// </summary>
    public interface ISolrozoControl
    {
        IRscEditorApplication GetRemotingSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        /// <summary>
        /// GetRemotingTubeSolrozo is overloaded with different return types: with defaultTechnology
        /// it returns an IRscTubeEditorApplication, and with the context alone it returns an
        /// ITubeApplication. Dropping the string argument therefore changes which contract comes
        /// back.
        /// </summary>
        IRscTubeEditorApplication GetRemotingTubeSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        IDrafterApplication GetRemotingSolrozoDrafter(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        IRunBasicApplication GetRemotingRunBasicSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        IAgiApplication GetRemotingAgiSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        INesterApplication GetRemotingNesterSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology);
        IPathFinderApplication GetRemotingPathFinderSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string wsName);
        IDocViewerApplication GetRemotingDocViewerSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string wsName);
        IActcutApplication GetRemotingActcutSolrozo(Core.Base.Remoting.RemotingContext remoteContext, string wsName);
        IDrafterApplication RemotingRunSolrozoDrafter(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology, string arguments, int waitForExitMs, bool visible, bool maximize);
        IRunBasicApplication RemotingRunSolrozoRunBasic(Core.Base.Remoting.RemotingContext remoteContext, string defaultTechnology, string arguments, int waitForExitMs, bool visible, bool maximize);
        IDatabaseManagerApplication GetRemotingDatabaseManagerSolrozo(Core.Base.Remoting.RemotingContext remoteContext);
        ITubeApplication GetRemotingTubeSolrozo(Core.Base.Remoting.RemotingContext remoteContext);
        IProtectionManagerApi GetRemotingProtectionManager(Core.Base.Remoting.RemotingContext remoteContext);
        Interfaces.Palletizing.IPalletizingApplication RemotingRunPalletizing(Core.Base.Remoting.RemotingContext remoteContext, string arguments, int waitForExitMs, bool visible, bool maximize);
        Interfaces.Palletizing.IPalletizingApplication GetRemotingPalletizing(Core.Base.Remoting.RemotingContext remoteContext);
    }
}
