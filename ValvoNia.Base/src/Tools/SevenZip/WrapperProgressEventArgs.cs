/*
 * Carries the completion percentage that SevenZipWrapper relays from the compressor's Compressing
 * event, set once at construction.
 */
using System;

namespace ValvoNia.Base.Tools.SevenZip
{
    public class WrapperProgressEventArgs : EventArgs
    {
        protected int percentDoneInternal;

        public int PercentDone { get { return percentDoneInternal; } }

        public WrapperProgressEventArgs(int percentDone)
        {
            percentDoneInternal = percentDone;
        }
    }
}
