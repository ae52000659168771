/*
 * Event data that holds a list of integers, handed in at construction and exposed through a
 * read-only property.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Nesting
{
    public partial class UpdateMefVerifGrpEventArgs : EventArgs
    {
        #region Attributes

        private List<int> g_bradavanMef;
        #endregion

        #region Properties

        public List<int> BradavanMef
        {
            get
            {
                return g_bradavanMef;
            }
        } 

        #endregion

        public UpdateMefVerifGrpEventArgs(List<int> bradavanMef)
        {
            // Only the reference is stored, so later changes to the caller's list show through
            // BradavanMef, and a null argument is kept as null.
            g_bradavanMef = bradavanMef;
        }
    }
}
