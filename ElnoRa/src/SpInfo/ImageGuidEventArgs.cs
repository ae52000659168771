/*
 * Event data carrying one Guid alongside the Cancel flag inherited from CancelEventArgs.
 */
using System;
using System.ComponentModel;

namespace ElnoRa.SpInfo
{
    public class ImageGuidEventArgs : CancelEventArgs
    {
        public Guid Guid { get; private set; }

        public ImageGuidEventArgs(Guid guid)
        {
            Guid = guid;
        }
    }
}
