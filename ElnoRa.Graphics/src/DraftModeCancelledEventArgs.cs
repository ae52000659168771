using System;

namespace ElnoRa.Graphics
{
	/// <summary>
	/// Event arguments raised when a tool in draw mode is cancelled, but a screen click is defined as confirmation of the tool.
	/// </summary>
    public class DraftModeCancelledEventArgs : EventArgs
    {
        /// <summary>
        /// Set only by the constructors, so the cancelled mode cannot change after the event is
        /// raised.
        /// </summary>
        private DraftMode cancelledDraftMode;

		/// <summary>
		/// Gets the currently cancelled draft mode.
		/// </summary>
        public DraftMode DraftMode
        {
            get { return cancelledDraftMode; }
        }
		/// <summary>
		/// Constructs a new <see cref="DraftModeCancelledEventArgs"/> class.
		/// </summary>
        public DraftModeCancelledEventArgs()
        {
            // Without a mode given, subscribers see DraftMode.None.
            cancelledDraftMode = DraftMode.None;
        }
		/// <summary>
		/// Constructs a new <see cref="DraftModeCancelledEventArgs"/> class with the specified <see cref="DraftMode"/>.
		/// </summary>
		/// <param name="draftMode"></param>
        public DraftModeCancelledEventArgs(DraftMode draftMode)
        {
            cancelledDraftMode = draftMode;
        }
    }
}
