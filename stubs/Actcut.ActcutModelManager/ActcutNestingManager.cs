// Stand-in for Actcut.ActcutModelManager (the CAM engine's model manager), which no registry serves: only what the CAM wrapper calls.
using System.Linq;
using System.Collections.Generic;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.Manager;

namespace Actcut.ActcutModelManager
{
    /// <summary>
    /// Nesting operations on the model's entities: a change of machine writes the machine, material and condition on the nesting
    /// (fields "_CUT_MACHINE", "_MATERIAL", "_CUTTING_CONDITION") in the transaction; a deletion deletes the nesting entities.
    /// </summary>
    public class ActcutNestingManager : IActcutNestingManager
    {
        public const string CutMachineField = "_CUT_MACHINE";
        public const string MaterialField = "_MATERIAL";
        public const string ConditionField = "_CUTTING_CONDITION";

        public static IActcutNestingManager Create() { return new ActcutNestingManager(); }

        /// <summary>One sequencing task a nesting.</summary>
        public IEnumerable<NestingAutoSequenceTask> CreateNestingAutoSequenceTask(IContext context, IList<IEntity> nestingEntities, bool withOptions, out IErrorMessageList errors)
        {
            errors = new ErrorMessageList();
            var tasks = new List<NestingAutoSequenceTask>();
            foreach (IEntity nestingEntity in nestingEntities ?? new List<IEntity>()) tasks.Add(new NestingAutoSequenceTask(nestingEntity));
            return tasks;
        }

        /// <summary>Runs the tasks: the engine computes each nesting's cutting sequence; the stand-in computes none and takes the
        /// nesting to its toolpath step (as a restored sequenced nesting).</summary>
        public void ExecuteNestingAutoSequenceTaskSync(IContext context, List<ITask> tasks, bool withOptions, ref IErrorMessageList errors)
        {
            ExecuteNestingAutoSequenceTaskSync(context, (tasks ?? new List<ITask>()).OfType<NestingAutoSequenceTask>().ToList(), withOptions, ref errors);
        }

        public void ExecuteNestingAutoSequenceTaskSync(IContext context, List<NestingAutoSequenceTask> tasks, bool withOptions, ref IErrorMessageList errors)
        {
            foreach (var task in tasks ?? new List<NestingAutoSequenceTask>())
            {
                task.NestingEntity.SetFieldValue(ActcutWorkshopManager.WorkshopStepField, RestoreNestingStep.Toolpath.ToString());
                task.NestingEntity.Save();
                task.Done = true;
            }
        }

        public void ChangeNestingMachine(ITransaction transaction, IEntity nestingEntity, ChangeNestingMachineData data, ref IErrorMessageList errors)
        {
            if (nestingEntity == null || data == null)
            {
                Report(ref errors, "no nesting or no machine data");
                return;
            }
            nestingEntity.SetFieldValue(CutMachineField, data.CutMachineId);
            nestingEntity.SetFieldValue(MaterialField, data.MaterialEntity);
            nestingEntity.SetFieldValue(ConditionField, data.ConditionEntity);
            nestingEntity.Save(transaction);
        }

        public void DeleteNesting(ITransaction transaction, IEnumerable<IEntity> nestingEntities, bool deleteParts, ref IErrorMessageList errors)
        {
            foreach (IEntity nestingEntity in nestingEntities ?? new IEntity[0])
            {
                if (!nestingEntity.Delete())
                {
                    Report(ref errors, "nesting " + nestingEntity.DefaultValue + " not deleted");
                }
            }
        }

        private static void Report(ref IErrorMessageList errors, string message)
        {
            if (errors == null) errors = new ErrorMessageList();
            errors.Add(message);
        }
    }
}
