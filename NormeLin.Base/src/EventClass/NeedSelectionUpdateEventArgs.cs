/*
 * Carries a list of UpdateData records as event arguments; the parameterless constructor leaves
 * the list null, and the other stores the caller's list itself, so later changes to that list show
 * through.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Base.EventClass
{
    public class NeedSelectionUpdateEventArgs : EventArgs
    {
        private List<UpdateData> updateDataCollection;

        public List<UpdateData> UpdateDataCollection
        {
            get => updateDataCollection;
            set => updateDataCollection = value;
        }

        public NeedSelectionUpdateEventArgs()
        {

        }

        public NeedSelectionUpdateEventArgs(List<UpdateData> updateDataCollection)
        {
            this.updateDataCollection = updateDataCollection;
        }
    }
}
