namespace Jalvavel.Processes
{	
	/// <summary>
	/// Representes the main parameters of the run method
	/// for application processes.
	/// </summary>
	public class RunParam<TArgs, TResult>
	{
		/// <summary>
		/// Gets the private catched field.
		/// </summary>
		private TArgs args;
		
		/// <summary>
		/// Gets the private catched field.
		/// </summary>		
		private TResult result;

		/// <summary>
		/// Gets associated process arguments.
		/// </summary>
		public TArgs Args
		{
			// Read-only once built; only the result can be set during the run.
			get { return args; }
		}
		
		/// <summary>
		/// Gets or sets associated process result.
		/// </summary>
		public TResult Result
		{
			get { return result; }
			// The process writes its result here; it stays default until set.
			set { result = value; }
		}
		
		/// <summary>
		/// Initializes a new instance
		/// of the class.
		/// </summary>
		/// <param name="args">The associated process arguments.</param>
		internal RunParam(TArgs args)
		{
			// Internal so only this assembly builds the run parameters.
			this.args = args;
		}
	}
}
