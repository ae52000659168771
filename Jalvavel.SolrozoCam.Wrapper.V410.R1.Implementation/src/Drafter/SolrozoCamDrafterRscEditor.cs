/*
 * Works out, from the technology of one cut machine, which tools a drilled hole needs and in what
 * order, and reads tool codes, tool names and text styles from that technology. Every public entry
 * point resolves the technology afresh through the machine manager, using the context and machine
 * id fixed at construction, so it holds no cached state between calls. GetMacroToolList is the
 * core path: it finds the hole's drilling tool, reads that tool's pre-hole settings through
 * GetPreTrouInfo, and, for a drill-type pre-hole, finds the pre-drill with GetDrillToolByDiameter,
 * possibly recursing into that pre-drill's own settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter
{
    public class SolrozoCamDrafterRscEditor
    {
        /// <summary>
        /// Identifies the cut machine whose technology every method looks up again on each call.
        /// </summary>
        private readonly int m_CutMachineId;
        private readonly IContext m_context;

        public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
        {
            m_context = context;
            this.m_CutMachineId = cutMachineId;
        }

        /// <summary>
        /// One entry of the ordered operation list for a hole. IsCutTool is set only on the spot
        /// entry added for a cut-before pre-hole.
        /// </summary>
        internal struct MacroTool
        {
            internal string ToolCode;
            internal double Diameter;
            internal bool IsCutTool;
        }

        /// <summary>
        /// Returns the operations for the hole, with any pre-operations placed before the hole's
        /// own tool entry. The list is empty if no drilling tool matches hole.ToolCode, or if the
        /// matched tool's pre-hole type is Ignore.
        /// </summary>
        internal List<MacroTool> GetMacroToolList(ValvoNia.Cad.Cam3D.Toolings.PartHole hole)
        {
            var techno = (ARsc40.Techno)Actcut.ResourceManager.MachineManager.Create()
                    .GetCutMachine(m_context, m_CutMachineId).Techno;

            var toolClassCode = new Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Drilling();

            var toolClass = techno.ToolClassList.GetByCodeMainCode(toolClassCode.Code, toolClassCode.MainCode);

            List<MacroTool> macroTools = new List<MacroTool>();

            // The foreach casts every element to Tool_Drill, so the drilling class must hold only
            // drill tools or the cast throws.
            foreach (ARsc40.Tool_Drill item in toolClass.ToolList)
            {
                if (item.IdentString.ToString() != hole.ToolCode) { continue; }

                // The diameter out value is the pre-hole diameter, not the hole diameter, and is 0
                // when the result is Ignore.
                var isPreTrou = GetPreTrouInfo(item, out double diameter);

                if (isPreTrou == Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore)
                {
                    // A spot entry is added only for a hole whose Depth is exactly 0. The hole's
                    // own tool is added in either case.
                    if (hole.Depth == 0)
                    {
                        MacroTool spot = new MacroTool
                        {
                            Diameter = diameter,
                            ToolCode = "SPT",
                            IsCutTool = true,
                        };
                        macroTools.Add(spot);
                    }

                    MacroTool combinedMacroTool = new MacroTool
                    {
                        Diameter = hole.Diameter,
                        ToolCode = hole.ToolCode,
                        IsCutTool = false,
                    };
                    macroTools.Add(combinedMacroTool);
                    // Only the first matching tool is used. Each branch ends the loop after it is
                    // handled.
                    break;
                }

                if (isPreTrou == Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill)
                {
                    // The pre-drill is looked up in the same drilling class by exact diameter. If
                    // none matches, only the hole's own tool is added.
                    var drill = GetDrillToolByDiameter(toolClass.ToolList, diameter);
                    if (drill != null)
                    {
                        // For a pre-drill whose ident contains "7.8", a copy of the hole is re-run
                        // with the pre-drill's code, so its own pre-hole chain is expanded. Those
                        // entries come first, and then this hole's entry follows.
                        if (drill.IdentString.Contains("7.8"))
                        {
                            ValvoNia.Cad.Cam3D.Toolings.PartHole partHole = new ValvoNia.Cad.Cam3D.Toolings.PartHole(hole);
                            partHole.ToolCode = drill.IdentString;
                            macroTools.AddRange(GetMacroToolList(partHole));
                        }
                        else if (hole.Depth == 0)
                        {
                            MacroTool drillingMilling = new MacroTool
                            {
                                ToolCode = drill.IdentString,
                                Diameter = diameter,
                                IsCutTool = false,
                            };

                            macroTools.Add(drillingMilling);
                        }
                    }

                    MacroTool macroTool = new MacroTool
                    {
                        Diameter = hole.Diameter,
                        ToolCode = hole.ToolCode,
                        IsCutTool = false,
                    };

                    macroTools.Add(macroTool);
                }

                break;
            }

            return macroTools;
        }

        /// <summary>
        /// Resolves through the turret rather than the tool classes. Returns the tool name in upper
        /// case, or null when no tool with that ident exists or the found item is not an
        /// ARsc40.Tool.
        /// </summary>
        internal string GetToolByIdentString(string identString)
        {
            var techno = (ARsc40.Techno)Actcut.ResourceManager.MachineManager.Create()
                                 .GetCutMachine(m_context, m_CutMachineId).Techno;

            var tool = techno.Turret.GetToolByIdentString(identString);

            if (tool != null && tool is ARsc40.Tool arscTool) { return arscTool.Name.ToUpperInvariant(); }

            return null;
        }

        /// <summary>
        /// Returns the first drill whose Diameter equals the value exactly, or null. With doubles,
        /// a pre-hole diameter of 7.8 finds nothing if tools store 7.80001.
        /// </summary>
        private ARsc40.Tool_Drill GetDrillToolByDiameter(ARsc40.ToolList toolList, double diameter)
        {
            ARsc40.Tool_Drill tool = null;

            foreach (ARsc40.Tool_Drill drill in toolList)
            {
                if (drill.Diameter != diameter) { continue; }

                tool = drill;
                break;
            }

            return tool;
        }

        //Ordine Parametri pretrou in tooldrilling -> Param1 : Preforo Step | Param2 : Passo Step
        private Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType GetPreTrouInfo(ARsc40.Tool_Drill tool_Drill, out double diameter)
        {
            // The pre-hole type and diameter are read from the tool's Parent parameters, not from
            // the tool itself. Every failure path reports Ignore with diameter 0.
            diameter = 0;

            if (tool_Drill.Parent != null)
            {
                var techno = tool_Drill.Parent;

                var parameter = techno.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);

                if (parameter != null)
                {
                    int preTrou = Convert.ToInt32(parameter.GetValue());

                    switch (preTrou)
                    {
                        case (int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
                        case (int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill:
                            {
                                // A CutBefore or Drill type counts only when the diameter
                                // parameter also exists. Otherwise it is downgraded to Ignore.
                                parameter = techno.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                                if (parameter != null)
                                {
                                    diameter = Convert.ToDouble(parameter.GetValue());
                                    return (Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType)preTrou;
                                }

                                return Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Ignore;
                            }

                        default:
                            {
                                return Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Ignore;
                            }
                    }
                }
            }

            return Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Ignore;
        }

        /// <summary>
        /// Without a hole, picks the largest-diameter tool of the class. With a hole, picks the
        /// first tool whose ident equals hole.ToolCode. Returns an empty string when nothing
        /// qualifies, or when the code type is neither Drilling nor Milling.
        /// </summary>
        internal string GetTool(Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode, ValvoNia.Cad.Cam3D.Toolings.PartHole hole = null)
        {
            var techno = (ARsc40.Techno)Actcut.ResourceManager.MachineManager.Create()
                .GetCutMachine(m_context, m_CutMachineId).Techno;

            var toolClass = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);

            string toolnumber = string.Empty;
            double diameter = 0;
            foreach (var tool in toolClass.ToolList)
            {
                // The check compares exact runtime types, so a subclass of Drilling or Milling
                // matches neither branch.
                if (actcutToolCode.GetType() == typeof(Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Drilling))
                {
                    if (!(tool is ARsc40.Tool_Drill Drill)) { continue; }
                    // In largest-tool mode, <= lets a later tool of equal diameter win. For
                    // example, diameters 5, 8, 8 select the second 8. Drills whose parent name
                    // starts with "HD-" are skipped only in this mode, not when matching a hole.
                    if ((hole == null && diameter <= Drill.Diameter && Drill.Parent?.Name.StartsWith("HD-", StringComparison.Ordinal) != true) || Drill.IdentString.ToString() == hole?.ToolCode)
                    {
                        diameter = Drill.Diameter;
                        toolnumber = Drill.IdentString.ToString();
                        // Only hole matching stops early. Largest-tool mode must scan the whole
                        // list.
                        if (hole != null) { break; }
                    }
                }
                if (actcutToolCode.GetType() == typeof(Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Milling))
                {
                    if (!(tool is ARsc40.Tool_Milling milling)) { continue; }
                    if ((hole == null && diameter <= milling.Diameter) || milling.IdentString.ToString() == hole?.ToolCode)
                    {
                        diameter = milling.Diameter;
                        toolnumber = milling.IdentString.ToString();
                        if (hole != null) { break; }
                    }
                }
            }

            return toolnumber;
        }

        /// <summary>
        /// Copies each technology style into the model list, mapping TailX and TailY to SizeX and
        /// SizeY. A null technology yields an empty list.
        /// </summary>
        internal Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleList()
        {
            var techno = (ARsc40.Techno)Actcut.ResourceManager.MachineManager.Create()
                .GetCutMachine(m_context, m_CutMachineId).Techno;

            Jalvavel.Solrozo.Base.Model.TechnoStyleList technoStyleList = new Jalvavel.Solrozo.Base.Model.TechnoStyleList();
            try
            {
                if (techno != null)
                {
                    foreach (ARsc40.Style item in techno.StyleList)
                    {
                        Jalvavel.Solrozo.Base.Model.TechnoStyle technoStyle = new Jalvavel.Solrozo.Base.Model.TechnoStyle()
                        {
                            FontName = item.FontName,
                            Key = item.Key,
                            Name = item.Name,
                            SizeX = item.TailX,
                            SizeY = item.TailY,
                        };
                        technoStyleList.Add(technoStyle);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return technoStyleList;
        }
    }
}
