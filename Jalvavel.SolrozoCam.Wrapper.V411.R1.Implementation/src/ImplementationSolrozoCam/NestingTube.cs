/*
 * Wraps an Actcut tube nesting as InterfaceSolrozoCam.INestingTube, exposing the object untyped
 * and its condition value as text.
 */
using System;
using SolrozoWpmImplementManager = Wpm.Implement.Manager;
using TubeNestingManager = Actcut.TubeNestingManager;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.ImplementationSolrozoCam
{
    internal class NestingTube : InterfaceSolrozoCam.INestingTube
    {
        private TubeNestingManager.INestingTube nestingTube = null;
        private String conditionValue;


        public Object InternalNestingTube
        {
            get
            {
                return nestingTube;
            }
        }

        public String ConditionValue
        {
            get
            {
                return conditionValue;
            }
        }

        public NestingTube(TubeNestingManager.INestingTube nestingTube)
        {
            this.nestingTube = nestingTube;
            // Read once at construction. It falls back to an empty string when the tube, its
            // property, its condition entity or the value is null, so ConditionValue never returns
            // null.
            this.conditionValue = nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue ?? String.Empty;
        }
    }
}
