/*
 * Base class for typed work units. Derived classes supply an id string, a label, a progress mode
 * and the body, and every Run entry point ends in OnRun. The three metadata values are built by
 * Lazy wrappers, so each abstract getter runs on the first property read rather than during
 * construction. The explicit interface methods let the same instance be called with an untyped
 * argument, which is cast, or through either generic interface.
 */
using System;

namespace Jalvavel.Logic.Services.WorkUnit {
    public abstract class BaseWorkUnit<TArgs, TResult> : IWorkUnit<TArgs, TResult> where TArgs : IWorkUnitArgs
    {
        private Lazy<Guid> typeGuid;
        private Lazy<string> typeLabel;
        private Lazy<Objects.WorkUnit.WorkUnitProgressMode> progressMode;

        public Guid TypeGuid { get { return typeGuid.Value; } }
        public string TypeLabel { get { return typeLabel.Value; } }
        public Objects.WorkUnit.WorkUnitProgressMode ProgressMode { get { return progressMode.Value; } }

        public BaseWorkUnit() {
            // Guid.Parse runs on the first read of TypeGuid, so an id string that is not a valid
            // GUID throws there, not here.
            typeGuid = new Lazy<Guid>(() => Guid.Parse(GetTypeGuid()));
            typeLabel = new Lazy<string>(() => GetTypeLabel());
            progressMode = new Lazy<Objects.WorkUnit.WorkUnitProgressMode>(() => GetProgressMode());
        }

        protected abstract string GetTypeGuid();
        protected abstract string GetTypeLabel();
        protected abstract Objects.WorkUnit.WorkUnitProgressMode GetProgressMode();

        protected abstract TResult OnRun(
            IWorkUnitRunningContext progressContext, 
            TArgs args);

        public TResult Run(
            IWorkUnitRunningContext runningContext, 
            TArgs args) {
            
            return OnRun(runningContext, args);
        }

        public void Dispose() {
        }

        object IWorkUnit.Run(IWorkUnitRunningContext runningContext, object args) {
            // An argument of the wrong type fails at this cast, before OnRun runs.
            return Run(runningContext, (TArgs) args);
        }

        object IWorkUnit<TArgs>.Run(IWorkUnitRunningContext runningContext, TArgs args) {
            return Run(runningContext, args);
        }

        TResult IWorkUnit<TArgs, TResult>.Run(IWorkUnitRunningContext runningContext, TArgs args) {
            return Run(runningContext, args);
        }
    }

    /// <summary>
    /// Variant for work units whose result is typed as object.
    /// </summary>
    public abstract class BaseWorkUnit<TArgs> : BaseWorkUnit<TArgs, object> where TArgs : IWorkUnitArgs {
    }
}
