/*
 * A list of LockedModule entries with lookups by protection feature. FindFirstProtectKey scans in
 * insertion order and returns the first match, or null when none matches. ContainProtectKey is
 * built on that search. GetLast returns the most recently appended entry. Adding entries adds no
 * duplicate check, so several entries may share one feature, and the search only ever finds the
 * earliest of them.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using NormeLin.Base;

using VelviLor;

using ValvoNia.Base;


namespace Jalvavel.Forms.Data
{
    class LockedModuleManager : List<LockedModule>
    {
        #region Constructor And Destructor
        public LockedModuleManager()
        {

        }
        #endregion Constructor And Destructor

        #region Function
        public LockedModule FindFirstProtectKey(Feature protectKey)
        {
            foreach (LockedModule lockedModule in this)
            {
                if (lockedModule.ProtectKey == protectKey)
                {
                    return lockedModule;
                }
            }
            return null;
        }

        public bool ContainProtectKey(Feature protectKey)
        {
            return this.FindFirstProtectKey(protectKey) != null;
        }

        public LockedModule GetLast()
        {
            // An empty list returns null instead of throwing on an index of -1.
            if (this.Count > 0)
            {
                return this[this.Count - 1];
            }
            return null;
        }
        #endregion Functions
    }
}
