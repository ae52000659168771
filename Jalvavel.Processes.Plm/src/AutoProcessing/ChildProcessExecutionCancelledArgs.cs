/*
 * Event data for a cancelled child processing, keeping the affected processing object in a private
 * field.
 */
namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public class ChildProcessExecutionCancelledArgs : CancelledEventArgs
    {
        private ProcessingObject proc;

        public ChildProcessExecutionCancelledArgs(ProcessingObject processingObject)
            : base("")
        {
            this.proc = processingObject;
        }
    }
}
