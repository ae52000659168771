/*
 * Event arguments through which the receiver of an action can signal back when that action is
 * done. Whoever raised the event subscribes to ActionEnded, and calling NotifyActionEnded raises
 * it with the args object itself as sender. Two subclasses add a read-only identifier set by their
 * constructor; one also carries a name.
 */
using NormeLin.Plm;
using NormeLin.Plm.Drawing;
using System;

namespace Jalvavel.Forms.Plm {

	#region ActionEventArgs

	public class ActionEventArgs : EventArgs {

		#region Public Events

		public event EventHandler ActionEnded;

		#endregion Public Events

		#region Public Methods

		public void NotifyActionEnded() {
			OnActionEnded();
		}

		#endregion Public Methods

		#region Protected Methods

		protected virtual void OnActionEnded() {
			// With no subscriber attached, NotifyActionEnded does nothing.
			if (ActionEnded != null) {
				ActionEnded(this, new EventArgs());
			}
		}

		#endregion Protected Methods
	}

	#endregion ActionEventArgs

	#region MefActionEventArgs

	public class MefActionEventArgs : ActionEventArgs {
		#region Private Fields

		/// <summary>
		/// The -1 initializer is always replaced, since the only constructor assigns this field.
		/// </summary>
		private int _mefId = -1;

		private string _mefName;

		#endregion Private Fields

		#region Public Properties

		public int MefId {
			get {
				return _mefId;
			}
		}

		public string MefName {
			get {
				return _mefName;
			}
		}

		#endregion Public Properties

		#region Public Constructors

		public MefActionEventArgs(int mefId, string mefName) {
			_mefId = mefId;
			_mefName = mefName;
		}

		#endregion Public Constructors
	}

	#endregion MefActionEventArgs

	#region SelectionActionEventArgs

	public class SelectionActionEventArgs : ActionEventArgs {
		#region Private Fields

		/// <summary>
		/// As with the identifier above, the sole constructor always overwrites this -1.
		/// </summary>
		private int _slcId = -1;

		#endregion Private Fields

		#region Public Properties

		public int SlcId {
			get {
				return _slcId;
			}
		}

		#endregion Public Properties

		#region Public Constructors

		public SelectionActionEventArgs(int slcId) {
			_slcId = slcId;
		}

		#endregion Public Constructors
	}

	#endregion SelectionActionEventArgs
}
