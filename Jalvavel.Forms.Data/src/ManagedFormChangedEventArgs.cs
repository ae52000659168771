/*
 * Carries the form that was replaced, the form that replaces it and the kind of change to an event
 * handler. All three are fixed by the constructor and only read afterwards, so the Open default on
 * the action field is always overwritten.
 */
using System;

namespace Jalvavel.Forms.Data
{
	public class ManagedFormChangedEventArgs : EventArgs
	{
		#region Fields
		private ManagedFormChangedAction mfAction = ManagedFormChangedAction.Open;
		private ElnoRa.ManagedForm mfOldManagedForm;
		private ElnoRa.ManagedForm mfNewManagedForm;
		#endregion

		#region Property
		public ElnoRa.ManagedForm OldManagedForm
		{
			get { return this.mfOldManagedForm; }
		}
		public ElnoRa.ManagedForm NewManagedForm
		{
			get { return this.mfNewManagedForm; }
		}
		public ManagedFormChangedAction Action
		{
			get { return this.mfAction; }
		}
		#endregion

		#region Constructor and Destructor
		public ManagedFormChangedEventArgs(ElnoRa.ManagedForm oldManagedForm, ElnoRa.ManagedForm newManagedForm, ManagedFormChangedAction action)
		{
			this.mfOldManagedForm = oldManagedForm;
			this.mfAction = action;
			this.mfNewManagedForm = newManagedForm;
		}
		#endregion

	}
}
