/*
 * Base exception for this library; the message constructor passes its text to Exception.
 */
namespace PelneRen.Common.Exception
{
    using System;

    public class PelneRenException : Exception
    {
        public PelneRenException()
        {
        }

        /// <param name="message"></param>
        public PelneRenException(string message) : base(message)
        {
        }
    }
}
