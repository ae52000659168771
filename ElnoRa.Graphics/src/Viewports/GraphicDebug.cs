namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	/// Groups the rendering statistics. Every part is created in the constructor and cannot be
	/// replaced, so callers update the parts in place and never see null.
	/// </summary>
	public class GraphicDebug
	{
		#region Fields

		private GraphicDebugFrames frames;
		private GraphicDebugViewports viewports;
		private GraphicDebugEntities entities;

		#endregion

		#region Properties

		public GraphicDebugFrames Frames => this.frames;
		public GraphicDebugViewports Viewports => this.viewports;
		public GraphicDebugEntities Entities => this.entities;

		#endregion
		
		#region Constructors and Destructor

		public
		GraphicDebug()
		{
			this.frames = new GraphicDebugFrames();
		
			this.viewports = new GraphicDebugViewports();
			this.entities = new GraphicDebugEntities();
		}

		#endregion
	}
}
