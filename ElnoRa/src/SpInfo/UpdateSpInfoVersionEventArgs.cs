/*
 * Carries a read-only version number to event handlers, and only this assembly can create one.
 */
using System;

namespace ElnoRa.SpInfo
{
    public class UpdateSpInfoVersionEventArgs : EventArgs
    {
        int version;

        public int Version => version;

        internal UpdateSpInfoVersionEventArgs(int version)
        {
            this.version = version;
        }
    }
}
