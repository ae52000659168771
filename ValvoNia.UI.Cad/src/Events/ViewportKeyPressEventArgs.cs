/*
 * Pairs a Windows Forms KeyPressEventArgs with viewport context, either the base defaults or a
 * copy of an existing ViewportEventArgs passed to the second constructor.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System.Windows.Forms;
	
	public sealed class ViewportKeyPressEventArgs : ViewportEventArgs 
	{
		#region Fields

		private KeyPressEventArgs keyPressEventArgs;

		#endregion

		#region Properties

		public KeyPressEventArgs KeyPressEventArgs => this.keyPressEventArgs;

		#endregion
		
		#region Constructors and Destructor

		public ViewportKeyPressEventArgs(KeyPressEventArgs e)
			=> this.keyPressEventArgs = e;

		/// <summary>
		/// A null other leaves the context fields at language defaults, not at the values the
		/// parameterless base constructor sets.
		/// </summary>
		public
		ViewportKeyPressEventArgs(KeyPressEventArgs e, ViewportEventArgs other) 
			: 
			base(other)
			=> this.keyPressEventArgs = e;
		
		#endregion
	}
}
