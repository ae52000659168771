/*
 * Holds an Actcut.TubeNestingManager.INestingTube behind the wrapper's INestingTube interface and
 * also captures its condition entity's default value for ConditionValue.
 */
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Actcut.TubeNestingManager;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.ImplementationSolrozoCam
{
    /// <summary>
    /// Wrapper de INestingTube
    /// </summary>
    internal class NestingTube : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube
    {
        private Actcut.TubeNestingManager.INestingTube _nestingTube;

        private string _conditionValue;

        public object InternalNestingTube
        {
            get { return this._nestingTube; }
        }

        public string ConditionValue
        {
            get { return _conditionValue; }
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="nestingTube"></param>
        public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            _nestingTube = nestingTube;
            // Read once: a null tube, NestingTubeProperty, ConditionEntity or DefaultValue gives
            // an empty string, and later changes on the tube are not reflected.
            _conditionValue = nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue ?? string.Empty;
        }
    }
}
