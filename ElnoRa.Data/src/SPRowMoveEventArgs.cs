using System;

namespace ElnoRa.Data
{
    /// <summary>
    /// Raised by SourceDest when a row moves to or from its destination list; Key is the key of the
    /// list item that moved (the row id as text).
    /// </summary>
    public class SPRowMoveEventArgs : EventArgs
    {
        public SPRowMoveEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
