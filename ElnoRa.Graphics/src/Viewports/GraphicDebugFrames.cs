namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	/// Tracks the latest frame rate and the lowest and highest positive rates seen since
	/// construction.
	/// </summary>
	public class GraphicDebugFrames 
	{
		#region Fields

		private double currentFps;
		private double worstFps;
		private double bestFps;

		#endregion

		#region Properties

		public double CurrentFps 
		{ 
			get => this.currentFps;

			// Values at or below zero update CurrentFps only. Zero in worstFps means no sample
			// yet, so the first positive rate sets it. Rates 30, 0, 60 give worst 30 and best 60.
			set 
			{
				this.currentFps = value;

				if(value > 0) 
				{
					if(this.worstFps == 0 || value < this.worstFps)
						this.worstFps = value;
					if(value > this.bestFps)
						this.bestFps = value;
				}
			}
		}

		public double WorstFps => this.worstFps;
		public double BestFps => this.bestFps;

		#endregion

		#region Constructors and Destructor

		public GraphicDebugFrames()
		{
			this.currentFps = 0;
			this.bestFps = 0;
			this.worstFps = 0;
		}

		#endregion
	}
}
