using System;
using System.Collections.Generic;
using NormeLin.Plm.Part;
using NormeLin.Base.ToolMill;
using Jalvavel.Fnc;
using Jalvavel.Fnc.BarBlock;
using Jalvavel.Processes.Plm.Melbevan;
using Jalvavel.Processes.Plm.Minosse;

namespace Jalvavel.Processes.Plm.Rensaren
{
    /// <summary>
    /// Written (in no part): the base of the Rensaren checking programs (CheckPartProcess uses them when the check folder holds no
    /// Minosse program), built from its callers RensarenHolesChecking and RensarenMacroLeadCutChecking, over MelbevanProgram as
    /// MinosseProgram is. The Rensaren feasibility program itself (which executable the folder holds, its command line and its
    /// log) is shown by no file of the tree, so a file with parts to check is refused (NotSupportedException); a file without
    /// parts starts nothing and gives no log, as the Minosse checks do.
    /// </summary>
    public abstract class RensarenProgram : MelbevanProgram
    {
        /// <summary>The folder the checking program is in (checked at construction).</summary>
        protected string BaseFolder { get; }

        /// <summary>The process the check runs for (progress and cancel), or null.</summary>
        protected IApplicationProcess BgwProcess { get; }

        protected RensarenProgram(string baseFolder, IApplicationProcess bgwProcess = null)
        {
            CheckFolder(baseFolder, "rensaren");
            BaseFolder = baseFolder;
            BgwProcess = bgwProcess;
        }

        /// <summary>
        /// Checks the machining file; partDefDictionary maps the file's marks back to the project parts (as MinosseLogFile's).
        /// </summary>
        protected MinosseLogFile CheckFile(CFnc partFile, Dictionary<string, PartDef> partDefDictionary, ProcessType? process = null)
        {
            if (partFile == null)
                throw new ArgumentNullException(nameof(partFile));

            if (partFile.Parts.Count == 0)
                return null;

            throw new NotSupportedException(string.Format("Rensaren check ({0}, {1}): the feasibility program's run and log are in no part", DebugFileName, BaseFolder));
        }
    }

    /// <summary>
    /// Written (in no part): the Rensaren twin of MinosseNotchChecking that CheckPartProcess news when the notch folder holds no
    /// Minosse program. Nothing in the tree shows how the Rensaren program checks notches: the check is refused.
    /// </summary>
    public class RensarenNotchChecking : RensarenProgram
    {
        public RensarenNotchChecking(string baseFolder, IApplicationProcess bgwProcess = null) : base(baseFolder, bgwProcess) { }

        protected override string DebugFileName => "rensaren_notch_checking";

        public MinosseLogFile CheckPart(Part_Table partTable)
        {
            throw new NotSupportedException("Rensaren notch check: its run is in no part");
        }
    }

    /// <summary>
    /// Written (in no part): the Rensaren twin of MinosseMillingMacroChecking that CheckPartProcess news when the milling-macro
    /// folder holds no Minosse program. Nothing in the tree shows how the Rensaren program checks milling macros: the check is refused.
    /// </summary>
    public class RensarenMillingMacroChecking : RensarenProgram
    {
        public RensarenMillingMacroChecking(string baseFolder, IApplicationProcess bgwProcess = null) : base(baseFolder, bgwProcess) { }

        protected override string DebugFileName => "rensaren_milling_macro_checking";

        public MinosseLogFile CheckPart(Part_Table partTable, ToolMill_Table toolMillTable)
        {
            throw new NotSupportedException("Rensaren milling macro check: its run is in no part");
        }
    }

    /// <summary>
    /// Written (in no part): the placeholder names the Rensaren checks give the one-part programs they build
    /// (RensarenHolesChecking: "dummy contract", "dummy drawing"); the value is chosen.
    /// </summary>
    internal static class ADR
    {
        public const string Assemblies = "Assemblies"; // chosen
    }
}
