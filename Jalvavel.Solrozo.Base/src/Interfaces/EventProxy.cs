/*
 * Wraps an application object and re-raises its exit, start, error and message events as its own,
 * so listeners can subscribe to the proxy. The constructor attaches four handlers when the object
 * is non-null, and Dispose detaches the same four before disposing the object. Deriving from
 * MarshalByRefObject with a null lifetime lease lets remote callers hold it without expiring.
 */
using System;

namespace Jalvavel.Solrozo.Base.Interfaces
{
    /// <summary>
    /// Redirect the event again.
    /// </summary>
    public class EventProxy<T> : MarshalByRefObject where T : IActcutBaseApplication, IDisposable
    {
        T obj;
        public T Obj
        { 
            get { return obj; } 
        }
        public EventProxy(T obj)
        {
            this.obj = obj;
            // With a null object nothing is attached, and Dispose later does nothing.
            if (this.obj != null)
            {
                this.obj.Exited += OnExited;
                this.obj.Started += OnProcessStarted;
                this.obj.ProcessError += OnProcessError;
                this.obj.SolrozoMessage += OnSolrozoMessage;
            }
        }
        public event Exited Exited;
        public event Started Started;
        public event Error Error;
        public event SolrozoMessage SolrozoMessage;
        public void OnExited(int exitCode)
        {
            // Copying the delegate to a local first keeps a listener that unsubscribes after the
            // null check from causing a null call.
            Exited handler = Exited;
            if (handler != null)
            {
                handler(exitCode);
            }
        }
        public void OnProcessStarted(int processId)
        {
            Started handler = Started;
            if (handler != null)
            {
                handler(processId);
            }
        }
        /// <summary>
        /// The wrapped ProcessError event is re-raised as Error.
        /// </summary>
        public void OnProcessError(string message)
        {
            Error handler = Error;
            if (handler == null)
            {
                return;
            }
            handler(message);
        }
        public void OnSolrozoMessage(string message)
        {
            SolrozoMessage handler = SolrozoMessage;
            if (handler == null)
            {
                return;
            }
            handler(message);
        }
        public override object InitializeLifetimeService()
        {
            // 设置为null，这样消息接收者可以永久处于连接状态
            return null;
        }

        public void Dispose()
        {
            if (this.obj != null)
            {
                this.obj.Exited -= OnExited;
                this.obj.Started -= OnProcessStarted;
                this.obj.ProcessError -= OnProcessError;
                this.obj.SolrozoMessage -= OnSolrozoMessage;
                // The proxy owns the wrapped object, so Obj is disposed too after this call.
                this.obj.Dispose();
            }
        }
    }
}
