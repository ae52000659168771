/*
 * Converts one part's parsed CAM data into part toolings, block by block, and records a conversion
 * status for each block in the part's PartCam.Blocks. Each block registers its key as Empty,
 * converts its data if there is any, then writes Converted, InError or NotManagedForConversion.
 * Most blocks catch their own exceptions, append the message to ErrorDetails and let the next
 * block run. The outline, inline and path blocks clone their data into local lists that later
 * blocks consume, so the block order matters. One category test on cam.Shape.Category and
 * profileCat picks between two routes in several blocks, and the toolings are sorted once at the
 * end.
 */
using StringTable = jm;
using System;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Macro;
using ValvoNia.Cad.Macro.Ini;

// ReSharper disable PossibleNullReferenceException
namespace ValvoNia.Cad.Cam
{
    public static partial class CamConverter
    {
        /// <summary>
        /// Runs every conversion block in a fixed order against the PartCam from part.GetCam(). The
        /// order is needed because the outline, inline and path blocks build clone lists that the
        /// support cutting, contour extremity, contour and axis blocks use further down.
        /// </summary>
        static void ConvertCAMParser(Part part, CCam cam)
        {
            // Read once and passed unchanged to the outline, inline, support cutting, contour
            // extremity and contour passes.
            bool trigo = cam.GetTrigo();

            // When GetCam returns null, no block runs, no status is recorded and the toolings are
            // not sorted.
            PartCam partCam = part.GetCam();

            if (partCam != null)
            {
                // The key is added as Empty before the data check, so it is present in Blocks even
                // when cam.Outline is null. The indexer writes further down need the key to exist
                // already.
                partCam.Blocks.Add(StringTable.fwd(63233), CamConversionStatus.Empty);
                // Declared outside the try blocks because they are filled here and read by later
                // blocks. They stay null when the block that fills them does not run.
                List<CamContour> cuttingOutlines = null;
                List<CamContour> outlines = null;
                List<CamPath> paths = null;
                List<CamPath> axisPaths = null;

                // Only null is tested here, so an empty outline list still enters and takes the
                // profile-item fallback below.
                if (cam.Outline != null)
                {
                    // // Cas des profils matières
                    try
                    {
                        // True only when the category is none of Planche, Catie and Cadre and
                        // profileCat matches none of the three keys. Every category-dependent
                        // block below repeats this exact test, including the catch of the milling
                        // block. A change to the category list must therefore be made in each
                        // copy.
                        if (cam.Shape.Category != Profile_Category.Planche &&
                            profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                            profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                            profileCat != StringTable.fwd(63253))
                        {
                            partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.Empty;
                            // A non-empty outline list is converted from its own contours. An
                            // empty one falls back to the geometry of the part's profile item.
                            if (cam.Outline.Count > 0)
                            {
                                cuttingOutlines = new List<CamContour>();
                                outlines = new List<CamContour>();
                                // Becomes true as soon as one contour has a chamfer other than
                                // None, and that single flag covers the whole list. For example,
                                // three contours with only the second one chamfered still give
                                // true.
                                bool hasChamfer = false;

                                var outlineEnumerator = cam.Outline.GetEnumerator();
                                while (outlineEnumerator.MoveNext())
                                {
                                    var contour = outlineEnumerator.Current;
                                    // Two separate clones are made. The outlines copy goes to AddOutlineToolings
                                    // now, and the cuttingOutlines copy is kept for the ComputeSupportCuttingCamera pass
                                    // further down. Changes made by one pass therefore never reach
                                    // the other pass or cam.Outline.
                                    cuttingOutlines.Add((CamContour) contour.Clone());
                                    outlines.Add((CamContour) contour.Clone());
                                    if (contour.Chamfer != ContourChamfer.None)
                                    {
                                        hasChamfer = true;
                                    }
                                }

                                // AddOutlineToolings receives the outlines clones, never
                                // cam.Outline itself, together with the category and the shared
                                // chamfer flag.
                                AddOutlineToolings(part, outlines, cam.Shape.Category, trigo, hasChamfer);
                                partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.Converted;
                            }
                            else
                            {
                                // With no CAM outlines, the outline is rebuilt from the faces of
                                // the profile item. On this route this only works for beams;
                                // anything else is marked InError.
                                var profileItem = part.GetProfileItem();
                                if (profileItem != null && profileItem.ProfileType == ProfileType.Beam)
                                {
                                    // Visits every value of the PartPlane enum. Each face the
                                    // profile item returns for a plane gets its own outline
                                    // tooling tagged with that plane.
                                    foreach (PartPlane plane in Enum.GetValues(typeof(PartPlane)))
                                    {
                                        var face = profileItem.GetFace(plane);
                                        if (face != null)
                                        {
                                            if (face.Outline != null)
                                            {
                                                var curves = face.Outline.Curves;
                                                // A face whose outline has no curves adds nothing.
                                                // Its inlines are then skipped too, because the
                                                // inline loop sits inside this check.
                                                if (curves != null && curves.Count > 0)
                                                {
                                                    var outlineContour = new PartContour();
                                                    outlineContour.Plane = plane;
                                                    outlineContour.Type = PartContourType.Outline;
                                                    outlineContour.Contour = (Path3D) face.Outline.Clone();
                                                    part.AddTooling(outlineContour, -1);

                                                    var faceInlines = face.Inlines;
                                                    if (faceInlines != null && faceInlines.Count > 0)
                                                    {
                                                        // Each inline path with at least one curve becomes
                                                        // an Inline tooling on the same plane as its face.
                                                        // Inline paths with no curves are skipped.
                                                        using (var inlineEnumerator = face.Inlines.GetEnumerator())
                                                        {
                                                            while (inlineEnumerator.MoveNext())
                                                            {
                                                                var inlinePath = inlineEnumerator.Current;
                                                                var inlineCurves = inlinePath.Curves;
                                                                if (inlineCurves != null && inlineCurves.Count > 0)
                                                                {
                                                                    var inlineContour = new PartContour();
                                                                    inlineContour.Plane = plane;
                                                                    inlineContour.Type = PartContourType.Inline;
                                                                    inlineContour.Contour = (Path3D) inlinePath.Clone();
                                                                    part.AddTooling(inlineContour, -1);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Set to Converted once the face loop ends, even if no face
                                    // produced a tooling.
                                    partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.Converted;
                                }
                                else
                                {
                                    // Reached when there are no CAM outlines and the profile item
                                    // is missing or is not a beam.
                                    partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.InError;
                                }
                            }
                        }
                        else
                        {
                            // Other route (Planche, Catie, Cadre or a matching profileCat). The
                            // contour cloning is the same as above, without the Empty reset, and
                            // the fallback handles plates instead of beams.
                            if (cam.Outline.Count > 0)
                            {
                                cuttingOutlines = new List<CamContour>();
                                outlines = new List<CamContour>();
                                bool hasChamfer = false;

                                var outlineEnumerator = cam.Outline.GetEnumerator();
                                while (outlineEnumerator.MoveNext())
                                {
                                    var contour = outlineEnumerator.Current;
                                    cuttingOutlines.Add((CamContour) contour.Clone());
                                    outlines.Add((CamContour) contour.Clone());
                                    if (contour.Chamfer != ContourChamfer.None)
                                    {
                                        hasChamfer = true;
                                    }
                                }

                                AddOutlineToolings(part, outlines, cam.Shape.Category, trigo, hasChamfer);
                                partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.Converted;
                            }
                            else
                            {
                                // Fallback for this route: a plate profile item supplies its
                                // default contour as a single Outline tooling, and no plane is
                                // assigned to it.
                                var profileItem = part.GetProfileItem();
                                if (profileItem != null && profileItem.ProfileType == ProfileType.Plate)
                                {
                                    var plateContour = new PartContour();
                                    plateContour.Type = PartContourType.Outline;
                                    plateContour.Contour = profileItem.GetDefaultContour();
                                    if (plateContour != null)
                                    {
                                        part.AddTooling(plateContour, -1);
                                    }
                                    partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.Converted;
                                }
                                else
                                {
                                    // No CAM outlines and no plate profile item.
                                    partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.InError;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from either route lands here, including those from
                        // AddOutlineToolings or AddTooling. Toolings added before the throw are
                        // not removed by this method.
                        partCam.Blocks[StringTable.fwd(63233)] = CamConversionStatus.InError;
                        // ErrorDetails gathers one line per failed block across the whole method,
                        // so several failures show up in the order the blocks ran.
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // Unlike the outline block, this one needs at least one inline contour. With an
                // empty list the status stays Empty and all three inline lists stay null.
                partCam.Blocks.Add(StringTable.fwd(63297), CamConversionStatus.Empty);
                List<CamContour> cuttingInlines = null;
                List<CamContour> millingInlines = null;
                List<CamContour> inlines = null;
                if (cam.Inline != null && cam.Inline.Count > 0)
                {
                    try
                    {
                        // Both branches clone the contours the same way and call
                        // AddOutsideContours; only the first also rewrites the status to Empty
                        // before it starts.
                        if (cam.Shape.Category != Profile_Category.Planche &&
                            profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                            profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                            profileCat != StringTable.fwd(63253))
                        {
                            partCam.Blocks[StringTable.fwd(63297)] = CamConversionStatus.Empty;
                            cuttingInlines = new List<CamContour>();
                            millingInlines = new List<CamContour>();
                            inlines = new List<CamContour>();
                            // Same rule as in the outline block: one chamfered contour makes the
                            // flag true for the whole list.
                            bool hasChamfer = false;

                            var inlineEnumerator = cam.Inline.GetEnumerator();
                            while (inlineEnumerator.MoveNext())
                            {
                                var contour = inlineEnumerator.Current;
                                // Three clones are made per contour: inlines feeds AddOutsideContours here,
                                // cuttingInlines feeds DisabledContourExtremity later, and millingInlines feeds ComputeContours in
                                // the milling block. Each pass works on its own copy.
                                cuttingInlines.Add((CamContour) contour.Clone());
                                millingInlines.Add((CamContour) contour.Clone());
                                inlines.Add((CamContour) contour.Clone());
                                if (contour.Chamfer != ContourChamfer.None)
                                {
                                    hasChamfer = true;
                                }
                            }

                            // AddOutsideContours consumes the inlines copy. cuttingInlines and
                            // millingInlines are left for the contour extremity and contour blocks
                            // further down.
                            AddOutsideContours(part, inlines, cam.Shape.Category, trigo, hasChamfer);
                            partCam.Blocks[StringTable.fwd(63297)] = CamConversionStatus.Converted;
                        }
                        else
                        {
                            cuttingInlines = new List<CamContour>();
                            millingInlines = new List<CamContour>();
                            inlines = new List<CamContour>();
                            bool hasChamfer = false;

                            var inlineEnumerator = cam.Inline.GetEnumerator();
                            while (inlineEnumerator.MoveNext())
                            {
                                var contour = inlineEnumerator.Current;
                                cuttingInlines.Add((CamContour) contour.Clone());
                                millingInlines.Add((CamContour) contour.Clone());
                                inlines.Add((CamContour) contour.Clone());
                                if (contour.Chamfer != ContourChamfer.None)
                                {
                                    hasChamfer = true;
                                }
                            }

                            AddOutsideContours(part, inlines, cam.Shape.Category, trigo, hasChamfer);
                            partCam.Blocks[StringTable.fwd(63297)] = CamConversionStatus.Converted;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A throw during cloning leaves the three lists holding only the contours
                        // cloned before it, and the later inline-based blocks still run on them.
                        partCam.Blocks[StringTable.fwd(63297)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // The break, hole, mark, scribing and toolpath blocks share one pattern. The key
                // is added as Empty, and a non-empty CAM list is passed straight to its converter.
                // The status becomes Converted on return, or InError with the message appended to
                // ErrorDetails on any exception.
                partCam.Blocks.Add(StringTable.fwd(63317), CamConversionStatus.Empty);
                // Break is tested with the LINQ Count() extension rather than a Count property.
                if (cam.Break != null && cam.Break.Count() > 0)
                {
                    // // Coupes
                    try
                    {
                        ConvertBreak(part, cam.Break);
                        partCam.Blocks[StringTable.fwd(63317)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63317)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63339), CamConversionStatus.Empty);
                if (cam.Hole != null && cam.Hole.Count > 0)
                {
                    // // Perçages
                    try
                    {
                        // cam.Hole is passed directly, not cloned, as are the mark, scribing and
                        // toolpath lists below.
                        AddHoles(part, cam.Hole);
                        partCam.Blocks[StringTable.fwd(63339)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63339)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63328), CamConversionStatus.Empty); // Textes
                if (cam.Mark != null && cam.Mark.Count > 0)
                {
                    try
                    {
                        CreateFromMark(part, cam.Mark);
                        partCam.Blocks[StringTable.fwd(63328)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63328)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63333), CamConversionStatus.Empty); // Traçages
                if (cam.Scribing != null && cam.Scribing.Count > 0)
                {
                    try
                    {
                        GetPartToolingFromCamPath(part, cam.Scribing);
                        partCam.Blocks[StringTable.fwd(63333)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63333)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63144), CamConversionStatus.Empty);
                if (cam.Toolpath != null && cam.Toolpath.Count > 0)
                {
                    try
                    {
                        CamToolPathToProjectFact(part, cam.Toolpath);
                        partCam.Blocks[StringTable.fwd(63144)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63144)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63137), CamConversionStatus.Empty);
                // folds holds clones. CreateFromFolds itself receives cam.Fold directly.
                List<CamFold> folds = null;
                if (cam.Fold != null && cam.Fold.Count > 0)
                {
                    try
                    {
                        folds = new List<CamFold>();

                        var foldEnumerator = cam.Fold.GetEnumerator();
                        while (foldEnumerator.MoveNext())
                        {
                            var fold = foldEnumerator.Current;
                            folds.Add((CamFold) fold.Clone());
                        }

                        // CreateFromFolds is given the original cam.Fold list, so the clone loop
                        // above does not change what it sees.
                        CreateFromFolds(part, cam.Fold);

                        // Converted is written only while the entry is still Empty. Any other
                        // status stored under this key during CreateFromFolds is kept.
                        if (partCam.Blocks[StringTable.fwd(63137)] == CamConversionStatus.Empty)
                        {
                            partCam.Blocks[StringTable.fwd(63137)] = CamConversionStatus.Converted;
                        }
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63137)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }


                // Notches are read from the same cam.Fold list as the fold block, but under a
                // separate key. A failure in one of the two therefore leaves the other's status
                // unchanged.
                partCam.Blocks.Add(StringTable.fwd(63172), CamConversionStatus.Empty);
                if (cam.Fold != null && cam.Fold.Count > 0)
                {
                    try
                    {
                        CreateFromNotches(part, cam.Fold);
                        // Same guard as for folds: a status other than Empty that was set during
                        // CreateFromNotches is not overwritten.
                        if (partCam.Blocks[StringTable.fwd(63172)] == CamConversionStatus.Empty)
                        {
                            partCam.Blocks[StringTable.fwd(63172)] = CamConversionStatus.Converted;
                        }
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63172)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63190), CamConversionStatus.Empty);
                if (cam.Path != null && cam.Path.Count > 0)
                {
                    // // Traçage d'un axe
                    try
                    {
                        // paths and axisPaths are filled in the same loop, so both hold the same
                        // number of clones of cam.Path.
                        paths = new List<CamPath>();
                        axisPaths = new List<CamPath>();
                        var pathEnumerator = cam.Path.GetEnumerator();
                        while (pathEnumerator.MoveNext())
                        {
                            var camPath = pathEnumerator.Current;
                            // paths feeds CamPathToProjectFact in this block, and axisPaths is kept for AjoutChanfreins2 in the
                            // later axis block, so each call gets an untouched copy.
                            paths.Add((CamPath) camPath.Clone());
                            axisPaths.Add((CamPath) camPath.Clone());
                        }

                        CamPathToProjectFact(part, paths);
                        // Converted here only means CamPathToProjectFact returned. The axis block
                        // reads axisPaths separately and records its own status.
                        partCam.Blocks[StringTable.fwd(63190)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63190)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63211), CamConversionStatus.Empty);
                if (cam.Grugeage != null && cam.Grugeage.Count > 0)
                {
                    // This call has no try/catch. An exception from CreateSPMacrosGrugeage leaves the whole method,
                    // so none of the later blocks are added and the toolings are not sorted.
                    CreateSPMacrosGrugeage(part, cam.Grugeage);
                    // The status goes straight from Empty to Converted once CreateSPMacrosGrugeage
                    // returns; cam.Grugeage is passed directly.
                    partCam.Blocks[StringTable.fwd(63211)] = CamConversionStatus.Converted;
                }

                partCam.Blocks.Add(StringTable.fwd(63204), CamConversionStatus.Empty);
                // Macro entaillage
                if (cam.Macro != null && cam.Macro.Count > 0)
                {
                    try
                    {
                        // Notching macros are converted only on the first category route. On the
                        // other route the status stays Empty even though cam.Macro has entries.
                        if (cam.Shape.Category != Profile_Category.Planche &&
                            profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                            profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                            profileCat != StringTable.fwd(63253))
                        {
                            CreateSPMacrosAsPartTooling(part, cam.Macro);
                            partCam.Blocks[StringTable.fwd(63204)] = CamConversionStatus.Converted;
                        }
                        else
                        {
                            partCam.Blocks[StringTable.fwd(63204)] = CamConversionStatus.Empty;
                        }
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63204)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // The bending macro and corner cutting blocks use the common pattern. Unlike the
                // notching macro block, they run on either category route.
                partCam.Blocks.Add(StringTable.fwd(62995), CamConversionStatus.Empty); // Macro pliage
                if (cam.MacroFold != null && cam.MacroFold.Count > 0)
                {
                    try
                    {
                        CreateSPMacrosBending(part, cam.MacroFold);
                        partCam.Blocks[StringTable.fwd(62995)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(62995)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                partCam.Blocks.Add(StringTable.fwd(63041), CamConversionStatus.Empty);
                // Entailles
                if (cam.Notch != null && cam.Notch.Count > 0)
                {
                    try
                    {
                        CreateSPMacrosCornerCutting(part, cam.Notch);
                        partCam.Blocks[StringTable.fwd(63041)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63041)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // Second pass over the outlines. It uses the cuttingOutlines clones filled by the
                // first outline block, so it depends on that block having run earlier in this
                // method.
                partCam.Blocks.Add(StringTable.fwd(63074), CamConversionStatus.Empty);
                if (cam.Outline != null && cam.Outline.Count > 0)
                {
                    // // 3D Cutting : Contour [Cas des profils matières)
                    // // 3D Cutting : Outline [Default)
                    try
                    {
                        // Both branches make the same call with the same arguments, so the
                        // category only matters inside ComputeSupportCuttingCamera through the
                        // category value passed to it.
                        if (cam.Shape.Category != Profile_Category.Planche &&
                                profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                                profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                                profileCat != StringTable.fwd(63253))
                                {
                                    ComputeSupportCuttingCamera(part, cuttingOutlines, cam.Shape.Category, trigo);
                                    partCam.Blocks[StringTable.fwd(63074)] = CamConversionStatus.Converted;
                                }
                        else
                                {
                                    ComputeSupportCuttingCamera(part, cuttingOutlines, cam.Shape.Category, trigo);
                                    partCam.Blocks[StringTable.fwd(63074)] = CamConversionStatus.Converted;
                                }
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(63074)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // Second pass over the inlines, fed by the cuttingInlines clones from the first
                // inline block. Both branches call DisabledContourExtremity the same way.
                partCam.Blocks.Add(StringTable.fwd(62856), CamConversionStatus.Empty);
                if (cam.Inline != null && cam.Inline.Count > 0)
                {
                    // // 3D Cutting : Contour [Cas des profils matières)
                    // // 3D Cutting : Contours internes [Default)
                    try
                    {
                        if (cam.Shape.Category != Profile_Category.Planche &&
                            profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                            profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                            profileCat != StringTable.fwd(63253))
                        {
                            DisabledContourExtremity(part, cuttingInlines, cam.Shape.Category, trigo);
                            partCam.Blocks[StringTable.fwd(62856)] = CamConversionStatus.Converted;
                        }
                        else
                        {
                            DisabledContourExtremity(part, cuttingInlines, cam.Shape.Category, trigo);
                            partCam.Blocks[StringTable.fwd(62856)] = CamConversionStatus.Converted;
                        }
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(62856)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // Axis chamfer pass, fed by the axisPaths clones from the path block. It runs
                // whenever cam.Path has entries, whatever status that block ended with.
                partCam.Blocks.Add(StringTable.fwd(62886), CamConversionStatus.Empty);
                if (cam.Path != null && cam.Path.Count > 0)
                {
                    // // Traçage d'un axe
                    try
                    {
                        AjoutChanfreins2(part, axisPaths);
                        partCam.Blocks[StringTable.fwd(62886)] = CamConversionStatus.Converted;
                    }
                    catch (Exception ex)
                    {
                        partCam.Blocks[StringTable.fwd(62886)] = CamConversionStatus.InError;
                        partCam.ErrorDetails += ex.Message + Environment.NewLine;
                    }
                }

                // Two keys are registered, but only one of them can change. The milling key is
                // used on the first category route and the contour key on the other; the unused
                // one stays Empty.
                partCam.Blocks.Add(StringTable.fwd(62912), CamConversionStatus.Empty);
                partCam.Blocks.Add(StringTable.fwd(62943), CamConversionStatus.Empty);
                try
                {

                    if (cam.Shape.Category != Profile_Category.Planche &&
                                profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                                profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                                profileCat != StringTable.fwd(63253))
                    {
                        // On the first route, milling comes from cam.Milling, which is passed
                        // directly. The inline milling clones are not used on this route.
                        if (cam.Milling != null && cam.Milling.Count > 0)
                        {
                            ComputePartPath(part, cam.Milling);
                            partCam.Blocks[StringTable.fwd(62912)] = CamConversionStatus.Converted;
                        }
                    }
                    else
                    {
                        // On the other route there is no cam.Milling pass. The millingInlines
                        // clones from the inline block are turned into contours instead.
                        if (cam.Inline != null && cam.Inline.Count > 0)
                        {
                            ComputeContours(part, millingInlines, cam.Shape.Category, trigo);
                            partCam.Blocks[StringTable.fwd(62943)] = CamConversionStatus.Converted;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The same category test decides which of the two keys is marked InError, so
                    // it is always the key the try would have set on success.
                    if (cam.Shape.Category != Profile_Category.Planche &&
                                profileCat != StringTable.fwd(63249) && cam.Shape.Category != Profile_Category.Catie &&
                                profileCat != StringTable.fwd(63251) && cam.Shape.Category != Profile_Category.Cadre &&
                                profileCat != StringTable.fwd(63253))
                    {
                        partCam.Blocks[StringTable.fwd(62912)] = CamConversionStatus.InError;
                    }
                    else
                    {
                        partCam.Blocks[StringTable.fwd(62943)] = CamConversionStatus.InError;
                    }

                    partCam.ErrorDetails += ex.Message + Environment.NewLine;
                }

                // Probing data is never converted; a non-empty list only records
                // NotManagedForConversion.
                partCam.Blocks.Add(StringTable.fwd(62744), CamConversionStatus.Empty);
                if (cam.Probing != null && cam.Probing.Count > 0)
                {
                    partCam.Blocks[StringTable.fwd(62744)] = CamConversionStatus.NotManagedForConversion;
                }

                partCam.Blocks.Add(StringTable.fwd(62739), CamConversionStatus.Empty);
                if (cam.Unknown != null && cam.Unknown.Count > 0)
                {
                    // Only the first element's GetBloc() value decides how the whole Unknown list
                    // is handled. When it equals this block's own key, the entire list is
                    // converted.
                    if (cam.Unknown[0].GetBloc() == StringTable.fwd(62739))
                    {
                        try
                        {
                            GetPartToolingFromCamUnknown(part, cam.Unknown);
                            partCam.Blocks[StringTable.fwd(62739)] = CamConversionStatus.Converted;
                        }
                        catch (Exception ex)
                        {
                            partCam.Blocks[StringTable.fwd(62739)] = CamConversionStatus.InError;
                            partCam.ErrorDetails += ex.Message + Environment.NewLine;
                        }
                    }
                    else if (cam.Unknown[0].GetBloc() == StringTable.fwd(62759))
                    {
                        // Every other GetBloc value, whether or not it equals the 62759 key,
                        // records NotManagedForConversion and converts nothing.
                        partCam.Blocks[StringTable.fwd(62739)] = CamConversionStatus.NotManagedForConversion;
                    }
                    else
                    {
                        partCam.Blocks[StringTable.fwd(62739)] = CamConversionStatus.NotManagedForConversion;
                    }
                }

                // Sorting runs once, after every block, so it orders the toolings added by all of
                // them. It is skipped when GetToolings returns null or an empty collection.
                PartToolings toolings = part.GetToolings();
                if (toolings != null && toolings.Count > 0)
                {
                    part.SortToolings();
                }
            }
        }
    }
}
