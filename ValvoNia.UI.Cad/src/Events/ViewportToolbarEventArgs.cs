/*
 * Pairs a plain EventArgs from a toolbar action with viewport context. The context is either the
 * base defaults or copied from another ViewportEventArgs.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System;

	public sealed class ViewportToolbarEventArgs : ViewportEventArgs 
	{
		#region Fields

		private EventArgs toolbarEventArgs;

		#endregion

		#region Properties

		public EventArgs ToolbarEventArgs => this.toolbarEventArgs;

		#endregion

		#region Constructors and Destructor

		public ViewportToolbarEventArgs(EventArgs e) 
			=> this.toolbarEventArgs = e;

		public
		ViewportToolbarEventArgs(EventArgs e, ViewportEventArgs other) 
			:
			base(other) 
			=> this.toolbarEventArgs = e;
		
		#endregion
	}
}
