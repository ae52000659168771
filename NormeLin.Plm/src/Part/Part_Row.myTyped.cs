/*
 * Part row methods that read and edit the CAM data returned by GetManager().Cam. The Get...Process
 * methods pass the query on to that CAM, and fall back to (-1) and false when there is none.
 * AddAutoMark, DeleteInput and AddScribings first replace a CAM of type NONE with the result of
 * BuildCam. After changing it they push the change through UpdateCam3DWithCam and, when
 * Param.PartChecking is set, reset PCE_CHK to 0. HaveAutoMarks, GetAutoMarks and DeleteAutoMark
 * act only on a CAM of type PART.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;


namespace NormeLin.Plm.Part
{
    using PartScribing = ValvoNia.Cad.Cam3D.Toolings.PartScribing;
    public partial class Part_Row : global::NormeLin.Plm.Part.Part_Base_Row, NormeLin.Plm.SOLVEVAN_MasterPartRow,global::NormeLin.SOLVEVAN_ProgressMonitorRow,global::NormeLin.SOLVEVAN_LateLoading
    {
        /// <summary>
        /// The loop body runs exactly once. process is set to (ScribingProcess)(-1) before the CAM
        /// lookup, so when GetManager().Cam is null the caller gets -1 and false rather than a real
        /// process.
        /// </summary>
        public void GetScribingProcess(out ScribingProcess process, out bool scribingPresent)
        {
            ValvoNia.Cad.Cam.CCam cam;
            scribingPresent = false;
            while (true)
            {
                process = (ScribingProcess)(-1);
                cam = GetManager().Cam;
                if (cam != null)
                {
                    cam.GetScribingProcess(out process, out scribingPresent);
                }
                break;
            }
        }

        /// <summary>
        /// Same single-pass pattern as GetScribingProcess: with no CAM, process stays
        /// (MarkProcess)(-1) and markPresent stays false.
        /// </summary>
        public void GetMarkProcess(out MarkProcess process, out bool markPresent)
        {
            ValvoNia.Cad.Cam.CCam cam;
            markPresent = false;
            while (true)
            {
                process = (MarkProcess)(-1);
                cam = GetManager().Cam;
                if (cam != null)
                {
                    cam.GetMarkProcess(out process, out markPresent);
                }
                break;
            }
        }

        /// <summary>
        /// With no CAM, process is (MacroType)(-1) and macroPresent is false; otherwise both come
        /// from the CAM.
        /// </summary>
        public void GetMacroProcess(out MacroType process, out bool macroPresent)
        {
            ValvoNia.Cad.Cam.CCam cam;
            macroPresent = false;
            while (true)
            {
                process = (MacroType)(-1);
                cam = GetManager().Cam;
                if (cam != null)
                {
                    cam.GetMacroProcess(out process, out macroPresent);
                }
                break;
            }
        }

        /// <summary>
        /// Inner-contour chamfer query; with no CAM it yields (ContourProcess)(-1) and false.
        /// </summary>
        public void GetInlineChamferProcess(out ContourProcess process, out bool chamferPresent)
        {
            ValvoNia.Cad.Cam.CCam cam;
            chamferPresent = false;
            while (true)
            {
                process = (ContourProcess)(-1);
                cam = GetManager().Cam;
                if (cam != null)
                {
                    cam.GetInlineChamferProcess(out process, out chamferPresent);
                }
                break;
            }
        }

        /// <summary>
        /// Outer-contour chamfer query, with the same -1 and false fallback as
        /// GetInlineChamferProcess.
        /// </summary>
        public void GetOutlineChamferProcess(out ContourProcess process, out bool chamferPresent)
        {
            ValvoNia.Cad.Cam.CCam cam;
            chamferPresent = false;
            while (true)
            {
                process = (ContourProcess)(-1);
                cam = GetManager().Cam;
                if (cam != null)
                {
                    cam.GetOutlineChamferProcess(out process, out chamferPresent);
                }
                break;
            }
        }

        /// <summary>
        /// The default mark text is the string form of PCE_NAM.
        /// </summary>
        public string GetAutoMarkText()
        {
            return PCE_NAM.ToString();
        }

        /// <summary>
        /// Uses process value 0, no location and the default useCurentCam3D of false.
        /// </summary>
        public Boolean AddAutoMark(string autoMarkText)
        {
            return AddAutoMark(autoMarkText, (MarkProcess)(0));
        }

        public Boolean AddAutoMark(string autoMarkText, MarkProcess markProcess)
        {
            return AddAutoMark(autoMarkText, markProcess, null, false);
        }

        /// <summary>
        /// Wraps the single text and location into a one-element list and forwards to the list
        /// overload with angle 0.
        /// </summary>
        public Boolean AddAutoMark(string autoMarkText, MarkProcess markProcess, Point2D location, Boolean useCurentCam3D = false, double? markingHeight = null)
        {
            return AddAutoMark(new Tuple<string, Point2D>[] { new Tuple<string, Point2D>(autoMarkText, location) }, markProcess, useCurentCam3D, markingHeight);
        }

        /// <summary>
        /// Returns true when at least one item was added, and the 3D update runs only then. For
        /// example, with three items where only the second is accepted, it returns true and updates
        /// once; an empty list returns false with no update.
        /// </summary>
        public Boolean AddAutoMark(IEnumerable<Tuple<string, Point2D>> autoMarkTextList, MarkProcess markProcess, Boolean useCurentCam3D = false, double? markingHeight = null, double angle = 0)
        {
            // -1 is the value the Get...Process methods return when there is no CAM, so passing
            // their result straight in without a CAM throws here.
            if (markProcess == (MarkProcess)(-1))
                throw new ArgumentOutOfRangeException("markProcess value is undetermine");

            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            // A CAM of type NONE is swapped for the one BuildCam returns. A null CAM is left
            // alone, so the method ends up returning false.
            if (cam != null && cam.type == CamEntitee.NONE)
                cam = BuildCam();
            
            if (cam != null)
            {
                Boolean result = false;
                foreach (Tuple<string, Point2D> item in autoMarkTextList)

                    if (CCam.AddAutoMark(cam, item.Item1, markProcess, item.Item2, markingHeight, angle))
                        result = true;

                if (result)
                {
                    UpdateCam3DWithCam(cam, useCurentCam3D);

                    // clean masterpart checking issue : 
                    if (Param.PartChecking)
                       PCE_CHK = 0;

                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Any CAM type other than PART counts as having no auto marks.
        /// </summary>
        public Boolean HaveAutoMarks()
        {
            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            if (cam != null && cam.type == CamEntitee.PART)
            {
                return CCam.HaveAutoMarks(cam);
            }
            return false;
        }

        /// <summary>
        /// Returns null, not an empty list, when there is no PART CAM, so callers must check for
        /// null.
        /// </summary>
        public List<CamMark> GetAutoMarks()
        {
            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            if (cam != null && cam.type == CamEntitee.PART)
            {
                return CCam.GetAutoMarks(cam);
            }
            return null;
        }

        /// <summary>
        /// Returns true only when CCam.DeleteAutoMark reports a deletion. In that case the 3D data
        /// is refreshed with the default useCurentCam3D argument.
        /// </summary>
        public Boolean DeleteAutoMark()
        {
            Boolean result = false;
            
            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            if (cam != null && cam.type == CamEntitee.PART)
            {
                if (CCam.DeleteAutoMark(cam))
                {
                    UpdateCam3DWithCam(cam);
                    return true;
                }
            }
            return result;
        }


        /// <summary>
        /// Returns true whenever a CAM exists or could be built, even if it held no input and no
        /// stock blocs.
        /// </summary>
        public bool DeleteInput ()
        {
            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            if (cam != null && cam.type == CamEntitee.NONE)
                cam = BuildCam();

            if (cam != null)
            {
                if (cam.Input.Count > 0)
                {
                    cam.Input.Clear();
                }

                // detect and delete the stock blocs
                for (var i = 0; i < cam.Unknown.Count; ++i)
                {
                    if (cam.Unknown[i].GetBloc() == "b_stock")
                    {
                        // Decrementing i after RemoveAt makes the loop re-examine the element that
                        // shifted into slot i. For example, with stock blocs at 2 and 3, removing
                        // 2 moves the next one to 2, i drops to 1, and ++i checks slot 2 again.
                        cam.Unknown.RemoveAt (i--);
                    }
                }

                // Update display and serilized unknown bloc
                UpdateCam3DWithCam(cam);

                // clean masterpart checking issue : 
                if (Param.PartChecking)
                    PCE_CHK = 0;

                return true;
            }
            return false;
        }

        /// <summary>
        /// A null list throws. An empty list still clears the scribings of the given type,
        /// refreshes the 3D data and returns true when a CAM is available.
        /// </summary>
        public Boolean AddScribings(List<PartScribing> scribings, PartScribingType type = PartScribingType.NONE)
        {
            if (scribings == null)
                throw new ArgumentNullException ("List<PartScribing> scribings");

            ValvoNia.Cad.Cam.CCam cam = GetManager().Cam;
            
            if (cam != null && cam.type == CamEntitee.NONE)
                cam = BuildCam();

            if (cam != null)
            {
                // Delete previous scribing
                DeleteScribings(type);

                // Sets End on the last existing scribing path if it is not already set, before the
                // new paths are appended after it.
                if (cam.Scribing.Count > 0 && (cam.Scribing[cam.Scribing.Count - 1].End == false ))
                {
                    cam.Scribing[cam.Scribing.Count - 1].SetEnd(true);
                }

                // Each raw scribing is converted into zero or more CamPath entries; a null or
                // empty result adds nothing.
                foreach (var rawScribing in scribings)
                {
                    // seperate the blocs
                    List<CamPath> camPaths = CamConverter.ToCam(rawScribing);

                    if (camPaths != null)
                    {
                        if (camPaths.Count > 0)
                        { 
                            cam.Scribing.AddRange(camPaths);
                        }
                    }

                    // The input bloc is rebuilt once per raw scribing, and only when the CAM
                    // already holds input entries.
                    if (cam.Input.Count > 0)
                    {
                        ScribingType sType = ScribingType.MARK;
                        // Each PartScribingType maps to the ScribingType of the same name. NONE
                        // and any unlisted value fall to MARK, so the default argument rebuilds
                        // the input as MARK.
                        switch (type)
                        {
                            case PartScribingType.MARK      : sType = ScribingType.MARK; break;
                            case PartScribingType.MANUAL    : sType = ScribingType.MANUAL; break;
                            case PartScribingType.NEST      : sType = ScribingType.NEST; break;
                            case PartScribingType.PLASMA    : sType = ScribingType.PLASMA; break;
                            case PartScribingType.USER      : sType = ScribingType.USER; break;
                            case PartScribingType.PART      : sType = ScribingType.PART; break;
                            case PartScribingType.BYPASS    : sType = ScribingType.BYPASS; break;
                            case PartScribingType.ARROW     : sType = ScribingType.ARROW; break;
                            case PartScribingType.PROGRAM   : sType = ScribingType.PROGRAM; break;
                            case PartScribingType.DRAWINGARROW: sType = ScribingType.DRAWINGARROW; break;
                            default                         : sType = ScribingType.MARK; break;
                        }

                        cam.RebuildScribingBlocInput (camPaths , sType);
                    }
                }


                // Update display and serilized unknown bloc
                UpdateCam3DWithCam(cam);

                // clean masterpart checking issue : 
                if (Param.PartChecking)
                    PCE_CHK = 0;
                // Reaching here means a CAM was available, whether or not any paths were actually
                // added.
                return true;
            }
            return false;
        }
    }
}
