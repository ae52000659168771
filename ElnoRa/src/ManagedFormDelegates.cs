/*
 * Handler signatures for three events: progress-bar start, state-string change and user-control
 * closed; ManagedForm's StartProgressBar and StateStringChanged events use the first two.
 */
using System;

namespace ElnoRa {
    public delegate void StartProgressBarHandler(object sender, ProgressBarEventArgs e);

    public delegate void StateStringChangedEventHandler(object sender, StateStringChangedEventArgs e);

    public delegate void UserControlClosedEventHandler(object sender, EventArgs e);
}
