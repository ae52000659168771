/*
 * A grid switch that never changes its own value: keyboard changes are cancelled, and any other
 * change flips Running on the row's ServicesDescription tag, then cancels, so the switch follows
 * that object.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Events;
using DevComponents.DotNetBar.SuperGrid;
using TeldaRia;
using System;

namespace Jalvavel.Forms.Data
{
	internal class StartStopButton : GridSwitchButtonEditControl
	{
		public StartStopButton()
		{
			base.ValueChanging += new EventHandler(this.ValueChanging);
		}
		private void ValueChanging(object s, EventArgs e)
		{
			ServicesDescription servicesDescription = null;
			CancelableEventSourceArgs cancelableEventSourceArgs = e as CancelableEventSourceArgs;
			// Events without cancelable args are left alone.
			if (!(e is CancelableEventSourceArgs))
			{
				return;
			}
			if (cancelableEventSourceArgs.Source == eEventSource.Keyboard)
			{
				cancelableEventSourceArgs.Cancel = true;
				return;
			}
			servicesDescription = (base.EditorCell.GridRow.Tag as ServicesDescription);
			if (servicesDescription != null)
			{
				servicesDescription.Running = !servicesDescription.Running;
			}
			cancelableEventSourceArgs.Cancel = true;
		}
	}
}
