/*
 * Declares the handler signature for events that pass a sender and LockActionAskingEventArgs.
 */
using System;

namespace NormeLin.Base.Lock
{
    public delegate void LockActionAskingEventHandler(Object sender, LockActionAskingEventArgs e);
}
