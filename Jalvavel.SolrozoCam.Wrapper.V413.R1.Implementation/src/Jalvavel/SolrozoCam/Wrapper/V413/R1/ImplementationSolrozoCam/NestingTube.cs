/*
 * Wraps an Actcut tube-nesting object behind the wrapper's INestingTube interface. It exposes the
 * wrapped object untyped and copies the condition's default value once, when the object is built.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam
{
    internal class NestingTube : INestingTube
    {
        Actcut.TubeNestingManager.INestingTube internalNestingTube;

        public object InternalNestingTube { get { return internalNestingTube; } }

        string conditionValue;

        public string ConditionValue { get { return conditionValue; } }

        public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            internalNestingTube = nestingTube;
            // If the tube, its property or its condition entity is null, this yields an empty
            // string instead of throwing. The value is read only here, so later changes to the
            // source are not seen.
            conditionValue = (nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue) ?? string.Empty;
        }

    }
}
