/*
 * Event data for the start and end of a single processing. ProcessCompletedEventArgs carries a
 * processing object and the result it produced. BeforeProcessStartedEventArgs carries the
 * processing object and the function that runs it. Every property has a private setter, so the
 * constructors fix all values.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public class ProcessCompletedEventArgs : CompletedEventArgs
    {
        private ProcessingObject processing;
        private IAutoActionResult result;
        public ProcessCompletedEventArgs(ProcessingObject processingObject, IAutoActionResult result) : base("")
        {
            Processing = processingObject;
            Result = result;
        }

        public ProcessingObject Processing { get => processing; private set => processing = value; }
        public IAutoActionResult Result { get => result; private set => result = value; }
    }

    public class BeforeProcessStartedEventArgs : System.EventArgs
    {
        private ProcessingObject processing;
        /// <summary>
        /// The function takes a part action context and the processing object and returns an action
        /// result, the same result type that ProcessCompletedEventArgs carries.
        /// </summary>
        private System.Func<Jalvavel.Processes.Plm.PartAction.IPartActionContext, ProcessingObject, IAutoActionResult> process;
        public BeforeProcessStartedEventArgs(ProcessingObject processingObject, System.Func<Jalvavel.Processes.Plm.PartAction.IPartActionContext, ProcessingObject, IAutoActionResult> process)
        {
            Processing = processingObject;
            Process = process;
        }

        public ProcessingObject Processing { get => processing; private set => processing = value; }
        public System.Func<Jalvavel.Processes.Plm.PartAction.IPartActionContext, ProcessingObject, IAutoActionResult> Process { get => process; private set => process = value; }
    }
}
