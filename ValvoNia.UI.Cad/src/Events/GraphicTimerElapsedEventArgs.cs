/*
 * Wraps a System.Timers elapsed event together with an optional GraphicsData snapshot, so timer
 * handlers receive both the timing information and the graphics data in one read-only argument
 * object.
 */
namespace ValvoNia.UI.Cad.Events 
{
	using System;
	using ValvoNia.Cad.Graphics;

	public sealed class GraphicTimerElapsedEventArgs : System.EventArgs
	{
		#region Fields

		private System.Timers.ElapsedEventArgs elapsedEventArgs;

		private GraphicsData data;

		#endregion

		#region Properties

		public System.Timers.ElapsedEventArgs ElapsedEventArgs => this.elapsedEventArgs;
		public ValvoNia.Cad.Graphics.GraphicsData Data => this.data;

		#endregion

		#region Constructors and Destructor

		public GraphicTimerElapsedEventArgs(System.Timers.ElapsedEventArgs e)
		{
			this.elapsedEventArgs = e;
			this.data = null;
		}

		/// <summary>
		/// Chains to the one-argument constructor, which sets data to null; this body then stores
		/// the supplied data in its place.
		/// </summary>
		public
		GraphicTimerElapsedEventArgs(System.Timers.ElapsedEventArgs e, ValvoNia.Cad.Graphics.GraphicsData data)
			:
			this(e)
		{
			this.elapsedEventArgs = e;
			this.data = data;
		}

		#endregion
	}
}
