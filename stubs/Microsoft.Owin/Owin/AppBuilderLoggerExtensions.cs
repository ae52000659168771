// Stand-in for Owin.AppBuilderLoggerExtensions (Microsoft.Owin, not served): the logger factory kept in the builder's properties.
using System.Diagnostics;
using Microsoft.Owin.Logging;

namespace Owin
{
    public static class AppBuilderLoggerExtensions
    {
        private const string FactoryKey = "server.LoggerFactory";

        public static void SetLoggerFactory(this IAppBuilder app, ILoggerFactory loggerFactory)
        {
            app.Properties[FactoryKey] = loggerFactory;
        }

        public static ILoggerFactory GetLoggerFactory(this IAppBuilder app)
        {
            return app.Properties.TryGetValue(FactoryKey, out object factory) ? factory as ILoggerFactory : null;
        }

        public static ILogger CreateLogger(this IAppBuilder app, string name)
        {
            return (app.GetLoggerFactory() ?? new TraceLoggerFactory()).Create(name);
        }

        public static ILogger CreateLogger<TType>(this IAppBuilder app)
        {
            return app.CreateLogger(typeof(TType).FullName);
        }

        private sealed class TraceLoggerFactory : ILoggerFactory
        {
            public ILogger Create(string name)
            {
                return new TraceLogger(new TraceSource(name));
            }
        }

        private sealed class TraceLogger : ILogger
        {
            private readonly TraceSource source;

            internal TraceLogger(TraceSource source)
            {
                this.source = source;
            }

            public bool WriteCore(TraceEventType eventType, int eventId, object state, System.Exception exception, System.Func<object, System.Exception, string> formatter)
            {
                source.TraceEvent(eventType, eventId, formatter(state, exception));
                return true;
            }
        }
    }
}
