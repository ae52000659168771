/*
 * Contract for a disposable process that reports its lifecycle through ten events, from Started
 * through Completed, Cancelled or Aborted. It also exposes NbProcessed, NbTotal and Percent
 * counters, along with cancel and busy flags. Run takes and returns an object. The generic
 * IApplicationProcess<TArgs, TResult> adds typed Run overloads, one with arguments and one
 * without.
 */
using System;

namespace Jalvavel.Processes
{
    public interface IApplicationProcess : IDisposable
    {
        string Name { get; }

        string Text { get; }

        bool CanCancel { get; }

        bool Cancel { get; }

        bool IsBusy { get; }

        bool TradStatus { get; }

        bool CloseOnEnd { get; }

        int NbProcessed { get; }

        int NbTotal { get; }

        int Percent { get; }

        bool LogEnabled { get; }

        event StartedEventHandler Started;

        event InitializingEventHandler Initializing;

        event InitializedEventHandler Initialized;

        event CompletedEventHandler Completed;

        event CancelledEventHandler Cancelled;

        event AbortedEventHandler Aborted;

        event ProgressChangedEventHandler ProgressChanged;

        event LogEventHandler Log;

        event WorkingEventHandler Working;

        event InvokeMethodEventHandler InvokeMethod;

        object Run(object args);

        void CancelProcess();
    }

    public interface IApplicationProcess<TArgs, TResult> : IApplicationProcess
    {
        TResult Run();

        TResult Run(TArgs args);
    }
}
