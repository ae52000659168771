/*
 * Holds the event data for a state transition: StateChangingEventArgs pairs the current and
 * proposed states with a writable cancel flag, while StateChangedEventArgs carries only the
 * resulting state.
 */
using System;
using ValvoNia.Base.Enums;

namespace ElnoRa.Data.Alridex.Nesting
{
    public class StateChangingEventArgs : System.EventArgs
    {
        private StateAuto _current;
        public StateAuto CurrentState { get { return this._current; } }

        private StateAuto _new;
        /// <summary>
        /// Unlike CurrentState, this has a setter, so a handler can replace the proposed target
        /// state.
        /// </summary>
        public StateAuto NewState { get { return this._new; } set { this._new = value; } }

        private Boolean _cancel;
        /// <summary>
        /// Writable so a handler can request that the transition be vetoed.
        /// </summary>
        public Boolean Cancel { get { return this._cancel; } set { this._cancel = value; } }

        public StateChangingEventArgs(StateAuto currentState, StateAuto newState, Boolean cancel)
        {
            this._current = currentState;
            this._new = newState;
            this._cancel = cancel;
        }
    }

    public class StateChangedEventArgs : System.EventArgs
    {
        private StateAuto _new;
        public StateAuto NewState { get { return this._new; } }

        public StateChangedEventArgs(StateAuto newState)
        {
            this._new = newState;
        }
    }
}
