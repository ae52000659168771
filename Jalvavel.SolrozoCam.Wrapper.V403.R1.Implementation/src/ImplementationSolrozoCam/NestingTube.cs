using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Nesting Tube
    /// </summary>
    internal class NestingTube : InterfaceSolrozoCam.INestingTube
    {
        /// <summary>
        /// Nesting Tube
        /// </summary>
        private Actcut.TubeNestingManager.INestingTube nestingTube;

        /// <summary>
        /// Get Internal Nesting Tube 
        /// </summary>
        public object InternalNestingTube => nestingTube;

        /// <summary>
        /// Get Condition Value
        /// </summary>
        private string conditionValue;

        /// <summary>
        /// Get Condition Value
        /// </summary>
        public string ConditionValue => conditionValue;

        /// <summary>
        /// Create Nesting Tube
        /// </summary>
        /// <param name="nestingTube">Nesting Tube</param>
        public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            this.nestingTube = nestingTube;
            // Read once at construction, so later changes to the nesting's condition are not
            // reflected; any null link in the chain yields null.
            conditionValue = nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue;
            if (conditionValue == null)
            {
                // Normalised so ConditionValue is never null, even for a null nesting tube.
                conditionValue = string.Empty;
            }
        }
    }
}
