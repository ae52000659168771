using System;

namespace ValvoNia.Base
{
    /// <summary>
    /// The argument of MessageEventHandler; no caller reads a member of it.
    /// </summary>
    public class MessageEventArgs : EventArgs
    {
    }
}
