// The message class the drafter requests (SolrozoCamUI.OpenDrafterPart) read as Jalvavel.SolrozoCam.Wrapper.Solrozo.Interface.Base.Messages.SolrozoCamWrapperInterface (a namespace in no part); written from its callers.
using System;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation
{
    /// <summary>
    /// The drafter's refusal text; the resource did not come with the commit: its name in words (chosen).
    /// </summary>
    internal static class SolrozoCamWrapperInterface
    {
        internal static string NewDrafterIsNotReadyMessage => "The new drafter is not ready";
    }
}
