namespace ValvoNia.Base.Exceptions
{
    using System;

    /// <summary>
    /// Implementations mark an error as critical. TradMessage is read-only.
    /// </summary>
    public interface ITradException
    {
        Boolean Critical { get; set; }
        Boolean TradMessage { get; }
    }

    public enum ExceptionType
    {
        Warning = 0,
        Error = 1,

        /// <summary>Named only by ArcException, a piece of another version.</summary>
        Info = 2,
    }
}
