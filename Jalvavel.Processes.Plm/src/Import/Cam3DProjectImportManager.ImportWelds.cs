/*
 * Imports the welds of loaded Cam3D projects into per-project import records, and rescales a
 * part's toolings for a shortening. ImportWelds first counts every weld to drive progress
 * reporting. It then walks each project's assemblies with their welds in a fixed sort order and
 * picks the matching Project_Import: through the conversion table when it has entries, otherwise
 * the first import for the project. Each weld goes to ImportWeld, which appends block-tooling,
 * weld and optional GUID records to that import's lists and adds weld totals to the matching
 * assembly record, so the order in which welds arrive decides the block orders they get.
 * RoundOffPart separately compresses a part's hole and contour X coordinates onto its shortened
 * length.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Processes.Plm.Import;

public partial class Cam3DProjectImportManager : FileProjectImportManager
{
    #region Private Methods

    private void ImportWelds()
    {
        // Nothing is reported or imported unless weld import is enabled and toolingWelding is
        // positive; once inside, progress is closed at 100 even when no Cam3D data is loaded.
        if (Param.Welds && toolingWelding > 0)
        {
            import.ReportProgress(0);

            // weldCount is the total over every project, so index/weldCount measures progress
            // across the whole import rather than per project.
            int weldCount = 0, index = 0, currentProgress = 0;

            AddLogMessage(Traduction.TradWord("") + "" + Environment.NewLine);

            if (_link.Cam3D is not null && _link.Cam3D.Count > 0)
            {
                foreach (ValvoNia.Cad.Cam3D.Cam3D cam3d in _link.Cam3D)
                {
                    foreach (Assembly assembly in cam3d.ProjectStructure.Assemblies)
                    {
                        // The second pass repeats these null and count checks, so index ends
                        // exactly at weldCount and the division below never runs with a zero
                        // total.
                        if (assembly.GetToolings() is not null && assembly.GetToolings().Welds is not null && assembly.GetToolings().Welds.Count > 0)
                        {
                            weldCount += assembly.GetToolings().Welds.Count;
                        }
                    }
                }

                // An index loop is used because _projectImports is addressed by the same position as
                // _link.Cam3D.
                for (int projectCounter = 0; projectCounter < _link.Cam3D.Count; projectCounter++)
                {
                    foreach (Assembly assembly in _link.Cam3D[projectCounter].ProjectStructure.Assemblies)
                    {
                        if (assembly.GetToolings() is not null && assembly.GetToolings().Welds is not null && assembly.GetToolings().Welds.Count > 0)
                        {
                            // Sorting by main part, then secondary part, then AssemblyItemId fixes
                            // the order in which ImportWeld sees welds, which matters because it
                            // derives block orders from records added earlier.
                            List<AssemblyWeld> l = assembly.GetToolings().Welds.OrderBy(w => w.MainPartId).ThenBy(w => w.MainPartItemId).ThenBy(w => w.SecondaryPartId).ThenBy(w => w.SecondaryPartItemId).ThenBy(w => w.AssemblyItemId).ToList();

                            if (l is not null && l.Count > 0)
                            {
                                foreach (AssemblyWeld aw in l)
                                {
                                    index++;

                                    // Progress is reported only when the rounded percentage
                                    // changes; with 200 welds, index 1 gives 0.5, which Math.Round
                                    // rounds to even (0), so the first report comes at index 2
                                    // with 1.
                                    int progress = (int)Math.Round(((double)index) / ((double)weldCount) * 100);

                                    if (currentProgress != progress)
                                    {
                                        currentProgress = progress;

                                        import.ReportProgress(currentProgress);
                                    }

                                    ValvoNia.Cad.Cam3D.ProjectStructure.Project project = assembly.GetProject();

                                    if (project != null)
                                    {
                                        // With a non-empty conversion table, a weld is imported
                                        // once for each assembly drawing whose project and drawing
                                        // names match an entry, so it can be imported several
                                        // times or not at all.
                                        if (import.BradavanProjectConversion.Count > 0)
                                        {
                                            if (assembly.Drawings is not null && assembly.Drawings.Count > 0)
                                            {
                                                foreach (AssemblyDrawing ad in assembly.Drawings)
                                                {
                                                    Drawing d = ad.GetDrawing();

                                                    // Project and drawing names are normalised the same
                                                    // way as names in ImportWeld (formatted to 31,
                                                    // trimmed, commas turned into underscores) before
                                                    // the pair is looked up.
                                                    string projectWeldName = project.Name.FormatStringName(31, true).Trim().Replace(',', '_');
                                                    string drawingWeldName = d.Name.FormatStringName(31, true).Trim().Replace(',', '_');

                                                    int projectIndex = import.BradavanProjectConversion.IndexOf(new Objects.Conversion(projectWeldName, drawingWeldName));

                                                    if (projectIndex >= 0)
                                                    {
                                                        string projectNameEquiv = import.BradavanProjectConversion[projectIndex].COM_EQUI.FormatStringName(31, true).Trim().Replace(',', '_');

                                                        // The equivalent name is compared with COM_NAM after
                                                        // the same comma replacement; FirstOrDefault yields
                                                        // null when no import of this project carries that
                                                        // name, and ImportWeld throws ArgumentNullException
                                                        // for a null import.
                                                        Objects.Project_Import result = _projectImports[projectCounter][project.Id].Where(x => x.COM_NAM.Replace(',', '_') == projectNameEquiv).FirstOrDefault();

                                                        ImportWeld(aw, result);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Without conversions every weld of the project goes
                                            // to its first Project_Import.
                                            ImportWeld(aw, _projectImports[projectCounter][project.Id][0]);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            import.ReportProgress(100);
        }
    }

    /// <summary>
    /// Returns null and adds nothing when either the main or the secondary part is missing or its
    /// formatted name is empty; otherwise returns the built weld record, whether or not it was
    /// appended to BradavanAssWeld.
    /// </summary>
    private AssemblyWeld_Import ImportWeld(AssemblyWeld weld, Objects.Project_Import project)
    {
        if (weld == null)
        {
            throw new ArgumentNullException(nameof(weld));
        }

        if (project == null)
        {
            throw new ArgumentNullException(nameof(project));
        }

        string assemblyName = weld.GetAssembly().Name.FormatStringName(31, true).Trim().Replace(',', '_');

        Part mPart = weld.GetMainPart();

        string mainPartName = mPart != null ? mPart.Name.FormatStringName(31, true).Trim().Replace(',', '_') : string.Empty;

        Part sPart = weld.GetSecondaryPart();

        string secondaryPartName = sPart != null ? sPart.Name.FormatStringName(31, true).Trim().Replace(',', '_') : string.Empty;

        if (mPart == null || string.IsNullOrEmpty(mainPartName) || sPart == null || string.IsNullOrEmpty(secondaryPartName))
            return null;

        // abtOrd starts at the ABT_ORD of the last block-tooling record equal to the one built
        // from the project and assembly name, or 0 if there is none.
        int abtOrd = 0;

        #region Assembly_Block_Tooling

        Objects.Assembly_Block_Tooling_Import? abt = new(project.COM_NAM.ToString(), assemblyName);

        int abtIndex = project.BradavanAssBlockTooling.LastIndexOf(abt);

        if (abtIndex > -1)
        {
            abtOrd = project.BradavanAssBlockTooling[abtIndex].ABT_ORD;
        }

        // A weld with AssemblyItemId 0 opens a new block tooling one order past the last: if the
        // last matching record has ABT_ORD 3, the new record and this weld get 4; with no record,
        // 1.
        if (weld.AssemblyItemId == 0)
        {
            #region Assemblage

            abtOrd += 1;

            abt = new Objects.Assembly_Block_Tooling_Import(project.COM_NAM.ToString(), assemblyName)
            {
                ABT_TYPE = 11,
                ABT_ORI = 2,  //AW: 1, CAM3D: 2
                ABT_ORD = abtOrd
            };

            #endregion Assemblage

            project.BradavanAssBlockTooling.Add(abt);
        }

        #endregion Assembly_Block_Tooling

        #region Assembly_Weld

        // weldImport is built from project, assembly and main part; weldGuidImport also takes the
        // secondary part, so it can tell apart welds that share a main part.
        AssemblyWeld_Import weldImport = new(project.COM_NAM.ToString(), assemblyName, mainPartName);

        weldImport.SetWithCam3D(weld);

        AssemblyWeld_Guid_Import weldGuidImport = new(project.COM_NAM.ToString(), assemblyName, mainPartName, secondaryPartName);

        weldGuidImport.SetWithCam3D(weld);

        if (weld.AssemblyItemId == 0)
        {
            weldImport.AbtOrd = abtOrd;

            project.BradavanAssWeld.Add(weldImport);
        }
        else
        {
            // Welds with a non-zero AssemblyItemId are not added; instead every index of an equal
            // record already in BradavanAssWeld is collected, resuming the scan one past each hit.
            int startIndex = 0;

            List<int> bradavanArticleIndex = new();

            while (project.BradavanAssWeld.IndexOf(weldImport, startIndex) > -1)
            {
                startIndex = project.BradavanAssWeld.IndexOf(weldImport, startIndex);

                if (startIndex > -1)
                {
                    bradavanArticleIndex.Add(startIndex);

                    startIndex++;
                }
            }

            if (bradavanArticleIndex is not null && bradavanArticleIndex.Count > 0)
            {
                // One earlier match gives its order directly; with several, the GUID records
                // decide, and without GestionGuid abtOrd keeps the block-tooling value.
                if (bradavanArticleIndex.Count == 1)
                {
                    abtOrd = project.BradavanAssWeld[bradavanArticleIndex[0]].AbtOrd;
                }
                else if (Param.GestionGuid)
                {
                    startIndex = 0;

                    List<int> bradavanArticleGuidIndex = new();

                    while (project.BradavanAssWeldGuid.IndexOf(weldGuidImport, startIndex) > -1)
                    {
                        startIndex = project.BradavanAssWeldGuid.IndexOf(weldGuidImport, startIndex);

                        if (startIndex > -1)
                        {
                            bradavanArticleGuidIndex.Add(startIndex);

                            startIndex++;
                        }
                    }

                    if (bradavanArticleGuidIndex is not null && bradavanArticleGuidIndex.Count > 0)
                    {
                        // Equal GUID records are counted before the current one is added, so
                        // successive welds cycle through the matches: with 3 matching weld records
                        // and 4 matching GUID records, 4 % 3 = 1 selects the second match's
                        // AbtOrd.
                        startIndex = bradavanArticleGuidIndex.Count % bradavanArticleIndex.Count;

                        if (startIndex > -1)
                        {
                            abtOrd = project.BradavanAssWeld[bradavanArticleIndex[startIndex]].AbtOrd;
                        }
                    }
                }
            }
        }

        // Totals go into the assembly record for every weld that reaches this point, including
        // welds not appended to BradavanAssWeld; if no assembly record matches, the totals are not
        // calculated.
        int asmblyIndex = project.BradavanAssembly.IndexOf(new Objects.Assembly_Import(project.COM_NAM.ToString(), assemblyName, false));

        if (asmblyIndex > -1)
        {
            Objects.Assembly_Import asmbly = project.BradavanAssembly[asmblyIndex];

            weldImport.CalculWeldLengthAndNumber();

            asmbly.WeldNumber += weldImport.TotalWeldNumber;

            asmbly.WeldLength += weldImport.TotalWeldLength;
        }

        // The GUID record is added only after the lookups above, which keeps the count used in the
        // modulo exclusive of the current weld.
        if (Param.GestionGuid)
        {
            weldGuidImport.AbtOrd = abtOrd;

            project.BradavanAssWeldGuid.Add(weldGuidImport);
        }

        #endregion Assembly_Weld

        return weldImport;
    }

    /// <summary>
    /// Maps hole and contour X coordinates from the unshortened length onto the shortened one,
    /// using only the first PartShortening; parts without one, or with an Amount below 0.0001, are
    /// left untouched.
    /// </summary>
    private void RoundOffPart(Part prt)
    {
        double deltaX;
        Translation3D translation = null;

        PartToolings prtToolings = prt.GetToolings();
        if (prtToolings.Any(t => t is PartShortening))
        {
            PartShortening partShortening =
               (PartShortening)prtToolings.First(t => t is PartShortening);

            if (partShortening.Amount < 0.0001) return;

            // The half length is taken over the profile length plus the shortening, that is, the
            // length before shortening.
            double prtHalfLength = (prt.GetProfileItem().Length + partShortening.Amount) / 2;

            translation = new(new Vector3D(-1 * (partShortening.Amount / 2), 0, 0));

            foreach (PartTooling prtTooling in prt.GetToolings())
            {
                if (prtTooling is PartHole ph)
                {
                    // Each X is pulled toward the centre by its distance from it times
                    // (Amount/2)/half, then everything shifts by -Amount/2; with a profile of 990
                    // and Amount 10, half is 500, and x = 0, 500 and 1000 become 0, 495 and 990.
                    deltaX = Math.Abs(prtHalfLength - ph.RefPoints.PointList[0, 0].X) * (partShortening.Amount / 2) / prtHalfLength;

                    // Only the first reference point of a hole is rescaled; the translation that
                    // follows then moves the whole hole.
                    if (ph.RefPoints.PointList[0, 0].X < prtHalfLength)
                    {
                        ph.RefPoints.PointList[0, 0].X += deltaX;
                    }
                    else
                    {
                        ph.RefPoints.PointList[0, 0].X -= deltaX;
                    }

                    ph.TransformBy(translation);
                }

                if (prtTooling is PartContour pc)
                {
                    // Start and end points of every curve get the same centre-relative scaling as
                    // the hole reference point before the path as a whole is translated.
                    foreach (ICurve3D curve in pc.Path3D.Curves)
                    {
                        if (curve.StartPoint.X < prtHalfLength)
                        {
                            deltaX = Math.Abs(prtHalfLength - (curve.StartPoint.X)) * (partShortening.Amount / 2) / prtHalfLength;

                            curve.StartPoint.X += deltaX;
                        }
                        else
                        {
                            deltaX = Math.Abs(prtHalfLength - (curve.StartPoint.X)) * (partShortening.Amount / 2) / prtHalfLength;

                            curve.StartPoint.X -= deltaX;
                        }

                        if (curve.EndPoint.X < prtHalfLength)
                        {
                            deltaX = Math.Abs(prtHalfLength - (curve.EndPoint.X)) * (partShortening.Amount / 2) / prtHalfLength;

                            curve.EndPoint.X += deltaX;
                        }
                        else
                        {
                            deltaX = Math.Abs(prtHalfLength - (curve.EndPoint.X)) * (partShortening.Amount / 2) / prtHalfLength;

                            curve.EndPoint.X -= deltaX;
                        }
                    }

                    pc.Path3D.TransformBy(translation);
                }
            }
        }
    }

    #endregion Private Methods
}
