/*
 * Carries the import outcome: how many records were added as rows, and whether the run succeeded.
 */
using Jalvavel.Processes;


namespace Jalvavel.Interfaces.Telvabex.FeedbackImport
{
    public class BtrieveRemonteProcessResult
    {

        public int NbProcessed { get; internal set; }
        public bool Ok { get; internal set; }

    }

}
