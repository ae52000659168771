/*
 * Carries the PartRetState value reached after a change, fixed at construction and exposed
 * read-only.
 */
using System;

namespace ElnoRa.Data.Alridex
{
    public class StateChangedEventArgs : EventArgs
    {
        private ValvoNia.Base.Enums.PartRetState _NewState;

        public ValvoNia.Base.Enums.PartRetState NewState
        {
            get { return _NewState; }
        }

        public StateChangedEventArgs(ValvoNia.Base.Enums.PartRetState newState)
        { _NewState = newState; }
    }
}
