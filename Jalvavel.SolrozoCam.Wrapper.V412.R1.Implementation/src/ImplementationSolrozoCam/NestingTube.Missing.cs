// Written for this version (no piece of 4.1.2 R1 holds it), as the 4.1.3 wrapper (042) has it; the callers here name it.
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam
{
    internal class NestingTube : INestingTube
    {
        Actcut.TubeNestingManager.INestingTube internalNestingTube;

        public object InternalNestingTube { get { return internalNestingTube; } }

        /// <summary>The nesting tube's fields the tube manager writes: the data package (production) it belongs to, which
        /// it is looked up by, and its production number (chosen).</summary>
        internal const string DataPackageId = "nt_laser_prod_id";
        internal const string ProductionNumber = "nt_prod_num";

        string conditionValue;

        public string ConditionValue { get { return conditionValue; } }

        public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            internalNestingTube = nestingTube;
            // Any null link in the chain, including a null nestingTube, gives an empty string, so
            // ConditionValue is never null. It is read once here and never refreshed.
            conditionValue = (nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue) ?? string.Empty;
        }

    }
}
