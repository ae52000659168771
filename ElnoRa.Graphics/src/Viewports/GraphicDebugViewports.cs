namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	/// View count and view size for diagnostics. All values start at zero, and the setters do no
	/// range checks.
	/// </summary>
	public class GraphicDebugViewports
	{
		#region Fields

		private int nbViews;
		/// <summary>
		/// Width and height are doubles, so fractional sizes are kept as given.
		/// </summary>
		private double width;
		private double height;

		#endregion

		#region Properties

		public int NbViews
		{
			get => this.nbViews;
			set => this.nbViews = value;
		}

		public double Width
		{
			get => this.width;
			set => this.width = value;
		}

		public double Height
		{
			get => this.height;
			set => this.height = value;
		}

		#endregion

		#region Constructors and Destructor

		public GraphicDebugViewports()
		{
			this.nbViews = 0;
			this.width = 0;
			this.height = 0;
		}

		#endregion
	}
}
