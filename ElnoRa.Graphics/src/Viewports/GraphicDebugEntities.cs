namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	/// Scene counts and a duration in milliseconds. The setters accept any value, including
	/// negatives.
	/// </summary>
	public class GraphicDebugEntities
	{
		#region Fields

		private int nbEntities;

		private int nbSolids;

		private int nbTriangles;

		/// <summary>
		/// Long, unlike the int counts beside it.
		/// </summary>
		private long nbMilliseconds;

		#endregion
        
		#region Properties

		public int NbEntities
		{
			get => this.nbEntities;
			set => this.nbEntities = value;
		}

		public int NbSolids
		{
			get => this.nbSolids;
			set => this.nbSolids = value;
		}
		
		public int NbTriangles
		{
			get => this.nbTriangles;
			set => this.nbTriangles = value;
		}

		public long NbMilliseconds
		{
			get => this.nbMilliseconds;
			set => this.nbMilliseconds = value;
		}

		#endregion
		
		#region Constructors and Destructor

		/// <summary>
		/// nbEntities is not set here; it still starts at zero as the int default.
		/// </summary>
		public GraphicDebugEntities()
		{
			this.nbTriangles = 0;
			this.nbSolids = 0;
			this.nbMilliseconds = 0;
		}

		#endregion
	}
}
