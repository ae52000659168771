// Stand-in for Actcut.TubeModelManagerUI (the CAM engine's tube batch manager), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.TubeModelManagerUI
{
    /// <summary>
    /// Runs a tube batch. The engine nests the orders' tubes on their bars; the stand-in nests nothing: the run answers no
    /// nesting, and says so for each order that has tubes to place.
    /// </summary>
    public class NestingTubeBatchRunner
    {
        private readonly NestingTubeBatchRunnerData data;
        private NestingTubeBatchRunner(NestingTubeBatchRunnerData data) { this.data = data; }

        /// <summary>The 4.1.2 wrapper's (178) form.</summary>
        public static NestingTubeBatchRunner Create(IContext context, Actcut.ActcutModelHelper.CamObjectType objectType, INestingTubeBatchRunnerData data, string title, object owner)
            => Create(context, (int)objectType, data as NestingTubeBatchRunnerData, title, owner);

        public static NestingTubeBatchRunner Create(IContext context, int ownerId, NestingTubeBatchRunnerData data, string title, object owner)
        {
            return new NestingTubeBatchRunner(data);
        }

        public void ExecuteOutProcessSynchrone(object owner, ref IList<IEntity> nestings, ref IErrorMessageList errors)
        {
            nestings = new List<IEntity>();
            foreach (var order in data?.Orders ?? new List<INestingTubeBatchOrder>())
            {
                if (order.References.Count == 0) continue;
                if (errors == null) errors = new ErrorMessageList();
                errors.Add("no tube nesting computed: the stand-in engine nests nothing");
            }
        }
    }
}
