/*
 * Serves application objects to remoting clients by handing each request to in-process code
 * through static events. Every public method packs its inputs into a fresh args object and raises
 * the event tied to the requested interface through a private On helper. It then returns args.Dll,
 * the value a handler assigned. Because the events are static, handlers attached once serve every
 * instance, and they must be attached before clients call in. The Run variants reuse the events of
 * the matching get calls and differ only in the launch settings carried in the args.
 */
using System;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ValvoNia.Base.Remoting;

namespace Jalvavel.Solrozo.Base.Remoting
{
    /// <seealso cref="ISolrozoControl" />
    public class SolrozoControl : MarshalByRefObject, ISolrozoControl
    {
        /// <summary>
        /// Fixed identifier equal to the class name, exposed as a public constant.
        /// </summary>
        public const string Name = "SolrozoControl";

        /// <summary>
        /// There is one static event per application interface. A handler receives the sender
        /// instance and the args, and answers by setting Dll on those args.
        /// </summary>
        public static event DynamicDllActcutEventHandler<IRscEditorApplication> DynamicSolrozoDllAsked;

        public static event DynamicDllActcutEventHandler<IRscTubeEditorApplication> DynamicSolrozoRscTubeDllAsked;

        public static event DynamicDllActcutEventHandler<IDrafterApplication> DynamicSolrozoDrafterDllAsked;

        public static event DynamicDllActcutEventHandler<IRunBasicApplication> DynamicSolrozoRunBasicDllAsked;

        public static event DynamicDllActcutEventHandler<IAgiApplication> DynamicSolrozoAgiDllAsked;

        public static event DynamicDllActcutEventHandler<INesterApplication> DynamicSolrozoNesterDllAsked;

        public static event DynamicDllActcutEventHandler<IPathFinderApplication> DynamicSolrozoPathFinderDllAsked;

        public static event DynamicDllActcutEventHandler<IDocViewerApplication> DynamicSolrozoDocViewerDllAsked;

        public static event DynamicDllActcutEventHandler<IActcutApplication> DynamicSolrozoActcutDllAsked;

        /// <summary>
        /// The DatabaseManager, Tube and ProtectionManagerApi events receive args whose technology
        /// name is null.
        /// </summary>
        public static event DynamicDllActcutEventHandler<IDatabaseManagerApplication> DynamicSolrozoDatabaseManagerDllAsked;

        public static event DynamicDllActcutEventHandler<ITubeApplication> DynamicSolrozoTubeDllAsked;

        public static event DynamicDllActcutEventHandler<IProtectionManagerApi> DynamicSolrozoProtectionManagerApiDllAsked;

        /// <summary>
        /// Palletizing uses its own non-generic handler and args type, and this single event serves
        /// both RemotingRunPalletizing and GetRemotingPalletizing.
        /// </summary>
        public static event DynamicDllPalletizingEventHandler DynamicPalletizingDllAsked;

        /// <summary>
        /// Returning null gives this MarshalByRefObject an unlimited remoting lease, so a proxy
        /// held by a client does not expire through lease timeout.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public IRscEditorApplication GetRemotingSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            // A new args object per call keeps requests apart: the handler writes its answer into
            // this instance only, and the instance carries the context and technology name
            // unchanged.
            var args = new DynamicDllActcutEventArgs<IRscEditorApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoDllAsked(args);
            // If no handler is attached, Dll is returned as the args constructor left it. With
            // several handlers, each runs in turn on the same args, and the last one to assign Dll
            // decides the result.
            return args.Dll;
        }

