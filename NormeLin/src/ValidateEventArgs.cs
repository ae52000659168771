using System;

namespace NormeLin
{
	/// <summary>
	/// Summary description for ValidateEventArgs.
	/// </summary>
	public class ValidateEventArgs : EventArgs
	{	
		/// <summary>
		/// Carries no data; the event itself is the signal.
		/// </summary>
		public ValidateEventArgs()
		{ 
    }
	}
}
