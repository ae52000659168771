namespace Jalvavel.Processes
{
	using System;
	
	public class ApplicationProcessListArgs
	{
		/// <summary>
        /// Retourne la liste des processus.
        /// </summary>
        public Tuple<IApplicationProcess, object>[] List { get; private set; }


        /// <summary>
        /// The array is kept as given, without copying or null checks.
        /// </summary>
        public ApplicationProcessListArgs(Tuple<IApplicationProcess, object>[] list)
        {
            List = list;
		}
	}
}
