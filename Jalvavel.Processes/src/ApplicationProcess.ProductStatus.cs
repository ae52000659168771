/*
 * Declares the event-handler delegates that IApplicationProcess's events use, one per event-args
 * type, each taking the sender and its args. It also declares a parameterless MethodInvoker
 * delegate and the ProductStatus enum. ProductStatus has the explicit values Production 0 and
 * Stock 1, and each value carries a TradKeyWordAttribute keyword.
 */
using ValvoNia.Base.Attributes;

namespace Jalvavel.Processes
{
    /// <summary>
    /// delegate for MethodInvoker
    /// </summary>
    /// 
    public delegate void MethodInvoker();

    public delegate void AbortedEventHandler(object sender, AbortedEventArgs e);

    public delegate void CancelledEventHandler(object sender, CancelledEventArgs e);

    public delegate void CompletedEventHandler(object sender, CompletedEventArgs e);

    public delegate void InitializedEventHandler(object sender, InitializedEventArgs e);

    public delegate void InitializingEventHandler(object sender, InitializingEventArgs e);

    public delegate void InvokeMethodEventHandler(object sender, InvokeMethodEventArgs e);

    public delegate void LogEventHandler(object sender, LogEventArgs e);

    public delegate void ProgressChangedEventHandler(object sender, ProgressChangedEventArgs e);

    public delegate void StartedEventHandler(object sender, StartedEventArgs e);

    public delegate void WorkingEventHandler(object sender, WorkingEventArgs e);

    public enum ProductStatus
    {
        [TradKeyWordAttribute("Production")]
        Production = 0,
        [TradKeyWordAttribute("Stock")]
        Stock = 1
    }

}
