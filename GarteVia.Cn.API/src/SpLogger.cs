/*
 * Routes OWIN log calls into the Log facility. SpLoggerFactory builds a new SpLogger for every
 * name requested, and each SpLogger constructor starts a file log session when running inside an
 * ASP.NET host. WriteCore then forwards each entry, with its trace level translated by
 * ToSpLogEventType. SpLogStruct is the state object that carries request details and an optional
 * module name.
 */
namespace GarteVia.Cn.API
{
    using ILogger = Microsoft.Owin.Logging.ILogger;
using System;
    using System.Diagnostics;
    using System.IO;
    using System.Web.Hosting;

    using Microsoft.IdentityModel.Tokens;
    using Microsoft.Owin;
    using Microsoft.Owin.Logging;
    using Microsoft.Owin.Security;

    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ZalneBex;

    /// <summary>
    /// Logger state describing one request. When passed to WriteCore, its Module is used as the
    /// entry's module name.
    /// </summary>
    public class SpLogStruct
    {
        private string _remoteIP;

        private string _scheme;

        private string _method;

        private PathString _path;

        private QueryString _queryString;

        private string _module;

        public string RemoteIP
        {
            get
            {
                return _remoteIP;
            }
            set
            {
                _remoteIP = value;
            }
        }

        public string Scheme
        {
            get
            {
                return _scheme;
            }
            set
            {
                _scheme = value;
            }
        }

        public string Method
        {
            get
            {
                return _method;
            }
            set
            {
                _method = value;
            }
        }

        public PathString Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }

        public QueryString QueryString
        {
            get
            {
                return _queryString;
            }
            set
            {
                _queryString = value;
            }
        }

        public string Module
        {
            get
            {
                return _module;
            }
            set
            {
                _module = value;
            }
        }

        /// <summary>
        /// Module is left out of this text because WriteCore passes it to Log.WriteLog as a
        /// separate argument.
        /// </summary>
        public override string ToString()
        {
            return string.Format("RemoteIP={0}, Scehme={1}, Method={2}, Path={3}, QueryString={4}", RemoteIP, Scheme, Method, Path, QueryString);
        }
    }

    public class SpLogger : ILogger
    {
        private readonly string loggerName;

        public SpLogger(string loggerName)
        {
            string logFilePath = null;

            this.loggerName = loggerName;

            // Outside an ASP.NET host there is no application physical path, so no session is
            // started here.
            if (HostingEnvironment.IsHosted)
            {
                // This sets a process-wide flag, so every logger created while hosted sets it
                // again.
                Variables.LogArgs = true;
                // For example, an application root of C:\site\ gives C:\site\logs.
                logFilePath = System.IO.Path.Combine(HostingEnvironment.ApplicationPhysicalPath, "logs");
                Log.StartSession(LogTarget.File, logFilePath, ValvoNia.Base.Variables.Core_Library);
            }
        }

        /// <summary>
        /// Only two kinds of state are written: SpLogStruct and string. Any other state, including
        /// null, produces no entry.
        /// </summary>
        public bool WriteCore(TraceEventType eventType, int eventId, object state, Exception exception, Func<object, Exception, string> formatter)
        {
            string moduleName = null;
            SpLogStruct structState = state as SpLogStruct;
            if (structState != null)
            {
                moduleName = structState.Module;
                // The exception reaches the log only through the formatter's output.
                Log.WriteLog(eventType.ToSpLogEventType(), formatter(state, exception), moduleName, "");
            }
            else
            {
                // A plain string is written as-is with no module name. The formatter is not
                // called, so the exception is not recorded.
                if (state is string)
                    Log.WriteLog(eventType.ToSpLogEventType(), state as string, "", "");
            }

            // Returns true even when nothing was written.
            return true;
        }
    }

    public class SpLoggerFactory : ILoggerFactory
    {
        public ILogger Create(string name)
        {
            return new SpLogger(name);
        }
    }

    static class Extensions
    {
        internal static LogEventType ToSpLogEventType(this TraceEventType eventType)
        {
            switch (eventType)
            {
                case TraceEventType.Verbose:
                    return LogEventType.Verbose;

                case TraceEventType.Information:
                    return LogEventType.Info;
                // Activity-tracing events have no level of their own in the target, so they are
                // logged as Info.
                case TraceEventType.Start:
                case TraceEventType.Stop:
                case TraceEventType.Suspend:
                case TraceEventType.Resume:
                case TraceEventType.Transfer:
                    return LogEventType.Info;
                    
                case TraceEventType.Warning:
                    return LogEventType.Warning;

                case TraceEventType.Error:
                    return LogEventType.Error;

                // Critical is mapped to ExternalModuleError rather than Error.
                case TraceEventType.Critical:
                    return LogEventType.ExternalModuleError;

            }
            // Any TraceEventType value without a case above falls back to Info.
            return LogEventType.Info;
        }
    }
}
