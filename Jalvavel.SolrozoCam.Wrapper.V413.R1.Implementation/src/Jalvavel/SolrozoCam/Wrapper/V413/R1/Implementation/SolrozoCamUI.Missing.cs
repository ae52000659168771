using System;
using System.Collections.Generic;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    /// <summary>
    /// Written piece (no piece declares them): the automatic login's state (SolrozoCamUI), the nesting edit's state
    /// (SolrozoCamUI.NestingEditState: nothing in the pieces makes one) and the nesting cleanups the workshop export runs first
    /// (SolrozoCamUI.SendToPathFinder), whose work no part shows: each cleanup throws.
    /// </summary>
    public partial class SolrozoCamUI
    {
        /// <summary>State of the automatic login: the UI that changes the engine's user and the outcome.</summary>
        private sealed class ChangeUserContext
        {
            // Tries the engine's user change this many times before giving up (chosen).
            private const int MaxTries = 3;

            public SolrozoCamUI owner;
            public bool result;

            /// <summary>Changes the engine's user to the current one, trying again while the change fails.</summary>
            internal void ChangeUserWithRetry()
            {
                for (int i = 0; i < MaxTries; i++)
                {
                    result = owner.ChangeUser();
                    if (result)
                        return;
                }
            }
        }

        private sealed partial class NestingEditState
        {
            public IEntity nesting;
            public long refNesting;
            public NestingEditOwner owner;
        }

        /// <summary>Shared state of a nesting edit: the UI, the nesting manager, the outcome and the nestings to export.</summary>
        private sealed class NestingEditOwner
        {
            public SolrozoCamUI owner;
            public SolrozoCamNestingManager nestingManager;
            public bool result;
            public List<long> nestingToExport;
        }

        // Empties a history nesting's tree before it is sequenced again.
        private void CleanTree(object nestingKey)
        {
            throw new NotSupportedException("SolrozoCamUI.CleanTree: no part shows how a nesting's tree is cleaned");
        }

        // Empties a nesting's contents and properties before it is edited again.
        private void CleanNestingContentsAndProperties(object nestingKey)
        {
            throw new NotSupportedException("SolrozoCamUI.CleanNestingContentsAndProperties: no part shows how a nesting is cleaned");
        }

        // Removes a closed nesting's splices and markings before the workshop viewer opens it.
        private void CleanSpliceAndMarkings(object nestingKey)
        {
            throw new NotSupportedException("SolrozoCamUI.CleanSpliceAndMarkings: no part shows how a nesting's splices and markings are removed");
        }
    }
}
