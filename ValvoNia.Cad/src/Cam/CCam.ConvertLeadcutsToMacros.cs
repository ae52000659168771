/*
 * Converts a profile's machining between macro cuts and leadcuts, and can strip its analysis
 * results. Each public method first returns without change for the channel, deltabeam, angle,
 * tube, U and flat-bar categories. The two conversions work on a Copy(false) of this CCam, run
 * contour generation and cut analysis on it, and write the result back into this object's Path,
 * Macro, Notch and Break only when the analysis produced something. ConvertMacrosToLeadcuts
 * changes three Param analysis flags during its work and restores them on both of its branches.
 * RemoveAnalysis clears the analysis collections, rebuilds the outlines, recomputes the length and
 * resets the AnalysisStatus header.
 */
using System;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Robot;

namespace ValvoNia.Cad.Cam
{
    public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
    {
        // Header key of the program length (chosen: the key CamConverter writes Shape.Length under).
        private const string F2_LONGUEUR = "CamLength";

        #region LEADCUTS
        public void ConvertLeadcutsToMacros()
        {
            // CHANEAU is tested on its own, but it returns just like the categories in the next
            // test, so none of these profiles are ever converted.
            if (Shape.Category == Profile_Category.CHANEAU) return;
            if (Shape.Category == Profile_Category.H_DELTABEAM
                || Shape.Category == Profile_Category.H_INSIDE_DELTABEAM
                || Shape.Category == Profile_Category.CORNIERE
                || Shape.Category == Profile_Category.TUBE
                || Shape.Category == Profile_Category.U
                || Shape.Category == Profile_Category.FEUILLARD) return;
            // All the work happens on a copy, so this object keeps its state when the analysis
            // below finds no macro, notch or break.
            CCam copyCam = Copy(false);

            // Si nombre de contours en ouverture, on finalise les ruptures webs/aile côté sortie avec 1 contour de fin.
            if (copyCam.Path?.Count > 0)
            {
                copyCam.Path[Path.Count - 1].SetEnd(true);
                copyCam.Macro.Clear();
                copyCam.Notch.Clear();
                copyCam.Grugeage.Clear();
                copyCam.Outline.Clear(); // Laisse le soin au SectionParamWriter de réaliser automatiquement les profils outlines/inlines
                copyCam.Inline.Clear();
                copyCam.GenereContour();
                copyCam.EpureContour();
                copyCam.ConvertLeadCutToInlineOutline();
                copyCam.AnalyzeCuts(true, false, true, false, 0, 0, 0, 0, 0);

                // The results are adopted only if the analysis produced at least one macro or
                // notch, or a nonzero break on either side of the web or flange; otherwise this
                // object is left as it was.
                if (copyCam.Macro?.Count > 0
                    || copyCam.Notch?.Count > 0
                    || Math.Abs(copyCam.Break[CutLevel.Web, Side.Front]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Web, Side.Back]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Front]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Back]) > 0)
                {
                    // Path is replaced wholesale, but Macro and Notch are appended with AddRange,
                    // so any entries this object already holds stay in front of the new ones.
                    Path.Clear();
                    Path3D.Clear();
                    if (copyCam.Path?.Count > 0)
                        Path.AddRange(copyCam.Path);
                    Macro.AddRange(copyCam.Macro);
                    Notch.AddRange(copyCam.Notch);
                    // Breaks are copied only when at least one is nonzero; if the outer test
                    // passed on macros or notches alone, this object's own breaks are kept.
                    if (Math.Abs(copyCam.Break[CutLevel.Web, Side.Front]) > 0
                        || Math.Abs(copyCam.Break[CutLevel.Web, Side.Back]) > 0
                        || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Front]) > 0
                        || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Back]) > 0)
                    {
                        Break[CutLevel.Web, Side.Front] = copyCam.Break[CutLevel.Web, Side.Front];
                        Break[CutLevel.Web, Side.Back] = copyCam.Break[CutLevel.Web, Side.Back];
                        Break[CutLevel.Flange, Side.Front] = copyCam.Break[CutLevel.Flange, Side.Front];
                        Break[CutLevel.Flange, Side.Back] = copyCam.Break[CutLevel.Flange, Side.Back];
                    }

                    // Rebuilds the contour from the newly adopted Path.
                    GenereContour();
                }
            }
        }

        public void ConvertMacrosToLeadcuts()
        {
            if (Shape.Category == Profile_Category.CHANEAU) return;
            if (Shape.Category == Profile_Category.H_DELTABEAM
                || Shape.Category == Profile_Category.H_INSIDE_DELTABEAM
                || Shape.Category == Profile_Category.CORNIERE
                || Shape.Category == Profile_Category.TUBE
                || Shape.Category == Profile_Category.U
                || Shape.Category == Profile_Category.FEUILLARD) return;
            CCam copyCam = Copy(false);
            // Passage d'un fichier Macro en LeadCut. 
            // On ne tien pas compte de l'original (Branchement, Simplification et Fusion des macros). On conserve seulement les ruptures, Path3D et Path
            bool sCutAna = Param.CutAnalysis;
            // The three flags are saved so that both branches below can put them back.
            bool sMacroAna = Param.MacroAnalysis;
            bool sLeadcutAna = Param.LeadcutAnalysis;
            Param.CutAnalysis = false; // On désactive l'analyse des macros pour garder les macros du plan de profilage normal, sans modif du flag.
            Param.MacroAnalysis = false;
            Param.LeadcutAnalysis = true;

            // With no macro, notch or nonzero break there is nothing to convert, and the else
            // branch only restores the flags.
            if (copyCam.Macro?.Count > 0
                || copyCam.Notch?.Count > 0
                || Math.Abs(copyCam.Break[CutLevel.Web, Side.Front]) > 0
                || Math.Abs(copyCam.Break[CutLevel.Web, Side.Back]) > 0
                || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Front]) > 0
                || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Back]) > 0)
            {
                //Ruptures effacées dans la copie
                if (copyCam.Macro != null && copyCam.Macro.Count > 0)
                    for (var i = copyCam.Macro.Count - 1; i >= 0; i--)
                        copyCam.Macro.RemoveAt(i);

                // Removing from the last index down means no element shifts while the loop runs,
                // which is the same result as clearing the list.
                if (copyCam.Notch != null && copyCam.Notch.Count > 0)
                    for (var i = copyCam.Notch.Count - 1; i >= 0; i--)
                        copyCam.Notch.RemoveAt(i);

                if (Math.Abs(copyCam.Break[CutLevel.Web, Side.Front]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Web, Side.Back]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Front]) > 0
                    || Math.Abs(copyCam.Break[CutLevel.Flange, Side.Back]) > 0)
                {
                    // Zeroing the breaks on the copy keeps them from being turned into leadcuts a
                    // second time.
                    copyCam.Break[CutLevel.Web, Side.Front] = 0;
                    copyCam.Break[CutLevel.Web, Side.Back] = 0;
                    copyCam.Break[CutLevel.Flange, Side.Front] = 0;
                    copyCam.Break[CutLevel.Flange, Side.Back] = 0;
                }

                // Préparation des leadcuts
                copyCam.Path.Clear();
                copyCam.Path3D.Clear();
                // Orientation and axis shifting run while CutAnalysis and MacroAnalysis are off
                // and LeadcutAnalysis is on.
                copyCam.OrientTrigo();
                copyCam.ShiftWithAxisLimit();

                // Restore default param.
                Param.CutAnalysis = sCutAna;
                Param.MacroAnalysis = sMacroAna;
                Param.LeadcutAnalysis = sLeadcutAna;

                // By this point the caller's flags are back in place, so the second copy and the
                // analyzer run with the caller's settings.
                var leadCutCam = copyCam.Copy(false);

                // Génère les LeadCut dans this copy. 
                var la = new LeadcutAnalyzer(leadCutCam);

                // Interpolation des leadcuts dans le cam de base.
                la.Interpolate(Leadcut.FlangeRightMinus, true);

                // This object is rewritten only if interpolation left at least one path in
                // leadCutCam; otherwise its macros, notches and breaks stay untouched.
                if (leadCutCam.Path != null && leadCutCam.Path.Count > 0)
                {
                    //Ruptures effacées dans this
                    if (Macro != null && Macro.Count > 0)
                        for (var i = Macro.Count - 1; i >= 0; i--)
                            Macro.RemoveAt(i);

                    if (Notch != null && Notch.Count > 0)
                        for (var i = Notch.Count - 1; i >= 0; i--)
                            Notch.RemoveAt(i);

                    // Same reset as on the copy: every break level and side goes back to zero
                    // before new values are taken over.
                    if (Math.Abs(Break[CutLevel.Web, Side.Front]) > 0
                        || Math.Abs(Break[CutLevel.Web, Side.Back]) > 0
                        || Math.Abs(Break[CutLevel.Flange, Side.Front]) > 0
                        || Math.Abs(Break[CutLevel.Flange, Side.Back]) > 0)
                    {
                        Break[CutLevel.Web, Side.Front] = 0;
                        Break[CutLevel.Web, Side.Back] = 0;
                        Break[CutLevel.Flange, Side.Front] = 0;
                        Break[CutLevel.Flange, Side.Back] = 0;
                    }

                    // Outline est une génération basée sur le path. Le path 3D ne permet pas d'avoir la coordonnée des congés. 
                    // Il faut donc gérer le chanfrein dans Conture.  
                    if (Outline?.Count > 0 || Inline?.Count > 0)
                    {
                        Outline.Clear();
                        Inline.Clear();
                    }

                    // Shifting and pruning run on this object's own Path before the end flag is
                    // set on its last element.
                    ShiftWithAxisLimit();
                    EpureContour();
                    // The end flag is set before the copy's paths are appended, so it marks the
                    // last of this object's own paths, not of the combined list.
                    if (Path.Count > 0)
                        Path[Path.Count - 1].SetEnd(true);


                    // Récupérations des path et des ruptures de copyCam pour compléter le fichier de production (présence de préchanfrein, de prépercement, de pliage).
                    if (copyCam.Path != null && copyCam.Path.Count > 0)
                        Path.AddRange(copyCam.Path); // on ajoute les path appartenant au cam du profilage normal pour intégrer le pliage et les fonctions adjacentes

                    // Only positive break values are carried over; a zero or negative value leaves
                    // this object's break at the zero set above.
                    if (copyCam.Break[CutLevel.Web, Side.Front] > 0)
                        Break[CutLevel.Web, Side.Front] = copyCam.Break[CutLevel.Web, Side.Front];
                    if (copyCam.Break[CutLevel.Web, Side.Back] > 0)
                        Break[CutLevel.Web, Side.Back] = copyCam.Break[CutLevel.Web, Side.Back];
                    if (copyCam.Break[CutLevel.Flange, Side.Front] > 0)
                        Break[CutLevel.Flange, Side.Front] = copyCam.Break[CutLevel.Flange, Side.Front];
                    if (copyCam.Break[CutLevel.Flange, Side.Back] > 0)
                        Break[CutLevel.Flange, Side.Back] = copyCam.Break[CutLevel.Flange, Side.Back];

                    // The leadcut analysis runs last, on the combined Path and the final breaks.
                    AnalyzeLeadcuts(true, true);
                }
            }
            else
            {
                Param.CutAnalysis = sCutAna;
                Param.MacroAnalysis = sMacroAna;
                Param.LeadcutAnalysis = sLeadcutAna;
            }
        }

        public void RemoveAnalysis()
        {
            // The same categories are excluded here, so their analysis data is never removed.
            if (Shape.Category == Profile_Category.CHANEAU) return;
            if (Shape.Category == Profile_Category.H_DELTABEAM
                || Shape.Category == Profile_Category.H_INSIDE_DELTABEAM
                || Shape.Category == Profile_Category.CORNIERE
                || Shape.Category == Profile_Category.TUBE
                || Shape.Category == Profile_Category.U
                || Shape.Category == Profile_Category.FEUILLARD) return;
            // Break gets a new CamBreak instead of having its four entries zeroed as in the
            // conversions.
            Macro.Clear();
            Break = new CamBreak();
            Grugeage.Clear();
            Input.Clear();
            Notch.Clear();
            // For the PALPLANCHE and PALPLANCHE_Z sheet-pile categories, outlines at the
            // AME_ARRIERE level are kept; for all others they are dropped before the rebuild.
            if (Shape.Category != Profile_Category.PALPLANCHE && Shape.Category != Profile_Category.PALPLANCHE_Z)
            {
                Outline.RemoveAll(o => o.niv == Niveau.AME_ARRIERE);
            }
            UpdateCamContourWithChamfers(false); // On sauvegarde le slope dans shape chanfrein avant d'écraser le tableau des outlines
            ConvertLeadCutToInlineOutline(true, true, true, true, false);
            // Outline must hold entries here; for a non-nullable X, Enumerable.Min and Max throw
            // on an empty sequence.
            var minX = Outline.Min(o => o.X);
            var maxX = Outline.Max(o => o.X);
            // For example, outline X values from 120 to 6120 give a length of 6000, which is
            // written to the header.
            Shape.Length = Math.Abs(maxX - minX);
            WriteHead(F2_LONGUEUR, Shape.Length.ToString());
            // Translating by -minX moves the outline to start at zero: with the values above, X
            // then runs from 0 to 6000.
            TranslateCamAxisX(-minX);
            UpdateCamContourWithChamfers(true);
            // A status of 5 is kept as it is; any other value is overwritten with 0 below.
            if (ReadHead("AnalysisStatus").ToInt32(0) == 5) return;


            WriteHead("AnalysisStatus", 0.ToString());
        }
        #endregion
    }
}
