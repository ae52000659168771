/*
 * Event data pairing a child processing object with the exception it raised; the constructor sets
 * both, but both stay publicly writable.
 */
using System;

namespace Jalvavel.Processes.Plm.AutoProcessing
{
    public class ChildProcessExceptionThrownArgs : EventArgs
    {
        ProcessingObject processing;
        Exception error;
        public ChildProcessExceptionThrownArgs(ProcessingObject processingObject, Exception ex)
        {
            Processing = processingObject;
            Error = ex;
        }

        public ProcessingObject Processing { get => processing; set => processing = value; }
        public Exception Error { get => error; set => error = value; }
    }
}
