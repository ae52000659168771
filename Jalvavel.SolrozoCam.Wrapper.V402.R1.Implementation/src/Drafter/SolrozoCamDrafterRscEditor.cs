/*
 * Answers tool and style questions for a drafter by fetching, on every call, the cutting machine
 * named by the stored context and machine id and reading its Techno. GetMacroToolList finds the
 * drilling tool whose ident matches the hole's tool code. It asks GetPreTrou2 for the parent
 * tool's pre-hole type and diameter from its PPC parameters. It then builds an ordered list of
 * MacroTool entries, using FindTool, and recursing, when the pre-hole is drilled by another tool.
 * GetTool, GetToolByIdentString and GetTechnoStyleList each read the same Techno independently,
 * and nothing but the two constructor values is kept between calls.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Drafter
{
    using ARsc40;
    using ValvoNia.Cad.Cam3D.Toolings;
    using Actcut.ResourceManager;
    using Wpm.Implement.Manager;
    using Jalvavel.Solrozo.Base;
    using System.Collections.Generic;
    using System;
    using Jalvavel.Solrozo.Base.Model;

    public class SolrozoCamDrafterRscEditor
    {
        /// <summary>
        /// Passed with the context to MachineManager in every method, so the machine and its Techno
        /// are looked up again on each call rather than cached.
        /// </summary>
        private readonly int cutMachineId;
        private readonly IContext context;

        public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
        {
            this.context = context;
            this.cutMachineId = cutMachineId;
        }

        /// <summary>
        /// Returns an empty list when no drilling tool matches hole.ToolCode, or when the pre-hole
        /// type is neither CutBefore nor Drill. Only the first matching tool is processed, because
        /// of the break after it.
        /// </summary>
        internal List<MacroTool> GetMacroToolList(PartHole hole)
        {
            Tool_Drill tool = null;
            List<MacroTool> toolList = null;
            MacroTool macroHMillTool = default(MacroTool);

            // ottiene la CutMachine cui questo disegnatore si riferisce
            var cm = MachineManager.Create().GetCutMachine(this.context, this.cutMachineId);
            var techno = (Techno)cm.Techno;
            ActcutToolCodes toolCode = new SolrozoConstants.ToolCodes.Drilling();

            var toolClass = techno.ToolClassList.GetByCodeMainCode(toolCode.Code, toolCode.MainCode);
            List<MacroTool> macroToolList = new List<MacroTool>();
            foreach (Tool_Drill tl in toolClass.ToolList)
            {
                if (tl.IdentString.ToString() == hole.ToolCode)
                {
                    var preTrou = GetPreTrou2(tl, out var preTrouDiameter);
                    if (preTrou == SolrozoConstants.MacroHMill.PreTrouType.CutBefore)
                    {
                        // The pre-hole cut entry, marked as a cut tool with the pre-hole diameter,
                        // is listed only for a zero-depth hole, and it precedes the hole's own
                        // entry.
                        if (hole.Depth == 0)
                        {
                            macroHMillTool = default(MacroTool);
                            macroHMillTool.ToolCode = tl.IdentString;
                            macroHMillTool.IsCutTool = true;
                            macroHMillTool.Diameter = preTrouDiameter;
                            macroToolList.Add(macroHMillTool);
                        }

                        // For CutBefore the hole's own tool is always listed last, with the hole's
                        // diameter.
                        macroHMillTool = default(MacroTool);
                        macroHMillTool.ToolCode = hole.ToolCode;
                        macroHMillTool.Diameter = hole.Diameter;
                        macroToolList.Add(macroHMillTool);
                        macroHMillTool.IsCutTool = false;  
                    }
                    else if (preTrou == SolrozoConstants.MacroHMill.PreTrouType.Drill)
                    {
                        // Looks in the same drilling class for a tool whose diameter equals the
                        // pre-hole diameter. If none is found, only the hole's own entry below is
                        // added.
                        tool = FindTool(toolClass.ToolList, preTrouDiameter);
                        if (tool != null)
                        {
                            // A pre-hole tool whose ident contains the connect prefix is expanded
                            // by recursing with a copy of the hole that carries that tool's code.
                            // Example: hole tool T1 with a Drill pre-hole of diameter 5 finds
                            // prefixed tool T5, so the list is T5's own entries followed by T1.
                            if (tool.IdentString.Contains(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix))
                            {
                                PartHole newHole = new PartHole(hole);
                                newHole.ToolCode = tool.IdentString;
                                toolList = GetMacroToolList(newHole);
                                macroToolList.AddRange(toolList);
                            }
                            else if (hole.Depth == 0)
                            {
                                // A pre-hole tool without the prefix is listed, not as a cut tool,
                                // only when the hole depth is zero.
                                macroHMillTool = default(MacroTool);
                                macroHMillTool.ToolCode = tool.IdentString;
                                macroHMillTool.IsCutTool = false;
                                macroHMillTool.Diameter = preTrouDiameter;
                                macroToolList.Add(macroHMillTool);
                            }
                        }

                        // Added for the Drill type whether or not a pre-hole tool was found, so
                        // the hole's tool always ends the list.
                        macroHMillTool = default(MacroTool);
                        macroHMillTool.ToolCode = hole.ToolCode;
                        macroHMillTool.Diameter = hole.Diameter;
                        macroHMillTool.IsCutTool = false;
                        macroToolList.Add(macroHMillTool);
                    }

                    break;
                }
            }

            return macroToolList;
        }

        /// <summary>
        /// Returns the upper-cased name of the turret tool's parent, e.g. a parent named "abc"
        /// gives "ABC". Returns null when the turret has no tool with that ident or when the parent
        /// is not a Tool.
        /// </summary>
        internal string GetToolByIdentString(string identString)
        {
            // ottiene la CutMachine cui questo disegnatore si riferisce
            var cm = MachineManager.Create().GetCutMachine(this.context, this.cutMachineId);
            var techno = (Techno)cm.Techno;

            var tt = techno.Turret.GetToolByIdentString(identString);

            dynamic zz = tt;
            // A null turret result gives a null parent, which fails the `is Tool` test and leads
            // to the null return.
            dynamic identString_Parent = tt != null ? zz.Parent : null;
            if (identString_Parent is Tool)
            {
                dynamic qqq = tt;
                dynamic ahh = qqq.Parent;

                return ahh.Name.ToUpperInvariant();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the first drill tool in list order whose diameter is exactly equal to the
        /// requested one, or null. Because doubles are compared with ==, 5.0 does not match 4.9999.
        /// </summary>
        private Tool_Drill FindTool(ToolList toolList, double diameter)
        {
            Tool_Drill tool = null;
            foreach (Tool_Drill tl in toolList)
            {
                if (tl.Diameter == diameter)
                {
                    tool = tl;
                    break;
                }
            }

            return tool;
        }

        /// <summary>
        /// Reads the pre-hole type from the drill's parent tool. Returns the default enum value
        /// with diameter 0 when there is no parent, no type parameter, or another type value.
        /// </summary>
        private SolrozoConstants.MacroHMill.PreTrouType GetPreTrou2(Tool_Drill toolDrill, out double preTrouDiameter)
        {
            // Set first so the out value is 0 on every return path that does not read a diameter.
            preTrouDiameter = 0;
            if (toolDrill.Parent != null)
            {
                Tool parenttl = toolDrill.Parent;
                var ppcPreTrouType = parenttl.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);
                if (ppcPreTrouType != null)
                {
                    int preTrouType = Convert.ToInt32(ppcPreTrouType.GetValue());
                    // CutBefore is returned only if a diameter parameter also exists; otherwise
                    // control falls through to the default return.
                    if (preTrouType == (int)SolrozoConstants.MacroHMill.PreTrouType.CutBefore)
                    {
                        var ppcDiameter = parenttl.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                        if (ppcDiameter != null)
                        {
                            preTrouDiameter = Convert.ToDouble(ppcDiameter.GetValue());
                            return (SolrozoConstants.MacroHMill.PreTrouType)preTrouType;
                        }
                    }
                    else if (preTrouType == (int)SolrozoConstants.MacroHMill.PreTrouType.Drill)
                    {
                        var ppcDiameter = parenttl.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                        if (ppcDiameter != null)
                        {
                            preTrouDiameter = Convert.ToDouble(ppcDiameter.GetValue());
                        }

                        // Drill is returned even without a diameter parameter, in which case the
                        // diameter stays 0.
                        return (SolrozoConstants.MacroHMill.PreTrouType)preTrouType;
                    }
                }
            }

            return default(SolrozoConstants.MacroHMill.PreTrouType);
        }

        /// <summary>
        /// A value type, so each entry is copied into the list when added.
        /// </summary>
        internal struct MacroTool
        {
            internal string ToolCode;
            internal double Diameter;
            internal bool IsCutTool;
        }

        /// <summary>
        /// Returns the tool name for the selected resource, defect or operation tipe
        /// </summary>
        /// <param name="actcutToolCode">The tool code that allows to identify the tools class</param>
        /// <param name="hole">Part hole defining the tolerance for the tool diameter req</param>
        /// <returns>The tool name</returns>
        internal string GetTool(ActcutToolCodes actcutToolCode, PartHole hole = null)
        {
            // ottiene la CutMachine cui questo disegnatore si riferisce
            var cm = MachineManager.Create().GetCutMachine(this.context, this.cutMachineId);
            var techno = (Techno)cm.Techno;

            string toolName = string.Empty;

            // Holds the diameter of the last accepted tool. With a hole, a later tool is
            // considered only if its diameter is at least this, so among several tools with the
            // hole's code, later ones in non-decreasing diameter order replace earlier ones.
            // Without a hole it stays 0 and the first qualifying tool is taken.
            double selectedtolDiameter = 0;

            // get the tools class
            var toolClass = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);
            // The result stays empty when no tool qualifies.
            foreach (var tool in toolClass.ToolList)
            {
                // The branch is chosen by the exact runtime type of the code object; any code type
                // other than Drilling or Milling leaves the result empty.
                if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Drilling))
                {
                    Tool_Drill toolDrill = tool as Tool_Drill;
                    if (toolDrill != null)
                    {
                        if (hole == null || selectedtolDiameter <= toolDrill.Diameter)
                        {
                            // Tools whose parent name starts with the text checked here are
                            // skipped.
                            bool isVertex = toolDrill.Parent.Name.StartsWith("STE", System.StringComparison.Ordinal);
                            if (!isVertex && (hole == null || toolDrill.IdentString.ToString() == hole.ToolCode))
                            {
                                selectedtolDiameter = toolDrill.Diameter;
                                toolName = toolDrill.IdentString.ToString();
                                if (hole == null)
                                {
                                    // prende il primo
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Milling))
                {
                    // Same selection as for drilling, but no tools are skipped by parent name.
                    Tool_Milling toolMilling = tool as Tool_Milling;
                    if (toolMilling != null)
                    {
                        if (hole == null || selectedtolDiameter <= toolMilling.Diameter)
                        {
                            if (hole == null || toolMilling.IdentString.ToString() == hole.ToolCode)
                            {
                                selectedtolDiameter = toolMilling.Diameter;
                                toolName = toolMilling.IdentString.ToString();
                                if (hole == null)
                                {
                                    // prende il primo
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return toolName;
        }

        /// <summary>
        /// Copies each Techno style into a TechnoStyle, mapping TailX and TailY to SizeX and SizeY.
        /// Yields an empty list when the Techno is null.
        /// </summary>
        internal TechnoStyleList GetTechnoStyleList()
        {
            // ottiene la CutMachine cui questo disegnatore si riferisce
            var cm = MachineManager.Create().GetCutMachine(this.context, this.cutMachineId);
            Techno techno = (Techno)cm.Techno;
            TechnoStyleList styles = new TechnoStyleList();
            try
            {
                if (techno != null)
                {
                    foreach (Style style in techno.StyleList)
                    {
                        var s = new TechnoStyle { FontName = style.FontName, Key = style.Key, Name = style.Name, SizeX = style.TailX, SizeY = style.TailY };
                        styles.Add(s);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return styles;
        }
    }
}
