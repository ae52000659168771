/*
 * Lets a caller hand an Action to the implementer, which runs it through InvokeMethod.
 */
using System;

namespace ValvoNia.Base.Controls
{
    public interface IInvoker
    {
        void InvokeMethod(Action action);
    }
}
