// Members of MultiThreading that no piece holds, written from their caller (053's nesting stock update brackets its running-information save with them) and their siblings StartProgress/StopProgress.
namespace ValvoNia.UI
{
    public partial class MultiThreading
    {
        /// <summary>
        /// Begins a piece of work that the given executor runs through this invoker: the element shows that work is
        /// running, as StartProgress; EndExecute ends it.
        /// </summary>
        public void BeginExecute(object executor)
        {
            StartProgress();
        }

        /// <summary>
        /// Ends what BeginExecute began, as StopProgress.
        /// </summary>
        public void EndExecute()
        {
            StopProgress();
        }
    }
}
