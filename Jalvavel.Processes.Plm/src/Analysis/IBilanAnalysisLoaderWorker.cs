/*
 * Contract for a named worker that runs a BilanAnalysisLoader: Start takes BilanAnalysisLoaderArgs
 * and returns a Task, results come through ResultAvailable, and Cancel, Enabled and IsBusy steer
 * and report its state.
 */
using System;
using System.Threading.Tasks;

namespace Jalvavel.Processes.Plm.Analysis
{
    public interface IBilanAnalysisLoaderWorker
    {
        bool IsCancellationRequested { get; }
        BilanAnalysisLoader LoaderProcess { get; }
        string Name { get; }
        bool IsBusy { get; }
        bool Enabled { get; set; }

        event CompletedEventHandler Completed;
        event EventHandler<BilanAnalysisLoaderResult> ResultAvailable;

        void Cancel();
        void Dispose();
        Task Start(BilanAnalysisLoaderArgs args);
    }
}
