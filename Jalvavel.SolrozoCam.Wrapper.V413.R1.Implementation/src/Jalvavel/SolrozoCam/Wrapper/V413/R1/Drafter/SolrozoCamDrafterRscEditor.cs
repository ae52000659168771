/*
 * Reads tool and style data from the cut machine's techno resource. The machine is looked up again
 * on every call from the stored context and machine id. GetMacroToolList finds the drill whose
 * ident matches a hole's tool code and reads its parent's pre-hole settings through GetPPCParam.
 * It then builds an ordered macro tool list that ends with the hole's own tool. In the Drill case
 * it picks a pre-hole tool by diameter through GetPreThroughConnectTool and may recurse on it.
 * GetTool, GetTechnoStyleList and GetToolByIdentString are independent lookups that share no state
 * beyond the two constructor fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ARsc40;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Drafter
{
    public class SolrozoCamDrafterRscEditor
    {
        #region 멤버 변수
        readonly int _cutMachineId;
        readonly Wpm.Implement.Manager.IContext _context;

        #endregion

        #region 생성자

        public SolrozoCamDrafterRscEditor(Wpm.Implement.Manager.IContext context, int cutMachineId)
        {
            _context = context;
            _cutMachineId = cutMachineId;
        }

        #endregion


        #region 내부 구조체

        /// <summary>
        /// One entry of the list GetMacroToolList builds. IsCutTool is set to true only for the
        /// connect drill entry added in the CutBefore case.
        /// </summary>
        internal struct MacroTool
        {
            internal string ToolCode; // 공구번호
            internal Double Diameter; // 공구경
            internal bool IsCutTool; // 공구가 적용되는 Cut공구 유픔
        }
        #endregion



        /// <summary>
        /// 홀 API로 부터 가공 공구 정보들의 타입에 따라
        /// 매크로 공구 정보를 반환합니다.
        /// <para>CutTool 이 여부에 따른 정보는 ModelState에서 판단합니다.</para>
        /// </summary>
        /// <param name="hole"></param>
        /// <returns></returns>
        internal List<MacroTool> GetMacroToolList(PartHole hole)
        {
            // Resolved per call, so the result reflects the machine's techno at the time of the
            // call rather than at construction.
            var runningMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (ARsc40.Techno)runningMachine.Techno;
            var cuttool = new Jalvavel.Solrozo.Base.SolrozoConstants.ToolCodes.Drilling();
            var drilling = techno.ToolClassList.GetByCodeMainCode(cuttool.Code, cuttool.MainCode);

            var list = new List<MacroTool>();

            foreach (var item in drilling.ToolList)
            {
                // 알마드로햐 기본 공구 라이브러리에
                // 안정적 가공을 위해 드릴이 지원되는 타입의 Milling 공구가 존재한다.
                var oTool_Drill = item as Tool_Drill;
                if (oTool_Drill != null)
                {

                    // The match is an exact string comparison. Every switch branch returns, so
                    // only the first matching drill in the list is ever processed.
                    if (oTool_Drill.IdentString.ToString() == hole.ToolCode)
                    {
                        double oPPCParamValue;
                        // The pre-hole type and diameter come from the drill's parent tool, not
                        // from the drill itself.
                        var preTrouType = GetPPCParam(oTool_Drill, out oPPCParamValue);

                        switch (preTrouType)
                        {
                            case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.CutBefore:
                                {
                                    // The connect drill is prepended only when the hole depth is
                                    // zero. Example: with hole diameter 10 and pre-hole diameter
                                    // 4, the result is [connect drill at 4 with IsCutTool true,
                                    // hole tool at 10].
                                    if (hole.Depth == 0)
                                    {
                                        var temp = new MacroTool
                                        {
                                            Diameter = oPPCParamValue,
                                            ToolCode = SolrozoCamConstants.CuttingToolInfo.BeforeThroughConnectDrill,
                                            IsCutTool = true
                                        };

                                        list.Add(temp);
                                    }

                                    var macroTool01 = new MacroTool
                                    {
                                        Diameter = hole.Diameter,
                                        ToolCode = hole.ToolCode,
                                        IsCutTool = false
                                    };

                                    list.Add(macroTool01);
                                    return list;
                                }

                            // 관통 공구를 바르게 설정했을 때,
                            case Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Drill:
                                {
                                    // Picks the first drill in the same class whose diameter
                                    // exactly equals the pre-hole diameter. When no drill matches,
                                    // only the hole's own tool is added below.
                                    var oToolsMilling = GetPreThroughConnectTool(drilling.ToolList, oPPCParamValue);
                                    // 참조 공구리스트 값이 정상적인 값이 들어 있는 상태에서
                                    if (oToolsMilling != null)
                                    {
                                        // A connect tool is expanded by recursing on it, so its
                                        // own pre-hole settings are applied first. The recursive
                                        // result comes before the original hole tool.
                                        if (oToolsMilling.IdentString.Contains(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix))
                                        {
                                            // A copy is used so that changing ToolCode leaves the
                                            // caller's hole untouched.
                                            var tempHole = new PartHole(hole);

                                            tempHole.ToolCode = oToolsMilling.IdentString;

                                            // 1. Drill File 드릴-밀링 세팅 정보 확인
                                            var toolList = GetMacroToolList(tempHole);
                                            list.AddRange(toolList);
                                        }
                                        else
                                        {
                                            // A non-connect pre-hole tool is added only for
                                            // zero-depth holes and is not marked as a cut tool.
                                            if (hole.Depth == 0)
                                            {
                                                var temp = new MacroTool
                                                {
                                                    ToolCode = oToolsMilling.IdentString,
                                                    Diameter = oPPCParamValue,
                                                    IsCutTool = false
                                                };

                                                list.Add(temp);
                                            }

                                        }
                                    }

                                    // In both handled cases, the hole's own tool is always the
                                    // last entry.
                                    var macroTool01 = new MacroTool
                                    {
                                        Diameter = hole.Diameter,
                                        ToolCode = hole.ToolCode,
                                        IsCutTool = false
                                    };

                                    list.Add(macroTool01);
                                    return list;
                                }

                            // For Ignore or any other type nothing has been added yet, so the list
                            // comes back empty and does not even contain the hole's tool.
                            default:
                                return list;
                        }
                    }
                }
            }

            // Empty when no drill in the class matches the hole's tool code.
            return list;
        }

        /// <summary>
        /// 추가 로직에 의한 선행 가공 정보
        /// </summary>
        /// <param name="toolList"></param>
        /// <param name="oPPCParamValue"></param>
        /// <returns></returns>
        private Tool_Drill GetPreThroughConnectTool(ToolList toolList, double oPPCParamValue)
        {
            // Stays null when no drill has the requested diameter, and the caller checks for that.
            Tool_Drill oTools = null;
            foreach (var item in toolList)
            {
                var tempTool = item as Tool_Drill;
                if (tempTool != null)
                {
                    if (tempTool.Diameter == oPPCParamValue)
                    {
                        oTools = tempTool;
                        break;
                    }
                }
            }

            return oTools;
        }

        /// <summary>
        /// 선행가공 PPC의 정보를 출력합니다.
        /// </summary>
        /// <remarks>
        /// 로직 중 파싱 오류가 발생할 경우 디폴트 값으로 PPC 정보를 해석합니다.
        /// </remarks>
        /// <param name="inputDrill"></param>
        /// <param name="oPPCParamValue"></param>
        /// <returns></returns>
        private Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType GetPPCParam(Tool_Drill inputDrill, out double oPPCParamValue)
        {
            // Set before any return, so callers receive 0 whenever the result is Ignore.
            oPPCParamValue = 0;
            if (inputDrill.Parent != null)
            {
                var parentTool = inputDrill.Parent;
                var PPCParam = parentTool.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.TypePreTrou);

                if (PPCParam != null)
                {
                    var oPPCParamInt = Convert.ToInt32(PPCParam.GetValue());

                    // Only raw values 1 and 2 go on to the diameter lookup. Any other value, or a
                    // missing type parameter, gives Ignore.
                    if (oPPCParamInt == 1 || oPPCParamInt == 2)
                    {
                        // Read from the same parent tool. If it is missing, the result is Ignore
                        // even though the type value was valid.
                        PPCParam = parentTool.get_PPCParameter((int)Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PPCParam.DiametrePreTrou);

                        if (PPCParam != null)
                        {
                            oPPCParamValue = Convert.ToDouble(PPCParam.GetValue());
                            return (Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType)oPPCParamInt;
                        }
                    }
                }
            }

            return Jalvavel.Solrozo.Base.SolrozoConstants.MacroHMill.PreTrouType.Ignore;
        }


        // For using Fanuc macro files
        internal string GetTool(ActcutToolCodes actcutToolCode, PartHole hole = null)
        {
            var runningMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (ARsc40.Techno)runningMachine.Techno;

            // Returned as an empty string when no tool qualifies.
            string tmp = string.Empty;
            double diameter = 0;
            foreach (var oTool in techno.ToolClassList.GetByCodeMainCode(actcutToolCode.Code, actcutToolCode.MainCode).ToolList)
            {

                // This is an exact type check, so a subclass of Drilling would take neither
                // branch.
                if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Drilling))
                {
                    var tDil = oTool as Tool_Drill;

                    if (tDil == null)
                        continue;

                    // Without a hole, this keeps the largest drill. Because the comparison is <=,
                    // ties go to the later tool. Example: diameters 6, 10, 10 select the second
                    // 10.
                    if (hole == null && diameter <= tDil.Diameter)
                    {
                        // Connect tools are left out of the largest-drill pick by comparing the
                        // first three characters. Parent names shorter than three characters are
                        // not connect tools.
                        if (!tDil.Parent.Name.StartsWith(SolrozoCamConstants.CuttingToolInfo.ToolConnectPrefix.Substring(0, 3), StringComparison.Ordinal))
                        {
                            diameter = tDil.Diameter;
                            tmp = tDil.IdentString.ToString();
                            continue;
                        }
                    }

                    // Without a hole, hole?.ToolCode is null, so any drill not taken above is
                    // skipped here.
                    if (tDil.IdentString.ToString() != hole?.ToolCode)
                        continue;

                    // With a hole, the first drill whose ident matches wins and the loop stops.
                    diameter = tDil.Diameter;
                    tmp = tDil.IdentString.ToString();
                    if (hole != null)
                        break;
                }

                if (actcutToolCode.GetType() == typeof(SolrozoConstants.ToolCodes.Milling))
                {
                    var tMill = oTool as Tool_Milling;

                    if (tMill == null)
                        continue;

                    // With a hole, the mill must match the hole's tool code. Without one, it is
                    // taken when its diameter is at least the largest seen so far, with ties going
                    // to the later mill. Unlike drills, connect tools are not excluded.
                    if (hole != null || !(diameter <= tMill.Diameter))
                    {
                        if (tMill.IdentString.ToString() != hole?.ToolCode)
                            continue;
                    }

                    diameter = tMill.Diameter;
                    tmp = tMill.IdentString.ToString();
                    if (hole != null)
                        break;
                }
            }

            return tmp;
        }


        internal Jalvavel.Solrozo.Base.Model.TechnoStyleList GetTechnoStyleList()
        {
            var runningMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (ARsc40.Techno)runningMachine.Techno;
            var styleLists = new Jalvavel.Solrozo.Base.Model.TechnoStyleList();

            try
            {
                // A null techno yields an empty list instead of an exception.
                if (techno != null)
                {
                    var enumerator = techno.StyleList.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        // Each element is cast to Style. TailX and TailY become SizeX and SizeY on
                        // the model.
                        var item = (ARsc40.Style)enumerator.Current;
                        var style = new Jalvavel.Solrozo.Base.Model.TechnoStyle()
                        {
                            FontName = item.FontName,
                            Key = item.Key,
                            Name = item.Name,
                            SizeX = item.TailX,
                            SizeY = item.TailY
                        };

                        styleLists.Add(style);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return styleLists;
        }


        internal string GetToolByIdentString(string identString)
        {
            var runningMachine = Actcut.ResourceManager.MachineManager.Create().GetCutMachine(_context, _cutMachineId);
            var techno = (ARsc40.Techno)runningMachine.Techno;

            // The lookup searches the turret, not the tool class lists used by the other methods.
            var oTool = techno.Turret.GetToolByIdentString(identString);
            var tTool = oTool as ARsc40.Tool;

            // Returns the name in invariant upper case, or null when the turret result is not an
            // ARsc40.Tool.
            if (tTool != null)
                return tTool.Name.ToUpperInvariant();

            return null;
        }
    }
}
