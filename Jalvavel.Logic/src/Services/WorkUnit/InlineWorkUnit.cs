/*
 * Wraps a delegate as a work unit, so code can run as a unit without its own subclass. Build
 * stores the id, label and progress mode in fields that the base class reads lazily through the
 * overridden getters. OnRun ignores its args and passes only the running context to the delegate.
 */
using Jalvavel.Logic.Objects.WorkUnit;
using System;

namespace Jalvavel.Logic.Services.WorkUnit {
    public sealed class InlineWorkUnit : BaseWorkUnit<BaseWorkUnitArgs>
    {
        private Guid typeGuid = Guid.Empty;
        private string typeLabel;
        private WorkUnitProgressMode progressMode;
        private Func<IWorkUnitRunningContext, object> run;

        private InlineWorkUnit(
            Guid typeGuid,
            string typeLabel,
            Func<IWorkUnitRunningContext, object> run,
            WorkUnitProgressMode progressMode) {
            this.typeGuid = typeGuid;
            this.typeLabel = typeLabel;
            this.progressMode = progressMode;
            this.run = run;
        }

        protected override string GetTypeGuid() {
            return typeGuid.ToString();
        }

        protected override string GetTypeLabel()
        {
            return typeLabel;
        }

        protected override WorkUnitProgressMode GetProgressMode() {
            return progressMode;
        }

        protected override object OnRun(IWorkUnitRunningContext progressContext, BaseWorkUnitArgs args) {
            return run(progressContext);
        }

        /// <summary>
        /// With CallerMemberName, the label defaults to the calling method's name when none is
        /// passed, and progress defaults to Disabled.
        /// </summary>
        public static InlineWorkUnit Build(
            Guid typeGuid,
            Func<IWorkUnitRunningContext, object> run,
            [System.Runtime.CompilerServices.CallerMemberName]string typeLabel = null,
            WorkUnitProgressMode progressMode = WorkUnitProgressMode.Disabled) {

            return new InlineWorkUnit(typeGuid, typeLabel, run, progressMode);
        }
    }
}
