/*
 * Resolves drilling and milling tools for one cut machine and builds the ordered list of tools a
 * hole needs, including any preliminary step. The methods that read machine data look the machine
 * up again on each call, using the context and machine id kept from construction, then read its
 * techno: tool classes for drills and mills, the turret for ident lookups, and the style list.
 * GetMacroToolList finds the hole's drill and asks GetPreTrouType for the parent tool's
 * preliminary-step settings. It then uses GetPreTrou to find a drill of that diameter, and calls
 * itself again when that drill's ident contains "TPT". GetTool picks a single drill or mill by
 * ident or by diameter, GetToolByIdentString returns a turret tool's upper-cased name, and
 * GetTechnoStyleList copies the techno's text styles.
 */
using ARsc40;

using System;
using System.Collections.Generic;

using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D.Toolings;

using Wpm.Implement.Manager;

using static Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes;
using static Jalvavel.Solrozo.Base.SolrozoConstants;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Drafter
{
    public partial class SolrozoCamDrafterRscEditor
    {
        /// <summary>
        /// The machine id and context are kept only so each method can resolve the machine again;
        /// no machine data is stored between calls.
        /// </summary>
        private readonly int _cutMachineId;
        private readonly IContext _context;
        public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
        {
            _context = context;
            _cutMachineId = cutMachineId;
        }

        /// <summary>
        /// One step of a hole's tool sequence. IsCutTool is set true only for the preliminary entry
        /// added in the CutBefore case.
        /// </summary>
        internal struct MacroTool
        {
            internal string ToolCode;
            internal double Diameter;
            internal bool IsCutTool;
        }

        /// <summary>
        /// Gets the macro tool list.
        /// </summary>
        /// <param name="hole">The hole.</param>
        /// <returns></returns>
        internal List<MacroTool> GetMacroToolList(PartHole hole)
        {
            var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (Techno)machine.Techno;
            var toolingType = new ToolCodes.Drilling();
            // Only drills from the drilling tool class are searched; holes whose tool sits in
            // another class get an empty list.
            var toolClass = techno.ToolClassList.GetByCodeMainCode(toolingType.Code, toolingType.MainCode);
            var result = new List<MacroTool>();

            // Only the first drill whose ident text equals the hole's tool code is used, because
            // the return inside the loop ends the search after it. With no match the list stays
            // empty.
            foreach (Tool_Drill tool in toolClass.ToolList)
            {
                if (tool.IdentString.ToString() != hole.ToolCode) continue;

                var preTrouType = GetPreTrouType(tool, out var pupildiameter);

                // A type other than the two handled cases, such as Ignore, adds nothing, so the
                // hole gets an empty list rather than just its own tool.
                switch (preTrouType)
                {
                    case SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
                        // The preliminary cut is added only for depth 0. Example: depth 0, pupil
                        // diameter 4, hole diameter 10 gives [cut tool at 4, hole tool at 10]; any
                        // other depth gives only the hole tool.
                        if (hole.Depth == 0)
                        {
                            var macroTool = new MacroTool
                            {
                                ToolCode = tool.IdentString,
                                Diameter = pupildiameter,
                                IsCutTool = true
                            };
                            result.Add(macroTool);
                        }
                        var macroTool2 = new MacroTool
                        {
                            Diameter = hole.Diameter,
                            IsCutTool = false,
                            ToolCode = hole.ToolCode
                        };
                        result.Add(macroTool2);
                        break;
                    case SolrozoConstants.MacroHMill.PreTrouType.Drill:
                        // The preliminary drill is matched on pupil diameter alone; if none
                        // matches, only the hole's own tool is added.
                        var preTrouTool = GetPreTrou(toolClass.ToolList,pupildiameter);
                        if (preTrouTool != null)
                        {
                            // For a "TPT" drill the steps come from running this method on a hole
                            // carrying that drill's code, so its entries come before the hole's
                            // tool. This branch does not check depth, while the else branch adds
                            // its entry only for depth 0.
                            if (preTrouTool.IdentString.Contains("TPT"))
                            {
                                var newHole = new PartHole(hole)
                                {
                                    ToolCode = preTrouTool.IdentString
                                };
                                var preTrou = GetMacroToolList(newHole);
                                result.AddRange(preTrou);
                            }
                            else
                            {
                                if (hole.Depth == 0)
                                {
                                    var macroTool = new MacroTool
                                    {
                                        Diameter = pupildiameter,
                                        IsCutTool = false,
                                        ToolCode = preTrouTool.IdentString
                                    };
                                    result.Add(macroTool);
                                }
                            }
                        }
                        // The hole's own tool is always appended last in both handled cases, so
                        // the final entry is the finishing tool.
                        var macroTool3 = new MacroTool
                        {
                            Diameter = hole.Diameter,
                            IsCutTool = false,
                            ToolCode = hole.ToolCode
                        };
                        result.Add(macroTool3);
                        break;
                }

                return result;
            }

            return result;
        }

        /// <summary>
        /// Gets the tool List by IdentString.
        /// </summary>
        /// <param name="identString">The ident string.</param>
        /// <returns></returns>
        internal string GetToolByIdentString(string identString)
        {

            object result = ((Techno)Actcut.ResourceManager.MachineManager.Create()
                .GetCutMachine(_context,_cutMachineId).Techno).Turret.GetToolByIdentString(identString);
            // The turret entry is read through dynamic, so a missing GetTool member fails at run
            // time. A null lookup or a value that is not a Tool makes the method return null.
            object tool = result == null ? null : ((dynamic)result).GetTool;
            if (tool is Tool)
            {
                return (((dynamic)result).GetTool as Tool).Name.ToUpperInvariant();
            }
            return null;
        }
        /// <summary>
        /// Gets a pre trou by the size of the hole.
        /// </summary>
        /// <param name="toolList"></param>
        /// <param name="diameter"></param>
        /// <returns></returns>
        private Tool_Drill GetPreTrou(ToolList toolList,double diameter)
        {
            Tool_Drill result = null;

            foreach (Tool_Drill tool in toolList)
            {
                // Diameters are compared with exact double equality, so 4.0 matches only a drill
                // stored as exactly 4.0. The first equal drill in list order wins.
                if (tool.Diameter == diameter)
                {
                    result = tool;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the type of the pre trou.
        /// </summary>
        /// <param name="tool">The tool.</param>
        /// <param name="pupildiameter">The pupildiameter.</param>
        /// <returns></returns>
        private MacroHMill.PreTrouType GetPreTrouType(Tool_Drill tool,out double pupildiameter)
        {
            pupildiameter = 0.0;

            // Settings are read from the parent tool, so a drill without a parent always yields
            // Ignore and a pupil diameter of 0.
            if (tool.Parent != null)
            {
                Tool parentOfTool = tool.Parent;
                var parameter = parentOfTool.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);
                if (parameter != null)
                {
                    int val = Convert.ToInt32(parameter.GetValue());

                    // Only the values 1 and 2 are cast to a preliminary type. Any other value, or
                    // a missing diameter parameter, falls through to Ignore with pupildiameter
                    // still 0.
                    if ((val == 1 || val == 2))
                    {
                        parameter = parentOfTool.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                        if (parameter != null)
                        {
                            pupildiameter = Convert.ToDouble(parameter.GetValue());

                            return (MacroHMill.PreTrouType)val;
                        }
                    }
                }
            }

            return MacroHMill.PreTrouType.Ignore;
        }

        /// <summary>
        /// Gets the Tool
        /// </summary>
        /// <param name="actcutToolCode"></param>   
        /// <param name="hole"></param>
        /// <returns></returns> 
        internal string GetTool(ActcutToolCodes actcutToolCode,PartHole hole = null)
        {
            var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (Techno)machine.Techno;
            string result = string.Empty;
            double resultDiameter = 0.0;
            var tools = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);

            foreach (var tool in tools.ToolList)

            {
                // The exact runtime type is compared, so a type derived from Drilling or Milling
                // matches neither branch and the result stays empty.
                if (actcutToolCode.GetType() == typeof(ToolCodes.Drilling))
                {
                    if (!(tool is Tool_Drill drill))
                    {
                        continue;
                    }
                    // Without a hole, the first drill always matches because resultDiameter starts
                    // at 0, so result is set to it. After that, a drill whose diameter is smaller
                    // than the current choice, or whose parent name has "TPT" in its first three
                    // characters, is compared with a null code and skipped. The last remaining
                    // drill wins.
                    if (hole != null || resultDiameter > drill.Diameter || (drill.Parent?.Name.StartsWith("TPT", StringComparison.Ordinal) == true))
                    {
                        if (drill.IdentString.ToString() != (hole != null ? hole.ToolCode : null)) continue;
                    }

                    result = drill.IdentString;
                    resultDiameter = drill.Diameter;                     

                    // With a hole, the first ident match ends the search. Without one the loop
                    // goes on, so that example diameters 5, 8, 6 give 5, then 8, and then skip 6
                    // because 8 > 6, leaving 8.
                    if (hole != null) break;
                }
                else if (actcutToolCode.GetType() == typeof(ToolCodes.Milling))
                {
                    if (!(tool is Tool_Milling miller))
                    {
                        continue;
                    }
                                
                    // Without a hole the widest mill wins, and ties go to the later one because of
                    // <=, so diameters 6, 10, 10 pick the last 10. With a hole, the first mill
                    // whose ident equals the hole's code wins.
                    if ((hole == null && resultDiameter <= miller.Diameter) || miller.IdentString.ToString() == (hole != null ? hole.ToolCode : null))
                    {
                        resultDiameter = miller.Diameter;
                        result = miller.IdentString;

                        if (hole != null) break;
                    }
                }
            }

            // An empty string means no tool matched or the code was neither drilling nor milling.
            return result;
        }
        /// <summary>
        /// Gets the list of StyleinformatioCartouche
        /// </summary>
        /// <returns></returns>
        internal TechnoStyleList GetTechnoStyleList()
        {
            var machine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);             
            // A techno that is not a Techno throws on this cast, while a null techno gives null,
            // which the check below turns into an empty list.
            var techno = (Techno)machine.Techno;  
            TechnoStyleList technoStyleList = new TechnoStyleList();
            try
            {
                if (techno != null)
                {
                    foreach (Style style in techno.StyleList)
                    {
                        // The style's TailX and TailY are carried over as SizeX and SizeY; the
                        // other fields are copied under the same names.
                        TechnoStyle technoStyle = new TechnoStyle
                        {
                            FontName = style.FontName,
                            Key = style.Key,
                            Name = style.Name,
                            SizeX = style.TailX,
                            SizeY = style.TailY
                        };
                        technoStyleList.Add(technoStyle);
                    }
                }
            }
            catch (System.Exception es)
            {
                throw es;
            }
            return technoStyleList;
        }
    }
}
