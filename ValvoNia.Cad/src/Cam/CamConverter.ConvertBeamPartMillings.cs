/*
 * Turns a part's tooling features into CAM output objects. ToCam on a tool path expands its
 * contour into one CamToolPath per contour point, copying the path-level settings onto each entry.
 * The Convert methods walk one tooling collection each (millings, lead cuts, cambers or macros)
 * and convert every item with a per-item converter or a ToCam overload. Each result is appended
 * both to the matching collection of the CCam passed by ref and to the returned list. Each Convert
 * method returns null when the part, its toolings or the collection is null or empty. For a part
 * with a milling collection, exactly one of the beam and plate milling methods throws, because
 * their profile-category checks are opposites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Cam
{
    /// <summary>
    /// Convertisseur Jalvavel vers PcsVision
    /// </summary>
    public static partial class CamConverter
    {
        /// <summary>
        /// Convertir vers Cam
        /// </summary>
        /// <param name="toolpath"></param>
        /// <returns></returns>
        public static List<CamToolPath> ToCam(this PartToolPath toolpath)
        {
            if (toolpath!=null && toolpath.Path3D!=null && toolpath.Path3D.Curves!=null)
            {
                List<CamToolPath> camToolPathList = new List<CamToolPath>();

                Part part2 = toolpath.GetPart();
                Profile profile = part2.GetProfile();
                part2.GetOrigin();

                // Without a profile no contour conversion runs, so the returned list stays empty
                // rather than null.
                if (profile != null)
                {
                    ToolPathContourCamContourConverter converter = new ToolPathContourCamContourConverter(toolpath);
                    // The resulting list holds one entry per contour point, in order, and drives
                    // the loop below.
                    List<CamContour> camContourList = converter.ToCamContour(true, true);

                    for (int i = 0; i < camContourList.Count; i++)
                    {
                        // Geometry comes from the contour point, while code, group, speed, depth,
                        // diameter and the other settings are copied from the tool path, so they
                        // repeat on every entry. End is true only at the last index: with 4
                        // contour points, i = 3 gives 3 >= 3, so End is true, and i = 0 to 2 give
                        // false.
                        CamToolPath camToolPath = new CamToolPath
                        {
                            Code = toolpath.Code,
                            X = camContourList[i].X,
                            Y =camContourList[i].Y,
                            Z = camContourList[i].Z,
                            Radius = camContourList[i].Radius,
                            StartAngle = camContourList[i].StartAngle,
                            EndAngle = camContourList[i].EndAngle,
                            niv = camContourList[i].niv,
                            Group = toolpath.Group,
                            End = i >= camContourList.Count - 1,
                            Auxiliary = toolpath.Auxiliary,
                            Sequence = toolpath.Sequence,
                            Step = toolpath.Step,
                            Safe = toolpath.Safe,
                            Speed = toolpath.Speed,
                            Depth = toolpath.Depth,
                            Diameter = toolpath.Diameter
                        };
                        // Only the Milling process is mapped. Any other process leaves Process at
                        // the value CamToolPath starts with.
                        if (toolpath.Process == PartToolPathProcess.Milling)
                        {
                            camToolPath.Process = ToolPathProcess.Milling;
                        }
                        // Only Normal and DoNotMachine are mapped. Any other status leaves Status
                        // at its starting value.
                        ToolingStatus status = toolpath.Status;
                        if (status == ToolingStatus.Normal)
                        {
                            camToolPath.Status = ContourStatus.Normal;
                        }
                        else if (status == ToolingStatus.DoNotMachine)
                        {
                            camToolPath.Status = ContourStatus.DoNotMachine;
                        }
                        camToolPathList.Add(camToolPath);
                    }
                    // A closed path whose last curve is not an arc gets its first point repeated
                    // to close the contour. The current last entry loses its End flag, and a clone
                    // of the first entry, marked End, is appended. For example, 4 entries become
                    // 5, and entries 0 and 4 share coordinates. This step relies on the converter
                    // having returned at least one entry, since Last() and First() throw on an
                    // empty list.
                    if (!toolpath.Path3D.IsOpened && !(toolpath.Path3D.Curves[toolpath.Path3D.Curves.Count - 1] is Arc3D))
                    {
                        camToolPathList.Last().End = false;
                        CamToolPath clone3 = (camToolPathList.First().Clone() as CamToolPath);
                        clone3.End = true;
                        camToolPathList.Add(clone3);
                    }
                }
                return camToolPathList;
            }
            return null;
        }

     
        /// <summary>
        /// Convertir les éléments Blocs associé pour Minim
        /// </summary>
        /// <param name="part"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        internal static List<CamPath> ConvertBeamPartMillings(this Part part, ref CCam cam)
        {
            if (part != null && part.GetToolings()!=null && part.GetToolings().Millings!=null)
            {
                // The beam conversion rejects the U, CNA and CNIC profile categories with an
                // InvalidOperationException. These are exactly the categories that
                // ConvertPlatePartMillings accepts.
                if (part.GetProfile().GetProfileCategory() == Profile_Category.U
                    || part.GetProfile().GetProfileCategory() == Profile_Category.CNA
                    || part.GetProfile().GetProfileCategory() == Profile_Category.CNIC)
                {
                    throw new InvalidOperationException("Profile CNACNIC utilisé");
                }
                // An empty milling collection returns null, not an empty list.
                if (part.GetToolings().Millings.Count > 0)
                {
                    var pathList = new List<CamPath>();
                    foreach (var millings in part.GetToolings().Millings)
                    {
                        // Each milling gets its own converter, and a null result from it is
                        // skipped. Every produced path is added to cam.Milling and to the returned
                        // list in the same order, so both see identical items.
                        PartMillingCamPathConverter converter = new PartMillingCamPathConverter(millings);
                        var pathListItems = converter.ToCamPath();
                        if (pathListItems != null)
                        {
                            foreach (var pathItem in pathListItems)
                            {
                                cam.Milling.Add(pathItem);
                                pathList.Add(pathItem);
                            }
                        }
                    }
                    return pathList;
                }
            }
            return null;
        }


        /// <summary>
        /// Convertir les milling vers un contour pour cam vers une plaque 
        /// </summary>
        /// <param name="part"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        internal static List<CamContour> ConvertPlatePartMillings(this Part part, ref CCam cam)
        {
            if (part != null && part.GetToolings() != null && part.GetToolings().Millings != null)
            {
                // This is the mirror of the beam check: only U, CNA and CNIC profiles pass, and
                // every other category throws.
                if (part.GetProfile().GetProfileCategory() != Profile_Category.U
                    && part.GetProfile().GetProfileCategory() != Profile_Category.CNA
                    && part.GetProfile().GetProfileCategory() != Profile_Category.CNIC)
                {
                    throw new InvalidOperationException("Profile CNACNIC utilisé");
                }
                if (part.GetToolings().Millings.Count > 0)
                {
                    List<CamContour> contourList = new List<CamContour>();
                    foreach (var millings in part.GetToolings().Millings)
                    {
                        PartMillingCamContourConverter converter = new PartMillingCamContourConverter(millings);
                        // A null or empty result from a milling contributes nothing and marks no
                        // end.
                        var contourItems = converter.ToCamContour(true, false);
                        if (contourItems != null && contourItems.Count > 0)
                        {
                            // Only the last contour of each milling is marked as an end, which
                            // records where one milling's contours stop in cam.Inline. For
                            // example, millings producing 3 and then 2 contours mark the 3rd and
                            // 5th items of the returned list.
                            contourItems[contourItems.Count - 1].SetEnd(true);

                            foreach (var contourItem in contourItems)
                            {
                                cam.Inline.Add(contourItem);
                                contourList.Add(contourItem);
                            }
                        }
                    }
                    return contourList;
                }
            }
            return null;
        }

        /// <summary>
        /// Convertir les lead cut en aponeMilling pour cam Minim 
        /// </summary>
        /// <param name="part"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        internal static List<CamPath> ConvertPartLeadCuts(this Part part, ref CCam cam)
        {
            // Unlike millings, lead cuts pass no profile-category check. Their results go to
            // cam.Path.
            if (part != null && part.GetToolings() != null && part.GetToolings().Leadcuts != null)
            {
                 if (part.GetToolings().Leadcuts.Count > 0)
                {
                    var pathList = new List<CamPath>();

                    foreach (var leadcut in part.GetToolings().Leadcuts)
                    {
                        // A null result from a lead cut is skipped. Otherwise every path is
                        // appended to cam.Path and to the returned list in matching order.
                        PartLeadcutCamPathConverter converter = new PartLeadcutCamPathConverter(leadcut);
                        var pathListItems = converter.ToCamPath();

                        if (pathListItems != null)
                        {
                            foreach (var pathItem in pathListItems) 
                            {
                                cam.Path.Add(pathItem);
                                pathList.Add(pathItem);
                            }
                        }
                    }
                    return pathList;
                }
            }
            return null;
        }

        /// <summary>
        /// Convertir les lead cut en aponeMilling pour cam Minim 
        /// </summary>
        /// <param name="leadcut"></param>
        /// <returns></returns>
        public static List<CamPath> ToCam(this PartLeadcut leadcut)
        {
            // This performs the same conversion as the loop in ConvertPartLeadCuts, but it writes
            // into no CCam and returns the converter's result unchanged, including null.
            PartLeadcutCamPathConverter converter = new PartLeadcutCamPathConverter(leadcut);
            return converter.ToCamPath();
        }

        /// <summary>
        /// Convertir les flèches en unknown pour cam
        /// </summary>
        /// <param name="part"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        internal static List<CamUnknown> ConvertPartCambers(this Part part, ref CCam cam)
        {
            // An empty camber collection returns null. A list of cambers that all convert to null
            // returns an empty list instead.
            if (part != null && part.GetToolings() != null && part.GetToolings().Cambers != null)
            {
                 if (part.GetToolings().Cambers.Count > 0)
                 {
                     var unknownList = new List<CamUnknown>();
                     foreach (var camber in part.GetToolings().Cambers)
                     {
                         // Cambers with zero deflection or without a profile convert to null and
                         // are dropped here.
                         CamUnknown unknown = ToCam(camber);
                         if (unknown != null)
                         {
                             cam.Unknown.Add(unknown);
                             unknownList.Add(unknown);
                         }
                     }
                     return unknownList;
                 }
            }
            return null;
        }

        /// <summary>
        /// Convertir les fleches
        /// </summary>
        /// <param name="camber"></param>
        /// <returns></returns>
        public static CamUnknown ToCam(this PartCambering camber)
        {
            // Only a non-zero deflection produces a result. The result is a message key plus a
            // text rather than a machining operation, which is why it lands in cam.Unknown.
            if (camber != null && camber.Deflection != 0d)
            {
                if (camber.GetPart().GetProfile() != null)
                {
                    // The deflection is reported without its sign, so a Deflection of -4.5 prints
                    // as 4.5. The cambering value in the text is always the literal 0.
                    return new CamUnknown("MESSAGES.CAN_NOT_ADD_CAMBERING_AUTOMATICLY", string.Format("Cambrage: {0} Fleche: {1}", 0, Math.Abs(camber.Deflection)));
                }
            }
            return null;
        }

        /// <summary>
        /// Convertir les macros associé pour Minim
        /// </summary>
        /// <param name="part"></param>
        /// <param name="cam"></param>
        /// <returns></returns>
        internal static List<CamMacro> ConvertPartMacros(this Part part, ref CCam cam)
        {
            if (part!=null && part.GetToolings()!=null && part.GetToolings().Macros!=null)
            {
                // An empty macro collection returns null, not an empty list.
                if (part.GetToolings().Macros.Count > 0) 
                {
                    List<CamMacro> camMacroList = new List<CamMacro>();
                    foreach (PartMacro macro in part.GetToolings().Macros)
                    {
                        // Notch and Fold macros are skipped and never reach cam.Macro. Every other
                        // type goes through the PartMacro ToCam overload.
                        if (macro.Type == PartMacroType.Notch || macro.Type == PartMacroType.Fold)
                        {
                            continue;
                        }
                        CamMacro camMacro = ToCam(macro);
                        // Macros that convert to null are dropped. The rest are appended to
                        // cam.Macro and to the returned list in the same order.
                        if (camMacro != null)
                        {
                            cam.Macro.Add(camMacro);
                            camMacroList.Add(camMacro);
                        }
                    }
                    return camMacroList;
                }
            }
            return null;
        }
    }
}
