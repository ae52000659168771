#define CADLIB_USE
#if CADLIB_USE
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Base.Extensions;
using NormeLin.Base.MacroTechnologies;
using NormeLin.Plm.CamChamfer;
using Jalvavel.Solrozo.Base;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NormeLin.Plm.Production;
#endif
namespace NormeLin.Plm.Part
{
    using Cam3D = ValvoNia.Cad.Cam3D.Cam3D;
    using PartChamfer = ValvoNia.Cad.Cam3D.Toolings.PartChamfer;
    public partial class Part_Row : Part_Base_Row, SOLVEVAN_MasterPartRow, SOLVEVAN_ProgressMonitorRow, SOLVEVAN_LateLoading
    {
        #region cam
        public bool SetMarkProcess(MarkProcess process)
        {
            var cam = GetManager(false).Cam;
            if (cam != null 
                && cam.type != CamEntitee.EMPTY)
            {
                MarkProcess p = (MarkProcess)(-1);
                bool reversal;
                GetMarkProcess(out p, out reversal);
                if (reversal == false && p != process)
                {
                    cam.SetMarkProcess(process);
                    UpdateCam3DWithCam(cam);
                    if (Param.PartChecking) PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }
        public bool SetDefaultMacroType(IMacroTechnologiesList macroList)
        {
            HashSet<string> undefined = new HashSet<string>();
            return SetDefaultMacroType(macroList, out undefined);
        }
        public bool SetDefaultMacroType(IMacroTechnologiesList macroList, out HashSet<string> macroUndefined)
        {
            var cam = GetManager(false).Cam;
            if (cam != null 
                && cam.type != CamEntitee.EMPTY)
            {
                if (macroList.SetDefaultMacroType(cam, out macroUndefined))
                {
                    UpdateCam3DWithCam(cam);
                    if (Param.PartChecking) PCE_CHK = 0;
                    return true;
                }
            }
            else
            {
                macroUndefined = new HashSet<string>();
            }
            return false;
        }
        public bool SetMacroType(MacroType process, IMacroTechnologiesList macroList, out HashSet<string> macroUndefined)
        {
            macroUndefined = new HashSet<string>();
            var cam = GetManager(false).Cam;
            if (cam != null
                && cam.type != CamEntitee.EMPTY)
            {
                MacroType p = (MacroType)(-1);
                bool reversal;
                GetMacroProcess(out p, out reversal);
                if (reversal == false && p != process)
                {
                    if (macroList.SetMacroType(cam, process, out macroUndefined))
                    {
                        UpdateCam3DWithCam(cam);
                        if (Param.PartChecking) PCE_CHK = 0;
                        return true;
                    }
                }
            }
            return false;
        }
        public bool SetInlineChamferProcess(ContourProcess process)
        {

            var cam = GetManager(false).Cam;
            if (cam != null 
                && cam.type != CamEntitee.EMPTY)
            {

                ContourProcess p = (ContourProcess)(-1);
                bool reversal;
                GetInlineChamferProcess(out p, out reversal);
                if (reversal == false && p != process)
                {
                    cam.SetInlineChamferProcess(process);
                    UpdateCam3DWithCam(cam);
                    if (Param.PartChecking) PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }

        public bool SetOutlineChamferProcess(ContourProcess process)
        {
            var cam = GetManager(false).Cam;
            if (cam != null 
                && cam.type != CamEntitee.EMPTY)
            {
                ContourProcess p = (ContourProcess)(-1);
                bool reversal;
                GetOutlineChamferProcess(out p, out reversal);
                if (reversal == false && p != process)
                {
                    if (cam.SetOutlineChamferProcess(process) == false)
                    {
                        cam.Input.Clear();
                    }
                    UpdateCam3DWithCam(cam);
                    if (Param.PartChecking) PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }

        

        public bool FixHaunchErrors()
        {
            var cam = GetManager(false).Cam;
            if (cam != null)
            {
                if (cam.FixHaunchErrors())
                {
                    UpdateCam3DWithCam(cam);
                    if (Param.PartChecking) PCE_CHK = 0;
                    return true;
                }
            }
            return false;
        }

        public bool UpdateChamfer(CamChamfer_Table camChamferTable )
        {
            Cam3D cam3d = (Cam3D)((Cam3DList<ICam3DItem>)GetManager(false).GetCam3D(Cam3DUpdateLevel.TOOLING)).Clone();
            GetManager(false).Context.Mode = Cam3DUpdateMode.FORCE;
            var first = cam3d.ProjectStructure.Parts.GetFirst();
            bool result = false;
            if (cam3d != null)
            {
                List<PartChamfer> chamfers = first.GetToolings().Chamfers;
                if (camChamferTable != null && camChamferTable.Count > 0)
                {
                    foreach (CamChamfer_Row camChamferRow in camChamferTable)
                    {
                        if (chamfers != null && chamfers.Count > 0)
                            for (int index = 0; index < chamfers.Count; ++index)
                            {
                                if (camChamferRow.ChamferDest != null && chamfers[index] != null
                                    && chamfers[index].Side == camChamferRow.ChamferSrc.ChamferSide
                                    && chamfers[index].Type == (PartChamferType)(int)camChamferRow.ChamferSrc.ChamferType
                                    && Math.Abs(chamfers[index].Angle - camChamferRow.ChamferSrc.Angle) < 0.0001
                                    && Math.Abs(chamfers[index].Angle2 - camChamferRow.ChamferSrc.Angle2) < 0.0001
                                    && Math.Abs(chamfers[index].HeelHeight - camChamferRow.ChamferSrc.HeelHeight) < 0.0001
                                    && Math.Abs(chamfers[index].HeelWidth - camChamferRow.ChamferSrc.HeelWidth) < 0.0001
                                    && Math.Abs(chamfers[index].HeelPosition - camChamferRow.ChamferSrc.HeelPosition) < 0.0001
                                    && Math.Abs(chamfers[index].Radius - camChamferRow.ChamferSrc.Radius) < 0.0001
                                    && Math.Abs(chamfers[index].ReducAngle1 - camChamferRow.ChamferSrc.ReducAngle1) < 0.0001
                                    && Math.Abs(chamfers[index].ReducAngle2 - camChamferRow.ChamferSrc.ReducAngle2) < 0.0001
                                    && Math.Abs(chamfers[index].ReducHeight1 - camChamferRow.ChamferSrc.ReducHeight1) < 0.0001
                                    && Math.Abs(chamfers[index].ReducHeight2 - camChamferRow.ChamferSrc.ReducHeight2) < 0.0001)
                                {
                                    chamfers[index].Side = camChamferRow.ChamferDest.ChamferSide;
                                    chamfers[index].Type = (PartChamferType)(int)camChamferRow.ChamferDest.ChamferType;
                                    chamfers[index].Angle = camChamferRow.ChamferDest.Angle;
                                    chamfers[index].HeelHeight = camChamferRow.ChamferDest.HeelHeight;
                                    chamfers[index].HeelWidth = camChamferRow.ChamferDest.HeelWidth;
                                    chamfers[index].HeelPosition = camChamferRow.ChamferDest.HeelPosition;
                                    chamfers[index].Radius = camChamferRow.ChamferDest.Radius;
                                    chamfers[index].ReducHeight1 = camChamferRow.ChamferDest.ReducHeight1;
                                    chamfers[index].ReducHeight2 = camChamferRow.ChamferDest.ReducHeight2;
                                    chamfers[index].ReducAngle1 = camChamferRow.ChamferDest.ReducAngle1;
                                    chamfers[index].ReducAngle2 = camChamferRow.ChamferDest.ReducAngle2;
                                    chamfers[index].Angle2 = camChamferRow.ChamferDest.Angle2;
                                    result = true;
                                }
                            }
                    }
                }
            }
            if (!result)
                return false;
            PartToolings toolings = first.GetToolings();
            List<PartChamfer> source = toolings != null ? toolings.Chamfers : (List<PartChamfer>)null;
            IEnumerable<PartChamfer> partChamfers = source != null ? source.Where<PartChamfer>((Func<PartChamfer, bool>)(c => c.Type == PartChamferType.CHAMFER)) : (IEnumerable<PartChamfer>)null;
            if (partChamfers != null && partChamfers.Count<PartChamfer>() > 0)
            {
                foreach (PartTooling tooling in partChamfers)
                    first.RemoveTooling(tooling);
            }
            GetManager(false).UpdateFromCam3D(cam3d);
            UpdateManager(Cam3DUpdateMode.FORCE, Cam3DUpdateLevel.LIST);
            return true;
        }
        #endregion

    }
}