        /// <summary>
        /// This has the same shape as GetRemotingSolrozo, typed for the tube editor interface. The
        /// remaining get methods repeat this build, raise and return pattern with their own event.
        /// </summary>
        public IRscTubeEditorApplication GetRemotingTubeSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IRscTubeEditorApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoRscTubeDllAsked(args);
            return args.Dll;
        }

        public IDrafterApplication GetRemotingSolrozoDrafter(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IDrafterApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoDrafterDllAsked(args);
            return args.Dll;
        }

        public IRunBasicApplication GetRemotingRunBasicSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IRunBasicApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoRunBasicDllAsked(args);
            return args.Dll;
        }

        public IAgiApplication GetRemotingAgiSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IAgiApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoAgiDllAsked(args);
            return args.Dll;
        }

        public INesterApplication GetRemotingNesterSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<INesterApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoNesterDllAsked(args);
            return args.Dll;
        }

        public IPathFinderApplication GetRemotingPathFinderSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IPathFinderApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoPathFinderDllAsked(args);
            return args.Dll;
        }

        public IDocViewerApplication GetRemotingDocViewerSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IDocViewerApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoDocViewerDllAsked(args);
            return args.Dll;
        }

        public IActcutApplication GetRemotingActcutSolrozo(RemotingContext remoteContext, string defaultTechnology)
        {
            var args = new DynamicDllActcutEventArgs<IActcutApplication>(remoteContext, defaultTechnology);
            OnDynamicSolrozoActcutDllAsked(args);
            return args.Dll;
        }

        /// <summary>
        /// This method shares DynamicSolrozoDrafterDllAsked with GetRemotingSolrozoDrafter. A
        /// handler can tell a run request from a plain get only by the Args, WaitForExitMs, Visible
        /// and Maximize values set here.
        /// </summary>
        public IDrafterApplication RemotingRunSolrozoDrafter(RemotingContext remoteContext, string defaultTechnology,
                                                          string arguments, int waitForExitMs, bool visible, bool maximize)
        {
            // The object initializer sets the launch settings before any handler runs.
            // GetRemotingSolrozoDrafter leaves them at the args defaults.
            var args = new DynamicDllActcutEventArgs<IDrafterApplication>(remoteContext, defaultTechnology)
            {
                Args = arguments,
                WaitForExitMs = waitForExitMs,
                Visible = visible,
                Maximize = maximize
            };
            OnRunSolrozoDrafterAsked(args);
            // Acting on WaitForExitMs, Visible and Maximize is left to the handler; this method
            // only returns the Dll that the handler set.
            return args.Dll;
        }

        public IRunBasicApplication RemotingRunSolrozoRunBasic(RemotingContext remoteContext, string defaultTechnology,
                                                            string arguments, int waitForExitMs, bool visible, bool maximize)
        {
            var args = new DynamicDllActcutEventArgs<IRunBasicApplication>(remoteContext, defaultTechnology)
            {
                Args = arguments,
                WaitForExitMs = waitForExitMs,
                Visible = visible,
                Maximize = maximize
            };
            // This raises the same event as GetRemotingRunBasicSolrozo, with only the launch
            // options added to the args.
            OnDynamicSolrozoRunBasicDllAsked(args);
            // As with the drafter, only the handler acts on the launch settings; the result is
            // whatever it stored in Dll.
            return args.Dll;
        }

        public IDatabaseManagerApplication GetRemotingDatabaseManagerSolrozo(RemotingContext remoteContext)
        {
            // No technology name applies to this request, so null is passed and the handlers for
            // this event must accept a null technology.
            var args = new DynamicDllActcutEventArgs<IDatabaseManagerApplication>(remoteContext, null);
            OnDynamicSolrozoDatabaseManagerDllAsked(args);
            return args.Dll;
        }

        /// <summary>
        /// This overloads the two-parameter GetRemotingTubeSolrozo but raises a different event,
        /// DynamicSolrozoTubeDllAsked, and returns ITubeApplication.
        /// </summary>
        public ITubeApplication GetRemotingTubeSolrozo(RemotingContext remoteContext)
        {
            var args = new DynamicDllActcutEventArgs<ITubeApplication>(remoteContext, null);
            OnDynamicSolrozoTubeDllAsked(args);
            return args.Dll;
        }

        public IProtectionManagerApi GetRemotingProtectionManager(RemotingContext remoteContext)
        {
            var args = new DynamicDllActcutEventArgs<IProtectionManagerApi>(remoteContext, null);
            OnDynamicSolrozoProtectionManagerApiDllAsked(args);
            return args.Dll;
        }

        public IPalletizingApplication RemotingRunPalletizing(RemotingContext remoteContext, string arguments, int waitForExitMs, bool visible, bool maximize)
        {
            // The palletizing args take only the context, because this request has no technology
            // name.
            var args = new DynamicDllPalletizingEventArgs(remoteContext)
            {
                Args = arguments,
                WaitForExitMs = waitForExitMs,
                Visible = visible,
                Maximize = maximize
            };
            // OnRunPalletizingAsked and OnDynamicPalletizingDllAsked both raise
            // DynamicPalletizingDllAsked, so the run and get requests reach the same handlers.
            OnRunPalletizingAsked(args);
            return args.Dll;
        }

        public IPalletizingApplication GetRemotingPalletizing(RemotingContext remoteContext)
        {
            // No launch settings are set here, so a handler can tell this request from a run
            // request only by those values.
            var args = new DynamicDllPalletizingEventArgs(remoteContext);
            OnDynamicPalletizingDllAsked(args);
            return args.Dll;
        }

        /// <summary>
        /// Each helper skips raising when no handler is attached, which avoids invoking a null
        /// delegate and leaves args.Dll as constructed.
        /// </summary>
        private void OnDynamicSolrozoDllAsked(DynamicDllActcutEventArgs<IRscEditorApplication> e)
        {
            if (DynamicSolrozoDllAsked != null)
                DynamicSolrozoDllAsked(this, e);
        }

        private void OnDynamicSolrozoRscTubeDllAsked(DynamicDllActcutEventArgs<IRscTubeEditorApplication> e)
        {
            if (DynamicSolrozoRscTubeDllAsked != null)
                DynamicSolrozoRscTubeDllAsked(this, e);
        }

        private void OnDynamicSolrozoDrafterDllAsked(DynamicDllActcutEventArgs<IDrafterApplication> e)
        {
            if (DynamicSolrozoDrafterDllAsked != null)
                DynamicSolrozoDrafterDllAsked(this, e);
        }

        private void OnDynamicSolrozoRunBasicDllAsked(DynamicDllActcutEventArgs<IRunBasicApplication> e)
        {
            if (DynamicSolrozoRunBasicDllAsked != null)
                DynamicSolrozoRunBasicDllAsked(this, e);
        }

        private void OnDynamicSolrozoAgiDllAsked(DynamicDllActcutEventArgs<IAgiApplication> e)
        {
            if (DynamicSolrozoAgiDllAsked != null)
                DynamicSolrozoAgiDllAsked(this, e);
        }

        private void OnDynamicSolrozoPathFinderDllAsked(DynamicDllActcutEventArgs<IPathFinderApplication> e)
        {
            if (DynamicSolrozoPathFinderDllAsked != null)
                DynamicSolrozoPathFinderDllAsked(this, e);
        }

        private void OnDynamicSolrozoDocViewerDllAsked(DynamicDllActcutEventArgs<IDocViewerApplication> e)
        {
            if (DynamicSolrozoDocViewerDllAsked != null)
                DynamicSolrozoDocViewerDllAsked(this, e);
        }

        private void OnDynamicSolrozoActcutDllAsked(DynamicDllActcutEventArgs<IActcutApplication> e)
        {
            if (DynamicSolrozoActcutDllAsked != null)
                DynamicSolrozoActcutDllAsked(this, e);
        }

        /// <summary>
        /// This raises DynamicSolrozoDrafterDllAsked, the event also used by
        /// OnDynamicSolrozoDrafterDllAsked; the two helpers have identical bodies.
        /// </summary>
        private void OnRunSolrozoDrafterAsked(DynamicDllActcutEventArgs<IDrafterApplication> e)
        {
            if (DynamicSolrozoDrafterDllAsked != null)
                DynamicSolrozoDrafterDllAsked(this, e);
        }

        /// <summary>
        /// Serves GetRemotingNesterSolrozo with the same check-then-raise steps as the other
        /// helpers.
        /// </summary>
        private void OnDynamicSolrozoNesterDllAsked(DynamicDllActcutEventArgs<INesterApplication> e)
        {
            if (DynamicSolrozoNesterDllAsked != null)
                DynamicSolrozoNesterDllAsked(this, e);
        }

        /// <summary>
        /// The args always hold a null technology name here, as built in
        /// GetRemotingDatabaseManagerSolrozo.
        /// </summary>
        private void OnDynamicSolrozoDatabaseManagerDllAsked(DynamicDllActcutEventArgs<IDatabaseManagerApplication> e)
        {
            if (DynamicSolrozoDatabaseManagerDllAsked != null)
                DynamicSolrozoDatabaseManagerDllAsked(this, e);
        }

        private void OnDynamicSolrozoTubeDllAsked(DynamicDllActcutEventArgs<ITubeApplication> e)
        {
            if (DynamicSolrozoTubeDllAsked != null)
                DynamicSolrozoTubeDllAsked(this, e);
        }

        /// <summary>
        /// The args here also carry a null technology name, as built in
        /// GetRemotingProtectionManager.
        /// </summary>
        private void OnDynamicSolrozoProtectionManagerApiDllAsked(DynamicDllActcutEventArgs<IProtectionManagerApi> e)
        {
            if (DynamicSolrozoProtectionManagerApiDllAsked != null)
                DynamicSolrozoProtectionManagerApiDllAsked(this, e);
        }

        /// <summary>
        /// This has the same body as OnDynamicPalletizingDllAsked below; the two helpers differ
        /// only in name.
        /// </summary>
        private void OnRunPalletizingAsked(DynamicDllPalletizingEventArgs e)
        {
            if (DynamicPalletizingDllAsked != null)
                DynamicPalletizingDllAsked(this, e);
        }

        private void OnDynamicPalletizingDllAsked(DynamicDllPalletizingEventArgs e)
        {
            if (DynamicPalletizingDllAsked != null)
                DynamicPalletizingDllAsked(this, e);
        }
    }
}
