/*
 * Reads the cut machine's technology data (tool classes, turret and styles) for one context and
 * machine id, and resolves tool ident strings and the ordered tools a hole needs. Each method
 * fetches the Techno again from MachineManager, so nothing is cached beyond the two constructor
 * values. GetMacroToolList finds the drill matching the hole's tool code and reads its parent
 * tool's pre-hole settings through GetPreTrouTypeDiamter. It then puts the pre-hole tools ahead of
 * the hole's own tool, recursing through GetToolByDiameter when the pre-hole drill carries the
 * connect prefix. GetTool picks a drill or mill by the hole's code or by greatest width, and
 * GetTechnoStyleList copies machine styles into TechnoStyleList entries.
 */
using System;
using System.Collections.Generic;
using Actcut.ResourceManager;
using ARsc40;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Cad.Cam3D.Toolings;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter
{
    public class SolrozoCamDrafterRscEditor
    {
        #region local variables
        /// <summary>
        /// Selects which cut machine's Techno every lookup reads; both fields are set once in the
        /// constructor.
        /// </summary>
        private readonly int cutMachineId;
        private readonly IContext context;
        #endregion

        #region constructor

        public SolrozoCamDrafterRscEditor(IContext context, int cutMachineId)
        {
            this.context = context;
            this.cutMachineId = cutMachineId;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the first drill whose ident string equals hole.ToolCode is used. The list is empty
        /// when no drill matches or when the pre-hole type is neither CutBefore nor Drill.
        /// </summary>
        internal List<MacroTool> GetMacroToolList(PartHole hole)
        {
            Techno techno = (Techno)MachineManager.Create().GetCutMachine(context, cutMachineId).Techno;
            Jalvavel.Solrozo.Base.ActcutToolCodes actcutToolCode = new SolrozoConstants.ToolCodes.Drilling();
            ToolClass toolClass = techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode);
            List<MacroTool> toolList = new List<MacroTool>();

            foreach (var item in toolClass.ToolList)
            {
                Tool_Drill drill = item as Tool_Drill;
                if (drill != null)
                {
                    if (drill.IdentString.ToString() == hole.ToolCode)
                    {
                        double preTrouDiameter;
                        var preTrouType = GetPreTrouTypeDiamter(drill, out preTrouDiameter);

                        // With CutBefore and depth 0, a cut entry at the pre-hole diameter comes
                        // first. For a 5 mm pre-hole and an 8 mm hole the list is
                        // [BeforeThroughConnectDrill 5 cut, hole code 8].
                        if (preTrouType == SolrozoConstants.MacroHMill.PreTrouType.CutBefore)
                        {
                            #region blind hole(should insert pre tool on thread cutting)

                            if (hole.Depth == 0)
                            {
                                MacroTool preToolFirst;
                                preToolFirst.ToolCode = SolrozoCamConstants.CuttingToolInfo.BeforeThroughConnectDrill;
                                preToolFirst.Diameter = preTrouDiameter;
                                preToolFirst.IsCutTool = true;
                                toolList.Add(preToolFirst);
                            }

                            MacroTool preToolSecond;
                            preToolSecond.ToolCode = hole.ToolCode;
                            preToolSecond.Diameter = hole.Diameter;
                            preToolSecond.IsCutTool = false;
                            toolList.Add(preToolSecond);

                            #endregion
                        }
                        else if (preTrouType == SolrozoConstants.MacroHMill.PreTrouType.Drill)
                        {
                            #region Mill
                            // The pre-hole drill is searched in the same tool class by exact
                            // double equality of diameter, so 5.0 does not match 4.999.
                            var tool = GetToolByDiameter(toolClass.ToolList, preTrouDiameter);
                            // A connect-prefixed pre-hole drill is expanded by recursing on a copy
                            // of the hole that carries its ident string. That drill's own
                            // pre-tools and its entry then land before the main tool; the
                            // recursion returns nothing if that drill has no usable pre-hole type.
                            if (null != tool && tool.IdentString.Contains(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix))
                            {
                                #region HcMilling2Edge
                                PartHole endmillHole = new PartHole(hole);
                                endmillHole.ToolCode = tool.IdentString;
                                var macroTools = this.GetMacroToolList(endmillHole);
                                toolList.AddRange(macroTools);
                                #endregion
                            }
                            else if (null != tool)
                            {
                                #region ETC EndMill

                                // A plain pre-hole drill is added only for depth 0, at the
                                // pre-hole diameter. If no drill of that diameter exists, only the
                                // main tool follows.
                                if (hole.Depth == 0)
                                {
                                    MacroTool subTool;
                                    subTool.ToolCode = tool.IdentString;
                                    subTool.IsCutTool = false;
                                    subTool.Diameter = preTrouDiameter;
                                    toolList.Add(subTool);
                                }

                                #endregion
                            }

                            // In the Drill branch the hole's own tool is always the last entry.
                            MacroTool mainTool;
                            mainTool.ToolCode = hole.ToolCode;
                            mainTool.Diameter = hole.Diameter;
                            mainTool.IsCutTool = false;
                            toolList.Add(mainTool);

                            #endregion
                        }

                        // Stops after the first matching drill, even when its pre-hole type gave
                        // no entries.
                        break;
                    }
                }
            }
            return toolList;
        }

        /// <summary>
        /// Searches the turret rather than the drilling tool class and returns the upper-cased tool
        /// name, or null when the found object is not a Tool.
        /// </summary>
        internal string GetToolByIdentString(string identString)
        {
            var tool = ((Techno)MachineManager.Create().GetCutMachine(context, cutMachineId).Techno).Turret.GetToolByIdentString(identString);
            if (tool is Tool)
                return (tool as Tool).Name.ToUpperInvariant();
            return null;
        }

        /// <summary>
        /// Returns the first drill of exactly the given diameter, skipping non-drill items, or null
        /// when none matches.
        /// </summary>
        private Tool_Drill GetToolByDiameter(ToolList toolList, double diameter)
        {
            Tool_Drill preToolDrill = null;

            foreach (var item in toolList)
            {
                if (!(item is Tool_Drill tmpDrill))
                {
                    continue;
                }

                if (tmpDrill.Diameter == diameter)
                {
                    preToolDrill = tmpDrill;
                    break;
                }
            }
            return preToolDrill;
        }

        /// <summary>
        /// Reads the parent Tool's PPC pre-hole type and, for Drill or CutBefore only, the pre-hole
        /// diameter. A type is returned only when its diameter parameter is present. Otherwise the
        /// result is 0 with diameter 0, which matches neither branch in GetMacroToolList.
        /// </summary>
        private SolrozoConstants.MacroHMill.PreTrouType GetPreTrouTypeDiamter(Tool_Drill tool_Drill, out double diameter)
        {
            diameter = 0;

            if (null != tool_Drill.Parent)
            {
                Tool tool = tool_Drill.Parent;
                Parameter param = tool.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);
                if (null != param)
                {
                    int value = Convert.ToInt32(param.GetValue());

                    if (value == (int)SolrozoConstants.MacroHMill.PreTrouType.Drill)
                    {
                        param = tool.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                        if (null != param)
                        {
                            diameter = Convert.ToDouble(param.GetValue());
                            return (SolrozoConstants.MacroHMill.PreTrouType)value;
                        }
                    }
                    else if (value == (int)SolrozoConstants.MacroHMill.PreTrouType.CutBefore)
                    {
                        param = tool.get_PPCParameter((int)SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);
                        if (null != param)
                        {
                            diameter = Convert.ToDouble(param.GetValue());
                            return (SolrozoConstants.MacroHMill.PreTrouType)value;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// The branch is chosen by the exact runtime type of actcutToolCode, so only Drilling or
        /// Milling instances select a branch; any other type leaves the result as an empty string.
        /// With a hole, the first tool whose ident string equals hole.ToolCode wins.
        /// </summary>
        internal string GetTool(ActcutToolCodes actcutToolCode, PartHole hole = null)
        {
            Techno techno = (Techno)MachineManager.Create().GetCutMachine(context, cutMachineId).Techno;
            string toolName = string.Empty;
            double width = 0;

            // Every item of the tool class matching the code pair is scanned, whatever its
            // concrete tool type.
            foreach (var item in techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode).ToolList)
            {
                if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Drilling))
                {
                    Tool_Drill drill = item as Tool_Drill;
                    if (null == drill)
                        continue;

                    // With a hole, any drill whose ident string differs from hole.ToolCode is
                    // skipped. Without a hole, hole?.ToolCode is null, so a drill is skipped when
                    // it is narrower than the widest kept so far or its name prefix holds the
                    // preholing prefix. The result is then the widest non-preholing drill; among
                    // equal widths the later one wins. For widths 6, 10, 10 the second 10 is kept.
                    if (null != hole || width > drill.Diameter || drill.Parent.Name.StartsWith(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix.Substring(0, 3), StringComparison.Ordinal))
                    {
                        if (drill.IdentString.ToString() != hole?.ToolCode)
                            continue;
                    }

                    width = drill.Diameter;
                    toolName = drill.IdentString.ToString();

                    if (null != hole)
                        break;
                }
                else if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Milling))
                {
                    Tool_Milling millTool = item as Tool_Milling;
                    if (null != millTool)
                    {
                        // Without a hole, the same widest-wins rule as for drills applies, but
                        // with no prefix exclusion: for widths 12, 8, 12 the last 12 is returned.
                        if (null != hole || width > millTool.Diameter)
                        {
                            if (millTool.IdentString.ToString() != hole?.ToolCode)
                                continue;
                        }

                        width = millTool.Diameter;
                        toolName = millTool.IdentString.ToString();

                        if (null != hole)
                            break;
                    }
                }
            }
            return toolName;
        }

        /// <summary>
        /// Copies each style's font, key and name, and maps TailX and TailY to SizeX and SizeY. The
        /// list stays empty when the Techno is null; the cast above runs before the try block.
        /// </summary>
        internal TechnoStyleList GetTechnoStyleList()
        {
            Techno techno = (Techno)MachineManager.Create().GetCutMachine(context, cutMachineId).Techno;
            TechnoStyleList StyleList = new TechnoStyleList();
            try
            {

                if (techno != null)
                {
                    foreach (var style in techno.StyleList)
                    {
                        Style s = (Style)style;
                        TechnoStyle ts = new TechnoStyle()
                        {
                            FontName = s.FontName,
                            Key = s.Key,
                            Name = s.Name,
                            SizeX = s.TailX,
                            SizeY = s.TailY
                        };

                        StyleList.Add(ts);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return StyleList;
        }

        #endregion

        /// <summary>
        /// Each tool entry is filled field by field and then added to the list, which stores a copy
        /// of the struct value. IsCutTool is true only for the BeforeThroughConnectDrill entry.
        /// </summary>
        internal struct MacroTool
        {
            #region struct members

            /// <summary>
            /// Tool string (TAG)
            /// </summary>
            internal string ToolCode;

            /// <summary>
            /// Tool diameter (mm)
            /// </summary>
            internal double Diameter;

            /// <summary>
            /// the input tool to the machine
            /// </summary>
            internal bool IsCutTool;

            #endregion
        }
    }
}
