/*
 * Carries the inputs for a macro image update. The technologies to process and the debug-log, test
 * and upsert flags are fixed at construction and exposed read-only. ForceDeletion is the only
 * value that can change later.
 */
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using ValvoNia.Cad.Macro.Ini;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WsMacro;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Processes.Plm.Macro
{
    public class MacroUpdateImagesArgs
    {
        private MacroTechnology[] _processedMacroTechnologies;
        private bool _testMode;
        private bool _extraLogForDebug;
        private bool _upsertMode;
        private bool _forceDeletion;

        public MacroTechnology[] ProcessedMacroTechnologies => _processedMacroTechnologies;

        public bool ExtraLogForDebug => _extraLogForDebug;

        public bool TestMode => _testMode;

        public bool UpsertMode => _upsertMode;

        public bool ForceDeletion
        {
            get { return _forceDeletion; }
            set { _forceDeletion = value; }
        }

        /// <summary>
        /// Test and upsert modes default to true and extra logging to false; ForceDeletion is not
        /// set here, so it starts false.
        /// </summary>
        public MacroUpdateImagesArgs(int workstationId, MacroTechnology[] macroTechnologies ,
                bool extraLogForDebug = false, bool testMode = true, bool upsertMode = true)
        {
            // The array is kept as passed, not copied, so later changes by the caller show through
            // ProcessedMacroTechnologies.
            _processedMacroTechnologies = macroTechnologies;
            _testMode = testMode;
            _extraLogForDebug = extraLogForDebug;
            _upsertMode = upsertMode;
        }


    }
}
