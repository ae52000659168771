/*
 * Wraps a tube nesting and captures its condition default value once, at construction. Later
 * changes to the tube nesting therefore do not show up in ConditionValue.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.ImplementationSolrozoCam
{
  using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
  using System;
  using Actcut.TubeNestingManager;

  internal class NestingTube : Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.INestingTube
  {
    #region Properties

    private Actcut.TubeNestingManager.INestingTube innerNestingTube;
    private string conditionValue;

    public object InternalNestingTube => innerNestingTube;
    public string ConditionValue => conditionValue;

    #endregion
    #region Constructors

    public NestingTube(Actcut.TubeNestingManager.INestingTube nestingTube)
    {
      innerNestingTube = nestingTube;
      // If the tube, its property, the condition entity or the default value is null,
      // ConditionValue is empty, never null.
      conditionValue = nestingTube?.NestingTubeProperty?.ConditionEntity?.DefaultValue ?? String.Empty;
    }

    #endregion
  }
}
