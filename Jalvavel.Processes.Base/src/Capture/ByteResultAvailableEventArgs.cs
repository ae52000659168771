/*
 * Carries one batch's byte dictionary to ByteResultAvailable handlers and lets them report
 * progress back through NotifyProgressChanged, which raises ProgressChanged. The internal
 * constructor means only this assembly creates instances.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base.Capture
{
    public class ByteResultAvailableEventArgs : System.EventArgs
    {
        private System.Collections.Generic.Dictionary<int, byte[]> _byteResult;
        public System.Collections.Generic.Dictionary<int, byte[]> ByteResult
        {
            get { return _byteResult; }
        }
        public event ProgressChangedEventHandler ProgressChanged;

        internal ByteResultAvailableEventArgs(System.Collections.Generic.Dictionary<int, byte[]> byteResult)
        {
            _byteResult = byteResult;
        }
        /// <summary>
        /// Does nothing without subscribers; BaseCaptureManager subscribes only while the event is
        /// being raised.
        /// </summary>
        public void NotifyProgressChanged(int percent, string statusText)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, new ProgressChangedEventArgs(percent, statusText, null));
        }
    }
}
