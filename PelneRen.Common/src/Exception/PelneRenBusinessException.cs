namespace PelneRen.Common.Exception
{
    using System;

    /// <summary>
    /// Thrown for business rule failures, so callers can tell them apart from other
    /// PelneRenException cases.
    /// </summary>
    public class PelneRenBusinessException : PelneRenException
    {
        public PelneRenBusinessException()
        {
        }

        /// <param name="message"></param>
        public PelneRenBusinessException(string message) : base(message)
        {
        }
    }
}
