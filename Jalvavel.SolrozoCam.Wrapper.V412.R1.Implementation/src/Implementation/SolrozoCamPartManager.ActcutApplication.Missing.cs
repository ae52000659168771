using System;
using Actcut.ActcutRemoteControl;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamPartManager
    {
        /// <summary>
        /// The engine application the automation pieces of the user interface open its editors through: no part shows how it
        /// is reached, so reading it throws.
        /// </summary>
        internal static IRemoteControl ActcutApplication => throw new NotSupportedException("SolrozoCamPartManager.ActcutApplication: no part shows how the engine application is reached");
    }
}
