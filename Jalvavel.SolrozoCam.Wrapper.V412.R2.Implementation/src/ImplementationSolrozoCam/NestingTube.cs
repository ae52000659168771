/*
 * Wraps a tube nesting behind the wrapper interface and captures its condition default value when
 * it is constructed.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.ImplementationSolrozoCam
{
    using Actcut.TubeNestingManager;
    using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

    internal class NestingTube : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube
    {
        Actcut.TubeNestingManager.INestingTube nestingTube;
        public object InternalNestingTube => nestingTube;

        string conditionValue;
        public string ConditionValue => conditionValue;

        public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
        {
            this.nestingTube = nestingTube;
            // The value is read only once, and a null anywhere in the chain gives an empty string,
            // so ConditionValue is never null.
            this.conditionValue = nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue ?? string.Empty;
        }
    }
}
