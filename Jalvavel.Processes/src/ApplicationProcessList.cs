namespace Jalvavel.Processes
{
	using System;
	
	
	/// <summary>
    /// Liste de processus applicatif.
    /// </summary>
    public class ApplicationProcessList : ApplicationProcess<ApplicationProcessListArgs, object>
    {
        /// <summary>
        /// Obtient le nom du processus.
        /// </summary>
        /// <value>Le nom de processus.</value>
        public override string Name
        {
            get { return Strings.ProcessList; }
        }

        /// <summary>
        /// Retourne le texte d'exécution.
        /// </summary>
        public override string Text
        {
            get
            {
                return base.Text;
            }
        }

        /// <summary>
        /// Initialise une instance de la classe <see cref="ApplicationProcessList"/>
        /// </summary>
        public ApplicationProcessList() : base() { }

        /// <summary>
        /// Runs each process of the process list in turn.
        /// </summary>
        protected override void OnRun(RunParam<ApplicationProcessListArgs, object> param)
        {
            // Get the process list
            // to run
            var list = param.Args.List;
            // Each entry runs in array order; a null List or a null tuple element throws here
            // instead of being skipped.
            for (var i = 0; i < list.Length; i++)
            {
                // Get process instance and args to run
                var item    = list[i];
                var process = item.Item1;

                // Forward process progress
                var handler = new ProgressChangedEventHandler((s, e) =>
                {
                    OnProgressChanged(e.Percent, e.StatusText, e.UserState);
                });

                // Handle process event
                process.ProgressChanged += handler;
                try
                {
                    // Item2 is passed through untouched as that process's own argument.
                    process.Run(item.Item2);
                }
                catch (Exception exception)
                {
                    // A failing process is reported as a 0 percent progress message and the loop
                    // goes on to the next one, so one error never stops the list.
                    OnProgressChanged(0, string.Format(Strings.FormatProcessError, process.Name, exception.Message));
                }
                finally
                {
                    // Remove event
                    process.ProgressChanged -= handler;
                }
            }
        }
    }
}
