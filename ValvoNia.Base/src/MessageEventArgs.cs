using System;
using ValvoNia.Base.Enums;

namespace ValvoNia.Base
{
    /// <summary>
    /// The argument of MessageEventHandler: a log entry (type, message, value), an exception, or
    /// a progress percent.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs()
        {
        }

        public MessageEventArgs(LogEventType type, string message)
        {
            Type = type;
            Message = message;
        }

        public MessageEventArgs(LogEventType type, string message, string value)
            : this(type, message)
        {
            Value = value;
        }

        public MessageEventArgs(Exception exception, string message)
        {
            Exception = exception;
            Message = message;
        }

        public LogEventType Type { get; set; }

        public string Message { get; set; }

        public string Value { get; set; }

        public Exception Exception { get; set; }

        public int Percent { get; set; }
    }
}
