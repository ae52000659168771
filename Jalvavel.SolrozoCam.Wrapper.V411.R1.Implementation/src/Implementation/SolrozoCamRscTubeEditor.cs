/*
 * Builds a flat list of clearance technology parameters for the configured cutting machine.
 * GetTechnoParametersList loads the machine through a 3D machine manager and SolrozoCamHelper,
 * then walks each quality set and the material entries linked to it. For each material entry it
 * reads three clearance values through GetRawTechnoParamsValue. Both the context and the cutting
 * machine must be set, through the constructor or the properties, before the list is requested.
 */
using System.Linq;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
  public class SolrozoCamRscTubeEditor : SolrozoCamBase, Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamRscTubeEditor
  {
    private Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext _solrozoCamContext;
    public Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext SolrozoCamContext
    {
      get
      {
        return _solrozoCamContext;
      }
      set
      {
        _solrozoCamContext = value;
      }
    }

    public Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine SolrozoCamCuttingMachine { get; set; }
    public SolrozoCamRscTubeEditor()
    {
    }

    public SolrozoCamRscTubeEditor(Jalvavel.SolrozoCam.Wrapper.Interface.ISolrozoCamContext solrozoCamContext, Jalvavel.SolrozoCam.Wrapper.Model.SolrozoCamCuttingMachine solrozoCamCuttingMachine) :
      this()
    {
      this.SolrozoCamContext = solrozoCamContext;
      this.SolrozoCamCuttingMachine = solrozoCamCuttingMachine;
    }
    /// <summary>
    /// Returns null when no context is set or the machine has no quality set list; otherwise one
    /// entry per material entry whose QUALITY_SET_ID equals a quality set's Id, so two quality sets
    /// with 3 and 1 matching materials give 4 entries.
    /// </summary>
    public Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList GetTechnoParametersList()
    {
      if (this.SolrozoCamContext != null)
      {
        var bradavanTechnoParams = new Jalvavel.Solrozo.Base.Model.GenericTechnoParamsList();
        // Throws if SolrozoCamCuttingMachine is null; only the context is checked above.
        var machine = SolrozoCamHelper.ToCutMachine(new SolrozoCam3DCuttingMachineManager(this.SolrozoCamContext).GetCut3DMachine(this.SolrozoCamCuttingMachine.Id));
        if (machine.QualitySetEntityList == null)
          return null;
        // Only the first condition entity is used for every lookup; FirstOrDefault yields null on
        // an empty list and that null is passed on as the product entity.
        var productEntity = machine.ConditionEntityList.FirstOrDefault();
        var machineResource = machine.GetCut3DMachineResource(true);
        foreach (var qualitySet in machine.QualitySetEntityList)
        {
          // Each quality set's default value becomes the material code of every entry built from
          // its materials.
          var materialCode = qualitySet.DefaultValue;
          foreach (var materialEntity in machine.MaterialSetEntityList.Where(ms => ms.GetFieldValueAsInt("QUALITY_SET_ID") == qualitySet.Id))
          {
            Jalvavel.Solrozo.Base.Model.GenericTechnoParams technoParams = null;
            technoParams = new Jalvavel.Solrozo.Base.Model.GenericTechnoParams() { MaterialCode = materialCode, Thickness = materialEntity.GetFieldValueAsDouble("THICKNESS"), Description = materialEntity.Id.ToString() };
            technoParams.EdgeGapRight = GetRawTechnoParamsValue(machineResource, productEntity, materialEntity, "RIGHT_EDGE_CLEARANCE");
            technoParams.DefaultGap = GetRawTechnoParamsValue(machineResource, productEntity, materialEntity, "CLEARANCE");
            technoParams.EdgeGapLeft = GetRawTechnoParamsValue(machineResource, productEntity, materialEntity, "LEFT_EDGE_CLEARANCE");
            bradavanTechnoParams.Add(technoParams);
          }
        }
        return bradavanTechnoParams;
      }
      return null;
    }
    /// <summary>
    /// Uses the five-argument lookup only when a start point is given, and then passes the end
    /// point whether or not it is set.
    /// </summary>
    private static double GetRawTechnoParamsValue(Actcut.ResourceManager.ICut3DMachineResource machine3DResource, Wpm.Implement.Manager.IEntity productEntity, Wpm.Implement.Manager.IEntity materialEntity, string technoParamKey, Wpm.Implement.Manager.IEntity startPointEntity = default, Wpm.Implement.Manager.IEntity endPointEntity = default)
    {
      object technoParams = null;
      if (startPointEntity == null)
        technoParams = machine3DResource.GetParameterValue(technoParamKey, materialEntity, productEntity);
      else
        technoParams = machine3DResource.GetParameterValue(technoParamKey, materialEntity, productEntity, startPointEntity, endPointEntity);
      // TryParse leaves result at 0 on a null or unparseable value and uses the current culture,
      // so "1.5" gives 1.5 and a missing parameter gives 0.
      double.TryParse(technoParams != null ? technoParams.ToString() : null, out double result);
      return result;
    }
  }
}
