/*
 * Reads a cutting machine's tooling configuration and turns it into the tool data that macro
 * generation needs. Every public call resolves the machine's Techno again from the stored context
 * and machine id, so no tooling state is kept between calls. GetMacroToolList builds the ordered
 * chain of tools a hole needs, including any pre-drilling steps found through GetPreTrou and
 * getAsToolDiameterWithMod. GetTool picks a drilling or milling ident, GetToolByIdentString maps
 * an ident to an upper-case turret tool name, and GetTechnoStyleList copies the machine's text
 * styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ARsc40;

using static Jalvavel.Solrozo.Base.SolrozoConstants;
using IContext = Wpm.Implement.Manager.IContext;
using MachineManager = Actcut.ResourceManager.MachineManager;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D.Toolings;
using static Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Drafter
{
    public class SolrozoCamDrafterRscEditor
    {
        /// <summary>
        /// Id of the cut machine passed to MachineManager on each call, together with the context.
        /// </summary>
        int _cutMachineId;
        IContext _context;

        public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
        {
            _context = context;
            _cutMachineId = cutMachineId;
        }

        /// <summary>
        /// Returns the tools for a hole in execution order, with any pre-drill or pre-cut tool
        /// first and the hole's own tool last. Only the first drill whose ident equals
        /// hole.ToolCode is used; if none matches, the list is empty.
        /// </summary>
        internal List<MacroTool> GetMacroToolList(PartHole hole)
        {
            var result = new List<MacroTool>();

            Techno techno = (Techno)MachineManager.Create().GetCutMachine(_context, _cutMachineId).Techno;

            var code = new ToolCodes.Drilling();
            var toolClass = techno.ToolClassList.GetByCodeMainCode(code.Code, code.MainCode);
            foreach (Tool_Drill drill in toolClass.ToolList)
            {
                if (drill.IdentString.ToString() == hole.ToolCode)
                {
                    double diameter;
                    // The pre-hole setting lives on the drill's parent tool; Ignore adds nothing
                    // for this hole.
                    PreTrouType type = GetPreTrou(drill, out diameter);
                    switch (type)
                    {
                        case PreTrouType.CutBefore:
                            // A zero Depth is the only case that adds a pre-cut step, given the
                            // pre-hole diameter and flagged as a cut tool.
                            if (hole.Depth == 0)
                            {
                                var newTool = new MacroTool();
                                newTool.Diameter = diameter;
                                newTool.ToolCode = SolrozoCamConstants.CuttingToolInfo.BeforeThroughConnectDrill;
                                newTool.IsCutTool = true;
                                result.Add(newTool);
                            }
                            MacroTool tool = new MacroTool();
                            tool.Diameter = hole.Diameter;
                            tool.ToolCode = hole.ToolCode;
                            tool.IsCutTool = false;
                            result.Add(tool);
                            break;

                        case PreTrouType.Drill:
                            // The pre-drill is the first drill in the same class whose diameter
                            // equals the configured pre-hole diameter exactly.
                            var currentTool = getAsToolDiameterWithMod(toolClass.ToolList, diameter);
                            if (currentTool != null)
                            {
                                // A pre-drill whose ident contains the connect prefix has its own
                                // chain, so the method recurses with a copy of the hole that uses
                                // that ident. Example: hole tool B needs pre-drill A, and A needs
                                // pre-drill C, giving [C, A, B]. The recursion stops once a tool
                                // has no pre-hole setting or no matching diameter.
                                if (currentTool.IdentString.Contains(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix))
                                {
                                    var holeClone = new PartHole(hole);
                                    holeClone.ToolCode = currentTool.IdentString;
                                 
                                    List<MacroTool> minusOneList = GetMacroToolList(holeClone);
                                    result.AddRange(minusOneList);
                                }
                                else if (hole.Depth == 0)
                                {
                                    var newTool = new MacroTool();
                                    newTool.Diameter = diameter;
                                    newTool.ToolCode = currentTool.IdentString;
                                    newTool.IsCutTool = false;
                                    result.Add(newTool);
                                }
                            }


                            // The hole's own tool is added whether or not a pre-drill diameter
                            // matched.
                            MacroTool rawHoleTool = new MacroTool();
                            rawHoleTool.Diameter = hole.Diameter;
                            rawHoleTool.ToolCode = hole.ToolCode;
                            rawHoleTool.IsCutTool = false;
                            result.Add(rawHoleTool);
                            break;
                    }
                    // Stops after the first drill with a matching ident, so duplicate idents are
                    // ignored.
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Looks the ident up in the machine's turret and returns the tool's name in upper case, or
        /// null when the result is not a Tool.
        /// </summary>
        internal string GetToolByIdentString(string identString)
        {
            var tool = ((Techno)MachineManager.Create().GetCutMachine(_context, _cutMachineId).Techno).Turret.GetToolByIdentString(identString);
           
            if((tool as Tool) != null)
                return (tool as Tool).Name.ToUpperInvariant(); 
            return null;
        }

        /// <summary>
        /// Returns the first drill whose diameter is exactly equal (no tolerance), or null when
        /// none matches or the list is empty.
        /// </summary>
        private Tool_Drill getAsToolDiameterWithMod(ToolList tools, double diameter)
        {
            foreach (Tool_Drill tool in tools)
            {
                if (tool.Diameter == diameter)
                {
                    return tool;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the pre-hole type from the PPC parameters of the drill's parent tool. Type 1 then
        /// reads the diameter from the DiametrePreTrou parameter; type 2 reads it from the
        /// parameter already held. Any other value, a missing parent or a missing parameter returns
        /// Ignore with diameter 0.
        /// </summary>
        private PreTrouType GetPreTrou(Tool_Drill drill, out double diameter)
        {
            diameter = 0.0;
            if (drill.Parent != null)
            {
                Tool tool = drill.Parent;
                ARsc40.Parameter parameter = tool.get_PPCParameter((int)PPCParam.TypePreTrou);
                if (parameter != null)
                {
                    int type = Convert.ToInt32(parameter.GetValue());
                    if (type == 1)
                    {
                        parameter = tool.get_PPCParameter((int)PPCParam.DiametrePreTrou);
                    }
                    if ((type == 1 || type == 2) && parameter != null)
                    {
                        diameter = Convert.ToDouble(parameter.GetValue());
                        return (PreTrouType)type;
                    }
                }
            }
            return PreTrouType.Ignore;
        }

        /// <summary>
        /// With no hole, it returns the ident of the largest-diameter tool in the class; on equal
        /// diameters the later one wins because the test is &lt;=. Example: drills of 3, 8 and 5
        /// give the 8 ident. With a hole, it returns the first tool whose ident equals
        /// hole.ToolCode. It returns an empty string when nothing is chosen or the code is neither
        /// Drilling nor Milling.
        /// </summary>
        internal string GetTool(ActcutToolCodes actcutToolCode, PartHole hole = null)
        {
            Techno techno = (Techno)MachineManager.Create().GetCutMachine(_context, _cutMachineId).Techno;
            var result = string.Empty;
            double lastDiameter = 0.0;

            ToolClass cutToolClass =
                techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);

            foreach (var cutTool in cutToolClass.ToolList)
            {
                if (actcutToolCode.GetType() == typeof(ToolCodes.Drilling))
                {
                    Tool_Drill drill = cutTool as Tool_Drill;
                    if (drill != null)
                    {
                        // When no hole is given, drills whose parent name starts with the first
                        // three characters of the connect prefix are excluded. This keeps
                        // pre-drill connection tools from being picked as the largest drill. The
                        // null-conditional comparison with true also lets drills without a parent
                        // through.
                        bool isCandidate = hole == null && lastDiameter <= drill.Diameter
                            && drill.Parent?.Name.StartsWith(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix.Substring(0, 3), StringComparison.Ordinal) != true;
                        // When a hole is given, isCandidate is always false, so only an exact
                        // ident match selects the drill.
                        if (isCandidate || drill.IdentString.ToString() == (hole == null ? null : hole.ToolCode))
                        {
                            lastDiameter = drill.Diameter;
                            result = drill.IdentString.ToString();
                            if (hole != null)
                            {
                                break;
                            }
                        }
                    }
                    continue;
                }
                if (actcutToolCode.GetType() == typeof(ToolCodes.Milling))
                {
                    Tool_Milling milling = cutTool as Tool_Milling;
                    if (milling != null)
                    {
                        // Milling uses the same selection as drilling but has no connect-prefix
                        // exclusion.
                        if ((hole == null && lastDiameter <= milling.Diameter) || milling.IdentString.ToString() == (hole == null ? null : hole.ToolCode))
                        {
                            lastDiameter = milling.Diameter;
                            result = milling.IdentString.ToString();
                            if (hole != null)
                            {
                                break;
                            }
                        }

                        continue;
                    }
                }
            }
            
            return result;
        }

        /// <summary>
        /// Copies each style's font, key, name and TailX/TailY size into a new list. A null Techno
        /// gives an empty list.
        /// </summary>
        internal TechnoStyleList GetTechnoStyleList()
        {
            Techno techno = (Techno)MachineManager.Create().GetCutMachine(_context, _cutMachineId).Techno; ;
            var result = new TechnoStyleList();
            try
            {
                if (techno != null)
                {
                    foreach (Style style in techno.StyleList)
                    {
                        var newStyle = new TechnoStyle();
                        newStyle.FontName = style.FontName;
                        newStyle.Key = style.Key;
                        newStyle.Name = style.Name;
                        newStyle.SizeX = style.TailX;
                        newStyle.SizeY = style.TailY;
                        result.Add(newStyle);
                    }
                }

                return result;
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Structure that contains the informations of a tool use in a macro.
        /// </summary>
        internal struct MacroTool
        {
            internal string ToolCode;
            internal double Diameter;
            internal bool IsCutTool;
        }
    }
}
