/*
 * Carries a GraphicsData payload to data-source change handlers; only this assembly can create the
 * arguments or set Data, and the parameterless constructor leaves it null.
 */
namespace ValvoNia.UI.Cad.Events
{
	using System;
	using ValvoNia.Cad.Graphics;

	public class DataSourceChangedEventArgs : System.EventArgs
	{
		#region Properties

		internal GraphicsData Data { get; set; }

		#endregion
		
		#region Constructors and Destructor

		internal DataSourceChangedEventArgs()
			=> this.Data = null;

		internal DataSourceChangedEventArgs(ValvoNia.Cad.Graphics.GraphicsData data)
			=> this.Data = data;

		#endregion
	}
}
