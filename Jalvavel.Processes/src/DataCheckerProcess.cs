namespace Jalvavel.Processes
{
	using ValvoNia.Base.Enums;
	
	/// <summary>
	/// Represents a checker process.
	/// </summary>
	public abstract class DataCheckerProcess: ApplicationProcess, IDataCheckerProcess
	{
		/// <summary>
		/// Cahced field.
		/// Indicates checker mode.
		/// </summary>
		private DataCheckerMode mode;

		/// <summary>
		/// Gets checker mode.
		/// </summary>
		public DataCheckerMode Mode
		{
		    get { return mode; }
		    private set { mode = value; }
		}

	    /// <summary>
	    /// Inits a new instance of the
	    /// <see cref="DataCheckerProcess"/>
	    /// class.
	    /// </summary>
	    public DataCheckerProcess()
	    {
	    }

		/// <summary>
		/// Analyse le processus.
		/// </summary>
		public void Analyze()
		{
			// Mode is set before Run so the shared run logic can read which pass it is in; it
			// stays at that value after Run returns.
			Mode = DataCheckerMode.Analyze;
			Run();
		}
		
		/// <summary>
		/// Réparation du processus.
		/// </summary>
		public void Fix()
		{
			// Same body as Analyze except for the mode, so the checks and repairs go through one
			// Run path.
			Mode = DataCheckerMode.Fix;
			Run();
		}
	}
}
