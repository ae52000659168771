/*
 * Reports whether processing is running and raises events when it is starting, ending and has
 * ended.
 */
using System;

namespace ValvoNia.Base.Collections
{
    public interface INotifyProcessing
    {
        bool IsProcessing { get; }

        event EventHandler ProcessStarting;

        event EventHandler ProcessEnding;

        event EventHandler ProcessEnded;

    }
}
