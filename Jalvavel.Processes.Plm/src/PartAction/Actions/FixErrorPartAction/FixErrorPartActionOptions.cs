/*
 * Holds the chosen fixes by error type; ActionPartRow skips any error type missing here.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction
{
    public class FixErrorPartActionOptions
    {
        public FixErrorPartActionCollection Actions { get { return actions; } }
        private FixErrorPartActionCollection actions = new FixErrorPartActionCollection();
    }
}
