/*
 * Reads the tooling of a machine over an HMI connection at the address given in the parameters and
 * packs it into a GetToolsProcessResult. OnRun lists the tools, fetches each tool table family at
 * most once and only when a tool of that family is present, then reads each tool's details,
 * reports progress and builds a ToolDescription. Tool holders are used to turn a holder
 * attribute's value into the holder's code. The setup is read and machine parameters are patched
 * before the connection is disposed, and the result is assigned afterwards from locals filled
 * inside the using block.
 */
namespace Jalvavel.Hmi.Processes
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Models;
  using Jalvavel.Hmi.Machine.Model;
  using ValvoNia.Base;
  using Jalvavel.Processes;

  public class GetToolsProcess : ApplicationProcess, IDisposable
  {
    public override string Name
    {
      get
      {
        return "getTools";
      }
    }

    public override string Text
    {
      get
      {
        return "Traduction.GetToolsText";
      }
    }

    public GetToolsProcess()
    {
      this.TradStatus = false;
    }

    protected override void OnRun(RunParam<object, object> param)
    {
      this.CloseOnEnd = true;
      // The as-cast yields null for a missing or wrong argument type, so the check below aborts
      // the process in both cases instead of failing later on args.Ip.
      GetToolsProcessParams args = param.Args as GetToolsProcessParams;
      if(!(args is GetToolsProcessParams))
      {
        this.OnAborted(new ArgumentException(localizablestrings.ArgShouldBeNull));
        return;
      }

      List<ToolDescription> toolDescs = new List<ToolDescription>();
      int toolsCount = 0;

      // Each table stays null unless a tool of its family is found, and is passed on as null in
      // the result.
      List<ToolTableRecord> punchRecords = null;
      List<ToolTableRecord> drillRecords = null;
      List<ToolTableRecord> plasmaRecords = null;
      List<ToolTableRecord> oxycutRecords = null;

      object machineParameters = null;
      object machineSetup = null;
      Dictionary<int /* toolHolderId */, Gateway.Model.ToolHolderListRecord> dictToolHolders;
      // All machine calls must happen inside this block, because the helper is disposed at its
      // end.
      using (var h = new HmiHelper(args.Ip, null, null, null, HmiServiceLifecycleStage.Prod))
      {
        this.OnInitializing(Traduction.TradWord("Description de l'outillage"));
        var tools = h.GetTools();
        // A null or empty tool list ends the run with NoToolReadException rather than an empty
        // result.
        if(tools == null || tools.Count <= 0)
        {
          throw new NoToolReadException();
        }

        toolsCount = tools.Count;
        int count = 0;

        // Distinct types mean a family's table is requested once, and the null check in each case
        // keeps a second type of the same family from fetching it again; types outside these
        // families fetch no table.
        foreach(var type in tools.Select(t => t.ToolType).Distinct().ToList())
        {
          switch((Models.ToolType)type)
          {
          case Models.ToolType.PUNCH:
          case Models.ToolType.PUNCH_12:
          case Models.ToolType.PUNCH_13:
          case Models.ToolType.PUNCH_14:
          case Models.ToolType.PUNCH_15:
          case Models.ToolType.PUNCH_MK:
          case Models.ToolType.PUNCH_NOTCH:
          case Models.ToolType.PUNCH_18:
          case Models.ToolType.PUNCH_19:
          case Models.ToolType.PUNCH_POINT:
            if(!(punchRecords is List<ToolTableRecord>))
              punchRecords = h.GetToolTable(ToolTableRecordType.Punch);
            break;
          case Models.ToolType.DRILL_31:
          case Models.ToolType.DRILL_32:
          case Models.ToolType.DRILL_33:
          case Models.ToolType.DEBURR:
          case Models.ToolType.FLARE:
          case Models.ToolType.DEBURR_36:
          case Models.ToolType.BORE:
          case Models.ToolType.POINT:
          case Models.ToolType.TAP:
          case Models.ToolType.MILL:
          case Models.ToolType.POCKET:
          case Models.ToolType.POCKET_67:
          case Models.ToolType.POCKET_68:
          case Models.ToolType.POCKET_69:
          case Models.ToolType.TAP_71:
            if(!(drillRecords is List<ToolTableRecord>))
              drillRecords = h.GetToolTable(ToolTableRecordType.Drill);
            break;
          case Models.ToolType.OXY:
          case Models.ToolType.OXY_BEV:
          case Models.ToolType.OXY_TB:
            if(!(oxycutRecords is List<ToolTableRecord>))
              oxycutRecords = h.GetToolTable(ToolTableRecordType.Oxycut);
            break;
          case Models.ToolType.PLA:
          case Models.ToolType.PLA_MK:
            if(!(plasmaRecords is List<ToolTableRecord>))
              plasmaRecords = h.GetToolTable(ToolTableRecordType.Plasma);
            break;
          default:
            break;
          }
        }
        this.OnInitialized(Traduction.TradWord("Lecture terminée : ") + String.Format("{0} outil/es", tools.Count));
        // Older firmware gets no tool-holder call and an empty map, as does a null reply, so
        // holder attributes then resolve to an empty string. ToDictionary throws if two holders
        // share an Id.
        if(h.RensarenVersion >= new Version(1,32,1,0))
        {
          var lToolHolders = h.GetToolHolders();
          dictToolHolders = lToolHolders == null ? new Dictionary<int /* toolHolderId */, Gateway.Model.ToolHolderListRecord>() :
            lToolHolders.ToDictionary(toolHolder => toolHolder.Id);
        }
        else
        {
          dictToolHolders = new Dictionary<int /* toolHolderId */, Gateway.Model.ToolHolderListRecord>();
        }

        foreach(Gateway.Model.ToolListRecord tool in tools)
        {
          count++;
          // Integer division: with 3 tools the reported values are 33, 66 and 100, so the last
          // tool always reports 100.
          int percent = count * 100 / toolsCount;
          this.OnForceProgressChanged(percent, tool.Code, null);

          ToolDescription desc = new ToolDescription
            {
              Id = tool.Id,
              Type = tool.ToolType,
              Code = tool.Code,
              IsInSetup = tool.IsInSetup,
              Percentage = tool.Percentage.HasValue == true ?
                tool.Percentage.Value : -1,
              Status = tool.Status,
              Mat = string.Empty,
            };

          var details = h.GetToolDetails(tool.Id);
          // When identifiers exist, they come first and the attributes follow in a new list;
          // otherwise the attribute list itself is used.
          desc.Attributes = details.Identifiers != null ?
            details.Identifiers.Concat(details.Attributes).ToList() :
            details.Attributes;

          // The search looks only in the attributes, not the identifiers, and takes the first
          // holder-code attribute.
          Gateway.Model.ToolAttribute toolHolderAttr =
            details.Attributes.FirstOrDefault(attr => attr.EnumId == Gateway.Model.AttributeDefinitionEnum.ToolHolderCode);
          
          if(toolHolderAttr != null)
          {
            Gateway.Model.ToolHolderListRecord toolHolder;
            // The holder id in CurrentValueId is replaced for display by the holder's code, or by
            // an empty string when no holder with that id is known. The same attribute object is
            // held in desc.Attributes, so the change shows there.
            toolHolderAttr.Value.CurrentValue =
              dictToolHolders.TryGetValue(toolHolderAttr.Value.CurrentValueId, out toolHolder) ?
                toolHolder.Code : "";
          }

          toolDescs.Add(desc);
        }

        machineSetup = h.GetMachineSetup();

        // Gives null when no parameter list was passed and false when it is empty; only a
        // non-empty list is sent to the machine, otherwise machineParameters stays null.
        var shouldPatchMachineParameters = args.MachineParameters?.Any();
        if(shouldPatchMachineParameters != null)
        {
          if(shouldPatchMachineParameters.GetValueOrDefault())
          {
            machineParameters = h.PatchMachineParameters(args.MachineParameters);
          }
        }
      }

      param.Result = new GetToolsProcessResult
      {
        TotalToolCount         = toolsCount,
        ToolsDescriptions      = toolDescs,
        PunchTable             = punchRecords,
        DrillTable             = drillRecords,
        PlasmaTable            = plasmaRecords,
        OxyTable               = oxycutRecords,
        ToolHolders            = dictToolHolders.Select(keyToolHolderPair =>
                                   keyToolHolderPair.Value).ToList(),            
        MachineSetup           = machineSetup,
        MachineParameters      = machineParameters
      };

      this.OnCompleted(Traduction.TradWord("Termin"));
    }
  }

  public class GetToolsProcessParams
  {
    public string Ip { get; set; }
    public IEnumerable<string> MachineParameters { get; set; }
  }

  public class GetToolsProcessResult
  {
    public int TotalToolCount { get; set; }
    public List<ToolDescription> ToolsDescriptions { get; set; }
    public List<ToolTableRecord> PunchTable { get; set; }
    public List<ToolTableRecord> DrillTable { get; set; }
    public List<ToolTableRecord> PlasmaTable { get; set; }
    public List<ToolTableRecord> OxyTable { get; set; }
    public List<Gateway.Model.ToolHolderListRecord> ToolHolders { get; set; }
    public object MachineSetup { get; set; }
    public object MachineParameters { get; set; }
  }

  public class GetSetupProcessResult
  {
  }

  /// <summary>
  /// Thrown by OnRun when the machine returns no tools.
  /// </summary>
  public class NoToolReadException : Exception { }
}
