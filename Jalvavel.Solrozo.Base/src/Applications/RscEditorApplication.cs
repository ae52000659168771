/*
 * Abstract resource-editor application: derived classes supply tools, technology parameters,
 * styles, user parameters and trap doors through the abstract members. Optional capabilities
 * default to false or null, except slave-tool presence, which defaults to true. The concrete logic
 * builds TrapDoor values, either by copying fields from a dynamic object or from two integer user
 * parameters read through the abstract GetUserParameter. That second path therefore depends on the
 * derived class's parameter lookup.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Jalvavel.Solrozo.Base.Applications
{
  internal abstract class RscEditorApplication : ActcutBaseApplication, IRscEditorApplication, IActcutBaseApplication
  {
    public override string Name
    {
      get
      {
        return nameof (RscEditorApplication);
      }
    }

    /// <summary>
    /// Members are bound at run time, so a trap object lacking any of these six members, or holding
    /// a value that cannot convert to the property type, throws when called rather than at compile
    /// time. MinLength is not copied and keeps its default.
    /// </summary>
    protected TrapDoor ToTrapDoor(dynamic trap)
    {
      return new TrapDoor()
      {
        Key = trap.Key,
        Length = trap.Length,
        Name = trap.Name,
        Number = trap.Number,
        Position = trap.Position,
        Width = trap.Width
      };
    }

    /// <summary>
    /// Returns a custom trap door only when both the minimum-length and length user parameters
    /// parse as integers; if either is missing or not numeric, it returns null. For example, "300"
    /// and "1200" give MinLength 300 and Length 1200, with every other field fixed.
    /// </summary>
    protected TrapDoor GetPPCTrapDoor()
    {
      int result1;
      if (int.TryParse(this.GetUserParameter(SolrozoKeyHelper.UserParamKey.customTrapMinLength), out result1))
      {
        int result2;
        if (int.TryParse(this.GetUserParameter(SolrozoKeyHelper.UserParamKey.customTrapLength), out result2))
          return new TrapDoor()
          {
            Key = "customTrap",
            Length = result2,
            Name = "customTrap",
            Number = 11,
            Position = 1,
            Width = 2500.0,
            MinLength = result1
          };
      }
      return null;
    }

    public virtual void Dispose()
    {
    }

    public abstract void ReloadActiveTechno();

    public abstract GenericToolList GetToolList(params ToolType[] toolTypes);

    public abstract object GetToolClass(GenericTool plmTool);

    public abstract GenericTechnoParamsList GetTechnoParametersList();

    public abstract string GetUserParameter(string parameterKey);

    public abstract string GetParameter(string parameterKey);

    public abstract TechnoStyleList GetTechnoStyleList();

    public abstract Dictionary<string, List<string>> GetDprTools(
      SolrozoConstants.Common.GetDprToolMethod method,
      params string[] dprFilePaths);

    public virtual List<string> GetCutMachineList(bool forceReload)
    {
      return (List<string>) null;
    }

    public virtual bool CheckMachineConfiguration(bool fixValue)
    {
      return false;
    }

    public virtual bool CheckMachineUserParamConfiguration(bool fixValue, string paramFile)
    {
      return false;
    }

    /// <summary>
    /// Unlike IsToolPresent, this default reports the slave tool as present, so callers relying on
    /// the default never see it missing.
    /// </summary>
    public virtual bool IsSlaveToolPresent(string parentIdentString, params ToolType[] toolTypes)
    {
      return true;
    }

    public virtual bool IsToolPresent(string identString)
    {
      return false;
    }

    public abstract Dictionary<string, List<RemoteTool>> GetDprToolsCount(
      params string[] partGuidList);

    public abstract TrapDoor GetEvacuationTrapDoor();

    public abstract int GetTypePreTrou(object actTool, out double Diameter);

    public virtual bool HasCutToolAffectParam()
    {
      return false;
    }
  }
}
