/*
 * Pairs a Windows Forms KeyEventArgs with viewport context. The context either takes the base
 * defaults or is copied from another ViewportEventArgs.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System.Windows.Forms;

	public sealed class ViewportKeyEventArgs : ViewportEventArgs 
	{
		#region Fields

		private KeyEventArgs keyEventArgs;

		#endregion

		#region Properties

		public KeyEventArgs KeyEventArgs => this.keyEventArgs;

		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// Uses the base parameterless constructor, so the context holds its defaults.
		/// </summary>
		public ViewportKeyEventArgs(KeyEventArgs e) 
			=> this.keyEventArgs = e;

		public
		ViewportKeyEventArgs(KeyEventArgs e, ViewportEventArgs other) 
			: 
			base(other) 
		{
			this.keyEventArgs = e;
		}
		
		#endregion
	}
}
