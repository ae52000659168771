/*
 * Converts a part's toolings into scribing marks in its CAM data. Load runs once: it reads the
 * part's Cam3D and CAM string, keeps only a few profile types, and builds a list of PartScribing
 * for each tooling the options select, keyed by tooling Id. UpdatePartWithScribings adds those
 * scribings to the cloned Cam3D part and to the CCam scribing list. It then removes or resets the
 * CCam data of each converted tooling type, regenerates contours and bloc inputs, and writes the
 * CCam back to the part row. Load must come first, because UpdatePartWithScribings throws
 * otherwise, and Dispose drops the references kept between the two calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Part;
using ValvoNia.Services.Cad;
using ValvoNia.Cad.Cam3D.BaseData;
using NormeLin.Plm;
using NormeLin;
using ValvoNia.Base.Enums;
using Param = ValvoNia.Base.Param;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;




namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    /// <summary>
    /// Permet de convertir des tooling en entailles sur une part
    /// </summary>
    public class LeadCutConverter : IDisposable
    {
        /// <summary>
        /// Maps a tooling Id to the scribings built from it; one tooling can give several
        /// scribings. An Id is stored at most once, and the first tooling type that claims it in
        /// ProcessTooling keeps it.
        /// </summary>
        private Dictionary<int, List<PartScribing>> scribingsByToolingId;                    //Liste des entailles à convertir

        /// <summary>
        /// CCam parsed from the part manager's CAM string, or built by the part row when parsing
        /// gives an unknown type; it stays null when the profile is not supported.
        /// </summary>
        private CCam ccam;                                                      //Objet Cam existant
        /// <summary>
        /// Clone of the manager's Cam3D; the scribings are added to its first part in
        /// UpdatePartWithScribings.
        /// </summary>
        private Cam3D cam3D;                                                    //Objet Cam3D du plmpart
        private Part_Row partRow;                                               //Plm part
        private ScribingConversionOptions options;                              //Options de conversion
        /// <summary>
        /// Set at the end of a Load that does not throw, so later Load calls do nothing and
        /// UpdatePartWithScribings is allowed to run.
        /// </summary>
        private bool loaded;                                                    //Booléen indiquant si les informations de la part ont été chargées

        /// <summary>
        /// Starts as an UnknownProfile in Load and is replaced by the first part's profile;
        /// UpdatePartWithScribings reads its Type to decide whether contours are regenerated.
        /// </summary>
        private Profile profil;                                                 //Forme de la part

        /// <summary>
        /// Only stores its arguments; no part data is read until Load is called.
        /// </summary>
        public LeadCutConverter(Part_Row partRow, ScribingConversionOptions options)
        {
            this.partRow = partRow;
            this.options = options;
        }

        /// <summary>
        /// Charge les informations de la part en fonction des options de conversion
        /// </summary>
        public void Load()
        {
            if (!this.loaded)
            {
                // Default values are set first, so an unsupported part still leaves an empty map
                // and a non-null profile for UpdatePartWithScribings.
                this.profil = new UnknownProfile();
                this.scribingsByToolingId = new Dictionary<int, List<PartScribing>>();

                Cam3DUpdateLevel updateLevel = Cam3DUpdateLevel.UpdateNomenclatures;

                // When only tooling with errors is wanted, the manager reads toolings from the PLM
                // part tooling table and loads a lazy Cam3D instead of updating nomenclatures.
                if (options.OnlyToolingWithError)
                {
                    this.partRow.GetManager().Context.ToolingsSource = Cam3DUpdateToolingsSource.PlmPartToolingTable;
                    updateLevel = Cam3DUpdateLevel.LazyCam3D;
                }

                Cam3D cam3D = this.partRow.GetManager().GetCam3D(updateLevel) as Cam3D;
                // The try/finally ensures that DisposeManager runs whether the body below
                // completes, returns early through the nested checks, or throws.
                try
                {
                    if (cam3D != null)
                    {
                        // The converter works on a clone, and the scribings added later go into
                        // this copy.
                        this.cam3D = (Cam3D)cam3D.Clone();

                        Part part = this.cam3D.ProjectStructure.Parts.GetFirst();
                        if (part != null)
                        {
                            // A null profile skips all conversion but leaves profil null; the
                            // constructor default is only kept when GetProfile is never reached.
                            this.profil = part.GetProfile();
                            if (this.profil != null)
                            {
                                //On se limite aux formes connues
                                if (this.profil.Type == SectionType.I ||
                                    this.profil.Type == SectionType.U ||
                                    this.profil.Type == SectionType.RU ||
                                    this.profil.Type == SectionType.RO ||
                                    this.profil.Type == SectionType.Plate)
                                {
                                    // Copies the manager's CAM string before parsing it into a
                                    // fresh CCam.
                                    string camString = (string)this.partRow.GetManager().CamString.Clone();

                                    this.ccam = new CCam();
                                    this.ccam.Lire(camString);

                                    // When the parsed CAM has an unknown type, the part row builds
                                    // a new CCam instead.
                                    if (this.ccam == null || this.ccam.type == CamEntitee.CAM_UNKNOW)
                                    {
                                        this.ccam = this.partRow.BuildCam();
                                    }

                                    // Conversion only happens for a CCam of piece type; any other
                                    // type leaves the map empty, so UpdatePartWithScribings
                                    // returns false.
                                    if (this.ccam != null && this.ccam.type == CamEntitee.CAM_PIECE)
                                    {
                                        //Calcul des entailles à partir des tooling breaks
                                        ProcessTooling(part, this.options);
                                    }
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // Runs after every path through the try, so the manager is released before the
                    // converter keeps only its own copies of the CCam and Cam3D.
                    this.partRow.DisposeManager();
                }

                // Reached only when nothing above throws; an exception leaves loaded false, so a
                // later Load call starts over.
                this.loaded = true;
            }
        }

        /// <summary>
        /// Met à jour la part avec les entailles calculées dans la fonction Load()
        /// Un tooling peut correspondre à plusieurs entailles en cam si le tooling cache un tooling avec liaison logique
        /// </summary>
        public bool UpdatePartWithScribings()
        {
            // Load must have run; the map it builds is what this method reads.
            if (!this.loaded)
                throw new InvalidOperationException();

            // With no collected scribings the CAM is left untouched and false is returned. A break
            // or macro whose conversion gave an empty list still counts here, so the regeneration
            // below runs.
            if (this.scribingsByToolingId.Count > 0)
            {
                // Each flag records that a tooling type was converted, so that only the matching
                // bloc inputs are rebuilt after the loop.
                bool breakNeedUpdate = false;
                bool foldNeedUpdate = false;
                bool leadcutNeedUpdate = false;
                bool chamferNeedUpdate = false;

                foreach (int key in this.scribingsByToolingId.Keys)
                {
                    // The tooling-type handling below runs once per scribing, not once per
                    // tooling. For example, a macro giving three scribings removes its same-named
                    // CCam entries three times, and only the first removal finds anything.
                    foreach (PartScribing entailleToAdd in this.scribingsByToolingId[key])
                    {
                        Part part = this.cam3D.ProjectStructure.Parts.GetFirst();
                        if (part != null)
                        {
                            part.AddTooling(entailleToAdd);

                            // Only scribings that turn into at least one CAM path change the CCam
                            // and trigger the tooling-specific cleanup.
                            List<CamPath> ctools = CamConverter.ToCam(entailleToAdd);

                            if (ctools != null && ctools.Count > 0)
                            {
                                //Couper le trajet du Ccam existant si nécessaire avant d'ajouter les entailles
                                if (this.ccam.Scribing.Count > 0)
                                {
                                    // Marks the current last scribing path as ended, so the new
                                    // paths do not continue the previous path.
                                    this.ccam.Scribing[this.ccam.Scribing.Count - 1].SetEnd(true);
                                }

                                foreach (CamPath ctool in ctools)
                                {
                                    this.ccam.Scribing.Add(ctool);
                                }

                                // Looks up the original tooling by the map key in the cloned part,
                                // to choose what CAM data must be dropped for its type.
                                PartTooling tooling = part.GetToolings().GetItemById(key);

                                switch (tooling.ToolingType)
                                {
                                    // Each case records a transformation on the part row for its
                                    // tooling type before it edits the CCam.
                                    case ToolingType.Break:
                                        this.partRow.TryAddPartToolTransformation(Usinage.Transformation_Coupe);
                                        PartBreak partBreak = (PartBreak)tooling;
                                        // The cut table is only edited when the CCam holds break
                                        // data. Row 0 is the web cut and row 1 the flange cut;
                                        // column 0 is the left side and column 1 the right. For
                                        // example, a Flange break on the right side zeroes cut[1,
                                        // 1].
                                        if (this.ccam.Break.Count() > 0)
                                        {
                                            breakNeedUpdate = true;

                                            switch (partBreak.Type)
                                            {
                                                case PartBreakType.Web:

                                                    //Coupe a passe en 2D
                                                    if (partBreak.Side == PartBreakSide.Left)
                                                    {
                                                        this.ccam.Break.cut[0, 0] = 0.0;
                                                    }
                                                    else
                                                    {
                                                        this.ccam.Break.cut[0, 1] = 0.0;
                                                    }

                                                    break;

                                                case PartBreakType.Flange:

                                                    //Coupe b passe en 2D
                                                    if (partBreak.Side == PartBreakSide.Left)
                                                    {
                                                        this.ccam.Break.cut[1, 0] = 0.0;
                                                    }
                                                    else
                                                    {
                                                        this.ccam.Break.cut[1, 1] = 0.0;
                                                    }

                                                    break;

                                                case PartBreakType.Both:

                                                    //Coupes a et b passe en 2D
                                                    if (partBreak.Side == PartBreakSide.Left)
                                                    {
                                                        this.ccam.Break.cut[0, 0] = 0.0;
                                                        this.ccam.Break.cut[1, 0] = 0.0;
                                                    }
                                                    else
                                                    {
                                                        this.ccam.Break.cut[0, 1] = 0.0;
                                                        this.ccam.Break.cut[1, 1] = 0.0;
                                                    }

                                                    break;
                                            }
                                        }
                                        break;
                                    case ToolingType.Macro:
                                        {
                                            {
                                                this.partRow.TryAddPartToolTransformation(Usinage.Transformation_Grugeage);
                                                // Nothing is rebuilt later for macros; the CCam is
                                                // only changed by removing entries whose name equals
                                                // the tooling's name.
                                                PartMacro partMacro = (PartMacro)tooling;

                                                //Retirer les macros existantes en la sauvegardant la macro en cam
                                                if (this.ccam.Macro.Count > 0)
                                                {
                                                    // All three lists are walked backwards, so that
                                                    // RemoveAt does not shift entries that have not been
                                                    // checked yet.
                                                    for (int i = this.ccam.Macro.Count - 1; i >= 0; i--)
                                                    {
                                                        if (this.ccam.Macro[i].nom == partMacro.Name)
                                                        {
                                                            this.ccam.Macro.RemoveAt(i);
                                                        }
                                                    }
                                                }

                                                if (this.ccam.MacroFold.Count > 0)
                                                {
                                                    for (int i = this.ccam.MacroFold.Count - 1; i >= 0; i--)
                                                    {
                                                        if (this.ccam.MacroFold[i].nom == partMacro.Name)
                                                        {
                                                            this.ccam.MacroFold.RemoveAt(i);
                                                        }
                                                    }
                                                }

                                                if (this.ccam.Notch.Count > 0)
                                                {
                                                    for (int i = this.ccam.Notch.Count - 1; i >= 0; i--)
                                                    {
                                                        if (this.ccam.Notch[i].nom == partMacro.Name)
                                                        {
                                                            this.ccam.Notch.RemoveAt(i);
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    case ToolingType.Leadcut:
                                        {
                                            {
                                                this.partRow.TryAddPartToolTransformation(Usinage.Transformation_Grugeage);
                                                // Clearing Path here also empties the snapshot taken
                                                // after the loop, so converting a leadcut drops
                                                // every existing path entry, not just the leadcut's
                                                // own.
                                                this.ccam.Path.Clear();
                                                this.ccam.Path3D.Clear();
                                                leadcutNeedUpdate = true;
                                                break;
                                            }
                                        }
                                    case ToolingType.Fold:
                                        {
                                            this.partRow.TryAddPartToolTransformation(Usinage.Transformation_Pliage);
                                            foldNeedUpdate = true;
                                            // Clears all fold data of the CCam; the fold input is
                                            // removed after the loop.
                                            this.ccam.Fold.Clear();

                                            break;
                                        }
                                    case ToolingType.Chamfer:
                                        {
                                            this.partRow.TryAddPartToolTransformation(Usinage.Transformation_Chanfrein);
                                            chamferNeedUpdate = true;

                                            // Every outer and inner contour with a chamfer gets
                                            // its chamfer type set to none and its four values
                                            // zeroed.
                                            if (this.ccam.Outline.Count > 0)
                                            {
                                                foreach (CamContour contur in this.ccam.Outline)
                                                {
                                                    if (contur.Chamfer != ContourChamfer.None)
                                                    {
                                                        contur.Chamfer = ContourChamfer.None;
                                                        contur.V0 = 0.0;
                                                        contur.V1 = 0.0;
                                                        contur.V2 = 0.0;
                                                        contur.V3 = 0.0;
                                                    }
                                                }
                                            }

                                            if (this.ccam.Inline.Count > 0)
                                            {
                                                foreach (CamContour contur in this.ccam.Inline)
                                                {
                                                    if (contur.Chamfer != ContourChamfer.None)
                                                    {
                                                        contur.Chamfer = ContourChamfer.None;
                                                        contur.V0 = 0.0;
                                                        contur.V1 = 0.0;
                                                        contur.V2 = 0.0;
                                                        contur.V3 = 0.0;
                                                    }
                                                }
                                            }

                                            break;
                                        }
                                }
                            }
                        }
                    }
                }


                // Saves the current Path entries, so that they are put back after contour
                // generation whatever GenereContour does to Path.
                List<CamPath> scriblings = new List<CamPath>();

                if (this.ccam.Path != null && this.ccam.Path.Count > 0)
                {
                    foreach (CamPath scrib in this.ccam.Path)
                    {
                        scriblings.Add(scrib);
                    }
                }

                // Contours are regenerated only for non-plate profiles. The global leadcut
                // settings are turned off during the call and restored right after it.
                if (profil.Type != SectionType.Plate)
                {
                    bool hideLeadcut = Param.LeadcutAnalysis;
                    Leadcut lct = Param.Leadcut;
                    Param.LeadcutAnalysis = false;
                    Param.Leadcut = Leadcut.None;
                    this.ccam.GenereContour(true);
                    Param.LeadcutAnalysis = hideLeadcut;
                    Param.Leadcut = lct;
                }

                //On rajoute les entailles dans la gamme de trajet
                this.ccam.Path.Clear();

                // Puts the saved entries back into Path, which was cleared just above, in their
                // original order.
                if (scriblings.Count > 0)
                {
                    foreach (CamPath scrib in scriblings)
                    {
                        this.ccam.Path.Add(scrib);
                    }
                }

                // Only the bloc inputs of converted tooling types are rebuilt, while the scribing
                // bloc input is always rebuilt because scribings were added.
                if (foldNeedUpdate) this.ccam.RemoveFoldInput();
                if (breakNeedUpdate) this.ccam.RebuildCutsBlocInput();
                if (leadcutNeedUpdate) this.ccam.RebuildLeadcutBlocInput();
                if (chamferNeedUpdate) this.ccam.RebuildChamferBlocInput();

                this.ccam.RebuildScribingBlocInput();

                // Writes the edited CCam back into the part row's Cam3D.
                this.partRow.UpdateCam3DWithCam(this.ccam);

                // When part checking is on, the part's PCE_CHK value is reset to 0 after its CAM
                // changes.
                if (Param.PartChecking)
                {
                    this.partRow.PCE_CHK = 0;
                }

                // True means the CAM was rewritten, even if no scribing produced a CAM path.
                return true;
            }
            // Returned when Load found nothing to convert, including parts with an unsupported
            // profile or a non-piece CAM.
            return false;
        }


        /// <summary>
        /// Libère la mémoire
        /// </summary>
        public void Dispose()
        {
            // Only references are dropped; profil and loaded keep their values, so a later Load
            // call returns at once.
            this.scribingsByToolingId = null;
            this.ccam = null;
            this.cam3D = null;
            this.partRow = null;
            this.options = null;
        }

        #region Helper Methods

        /// <summary>
        /// Calcule les entailles à partir des tooling breaks, macros, leadcut, folds et chamfers de la part
        /// </summary>
        private void ProcessTooling(Part part, ScribingConversionOptions options)
        {
            // Each check throws ArgumentNullException, including for the fields, so Load must have
            // set the map, the CCam and the Cam3D clone before calling this.
            if (part == null) throw new ArgumentNullException(nameof(part));
            if (options == null) throw new ArgumentNullException(nameof(options));
            if (this.scribingsByToolingId == null) throw new ArgumentNullException(nameof(this.scribingsByToolingId));
            if (this.ccam == null) throw new ArgumentNullException(nameof(this.ccam));
            if (this.cam3D == null) throw new ArgumentNullException(nameof(this.cam3D));

            //Break
            if (options.ConvertWebCuts || options.ConvertFlangeCuts || options.ConvertDoubleCuts)
            {
                // The break category runs when any of the three cut options is set; ProcessBreaks
                // then checks the break type and angles.
                List<PartBreak> breaks = part.GetToolings().Breaks;

                // Each category is skipped when its list is null or empty, because the Process
                // methods throw on empty input.
                if (breaks != null && breaks.Count > 0)
                    ProcessBreaks(part, options, breaks);
            }

            //Macros
            if (options.ConvertMacros)
            {
                // Categories run in a fixed order: breaks, macros, leadcuts, folds, chamfers. The
                // map keeps the first list stored under an Id, so a later tooling with the same Id
                // is skipped.
                List<PartMacro> macros = part.GetToolings().Macros;

                if (macros != null && macros.Count > 0)
                    ProcessMacros(part, options, macros);
            }

            //Leadcut
            if (options.ConvertLeadCut)
            {
                List<PartLeadcut> leadcuts = part.GetToolings().Leadcuts;

                if (leadcuts != null && leadcuts.Count > 0)
                    ProcessLeadcuts(part, options, leadcuts);
            }

            //Folds
            if (options.ConvertBending)
            {
                List<PartFold> folds = part.GetToolings().Folds;

                if (folds != null && folds.Count > 0)
                    ProcessFolds(part, options, folds);
            }

            //Chamfers
            if (options.ConvertChamfer)
            {
                // Chamfers are only converted on plate profiles, even when ConvertChamfer is set.
                if (part.GetProfile().Type == SectionType.Plate)
                {
                    List<PartChamfer> chamfers = part.GetToolings().Chamfers;

                    if (chamfers != null && chamfers.Count > 0)
                        ProcessChamfers(part, options, chamfers);
                }
            }
        }


        /// <summary>
        /// Calcul les entailles à partir des tooling de type break
        /// </summary>
        private void ProcessBreaks(Part part, ScribingConversionOptions options, List<PartBreak> breaks)
        {
            // An empty list throws ArgumentNullException, not an empty-argument error;
            // ProcessTooling avoids this by checking the count first.
            if (breaks == null || breaks.Count == 0)
                throw new ArgumentNullException(nameof(breaks));

            foreach (PartBreak partBreak in breaks)
            {
                // Determiner si la bride correspond au critère d'angle
                bool toolingWithAngle = false;

                // A break qualifies when its type's option is set and the absolute angle reaches
                // the minimum. For example, a Web break at -12 with MinWebCutAngle 10 gives 12 ≥
                // 10 and is converted.
                if (partBreak.Type == PartBreakType.Web)
                {
                    if (options.ConvertWebCuts && Math.Abs(partBreak.WebAngle) >= options.MinWebCutAngle)
                    {
                        toolingWithAngle = true;
                    }
                }

                if (partBreak.Type == PartBreakType.Flange)
                {
                    if (options.ConvertFlangeCuts && Math.Abs(partBreak.FlangeAngle) >= options.MinFlangeCutAngle)
                    {
                        toolingWithAngle = true;
                    }
                }

                if (partBreak.Type == PartBreakType.Both)
                {
                    // A Both break needs both web and flange options, or the double-cut option,
                    // and both angles must reach their minimums. For example, web 15 and flange 5
                    // with minimums of 10 is not converted.
                    if ((options.ConvertWebCuts && options.ConvertFlangeCuts) || options.ConvertDoubleCuts)
                    {
                        if (Math.Abs(partBreak.WebAngle) >= options.MinWebCutAngle && Math.Abs(partBreak.FlangeAngle) >= options.MinFlangeCutAngle)
                        {
                            toolingWithAngle = true;
                        }
                    }
                }

                if (toolingWithAngle)
                {
                    // An Id that is already in the map keeps its first list.
                    if (!this.scribingsByToolingId.ContainsKey(partBreak.Id))
                    {
                        List<PartScribing> scribings = partBreak.ConvertToScribing();
                        // Only a null result is rejected; an empty list is still stored under the
                        // break's Id.
                        if (scribings != null)
                        {
                            this.scribingsByToolingId.Add(partBreak.Id, scribings);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Calcul les entailles à partir des tooling de type macros
        /// </summary>
        private void ProcessMacros(Part part, ScribingConversionOptions options, List<PartMacro> macros)
        {
            if (macros == null || macros.Count == 0)
                throw new ArgumentNullException(nameof(macros));


            foreach (PartMacro partMacro in macros)
            {
                // With OnlyToolingWithError, macros that report no errors are skipped.
                if (options.OnlyToolingWithError && partMacro.GetErrors().Length == 0)
                    continue;

                // A null MacroNames list accepts every macro; otherwise the name must be in it.
                if (options.MacroNames != null && !options.MacroNames.Contains(partMacro.Name))
                    continue;

                if (!this.scribingsByToolingId.ContainsKey(partMacro.Id))
                {
                    List<PartScribing> scribings = partMacro.ConvertToScribing();
                    // As for breaks, only a null result is rejected, so an empty list is stored.
                    if (scribings != null)
                    {
                        this.scribingsByToolingId.Add(partMacro.Id, scribings);
                    }
                }
            }
        }

        /// <summary>
        /// Calcul les entailles à partir des tooling de type leadcut
        /// </summary>
        private void ProcessLeadcuts(Part part, ScribingConversionOptions options, List<PartLeadcut> leadcuts)
        {
            if (leadcuts == null || leadcuts.Count == 0)
                throw new ArgumentNullException(nameof(leadcuts));

            foreach (PartLeadcut partLeadcut in leadcuts)
            {
                // Leadcuts have no option filter: every leadcut whose Id is not taken is
                // converted.
                if (!this.scribingsByToolingId.ContainsKey(partLeadcut.Id))
                {
                    //On ajoute tous les leadcut
                    List<PartScribing> scribings = partLeadcut.ConvertToScribing();
                    // Only non-empty lists are stored, unlike breaks and macros.
                    if (scribings.Count > 0)
                    {
                        this.scribingsByToolingId.Add(partLeadcut.Id, scribings);
                    }
                }
            }
        }
        /// <summary>
        /// Calcul les entailles à partir des tooling de type fold
        /// </summary>
        private void ProcessFolds(Part part, ScribingConversionOptions options, List<PartFold> folds)
        {
            if (folds == null || folds.Count == 0)
                throw new ArgumentNullException(nameof(folds));

            foreach (PartFold fold in folds)
            {
                // Folds, like leadcuts, are all converted when their Id is free, and only
                // non-empty lists are stored.
                if (!this.scribingsByToolingId.ContainsKey(fold.Id))
                {
                    //On ajoute tous les folds
                    List<PartScribing> scribings = fold.ConvertToScribing();
                    if (scribings.Count > 0)
                    {
                        this.scribingsByToolingId.Add(fold.Id, scribings);
                    }
                }
            }
        }
        /// <summary>
        /// Calcul les entailles à partir des tooling de type chamfer
        /// </summary>
        private void ProcessChamfers(Part part, ScribingConversionOptions options, List<PartChamfer> chamfers)
        {
            if (chamfers == null || chamfers.Count == 0)
                throw new ArgumentNullException(nameof(chamfers));

            foreach (PartChamfer chamfer in chamfers)
            {
                // Chamfers follow the same rule: every free Id is converted, and only non-empty
                // lists are stored.
                if (!this.scribingsByToolingId.ContainsKey(chamfer.Id))
                {
                    // on ajoute tous les chamfers
                    List<PartScribing> scribings = chamfer.ConvertToScribing();
                    if (scribings.Count > 0)
                    {
                        this.scribingsByToolingId.Add(chamfer.Id, scribings);
                    }
                }
            }
        }


        #endregion
    }
}
