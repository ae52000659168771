/*
 * Pairs a Windows Forms MouseEventArgs with viewport context. The second constructor copies the
 * context from an existing ViewportEventArgs, and the first uses the base defaults.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System.Windows.Forms;

	public sealed class ViewportMouseEventArgs : ViewportEventArgs 
	{
		#region Fields

		private MouseEventArgs mouseEventArgs;

		#endregion

		#region Properties

		public MouseEventArgs MouseEventArgs => this.mouseEventArgs;

		#endregion

		#region Constructors and Destructor

		public ViewportMouseEventArgs(MouseEventArgs e) 
			=> this.mouseEventArgs = e;

		public
		ViewportMouseEventArgs(MouseEventArgs e, ViewportEventArgs other) 
			:
			base(other) 
			=> this.mouseEventArgs = e;
		
		#endregion
	}
}
