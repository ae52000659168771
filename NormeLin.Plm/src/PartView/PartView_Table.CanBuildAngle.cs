/*
 * Decides which plate, gusset and flat-standard rows can be converted, runs the conversions, and
 * prepares CAM programs for sub-assemblies. Each Build method first calls its matching CanBuild
 * check, reads the row's CAM string into a CPostCam, and asks a FlatStdConverter to transform it.
 * On success it copies the converted shape and profile back onto the row and refreshes the CAM 3D
 * and part tooling. The private SubAssembly helpers take a CCam and SubAssemblyOptions and switch
 * operations to manual or strip drilling macros, depending on which work the options leave until
 * after assembly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Services.Cad;
using NormeLin.Base.Profile;

namespace NormeLin.Plm.PartView
{
    using PartMarking = ValvoNia.Cad.Cam3D.Toolings.PartMarking;
    using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
    public partial class PartView_Table : SortableBindingList<PartView_Row>
    {
        #region FLATSTD BUILD

        /// <summary>
        /// Verifie si la selection est d'un type PART, a un profil, est une tôle ou un gousset et a un CAM valide.
        /// </summary>
        public bool CanBuildAngle(PartView_Row row)
        {
            // Short-circuit order means a null row returns false before any member is read; rows
            // that are, or belong to, a sub-assembly are excluded, and categories are matched by
            // their ToString names, so only GOUSSET or Tole pass.
            bool returnValue =
                row != null
                && !(row.RowIsSubAssembly || row.RowIsPartOfSubAssembly)
                && !CompareFunctions.NullOrDbNull(row.PRF_ID)
                && (row.PRF_CAT.ToString() == Profile_Category.GOUSSET.ToString() || row.PRF_CAT.ToString() == Profile_Category.Tole.ToString())
                && !CompareFunctions.NullOrDbNull(row.PCE_CAM);

            return returnValue;
        }

        /// <summary>
        /// Exécute l'opération du traitement normale
        /// </summary>
        public void BuildFlatStd(PartView_Row plateRow, FlatStdConverterParams param)
        {
            // Every exit from this method is logged; when the check fails nothing on the row
            // changes.
            if (CanBuildFlatStd(plateRow))
            {
                string camString = plateRow.GetPartRow().GetManager(false).CamString;
                if (camString == String.Empty)
                {
                    // An empty program is only logged as information; reading and conversion still
                    // run on the empty string.
                    Log.WriteLog(LogEventType.INFO, "FlatStd Build", "Le programme FlatStd est vide.", "");
                }

                CPostCam cam = new CPostCam();

                FlatStdConverter converter;
                bool result;
                double xMin;
                double yMin;
                double zMin;
                Matrix matrix;

                // Unlike BuildPlate, the converter uses the caller's parameters rather than
                // FlatStdConverterParams.FromParams().
                converter = new FlatStdConverter(param);

                // Handlers are attached before conversion so profile requests and solution choices
                // raised during TryConvertToFlatStd reach this table, and are detached again after
                // the result is handled.
                converter.ProfileFlatStdPlatRequired += Profile_Required;
                converter.SelectFlatStdSolution += OnConverterSelectFlatStdSolution;

                cam.Lire(camString);
                result = converter.TryConvertToFlatStd(cam, out xMin, out yMin, out zMin, out matrix);

                if (result)
                {
                    // The category is read after conversion, so it reflects the converted shape;
                    // only STD_FLANGE shapes get the notch override check.
                    if (cam.Shape.Category == Profile_Category.STD_FLANGE)
                        converter.VerifieNotchOverrideParam(cam);

                    // Marks flagged OnFlatStd or OnSide are reset to the origin and all end up
                    // OnSide; for example, an OnFlatStd mark at (120, 40, 0) becomes OnSide at (0,
                    // 0, 0), while marks with other statuses keep their positions.
                    foreach (var m in cam.Mark)
                    {
                        if (m.Status == MarkStatus.OnFlatStd || m.Status == MarkStatus.OnSide)
                        {
                            m.X = 0;
                            m.Y = 0;
                            m.Z = 0;
                            m.Status = MarkStatus.OnSide;
                        }
                    }
                    // The conversion matrix is applied only to rows that stand alone, not to parts
                    // inside a sub-assembly.
                    if (matrix != null)
                    {
                        if (!plateRow.RowIsPartOfSubAssembly)
                        {
                            plateRow.UpdateItemMatrix(matrix);
                        }
                    }
                    // The profile is looked up from the PCE_MCG header value and the shape unit;
                    // if none is found the row keeps its old values, yet success is still logged
                    // below.
                    var profile = GetProfil(cam.ReadHead("PCE_MCG"), cam.Shape.Unit);
                    if (profile != null)
                    {
                        // SuspendUpdating is held true only while the row fields are set and lead
                        // cuts are post-processed, and is cleared before UpdateCam3DWithCam pushes
                        // the program.
                        plateRow.GetPartRow().GetManager(false).Context.SuspendUpdating = true;

                        plateRow.PRF_ID = profile.PRF_ID;
                        plateRow.PCE_WDT = cam.Shape.Width;
                        plateRow.PCE_LEN = cam.Shape.Length;
                        List<CamPath> path = cam.Path;
                        // Lead cuts are post-processed only when the path list exists and holds at
                        // least one entry.
                        if ((path == null ? false : path.Count > 0))
                        {
                            cam.PostProcessLeadcuts();
                        }
                        plateRow.GetPartRow().GetManager(false).Context.SuspendUpdating = false;

                        plateRow.GetPartRow().UpdateCam3DWithCam(cam);
                        plateRow.UpdateParttool(true);
                    }
                    Log.WriteLog(LogEventType.INFO, "Debitage Profil", "Généré avec succès", "");
                }
                else
                {
                    Log.WriteLog(LogEventType.INFO, "Debitage Profil", "Impossible de générer", "");
                }
                converter.ProfileFlatStdPlatRequired -= Profile_Required;
                converter.SelectFlatStdSolution -= OnConverterSelectFlatStdSolution;
            }
            else
            {
                Log.WriteLog(LogEventType.INFO, "Debitage Profil", "La génération de debitage d'un profil est impossible", "");
            }
        }

        /// <summary>
        /// Forwards converter events to OnSelectFlatStdSolution, which re-raises them with this
        /// table as the sender.
        /// </summary>
        private void OnConverterSelectFlatStdSolution(object sender, FlatStdSelectSolutionEventArgs e)
        {
            OnSelectFlatStdSolution(e);
        }

        /// <summary>
        /// Appelle l'événement SelectFlatStdSolution
        /// </summary>
        protected virtual void OnSelectFlatStdSolution(FlatStdSelectSolutionEventArgs e)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot leave a null to invoke; derived classes can override this to
            // change how the event is raised.
            FlatStdSelectSolutionEventHandler selectFlatStdSolution = SelectFlatStdSolution;
            if (selectFlatStdSolution != null)
            {
                selectFlatStdSolution(this, e);
            }
        }
        /// <summary>
        /// Vérifie si un pré-debitage Standard est possible.
        /// </summary>
        /// <param name="plateRow">La tôle sélectionnée</param>
        /// <returns>True - si possible, False - si nom.</returns>
        public bool CanBuildFlatStd(PartView_Row plateRow)
        {
            // Besides a Tole category, a profile and a CAM program, a non-empty
            // StandardFlatsPrefix is required; any failed condition returns false without side
            // effects.
            bool returnValue = plateRow != null
                && !CompareFunctions.NullOrDbNull(plateRow.PRF_ID)
                && plateRow.PRF_CAT.ToString() == Profile_Category.Tole.ToString()
                && !string.IsNullOrEmpty(Param.StandardFlatsPrefix)
                && !CompareFunctions.NullOrDbNull(plateRow.PCE_CAM);
            return returnValue;
        }
        /// <summary>
        /// Genere un debitage gousset depuis les paramètres courants.
        /// </summary>
        /// <param name="getUpdatedAutoMark"> Fonction permettant de gérer les marquages auto pour chaque pièce plates matière.</param>
        public bool BuildPlate(PartView_Row flatStdRow, Func<Part, PartMarking> getUpdatedAutoMark)
        {
            // The delegate is validated before the row, so a null getUpdatedAutoMark throws even
            // when the row could not be built.
            if (getUpdatedAutoMark == null)
                throw new ArgumentNullException("getUpdatedAutoMark");

            if (CanBuildPlate(flatStdRow))
            {
                string camString = flatStdRow.GetPartRow().GetManager(false).CamString;
                if (camString == String.Empty)
                {
                    Log.WriteLog(LogEventType.INFO, "Gousset Build", "Le programme Gousset est vide.", "");
                }
                CPostCam cam = new CPostCam();

                cam.Lire(camString);

                // Converter settings come from FlatStdConverterParams.FromParams() rather than
                // from a caller-supplied object.
                FlatStdConverter converter = new FlatStdConverter(FlatStdConverterParams.FromParams());

                Matrix matrix = null;
                // Returns true only when conversion succeeds and a profile is found; every other
                // path falls through to return false.
                if (converter.TryConvertToPlate(cam, out matrix))
                {
                    var profile = GetProfil(cam.ReadHead("PCE_MCG"), cam.Shape.Unit);

                    if (profile != null)
                    {
                        // Full update level is set together with SuspendUpdating, before the CAM
                        // reference is cleared and the row fields are rewritten.
                        flatStdRow.GetPartRow().GetManager(false).Context.SuspendUpdating = true;
                        flatStdRow.GetPartRow().GetManager(false).Context.Level = Cam3DUpdateLevel.Full;

                        {
                            // PCE_CAM is set to DBNull before the first UpdateCam3DWithCam call,
                            // which then receives the converted cam.
                            flatStdRow.GetPartRow().PCE_CAM = DBNull.Value;
                            flatStdRow.PRF_ID = profile.PRF_ID;
                            flatStdRow.PCE_WDT = cam.Shape.Width;
                            flatStdRow.PCE_LEN = cam.Shape.Length;
                            // This first update makes CurrentCam3D reflect the converted program,
                            // so the part read next is the one whose auto mark is checked.
                            flatStdRow.GetPartRow().UpdateCam3DWithCam(cam, true);
                            // Only the first part of the project structure is examined for auto
                            // marks.
                            var part = flatStdRow.GetPartRow().GetManager(false).CurrentCam3D.ProjectStructure.Parts.GetFirst();
                            if (part.ContainAutoMark())
                            {
                                // The callback decides the new marking; a null result leaves parts
                                // null, which leads to the auto mark simply being deleted.
                                var markings = getUpdatedAutoMark(part);
                                PartMarking[] parts = null;
                                if (markings != null)
                                {
                                    // A multiline marking is split by GetSplitedMultiLineMarking
                                    // with an argument of 5, and a single-line marking is wrapped
                                    // in a one-element array, so both cases share the loop below.
                                    if (markings.IsMultiline)
                                        parts = markings.GetSplitedMultiLineMarking(5);
                                    else
                                    {
                                        parts = new PartMarking[1];
                                        parts[0] = markings;
                                    }
                                }

                                if (parts != null)
                                {
                                    // The existing auto mark is deleted once, then every marking
                                    // line adds its own, so all parts of a split multiline
                                    // marking are left on the program.
                                    bool deleted = CCam.DeleteAutoMark(cam);
                                    foreach (var item in parts)
                                    {
                                        // If DeleteAutoMark reports false, no marking line is
                                        // added.
                                        if (deleted)
                                        {
                                            if (CCam.AddAutoMark(cam, item.Text, CamConverter.ToCam(item.Process), item.Point))
                                            {
                                                // Each added mark resets PCE_CHK to 0, but only when
                                                // Param.PartChecking is enabled.
                                                if (Param.PartChecking)
                                                    flatStdRow.GetPartRow().PCE_CHK = 0;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // No replacement marking was returned, so the existing auto
                                    // mark is removed without adding a new one.
                                    CCam.DeleteAutoMark(cam);
                                }
                            }

                            // As in BuildFlatStd, the matrix is applied only to rows that are not
                            // part of a sub-assembly.
                            if (matrix != null)
                            {
                                if (!flatStdRow.RowIsPartOfSubAssembly)
                                {
                                    flatStdRow.UpdateItemMatrix(matrix);
                                }
                            }

                        }

                        flatStdRow.GetPartRow().GetManager(false).Context.SuspendUpdating = false;

                        // A second update pushes the cam again after the auto mark changes, then
                        // part tooling is refreshed.
                        flatStdRow.GetPartRow().UpdateCam3DWithCam(cam, true);
                        flatStdRow.UpdateParttool(true);
                        return true;
                    }
                }

            }
            return false;
        }
        /// <summary>
        /// Vérifie si un pré-debitage Gousset est possible.
        /// </summary>
        /// <param name="flatStdRow">La tôle sélectionnée</param>
        /// <returns>True - si possible, False - si nom.</returns>
        public bool CanBuildPlate(PartView_Row flatStdRow)
        {
            // Needs a GOUSSET category, a profile, a CAM program and a non-null gusset prefix; the
            // prefix is checked only for null.
            bool returnValue = flatStdRow != null
                && !CompareFunctions.NullOrDbNull(flatStdRow.PRF_ID)
                && flatStdRow.PRF_CAT.ToString() == Profile_Category.GOUSSET.ToString()
                && Param.GetGussetPrefix() != null
                && !CompareFunctions.NullOrDbNull(flatStdRow.PCE_CAM);

            return returnValue;
        }

        #endregion

        #region SUBASSEMBLY BUILD

        /// <summary>
        /// Passe les plis, découpes, macros de pliage, fraisages et palpages en manuel
        /// </summary>
        private void SetAssemblyOperationsManual(CCam cam)
        {
            // Folds are set to Selected rather than Manual, while paths, fold macros, milling and
            // probing are all set to Manual; no option decides which collections are touched.
            if (cam == null)
            {
                throw new ArgumentNullException("cam");
            }

            foreach (CamFold current in cam.Fold)
            {
                current.Status = FoldStatus.Selected;
            }
            foreach (CamPath current2 in cam.Path)
            {
                current2.Status = PathStatus.Manual;
            }
            foreach (var current3 in cam.MacroFold)
            {
                current3.status = MacroStatus.Manual;
            }
            foreach (CamPath current4 in cam.Milling)
            {
                current4.Status = PathStatus.Manual;
            }
            foreach (CamHole current5 in cam.Probing)
            {
                current5.Status = HoleStatus.Manual;
            }
        }

        /// <summary>
        /// Supprime les macros de perçage quand le perçage est fait après assemblage
        /// </summary>
        private void RemoveDrillingMacros(CCam cam, SubAssemblyOptions options)
        {
            // Both arguments are checked before use, and nothing changes unless DrillAfterAssembly
            // is set.
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (cam == null)
            {
                throw new ArgumentNullException("cam");
            }

            if (options.DrillAfterAssembly)
            {
                bool removedMacro = false;
                // After RemoveAt the index is moved back one so the element that slid into slot i
                // is examined next; with drilling macros at 2 and 3, removing 2 drops i to 1, the
                // increment returns it to 2, and the former entry 3 is checked there.
                for (int i = 0; i < cam.Macro.Count; i++)
                {
                    PartMacroGroup group = ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetGroup(cam.Macro[i].nom);
                    if (group == PartMacroGroup.Drilling)
                    {
                        cam.Macro.RemoveAt(i);
                        i--;
                        removedMacro = true;
                    }
                }
                // The contour is regenerated only when at least one macro was removed.
                if (removedMacro)
                {
                    cam.GenereContour(true);
                }
            }
        }

        /// <summary>
        /// When DrillAfterAssembly is set, every hole becomes Manual and drilling macros are
        /// removed, with the contour regenerated only if any were found.
        /// </summary>
        private void SetDrillingManual(CCam cam, SubAssemblyOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }

            if (cam == null)
            {
                throw new ArgumentNullException("cam");
            }

            if (options.DrillAfterAssembly)
            {
                foreach (CamHole current in cam.Hole)
                {
                    current.Status = HoleStatus.Manual;
                }
                // Drilling macros are gathered first and removed after the loop, so the collection
                // is not altered while it is being enumerated.
                List<ValvoNia.Cad.Cam.Blocs.CamMacro> macroToRemove = new List<ValvoNia.Cad.Cam.Blocs.CamMacro>();
                foreach (var current2 in cam.Macro)
                {
                    PartMacroGroup group = ValvoNia.Cad.Cam3D.Toolings.PartMacro.GetGroup(current2.nom);
                    if (group == PartMacroGroup.Drilling)
                    {
                        if (options.DrillAfterAssembly)
                        {
                            macroToRemove.Add(current2);
                        }
                    }
                }
                if (macroToRemove.Count > 0)
                {
                    foreach (var macro in macroToRemove)
                    {
                        cam.Macro.Remove(macro);
                    }
                    cam.GenereContour(true);
                }
            }
        }

        /// <summary>
        /// Sets every scribing path to Manual when ScribingAfterAssembly is set; otherwise statuses
        /// are left as they are.
        /// </summary>
        private void SetScribingManual(CCam cam, SubAssemblyOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (cam == null)
            {
                throw new ArgumentNullException("cam");
            }
            if (options.ScribingAfterAssembly)
            {
                foreach (CamPath current in cam.Scribing)
                {
                    current.Status = PathStatus.Manual;
                }
            }
        }

        /// <summary>
        /// Unlike the other helpers, this one changes every mark whichever way the option is set:
        /// Manual when MarkingAfterAssembly is true, Auto otherwise.
        /// </summary>
        private void SetMarkingStatus(CCam cam, SubAssemblyOptions options)
        {
            if (options == null)
            {
                throw new ArgumentNullException("options");
            }
            if (cam == null)
            {
                throw new ArgumentNullException("cam");
            }
            foreach (CamMark current in cam.Mark)
            {
                if (options.MarkingAfterAssembly)
                {
                    current.Status = MarkStatus.Manual;
                }
                else
                {
                    current.Status = MarkStatus.Auto;
                }
            }
        }

        #endregion

    }
}
