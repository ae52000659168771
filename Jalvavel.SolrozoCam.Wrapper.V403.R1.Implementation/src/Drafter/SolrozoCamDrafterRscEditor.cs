/*
 * Reads drilling, milling and style data from a cut machine's technology resources; each method
 * fetches the machine itself through the machine manager, using the context and machine id stored
 * by the constructor. GetMacroToolList finds the drill whose ident matches a hole's tool code and
 * reads the pre-hole type and diameter from that drill's parent tool. It then builds the ordered
 * list of tools for the hole, calling itself again when the matched pre-hole tool's ident contains
 * "TPT". GetTool picks either the hole's own tool or, with no hole, the largest tool of a drilling
 * or milling class. GetToolByIdentString resolves a turret tool's name, and GetTechnoStyleList
 * copies the machine's styles into a model list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;

namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Drafter
{
  public class SolrozoCamDrafterRscEditor
  {
    private readonly int _cutMachineId;
    private readonly IContext _context;

    /// <summary>
    /// One entry of a hole's tool sequence; IsCutTool is set to true only for the drill added in
    /// the CutBefore case.
    /// </summary>
    internal struct MacroTool
    {
      internal string ToolCode;
      internal double Diameter;
      internal bool IsCutTool;
    }

    public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
    {
      _context = context;
      _cutMachineId = cutMachineId;
    }

    /// <summary>
    /// Returns after the first drill whose ident equals hole.ToolCode; when none matches, the list
    /// comes back empty.
    /// </summary>
    internal List<MacroTool> GetMacroToolList(ValvoNia.Cad.Cam3D.Toolings.PartHole hole)
    {
      MacroTool toolSaigne, toolCorrection, toolCt;
      List<MacroTool> result = new List<MacroTool>();
      var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);

      ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;
      Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode = new Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Drilling();

      ARsc40.ToolClass toolingClasse = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);
      foreach (ARsc40.Tool_Drill drill in toolingClasse.ToolList)
      {
        if (drill.IdentString.ToString() == hole.ToolCode)
        {
          // The result is Ignore when the parent tool or its parameters are missing, and the
          // switch then adds nothing, so an empty list is returned.
          var t = GetToolDrillPreprogStyle(drill, out double diameter);
          switch (t)
          {
            case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
              // With zero depth the drill itself comes first, using the pre-hole diameter, then
              // the hole's tool with the hole diameter; with any other depth only the hole's tool
              // is added.
              if (hole.Depth == 0)
              {
                var toolDrill = new MacroTool();
                toolDrill.Diameter = diameter;
                toolDrill.ToolCode = drill.IdentString;
                toolDrill.IsCutTool = true;
                result.Add(toolDrill);
              }
              toolSaigne = new MacroTool();
              toolSaigne.ToolCode = hole.ToolCode;
              toolSaigne.IsCutTool = false;
              toolSaigne.Diameter = hole.Diameter;
              result.Add(toolSaigne);

              break;
            case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill:
              // Looks for a tool in the same class whose diameter equals the pre-hole diameter
              // exactly.
              var toolCutted = GetToolCutted(toolingClasse.ToolList, diameter);
              if (toolCutted != null)
              {
                // For a "TPT" tool, a copy of the hole carrying that tool code goes through this
                // method again, and its entries are placed before the hole's own tool.
                if (toolCutted.IdentString.Contains("TPT"))
                {
                  ValvoNia.Cad.Cam3D.Toolings.PartHole newHole = new ValvoNia.Cad.Cam3D.Toolings.PartHole(hole);
                  newHole.ToolCode = toolCutted.IdentString;
                  var macroTools = GetMacroToolList(newHole);
                  result.AddRange(macroTools);
                }
                else
                {
                  // Otherwise the matched tool is added only for zero depth, as a non-cut tool
                  // with the pre-hole diameter.
                  if (hole.Depth == 0)
                  {
                    MacroTool tool = new MacroTool();
                    tool.ToolCode = toolCutted.IdentString;
                    tool.Diameter = diameter;
                    tool.IsCutTool = false;
                    toolCt = tool;
                    result.Add(toolCt);
                  }

                }
              }
              // The hole's own tool is added last in this case, even when no tool matched the
              // pre-hole diameter.
              MacroTool tmp = new MacroTool();
              tmp.ToolCode = hole.ToolCode;
              tmp.IsCutTool = false;
              tmp.Diameter = hole.Diameter;
              toolCorrection = tmp;
              result.Add(toolCorrection);
              break;
          }
          return result;
        }
      }

      return result;
    }

    internal string GetToolByIdentString(string identString)
    {
      var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      var toolVal = ((ARsc40.Techno)machine.Techno).Turret.GetToolByIdentString(identString);
      // Returns the name in upper case only when the turret result is an ARsc40.Tool, and null
      // otherwise.
      if (toolVal is ARsc40.Tool)
      {
        return ((ARsc40.Tool)toolVal).Name.ToUpperInvariant();
      }
      return null;
    }

    /// <summary>
    /// Compares doubles with exact equality and returns the first match, or null when none matches.
    /// </summary>
    private ARsc40.Tool_Drill GetToolCutted(ARsc40.ToolList tools, double diameter)
    {
      foreach (ARsc40.Tool_Drill tool in tools)
      {
        if (diameter == tool.Diameter)
          return tool;
      }
      return null;
    }

    /// <summary>
    /// Only CutBefore and Drill are accepted, and only when the parent also has a pre-hole diameter
    /// parameter; in every other case outilDiameter stays 0 and Ignore is returned.
    /// </summary>
    private Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType GetToolDrillPreprogStyle(ARsc40.Tool_Drill tool, out double outilDiameter)
    {
      outilDiameter = 0;
      if (tool.Parent != null)
      {
        ARsc40.Tool outil = (ARsc40.Tool)tool.Parent;
        var typeOutilParam = outil.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);
        if (typeOutilParam != null)
        {
          int typeOutilPrecenage = Convert.ToInt32(typeOutilParam.GetValue());
          switch (typeOutilPrecenage)
          {
            case (int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
            case (int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill:
              {
                var param = outil.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                if (param != null)
                {
                  outilDiameter = Convert.ToDouble(param.GetValue());
                  return (Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType)typeOutilPrecenage;
                }
                break;
              }
          }
        }
      }
      return Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Ignore;
    }

    /// <summary>
    /// Without a hole, the largest diameter wins and ties go to the later tool because of &lt;=;
    /// for diameters 5, 8, 8 the third tool is returned. With a hole, the first tool whose ident
    /// equals hole.ToolCode is returned. The result is an empty string when nothing matches.
    /// </summary>
    internal string GetTool(Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode, ValvoNia.Cad.Cam3D.Toolings.PartHole hole = null)
    {
      var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;
      string result = string.Empty;
      double biggerDiameter = 0;
      ARsc40.ToolList tools = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode).ToolList;
      foreach (var tool in tools)
      {
        // The exact type is compared, so a subclass of Drilling or Milling matches neither branch
        // and the tool is skipped.
        if ((actcutToolCode.GetType() == typeof(Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Drilling)))
        {
          var drillingTool = tool as ARsc40.Tool_Drill;
          // Without a hole, drills whose parent name starts with "TPT" are left out of the
          // largest-diameter search.
          if (drillingTool != null && ((hole == null && biggerDiameter <= drillingTool.Diameter && drillingTool.Parent?.Name.StartsWith("TPT", StringComparison.Ordinal) != true) || drillingTool.IdentString.ToString() == hole?.ToolCode))
          {
            biggerDiameter = drillingTool.Diameter;
            result = drillingTool.IdentString.ToString();
            if (hole != null)
              break;
          }
        }
        else if (actcutToolCode.GetType() == typeof(Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Milling))
        {
          var millingTool = tool as ARsc40.Tool_Milling;
          if (millingTool != null && ((hole == null && biggerDiameter <= millingTool.Diameter) || millingTool.IdentString.ToString() == hole?.ToolCode))
          {
            biggerDiameter = millingTool.Diameter;
            result = millingTool.IdentString.ToString();
            if (hole != null)
              break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Produces an empty list when the machine has no technology, and maps each style's TailX and
    /// TailY to SizeX and SizeY.
    /// </summary>
    internal Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleList()
    {
      var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
      ARsc40.Techno techno = (ARsc40.Techno)machine.Techno;

      Jalvavel.Solrozo.Base.Model.TechnoStyleList result = new Jalvavel.Solrozo.Base.Model.TechnoStyleList();
      try
      {
        if (techno != null)
        {
          foreach (var styleTool in techno.StyleList)
          {
            ARsc40.Style style = (ARsc40.Style)styleTool;
            var technoStyle = new Jalvavel.Solrozo.Base.Model.TechnoStyle()
            {
              FontName = style.FontName,
              Key = style.Key,
              Name = style.Name,
              SizeX = style.TailX,
              SizeY = style.TailY
            };
            result.Add(technoStyle);
          }
        }
      }
      catch (Exception ex)
      {

        throw ex;
      }

      return result;
    }
  }
}
