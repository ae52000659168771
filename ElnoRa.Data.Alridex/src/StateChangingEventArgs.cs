/*
 * Carries a pending PartRetState transition: CurrentState is fixed at construction, while NewState
 * and Cancel are settable so a handler can redirect the target state or veto the change.
 */
using System;

namespace ElnoRa.Data.Alridex
{
    public class StateChangingEventArgs : EventArgs
    {
        private ValvoNia.Base.Enums.PartRetState _CurrentState;
        private ValvoNia.Base.Enums.PartRetState _NewState;
        private Boolean _Cancel;

        public ValvoNia.Base.Enums.PartRetState CurrentState
        {
            get { return _CurrentState; }
        }

        public ValvoNia.Base.Enums.PartRetState NewState
        {
            get { return _NewState; }
            set { _NewState = value; }
        }

        public Boolean Cancel
        {
            get { return _Cancel; }
            set { _Cancel = value; }
        }

        /// <summary>
        /// The cancel argument sets the starting value of Cancel, so the event can be raised
        /// already marked as cancelled.
        /// </summary>
        public StateChangingEventArgs(ValvoNia.Base.Enums.PartRetState currentState, ValvoNia.Base.Enums.PartRetState newState, Boolean cancel)
        { _CurrentState = currentState; _NewState = newState; _Cancel = cancel; }
    }
}
