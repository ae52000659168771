using System;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam.VMacroC;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile
    {
        /// <summary>
        /// Works on a copy without the input bloc, so this part's own Path, Macro, Notch and
        /// Grugeage lists are never emptied. Returns the number of cuts; the lengths are summed
        /// point-to-point distances and the quantities are counted per level.
        /// </summary>
        public int ComputeCopingData(out double webLength, out double flangeLength, out int frontWebQuantity, out int backWebQuantity, out int topFlangeQuantity, out int bottomFlangeQuantity, ValvoNia.Cad.Cam3D.PartCopingType copingType = Cam3D.PartCopingType.All)
        {
            // Every category that is counted is removed from the clone, so the later AnalyzeCuts
            // and lead-cut generation see only the remaining operations.
            var camClone = Copy(false);

            // Init
            webLength = 0;
            flangeLength = 0;
            frontWebQuantity = 0;
            backWebQuantity = 0;
            topFlangeQuantity = 0;
            bottomFlangeQuantity = 0;

            int nbr = 0;

            // Calculation of linear meters for the cut to the tools
            if (camClone.Path != null && camClone.Path.Count > 0)
            {
                if (copingType == Cam3D.PartCopingType.All || copingType == Cam3D.PartCopingType.Leadcut)
                {
                    // Get the current and next operation
                    CamPath opCurrent = null, opNext = null;

                    for (int i = 0; i < camClone.Path.Count; i++)
                    {
                        // Get the next operation
                        opNext = camClone.Path[i];

                        // A cut ends at an entity flagged End or at the last path entry, so a path
                        // of 5 entries with one End flag at index 2 gives 2 cuts.
                        if (opNext.End || i == camClone.Path.Count - 1)
                            nbr++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AME)
                                frontWebQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AME_ARRIERE)
                                backWebQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AILE_SUP)
                                topFlangeQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AILE_INF)
                                bottomFlangeQuantity++;

                        // The first entity of each cut only gives the start point; no length is
                        // added until a second point exists.
                        if (opCurrent == null)
                        {
                            opCurrent = opNext;
                            continue;
                        }

                        // Extract 2d points current entity
                        Point2D pt1 = new Point2D(opCurrent.X, opCurrent.Y);
                        // The plane is chosen by the next entity's level: flanges use X/Z and webs
                        // use X/Y, and the previous point is projected the same way even if it
                        // lies on another level.
                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            pt1 = new Point2D(opCurrent.X, opCurrent.Z);

                        // Extract 2d points next entity
                        Point2D pt2 = new Point2D(opNext.X, opNext.Y);
                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            pt2 = new Point2D(opNext.X, opNext.Z);

                        // Get the distance between current and next entity
                        if (opNext.niv == Niveau.AME || opNext.niv == Niveau.AME_ARRIERE)
                            webLength += Point2D.Distance(pt1, pt2);

                        // Entities with any other level still count toward nbr, but their distance
                        // is added to neither length.
                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            flangeLength += Point2D.Distance(pt1, pt2);

                        // Prepare next iteration
                        if (opNext.End || i == camClone.Path.Count - 1)
                            opCurrent = null;
                        else
                            opCurrent = opNext;
                    }
                }

                // Remove old path operations
                camClone.Path.Clear();
            }

            if (camClone.Macro != null && camClone.Macro.Count > 0)
            {
                if (copingType == Cam3D.PartCopingType.All || copingType == Cam3D.PartCopingType.Macro || copingType == Cam3D.PartCopingType.Milling)
                {
                    // Iterating backward lets RemoveAt(i) run inside the loop without skipping
                    // elements.
                    for (int i = camClone.Macro.Count - 1; i >= 0; i--)
                    {
                        nbr++;

                        // Get the windows id operation from his name
                        var operationNumber = camClone.Macro[i].nom.Right(3);

                        // Parse and increment linear meters
                        int id = -1;
                        // Only macro names whose last three characters parse to 500 or more count
                        // as a second cut here, so such a macro adds 2 to the returned total,
                        // while any other macro adds 1.
                        if (int.TryParse(operationNumber, out id) && id >= 500)
                        {
                            nbr++;

                            // Add to quantity by level
                            switch (id)
                            {
                                // Ids above 503 add to nbr but to no level quantity.
                                case 500:
                                    frontWebQuantity++;
                                    break;
                                case 501:
                                    topFlangeQuantity++;
                                    break;
                                case 502:
                                    bottomFlangeQuantity++;
                                    break;
                                case 503:
                                    backWebQuantity++;
                                    break;
                                default:
                                    break;
                            }
                        }

                        // Remove old macro operations
                        camClone.Macro.RemoveAt(i);
                    }
                }
            }

            // Remove old cut operations
            if (camClone.Notch != null && camClone.Notch.Count > 0)
            {
                if (copingType == Cam3D.PartCopingType.All || copingType == Cam3D.PartCopingType.Notch)
                {
                    for (int i = camClone.Notch.Count - 1; i >= 0; i--)
                    {
                        nbr++;

                        camClone.Notch.RemoveAt(i);
                    }
                }
            }

            // Remove old grugeage operations
            if (camClone.Grugeage != null && camClone.Grugeage.Count > 0)
            {
                // OldCoping also sends the clone through the lead-cut regeneration below, even
                // though its grugeage is the only list removed here.
                if (copingType == Cam3D.PartCopingType.All || copingType == Cam3D.PartCopingType.OldCoping)
                {
                    for (int i = camClone.Grugeage.Count - 1; i >= 0; i--)
                    {
                        nbr++;

                        camClone.Grugeage.RemoveAt(i);
                    }
                }
            }

            // Lead-cut regeneration needs Param.Leadcut set to Robot with analysis on for the
            // duration of AnalyzeCuts; both values are restored right after, so the shared
            // settings are left as they were found.
            if (copingType == Cam3D.PartCopingType.All || copingType == Cam3D.PartCopingType.OldCoping || copingType == Cam3D.PartCopingType.Macro || copingType == Cam3D.PartCopingType.Notch || copingType == Cam3D.PartCopingType.Milling)
            {
                // Set leadcut active
                Leadcut initialLeadcut = Param.Leadcut;
                bool initialLeadcutAnalysis = Param.LeadcutAnalysis;
                Param.Leadcut = Leadcut.Robot;
                Param.LeadcutAnalysis = true;

                // Update part
                camClone.AnalyzeCuts();

                // Set changed parameter
                Param.Leadcut = initialLeadcut;
                Param.LeadcutAnalysis = initialLeadcutAnalysis;

                // Generate leadcut for the specific leadcut type
                try
                {
                    // If generation throws, the exception is swallowed and the second path pass
                    // only counts whatever path entities AnalyzeCuts left behind.
                    LeadcutAnalyzer leadcutAlgo = new LeadcutAnalyzer(camClone);
                    leadcutAlgo.GenerateLeadcut(Leadcut.Robot, true);
                }
                catch { } // Not possible currently because other algorithm did not initialize correctly

                // The generation of the leadcut will add new path entities
                // Reget the value and calculate linear meters and number of cut on the part
                if (camClone.Path != null && camClone.Path.Count > 0)
                {
                    // Same counting as the first path pass, run again on the path entities
                    // produced by lead-cut generation.
                    CamPath opCurrent = null, opNext = null;

                    for (int i = 0; i < camClone.Path.Count; i++)
                    {
                        // Get the next operation
                        opNext = camClone.Path[i];

                        if (opNext.End || i == camClone.Path.Count - 1)
                            nbr++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AME)
                                frontWebQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AME_ARRIERE)
                                backWebQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AILE_SUP)
                                topFlangeQuantity++;

                        if (opNext.End || i == camClone.Path.Count - 1)
                            if (opNext.niv == Niveau.AILE_INF)
                                bottomFlangeQuantity++;

                        if (opCurrent == null)
                        {
                            opCurrent = opNext;
                            continue;
                        }

                        // Extract 2d points current entity
                        Point2D pt1 = new Point2D(opCurrent.X, opCurrent.Y);
                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            pt1 = new Point2D(opCurrent.X, opCurrent.Z);

                        // Extract 2d points next entity
                        Point2D pt2 = new Point2D(opNext.X, opNext.Y);
                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            pt2 = new Point2D(opNext.X, opNext.Z);

                        // Get the distance between current and next entity
                        if (opNext.niv == Niveau.AME || opNext.niv == Niveau.AME_ARRIERE)
                            webLength += Point2D.Distance(pt1, pt2);

                        if (opNext.niv == Niveau.AILE_SUP || opNext.niv == Niveau.AILE_INF)
                            flangeLength += Point2D.Distance(pt1, pt2);

                        // Prepare next iteration
                        if (opNext.End || i == camClone.Path.Count - 1)
                            opCurrent = null;
                        else
                            opCurrent = opNext;
                    }

                    // Remove new path operations
                    camClone.Path.Clear();
                }
            }

            return nbr;
        }

        #region CheckLeadCut

        /// <summary>
        /// Check the leadcut to put its Z back to 0 for the matching profile category
        /// </summary>
        public void CheckLeadCut()
        {
            // Only the Plat_INF category is changed; for every other profile category the loop
            // leaves the points as they are.
            Profile_Category typeProf = this.Shape.Category;
            foreach (var pathEntity in CamPathEntity.GetPathEntity(this.Path, null, false))
            {
                // Put the leadcut back on Z = 0
                switch (typeProf)
                {
                    case Profile_Category.Plat_INF:
                        pathEntity.FirstPoint.Z = 0;
                        pathEntity.EndPoint.Z = 0;
                        break;
                    default:
                        break;
                }
            }
        }

    #endregion

        #region Contour

            /// <summary>
            /// Removes the entities of the given level from both the outer and inner contours.
            /// </summary>
            public void RemoveContourByLevel(Niveau level)
        {
            RemoveByLevel(Outline, level);
            RemoveByLevel(Inline, level);
        }

        #endregion

        #region Copy

        /// <summary>
        /// Make a copy of CCam contour and return it after reading
        /// </summary>
        /// <returns>Copy of current contour</returns>
        public CCam Copy(bool withInputBloc = true)
        {
            // Copy data
            string tempCam = null;
            // The copy is a round-trip through the text form, so it only carries what ToString or
            // ToStringWithoutInputBloc write and Lire reads back.
            if (withInputBloc)
                tempCam = this.ToString();
            else
                tempCam = this.ToStringWithoutInputBloc();
            CCam camCopy = new CCam();

            // Read
            camCopy.Lire(tempCam);
            return camCopy;
        }

        #endregion

        #region CamSplitter
            
        /// <summary>
        /// Split the contour in multiple part depending on the maximum length authorized 
        /// </summary>
        /// <param name="length">The maximum length authorized for all the split</param>
        public CCam[] SplitPart(Double length)
        {
            // Init
            PartSplitter splitter = new PartSplitter(this);

            // Split
            return splitter.SplitPart(length);
        }

        #endregion

    #region Analysis

        /// <summary>
        /// Runs only when Param.ContourAnalysis is on; otherwise "o.algo" is reset to 0. The values
        /// 5 and 6 in "o.algo" are always kept, and every branch below checks them before writing.
        /// </summary>
        public void AnalyzeCuts(bool force = false, bool setAsAnalyzed = false, bool postprocessor = true, bool updateSubbar = false, Double sl = 0, Double lung20_b = 0, Double lung20_c = 0, Double lung20_d = 0, Double lung20_e = 0, bool addStitchesOnFlanges = true, bool limitNotchForAngle = true)
        {
            if (Param.ContourAnalysis)
            {
                // Closed/open rectangular and square tubes, HP profiles, pipes and round bars are
                // left out of the extended analysis.
                if (Shape.Category != Profile_Category.Tubulaire_Fermee_Rectangulaire
                    && Shape.Category != Profile_Category.Tubulaire_Rectangulaire
                    && Shape.Category != Profile_Category.Tubulaire_Fermee_Carre
                    && Shape.Category != Profile_Category.Tubulaire_Carre
                    && Shape.Category != Profile_Category.Profilé_HP
                    && Shape.Category != Profile_Category.Pipe
                    && Shape.Category != Profile_Category.Round_Bar)
                {
                    // An empty "o.algo" is read as 0; a non-numeric value makes Convert.ToInt32
                    // throw.
                    PartAnalysis analysisType = (PartAnalysis)Enum.ToObject(typeof(PartAnalysis), Convert.ToInt32(!String.IsNullOrEmpty(ReadHead("o.algo")) ? ReadHead("o.algo") : "0"));
                    if ((analysisType == PartAnalysis.Extended || analysisType == PartAnalysis.ExtendedNotch) || force)
                    {
                        // ExtendedNotch without force skips the rounded pre-pass and the notch
                        // analysis and goes straight to the fine cleanup and lead-cut analysis.
                        if (analysisType == PartAnalysis.Extended || force)
                        {
                            // We pre-compute the analysis with the round
                            EpureContour(true, true, 0.01);

                            AnalyseMacro(limitNotchForAngle);

                            // After an extended pass "o.algo" becomes 1 unless it is 5 or 6.
                            if (ReadHead("o.algo").ToInt32(0) != 5 && ReadHead("o.algo").ToInt32(0) != 6)
                                WriteHead("o.algo", (1).ToString());

                            // Mark the leadcuts as analyzed
                            if (setAsAnalyzed && Path != null && Path.Count > 0)
                            {
                                for (int i = 0; i < Path.Count; i++)
                                    Path[i].LeadcutType = Blocs.LeadcutType.Analyzed;
                            }
                        }

                        // A second cleanup with a much finer tolerance (0.0001 against 0.01) runs
                        // before the lead-cut analysis in both the Extended and ExtendedNotch
                        // cases.
                        EpureContour(true, true, 0.0001);

                        // We do the analysis
                        AnalyzeLeadcuts(true, postprocessor, updateSubbar, sl, lung20_b, lung20_c, lung20_d, lung20_e, addStitchesOnFlanges);

                        // Exit
                        return;
                    }
                }

                else if (Shape.Category == Profile_Category.Tubulaire_Fermee_Rectangulaire || Shape.Category == Profile_Category.Tubulaire_Rectangulaire || Shape.Category == Profile_Category.Tubulaire_Fermee_Carre)
                {
                    // This tube branch covers only three tube categories; Tubulaire_Carre, HP,
                    // pipe and round bar fall through to the last branch and get 4.
                    if (ReadHead("o.algo").ToInt32(0) != 5 && ReadHead("o.algo").ToInt32(0) != 6)
                        WriteHead("o.algo", (3).ToString());

                    // With Unpolygonize off this branch only writes the header and does nothing to
                    // the contour.
                    if (Param.Unpolygonize)
                    {
                        // Unpolygonize the part
                        new VMacro().Unpolygonize(this, true, true);

                        // We pre-compute the analysis without the round because the operation does not work well
                        EpureContour(true, true, 0.001);

                        // Exit
                        return;
                    }
                }

                else if (ReadHead("o.algo").ToInt32(0) != 5 && ReadHead("o.algo").ToInt32(0) != 6)
                {
                    // The header is written only when it is not already 5 or 6, and the method
                    // returns without running any analysis.
                    WriteHead("o.algo", (4).ToString());
                    return;
                }
            }
            else
                if (ReadHead("o.algo").ToInt32(0) != 5 && ReadHead("o.algo").ToInt32(0) != 6)
                    WriteHead("o.algo", (0).ToString());
        }

        #endregion

        #region Convert Leadcut to Inline Outline

            /// <summary>
            /// Convert the leadcut to inline and outline contour, to be able to compare the leadcut to the coping for examples
            /// </summary>
            /// <param name="web">true if the web entity must be convert</param>
            /// <param name="topFlange">true if the top flange entity must be convert</param>
            /// <param name="bottomFlange">true if the bottom flange entity must be convert</param>
            /// <param name="backWeb">true if the back web entity must be convert</param>
            /// <param name="updateChamfers">set do detect the chamfers</param>
        public void ConvertLeadCutToInlineOutline(bool web = false, bool topFlange = false, bool bottomFlange = false, bool backWeb = false, bool updateChamfers = true)
        {
            CamHelper.ConvertLeadCutToInlineOutline(
                this, 
                web, 
                topFlange, 
                bottomFlange,
                backWeb, 
                updateChamfers);
        }

        #endregion

         #region Convert Scribing Cut to Inline Outline

        /// <summary>
        /// Convert the scribing cut to inline and outline contour, to be able to compare the scribing cut to the coping for examples
        /// </summary>
        /// <param name="web">true if the web entity must be convert</param>
        /// <param name="topFlange">true if the top flange entity must be convert</param>
        /// <param name="bottomFlange">true if the bottom flange entity must be convert</param>
        public void ConvertScribingCutToInlineOutline(bool web = false, bool topFlange = false, bool bottomFlange = false, bool backWeb = false)
        {
            CamHelper.ConvertScribingCutToInlineOutline(
                this, 
                web, 
                topFlange, 
                bottomFlange,
                backWeb);
        }

        #endregion

    #region Elongate / Shorten Part

    /// <summary>
    /// The result of the helper is returned unchanged.
    /// </summary>
    public bool Stretch(StretchHelper.PartStretchOptions options)
        {
            // Call stretch helper
            return StretchHelper.Stretch(this, options);
        }

        public bool Shorten(double shortenLength)
        {
            // Call shorten helper
            return ShortenHelper.Shorten(this, shortenLength);
        }

    #endregion
}
}
