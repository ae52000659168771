// Stand-in for Actcut.CommonModelManager (the CAM engine's batch runner, in the model manager's assembly), which no registry serves: only what the CAM wrapper calls.
using System.Collections.Generic;
using Actcut.ActcutModelHelper;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.CommonModelManager
{
    /// <summary>
    /// Runs a batch. The engine nests the orders' parts on their formats; the stand-in nests nothing: the run answers no new
    /// nesting, and says so for each order that has parts to place.
    /// </summary>
    public class BatchRunner
    {
        private readonly IBatchRunnerData data;

        private BatchRunner(IBatchRunnerData data) { this.data = data; }

        public static BatchRunner Create(IContext context, CamObjectType objectType, IBatchRunnerData data, object options)
        {
            return new BatchRunner(data);
        }

        public void ExecuteOutProcessSynchrone(object owner, ref IList<IEntity> nestings, ref IErrorMessageList errors)
        {
            nestings = new List<IEntity>();
            foreach (var order in data?.Orders ?? new List<IBatchOrder>())
            {
                if (order.References.Count == 0) continue;
                if (errors == null) errors = new ErrorMessageList();
                errors.Add("no nesting computed: the stand-in engine nests nothing");
            }
        }
    }
}
