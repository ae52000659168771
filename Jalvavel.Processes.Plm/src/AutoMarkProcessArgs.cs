/*
 * Carries the inputs of one AutoMarkProcess run: options, part statistics, the part row, the name
 * used in log messages, and whether the 3D manager is disposed. All are set once through the
 * constructor.
 */
using Jalvavel.Processes.Plm.PartAction.Actions;
using NormeLin.Plm.Part;

namespace Jalvavel.Processes.Plm
{
    public class AutoMarkProcessArgs
    {
        public AutoMarkOptions Options { private set; get; }
        public AutoMarkPartStat PartStat { private set; get; }
        public Part_Row PartRow { private set; get; }
        public string CheckedElementName { private set; get; }
        public AutoMarkProcessArgs(AutoMarkOptions options, AutoMarkPartStat partStat, Part_Row partRow, string checkedElementName, bool disposeCam3DMannager = true)
        {
            this.Options = options;
            this.PartStat = partStat;
            this.PartRow = partRow;
            this.DisposeCam3DMannager = disposeCam3DMannager;
            this.CheckedElementName = checkedElementName;
        }

        /// <summary>
        /// When true, the process disposes the part row's 3D manager after each placement attempt.
        /// The constructor always assigns this, defaulting to true.
        /// </summary>
        public bool DisposeCam3DMannager { get; private set; } = true;
    }
}
