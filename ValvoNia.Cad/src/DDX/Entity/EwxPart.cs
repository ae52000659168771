/*
 * Builds the text description of one CAM part and its machining. LoadFromCam3D runs CalcProfile
 * first, which turns the section outlines into a centred contour, creates the reference and fills
 * the notes. It then rotates non-L parts 180° about Z and runs CalcToolings, which sorts holes,
 * macros, markings, scribings and breaks into features, hole lists and macros, and rewrites some
 * macros on the part itself through CalculateMacros. The fManagement state set during loading ends
 * up as a note, and ToString writes everything in a fixed section order. Loading changes the
 * source part: its rotation, some hole planes and its macro list.
 */
using System;
using Math = System.Math;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Dstv;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Single;

#pragma warning disable 660, 661

namespace ValvoNia.Cad.DDX.Entity
{
    /// <summary>
    /// Instances are filled by one LoadFromCam3D call; Contour, Reference and ProfileItem stay null
    /// until then, and ToString relies on them.
    /// </summary>
    internal class EwxPart
    {
        #region ATTRIBUTI
        private string fName;

        private EwxProject fProject;

        private EwxReference fReference;

        private EwxContour fContour;

        private string fPartName;

        private EwxNotes fNotes;

        private ProfileItem fProfileItem;

        /// <summary>
        /// Filled by CalcToolings with one entry per plane and hole reference group, with tapped
        /// holes kept in lists apart from plain ones.
        /// </summary>
        private List<EwxHoleList> fHoles;

        /// <summary>
        /// CalcToolings adds the Hole, Flare, Macro, Marking and Break keys, each with a list that
        /// may stay empty.
        /// </summary>
        private Dictionary<FeatureType, List<EwxFeature>> fFeatures;

        /// <summary>
        /// Holds the scribing conversions, which ToString writes under UsrMacroList after all
        /// feature sections.
        /// </summary>
        private List<EwxMacro> fMacros;

        /// <summary>
        /// Reset to Normal on each load and switched to Rotate by CalcProfile when a U section
        /// carries an X symmetry; its name is stored as the Type note of U sections.
        /// </summary>
        private UManagement fManagement;
        #endregion

        #region PROPRIETA'
        /// <summary>
        /// Proprietà che restituisce e imposta il nome del profilo corrente
        /// </summary>
        public string Name
        {
            get => fName;
            set => fName = value;
        }        

        /// <summary>
        /// Proprietà che contiene il progetto della CNC corrente
        /// </summary>
        public EwxProject Project
        {
            get => fProject;
            set => fProject = value;
        }

        /// <summary>
        /// Proprietà che contiene il riferimento alla fine della barra.
        /// </summary>
        public EwxReference Reference
        {
            get => fReference;
            set => fReference = value;
        }

        /// <summary>
        /// Proprietà che contiene tutti i punti del profilo corrente
        /// </summary>
        public EwxContour Contour
        {
            get => fContour;
            set => fContour = value;
        }

        /// <summary>
        /// Proprietà che contiene l'etichetta del profilo presente.
        /// </summary>
        public string PartName 
        { 
            get => fPartName;
            set => fPartName = value; 
        }

        /// <summary>
        /// Proprietà che contiene la lista di note relative al profilo corrente
        /// </summary>
        public EwxNotes Notes
        {
            get => fNotes;
            set => fNotes = value;
        }

        /// <summary>
        /// Proprietà che restituisce e imposta il profilo 3D corrente
        /// </summary>
        public ProfileItem ProfileItem
        {
            get => fProfileItem;
            set => fProfileItem = value;
        }

        /// <summary>
        /// Proprietà che contiene la lista delle liste di fori del profilo corrente
        /// </summary>
        public List<EwxHoleList> Holes
        {
            get => fHoles;
            set => fHoles = value;
        }

        /// <summary>
        /// Proprietà che contiene la lista dei feature del profilo corrente
        /// </summary>
        public Dictionary<FeatureType, List<EwxFeature>> Features
        {
            get => fFeatures;
            set => fFeatures = value;
        }

        /// <summary>
        /// Proprietà che contiene la lista macro del profilo corrente
        /// </summary>
        public List<EwxMacro> Macros
        {
            get => fMacros;
            set => fMacros = value;
        }
        #endregion
        #region METODI

        #region COSTRUTTORI

        /// <summary>
        /// Only the collections and the name are set here; contour, reference and profile item come
        /// from LoadFromCam3D, so ToString returns an empty string until a contour exists.
        /// </summary>
        public EwxPart(EwxProject project, string name)
        {
            Project = project;

            fHoles = new List<EwxHoleList>(); //Istanzia una nuova lista dei fori
            fFeatures = new Dictionary<FeatureType, List<EwxFeature>>(); 
            fName = name;
            fNotes = new EwxNotes();
            fMacros = new List<EwxMacro>();
        }
        #endregion
        #region CLIENT PROPERTIES & METHODS

        /// <summary>
        /// Metodo che compone il testo del profilo corrente.        
        /// </summary>
        ///<returns>
        /// Metodo che restituisce tutte le parti del profilo in formato stringa.
        /// </returns>
        public override string ToString()
        {
            var txt = string.Empty;
            string strprfLabel = string.Empty;
            // Nothing is written unless both Contour and Project are set; Reference and
            // ProfileItem are then dereferenced without checks, so they must have been filled too,
            // as CalcProfile does.
            if (this.Contour != null && this.Project != null)
            {
                txt += "${CutPlan=PART" + Environment.NewLine;

                txt += Contour.ToString() + Environment.NewLine + Environment.NewLine;
                txt += Reference.ToString() + Environment.NewLine;
                // The part name is passed through ReplaceInvalidFileChars with "P" as the
                // replacement argument before it becomes the prfsrc value.
                strprfLabel = StringFunctions.ReplaceInvalidFileChars(PartName, "P");
                // lgprf is the length of the profile item read by CalcProfile, and reftes is the
                // reference name, RF_ followed by Name.
                txt += $"profil= {Name} pro-length= {Project.Name}  lgtes= {Contour.Name}  lgprf= {ProfileItem.Length} reftes= {Reference.Name} prfsrc= {strprfLabel}";

                if (Notes != null && Notes.Count > 0)
                    txt += string.Format("[NOTES]{0}", Notes.ToString());

                // The UsrHoleList header is written even when there are no hole lists; each hole
                // list then follows on its own line.
                txt += "UsrHoleList" + Environment.NewLine;

                if (Holes != null && Holes.Count > 0)
                    foreach (var item in Holes)
                        txt += $"{item.ToString()}" + Environment.NewLine;

                // Feature sections follow the fixed order Hole, Flare, Macro, Marking, Break. A
                // section, header included, is skipped when its key is missing or its list is
                // empty, and features under any other key are not written.
                if (Features != null && Features.Count > 0)
                {
                    if (Features.ContainsKey(FeatureType.Hole) && Features[FeatureType.Hole].Count > 0)
                    {
                        txt += Environment.NewLine + "HoleList";
                        foreach (var item in Features[FeatureType.Hole])
                            txt += Environment.NewLine + item.ToString() + Environment.NewLine;
                        txt += Environment.NewLine;
                    }

                    if (Features.ContainsKey(FeatureType.Flare) && Features[FeatureType.Flare].Count > 0)
                    {
                        txt += Environment.NewLine + "\\FlareList";
                        foreach (var item in Features[FeatureType.Flare])
                            txt += Environment.NewLine + item.ToString() + Environment.NewLine;
                        txt += Environment.NewLine;
                    }

                    if (Features.ContainsKey(FeatureType.Macro)  && Features[FeatureType.Macro].Count > 0)
                    {
                        txt += Environment.NewLine + "\\MacroList";
                        foreach (var item in Features[FeatureType.Macro])
                            txt += Environment.NewLine + item.ToString() + Environment.NewLine;
                        txt += Environment.NewLine;
                    }

                    if (Features.ContainsKey(FeatureType.Marking) && Features[FeatureType.Marking].Count > 0)
                    {
                        txt += Environment.NewLine + "\\markinglist";
                        foreach (var item in Features[FeatureType.Marking])
                            txt += Environment.NewLine + item.ToString() + Environment.NewLine;
                        txt += Environment.NewLine;
                    }

                    if (Features.ContainsKey(FeatureType.Break) && Features[FeatureType.Break].Count > 0)
                    {
                        txt += Environment.NewLine + "\\TRIMLIST";
                        foreach (var item in Features[FeatureType.Break])
                            txt += Environment.NewLine + item.ToString() + Environment.NewLine;
                        txt += Environment.NewLine;
                    }
                }
                
                // Scribing macros come last, and only when at least one exists.
                if (Macros != null && Macros.Count > 0)
                {
                    txt += Environment.NewLine + "UsrMacroList" + Environment.NewLine;
                    foreach (var macro in Macros)
                        txt += macro.ToString() + Environment.NewLine;
                }
            }
            return txt;
        }       
        #endregion

        #region METODI

        /// <summary>
        /// Metodo che carica il profilo corrente da un oggetto del CAM.
        /// </summary>
        /// <param name="part">
        /// Parametro che specifica il profilo corrente.
        /// </param>
        public void LoadFromCam3D(Part part)
        {
            // A null part leaves the instance untouched.
            if (part != null)
            {
                PartName = part.Name;

                SectionType section = part.GetProfile().Type;
                // Reset before CalcProfile, which may switch it to Rotate for mirrored U sections.
                fManagement = UManagement.Normal;

                CalcProfile(part);

                // Non-L parts are rotated 180° about Z before their toolings are read, matching
                // the half-turn about Z that CalcProfile applies to the contour paths of the same
                // sections; the rotation changes the caller's part.
                if (section != SectionType.L)
                    part.Rotate(RotationType.RotationZ180Positive, out _, true);
                
                // CalcToolings must come after the rotation, because hole, macro and break
                // positions are read from the rotated part.
                CalcToolings(part);
            }
        }

        /// <summary>
        /// Metodo che interpreta la geometria del profilo corrente.
        /// </summary>
        /// <param name="part">
        /// Parametro che specifica il profilo corrente.
        /// </param>
        private void CalcProfile(Part part)
        {
            if (part != null)
            {                
                CoordinateSystem3D lcs = default;

                Transformation3D trans = default;

                var profile = part.GetProfile();
                
                List<Path3D> pathes = null;
                
                if (profile != null)
                {
                    pathes = new List<Path3D>();

                    // The outer outline of the main contour always comes first; later steps add
                    // more paths only for Custom and M sections.
                    pathes.Add(profile.GetContour(false).Outline);

                    // The local system sits at the origin and is built from the negative Z axis
                    // and the X axis. Its FromLocalToGlobal transform is applied to every path,
                    // and its Y and Z axes later give the reference directions.
                    lcs = new CoordinateSystem3D(new Point3D(0, 0, 0), Vector3D.NegativeAxisZ, Vector3D.AxisX);

                    trans = lcs.FromLocalToGlobal();

                    // Custom sections add the outline of every contour GetContours returns, M
                    // sections add the inner outlines of the main contour, and all other sections
                    // keep just the outer outline.
                    if (profile.Type == SectionType.Custom)
                        pathes.AddRange(profile.GetContours(false).Select(c => c.Outline));
                    else if (profile.Type == SectionType.M)
                        pathes.AddRange(profile.GetContour(false).Inlines);
                }

                // The width used for centring is the section width, or the web thickness for BF
                // sections; CalcToolings picks its width by the same rule, so the two must change
                // together.
                var width = profile.GetWidth();

                if (profile.Type == SectionType.BF)
                    width = profile.GetWebThickness();

                // reverse starts true and is cleared only for a U section whose transformations
                // include an X symmetry. The loop stops at the first such symmetry, so several of
                // them still flip it only once.
                var reverse = true;

                if (part != null)
                {
                    Profile prof = part.GetProfile();

                    if (prof?.Type == SectionType.U)
                    {
                        if (part != null && part.HasTransformations(TransformationType.Symmetry))
                        {
                            var transforms = part.GetTransformations(TransformationType.Symmetry);

                            for (var i = 0; i < transforms.Count; ++i)
                            {
                                if (transforms[i] is Cam3DItemSymmetry s && s.Symmetry == SymmetryType.SymmetryX)
                                {
                                    reverse = !reverse;

                                    // Recorded so the Type note tells a mirrored U section
                                    // (Rotate) from a plain one (Normal).
                                    fManagement = UManagement.Rotate;
                                    break;
                                }
                            }
                        }
                    }
                }

                if (pathes != null && pathes.Count > 0)
                {
                    // The contour is created only when missing, so paths from a second load would
                    // be added to the existing one.
                    if (Contour == null)
                        Contour = new EwxContour($"CT_{Name}");

                    // The steps run in a set order because each rotation turns about the origin: a
                    // half-turn about Z for all but L sections, a half-turn about X where needed,
                    // then the local-to-global transform, then the centring shift.
                    foreach (var path in pathes)
                    {
                        if (profile.Type != SectionType.L)
                            path.Rotate(Math.PI, Vector3D.AxisZ);
                        
                        // && binds tighter than ||, so the X flip applies to U sections whose
                        // reverse is still true, and always to Custom and BF sections.
                        if (profile.Type == SectionType.U && reverse || profile.Type == SectionType.Custom || profile.Type == SectionType.BF)
                            path.Rotate(Math.PI, Vector3D.AxisX);

                        path.TransformBy(trans);

                        // The shift moves the section by half its height along negative X and by
                        // half the width along Y; for a height of 200 and a width of 100 the shift
                        // is (-100, 50, 0).
                        path.Translate(new Vector3D(-profile.GetHeight() / 2, width / 2, 0));

                        // Each path goes into the contour on the XY plane, with the last argument
                        // true for every section except L.
                        Contour.LoadFromPath(PlanarSurface.XY, path, profile.Type != SectionType.L);
                    }
                }

                // The reference has its origin at zero, its AX_ point along the negated Y axis of
                // the local system and its AZ_ point along that system's Z axis.
                Reference = new EwxReference($"RF_{Name}", //Crea il nuoco riferimento
                                        new EwxPoint("OR_", 0, 0, 0), //Setta i valori del centro del riferimento
                                        new EwxPoint("AX_", lcs.AxisY * -1),
                                        new EwxPoint("AZ_", lcs.AxisZ)); //Setta l'asse Z del riferimento

                // Kept for the lgprf length written by ToString.
                ProfileItem = part.GetProfileItem();

                // The notes get the DSTV profile string and the profile dimensions, and U sections
                // also get the management state.
                Notes.Add("ProfileString", DstvConverter.GetDstvProfileString(profile));
                Notes.AddProfileDims(profile);

                if (profile.Type == SectionType.U)
                    Notes.Add("Type", $"{fManagement}");

                // The Material note holds the material type as an integer, or 0 when the part has
                // no material or the material has no type.
                MaterialType matt = part.GetMaterial()?.GetMaterialType();
                
                if (matt != null)
                    Notes.Add("Material", (int)matt.Type);
                else
                    Notes.Add("Material", 0);
            }
        }

        /// <summary>
        /// Metodo che interpreta le lavorazioni del profilo corrente.
        /// </summary>
        /// <param name="part">
        /// Parametro che specifica il profilo corrente.
        /// </param>
        private void CalcToolings(Part part)
        {
            if (part != null)
            {
                // Circular holes are split by their first option: tapped ones go to holesH and all
                // others to holes, each grouped by plane.
                Dictionary<PartPlane, List<PartHole>> holes = new Dictionary<PartPlane, List<PartHole>>();
                Dictionary<PartPlane, List<PartHole>> holesH = new Dictionary<PartPlane, List<PartHole>>();

                var section = part.GetProfile().Type;
                
                // Same width rule as in CalcProfile: web thickness for BF sections, section width
                // otherwise.
                var width = part.GetProfile().GetWidth();
                
                if (section == SectionType.BF)
                    width = part.GetProfile().GetWebThickness();
                
                var trans = new Transformation3D();
                
                // L sections are not rotated about Z by LoadFromCam3D, so their tooling transform
                // adds a half-turn about X before the shift. Every section is shifted by half the
                // height along Y and half the width along Z, for example (0, 100, 50) for a height
                // of 200 and a width of 100.
                if (section == SectionType.L)
                {
                    trans = new Rotation3D(Vector3D.AxisX, Math.PI);
                    
                    trans = new Translation3D(new Vector3D(0, part.GetProfile().GetHeight() / 2, width / 2)) * trans;
                }
                else
                {
                    trans = new Translation3D(new Vector3D(0, part.GetProfile().GetHeight() / 2, width / 2));
                }
                
                // The project name note is added only when the part has a project; the profile
                // name note is always added.
                if (part.GetProject() != null)
                    Notes.Add("Project", part.GetProject().Name);
                Notes.Add("Profile", part.GetProfile().Name);

                // All five feature lists are created up front, so the indexers below always find
                // their key and ToString can skip the empty ones. Dictionary.Add throws
                // ArgumentException for a key that already exists, so a second load into the same
                // instance throws here.
                Features.Add(FeatureType.Hole, new List<EwxFeature>());
                Features.Add(FeatureType.Flare, new List<EwxFeature>());
                Features.Add(FeatureType.Macro, new List<EwxFeature>());
                Features.Add(FeatureType.Marking, new List<EwxFeature>());
                Features.Add(FeatureType.Break, new List<EwxFeature>());

                if (part.GetToolings()?.Holes != null)
                {
                    foreach (var hole in part.GetToolings()?.Holes)
                    {
                        // On L sections, front-web holes are moved to the back web; this changes
                        // the part's own hole object.
                        if (section == SectionType.L && hole.Plane == PartPlane.FrontWeb)
                            hole.Plane = PartPlane.BackWeb;
                        
                        // Slotted and rectangular holes become macro features named Mx plus the
                        // next position in the Macro list, for example Mx3 when two macro features
                        // already exist. Part macros later share that counter.
                        if (hole.Geometry == PartHoleGeometry.Slotted || hole.Geometry == PartHoleGeometry.Rectangle)
                        {
                            var f = new EwxFeature(this, "Mx" + (Features[FeatureType.Macro].Count + 1));
                            f.LoadFromHole(hole, trans);
                            Features[FeatureType.Macro].Add(f);
                        }
                        else if (hole.Geometry == PartHoleGeometry.Circle)
                        {
                            if (hole != null)
                            {
                                // Only the first option is checked, so a tapping option in any
                                // other position does not move the hole into holesH.
                                if (hole.Options?.FirstOrDefault()?.Type == PartHoleOptionType.Tapping)
                                {
                                    if (!holesH.ContainsKey(hole.Plane))
                                        holesH.Add(hole.Plane, new List<PartHole>());
                                    holesH[hole.Plane].Add(hole);
                                }
                                else
                                {
                                    if (!holes.ContainsKey(hole.Plane))
                                        holes.Add(hole.Plane, new List<PartHole>());
                                    holes[hole.Plane].Add(hole);
                                }
                            }
                            // A countersink as first option adds a flare feature (Fl1, Fl2, ...)
                            // while the hole also stays in the plain group. Holes whose geometry
                            // is not slotted, rectangular or circular produce nothing.
                            if (hole.Options?.FirstOrDefault()?.Type == PartHoleOptionType.Countersink)
                            {
                                var f = new EwxFeature(this, "Fl" + (Features[FeatureType.Flare].Count + 1));
                                f.LoadFromHole(hole, trans);
                                Features[FeatureType.Flare].Add(f);
                            }
                        }
                    }

                    // For each plane, one hole list is made per PartHoleReference value that has
                    // holes, in the order Enum.GetValues returns them, each named after the plane
                    // with the _Hl suffix. A plane whose holes use two references yields two lists
                    // with the same name.
                    foreach (var plane in holes.Keys)
                        foreach (PartHoleReference holRef in Enum.GetValues(typeof(PartHoleReference)))
                        {
                            var holes1 = holes[plane].Where(h => h.RefPoints.Reference == holRef).ToList();
                            
                            if (holes1 != null && holes1.Count > 0)
                            {
                                var list = new EwxHoleList(this, plane + "_Hl");
                                list.LoadFromCam3D(this, holes1, trans);
                                fHoles.Add(list);
                            }
                        }

                    // Tapped holes are grouped the same way, with the _HTl suffix.
                    foreach (var plane in holesH.Keys)
                        foreach (PartHoleReference holRef in Enum.GetValues(typeof(PartHoleReference)))
                        {
                            var holes1 = holesH[plane].Where(h => h.RefPoints.Reference == holRef).ToList();
                            
                            if (holes1 != null && holes1.Count > 0)
                            {
                                var list = new EwxHoleList(this, plane + "_HTl");
                                list.LoadFromCam3D(this, holes1, trans);
                                fHoles.Add(list);
                            }
                        }
                }

                // The list is read before conversion; when CalculateMacros changes the part's
                // macros, it is read again so that the converted and cloned macros are the ones
                // turned into features.
                List<PartMacro> macros = part.GetToolings()?.Macros;
                
                if (macros != null)
                {
                    var isMacroConverted = CalculateMacros(part);
                    
                    if (isMacroConverted)
                        macros = part.GetToolings()?.Macros;

                    foreach (var macro in macros)
                    {
                        // Names continue the Macro list counter with an M prefix, even though the
                        // target list is f1.Type as set by LoadFromPartMacro. That type must be
                        // one of the five keys created above, or the indexer throws
                        // KeyNotFoundException.
                        var f1 = new EwxFeature(this, "M" + (Features[FeatureType.Macro].Count + 1));
                        f1.LoadFromPartMacro(macro, trans);
                        Features[f1.Type].Add(f1);
                    }
                }

                List<PartMarking> markings = part.GetToolings()?.Markings;

                if (markings != null)
                {
                    foreach (var marking in markings)
                    {
                        // Marking features are numbered Mk1, Mk2, ... by their position in the
                        // Marking list.
                        var f1 = new EwxFeature(this, "Mk" + (Features[FeatureType.Marking].Count + 1));
                        f1.LoadFromPartMarking(marking, trans);
                        Features[FeatureType.Marking].Add(f1);
                    }
                }

                List<PartScribing> scribing = part.GetToolings()?.Scribings;

                if (scribing != null)
                    for (var i = 0; i < scribing.Count; ++i)
                    {
                        // Scribings become EwxMacro entries numbered from zero (ST0, ST1, ...),
                        // unlike the features, which count from one.
                        var f1 = new EwxMacro(this, "ST" + i);
                        f1.LoadFromPartScribing(scribing[i], trans);
                        
                        Macros.Add(f1);
                    }

                List<PartBreak> breaks = part.GetToolings()?.Breaks;

                // Only the first front break and the first back break are used. A missing side, or
                // a null break list, gets a Both break with zero values, so the break features Tf
                // for the front and Th for the back are always added.
                PartBreak brkF = breaks?.Where(pb => pb.Side == PartBreakSide.Front)?.FirstOrDefault();

                if (brkF == null)
                    brkF = new PartBreak(PartBreakType.Both,
                        PartBreakSide.Front,
                        0,
                        0);
                
                PartBreak brkB = breaks?.Where(pb => pb.Side == PartBreakSide.Back)?.FirstOrDefault();
                
                if (brkB == null)
                    brkB = new PartBreak(PartBreakType.Both,
                        PartBreakSide.Back,
                        0,
                        0);
                
                var f2 = new EwxFeature(this, "Tf");

                f2.LoadFromPartBreak(brkF, part.GetProfile(), part.GetPartProfileItem(), trans);

                Features[FeatureType.Break].Add(f2);

                var f3 = new EwxFeature(this, "Th");

                f3.LoadFromPartBreak(brkB, part.GetProfile(), part.GetPartProfileItem(), trans);
                
                Features[FeatureType.Break].Add(f3);

                if (Features[FeatureType.Break] != null && Features[FeatureType.Break].Count > 0)
                {
                    // Break features are reordered by reference name and then by name, both
                    // descending; with equal reference names, Th comes before Tf.
                    Features[FeatureType.Break] =
                        Features[FeatureType.Break].OrderByDescending(f => f.Reference.Name).ThenByDescending(f => f.Name).ToList();
                }
            }
        }

        // NOTE: Questo metodo da la possibilità di convertire M35,M507 e M508 da face a flange         
        private bool CalculateMacros(Part part)
        {
            // Returns true when the part's macro list was changed, either by replacing group 3
            // macros 35, 507 and 508 or by the extra macros CalculateMacroF adds. An empty or
            // missing list leaves the part alone and returns false.
            bool edited = false;
            
            List<PartMacro> macrosAdded = null;
            
            List<PartMacro> macrosToDelete = null;
            
            var id = 0;
            
            PartMacro macroOld = null;
            
            List<PartMacro> macroFacesOld = part.GetToolings().Macros;

            if (macroFacesOld != null && macroFacesOld.Count > 0)
            {
                macrosAdded = new List<PartMacro>();

                macrosToDelete = new List<PartMacro>();

                for (id = 0; id < macroFacesOld.Count; id++)
                {
                    macroOld = macroFacesOld[id];

                    if (macroOld != null && macroOld.GetGroup() == PartMacroGroup.Group3)
                    {
                        switch (macroOld.GetNumber())
                        {
                            case 35:
                                // Originals are only collected here and removed after the loop, so
                                // the list being iterated is not changed while it is read.
                                macrosToDelete.Add(macroOld);
                                macrosAdded.AddRange(CalcMacroFace(macroOld));
                                break;
                            case 507:
                            case 508:
                                macrosToDelete.Add(macroOld);
                                macrosAdded.AddRange(CalcMacroCoping(macroOld));
                                break;
                        }
                    }
                }

                // Removal and addition happen only when a replacement was produced. CalcMacroFace
                // and CalcMacroCoping each return at least two macros for the numbers that reach
                // them, so any matched macro triggers this.
                if (macrosAdded != null && macrosAdded.Count > 0)
                {
                    edited = true;
                    
                    foreach (var macro in macrosToDelete)
                        part.RemoveTooling(macro);

                    part.AddToolings(macrosAdded);
                }

                // The single | evaluates CalculateMacroF even when edited is already true, and
                // that method works on the part's current macro list, after the replacements.
                edited = this.CalculateMacroF(part) | edited;
            }

            return edited;
        }

        private List<PartMacro> CalcMacroFace(PartMacro macro)
        {
            // From a group 3 macro 35, this builds three macros: an FxS face with the same ZC, XC,
            // LC, UC and YC and with TE taken from the source TS, plus two FxI flanges placed half
            // of LC before and after ZC. Any other macro gives an empty list.
            var macrosConv = new List<PartMacro>();

            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3)
            {
                if (macro.GetNumber() == 35)
                {
                    var macroFace = new PartMacro("FxS");

                    macroFace.Parameters["ZC"] = macro.Parameters["ZC"];
                    macroFace.Parameters["XC"] = macro.Parameters["XC"];
                    macroFace.Parameters["LC"] = macro.Parameters["LC"];
                    macroFace.Parameters["UC"] = macro.Parameters["UC"];
                    macroFace.Parameters["YC"] = macro.Parameters["YC"];
                    macroFace.Parameters["TE"] = macro.Parameters["TS"];

                    macrosConv.Add(macroFace);

                    var macroFlange = new PartMacro("FxI");

                    // The flanges are 2×LL long and keep the source TE. For ZC 500, LC 100 and LL
                    // 30, the front flange sits at ZC 450 and the back one at 550, both 60 long.
                    macroFlange.Parameters["ZC"] = macro.Parameters["ZC"] - macro.Parameters["LC"] / 2d;
                    macroFlange.Parameters["XC"] = macroFace.Parameters["XC"];
                    macroFlange.Parameters["LC"] = macro.Parameters["LL"] * 2;
                    macroFlange.Parameters["TE"] = macro.Parameters["TE"];
                    macroFlange.Parameters["YC"] = macro.Parameters["YC"];

                    macrosConv.Add(macroFlange);

                    // The back flange is a clone of the front one with only ZC changed.
                    var macroFlangeBack = macroFlange.Clone() as PartMacro;

                    macroFlangeBack.Parameters["ZC"] = macro.Parameters["ZC"] + macro.Parameters["LC"] / 2d;

                    macrosConv.Add(macroFlangeBack);
                }
            }

            return macrosConv;
        }

        private List<PartMacro> CalcMacroCoping(PartMacro macro)
        {
            // Any other macro gives an empty list. For 507 and 508 the result holds, in order, an
            // optional extra face, the face, an optional extra flange and the flange, so two to
            // four macros.
            var macrosConvert = new List<PartMacro>();

            if (macro != null && macro.GetGroup() == PartMacroGroup.Group3)
            {
                if (macro.GetNumber() == 507 || macro.GetNumber() == 508)
                {
                    var nameFace = "Bx1";

                    var nameFlange = "";

                    // A TE within 0.01 of 1 makes the face FxI and the flange FxS, a TE near 2
                    // swaps them, and any other TE keeps the face Bx1 and leaves the flange with
                    // an empty name.
                    if (Math.Abs(macro.Parameters["TE"] - 1) < 0.01)
                    {
                        nameFace = "FxI";
                        nameFlange = "FxS";
                    }
                    else if (Math.Abs(macro.Parameters["TE"] - 2) < 0.01)
                    {
                        nameFace = "FxS";
                        nameFlange = "FxI";
                    }

                    var macroFace = new PartMacro(nameFace, PartMacroType.Coping);

                    macroFace.Parameters["XC"] = macro.Parameters["XC"];
                    macroFace.Parameters["YC"] = macro.Parameters["YC"];
                    // The face copies XC and YC and takes twice LL as its length.
                    macroFace.Parameters["LC"] = 2 * macro.Parameters["LL"];

                    // When TE is near 0 or 3, the face gets a TS of 2 if the source TS is near 0;
                    // otherwise it gets 0 for TE near 0 and 1 for TE near 3. For example, TE 3
                    // with TS 5 gives TS 1.
                    if (Math.Abs(macro.Parameters["TE"]) < 0.01 || Math.Abs(macro.Parameters["TE"] - 3) < 0.01)
                    {
                        if (Math.Abs(macro.Parameters["TS"]) < 0.01)
                            macroFace.Parameters["TS"] = 2;
                        else if (Math.Abs(macro.Parameters["TE"]) < 0.01)
                            macroFace.Parameters["TS"] = 0;
                        else
                            macroFace.Parameters["TS"] = 1;
                    }
                    else if (Math.Abs(macro.Parameters["TS"]) < 0.01)
                    {
                        // Reached for any other TE when the source TS is near 0. A clone of the
                        // face is added before it under the opposite name, or under the same name
                        // when TE is neither 1 nor 2, so TE 1 with TS 0 yields both an FxS and an
                        // FxI face. TS is not set on the face in this branch.
                        var name = macroFace.Name;

                        if (Math.Abs(macro.Parameters["TE"] - 1) < 0.01)
                            name = "FxS";
                        else if (Math.Abs(macro.Parameters["TE"] - 2) < 0.01)
                            name = "FxI";

                        var macroFaceBack = macroFace.Clone() as PartMacro;

                        macroFaceBack.Name = name;

                        macrosConvert.Add(macroFaceBack);
                    }

                    macrosConvert.Add(macroFace);

                    var macroFlange = new PartMacro(nameFlange, PartMacroType.Coping);

                    // The flange is shifted by half of LC from the source XC, to a lower XC for
                    // 508 and a higher one for 507: with XC 1000 and LC 80, 508 gives 960 and 507
                    // gives 1040.
                    if (macro.GetNumber() == 508)
                        macroFlange.Parameters["XC"] = macro.Parameters["XC"] - macro.Parameters["LC"] / 2d;
                    else
                        macroFlange.Parameters["XC"] = macro.Parameters["XC"] + macro.Parameters["LC"] / 2d;

                    macroFlange.Parameters["YC"] = macro.Parameters["YC"];
                    macroFlange.Parameters["LC"] = macro.Parameters["LC"];
                    // YC, LC and UC are copied unchanged.
                    macroFlange.Parameters["UC"] = macro.Parameters["UC"];

                    // TS follows the same rule as for the face.
                    if (Math.Abs(macro.Parameters["TE"]) < 0.01 || Math.Abs(macro.Parameters["TE"] - 3) < 0.01)
                    {
                        if (Math.Abs(macro.Parameters["TS"]) < 0.01)
                            macroFlange.Parameters["TS"] = 2;
                        else if (Math.Abs(macro.Parameters["TE"]) < 0.01)
                            macroFlange.Parameters["TS"] = 0;
                        else
                            macroFlange.Parameters["TS"] = 1;
                    }
                    else if (Math.Abs(macro.Parameters["TS"]) < 0.01)
                    {
                        // The extra flange clone takes the name opposite to the flange, FxI for TE
                        // 1 and FxS for TE 2.
                        var name = macroFlange.Name;

                        if (Math.Abs(macro.Parameters["TE"] - 1) < 0.01)
                            name = "FxI";
                        else if (Math.Abs(macro.Parameters["TE"] - 2) < 0.01)
                            name = "FxS";

                        var macroFlangeBack = macroFlange.Clone() as PartMacro;

                        macroFlangeBack.Name = name;

                        macrosConvert.Add(macroFlangeBack);
                    }

                    macrosConvert.Add(macroFlange);
                }
            }

            return macrosConvert;
        }

        private bool CalculateMacroF(Part p)
        {
            // Returns true when at least one macro was added to the part.
            var flag = false;

            var partMacros = p.GetToolings().Macros;

            if (partMacros != null && partMacros.Count > 0)
            {
                foreach (var toolMac in partMacros)
                {
                    // Group 3 macros on the front web (the plane is asked with an unknown section
                    // type) that are numbered 1, 2 or 3 and have DI near 2 are split in two: the
                    // original gets DI 0 and a clone with DI 1 is added to the part.
                    if (toolMac != null && toolMac.GetGroup() == PartMacroGroup.Group3 &&
                        toolMac.GetPlane(SectionType.Unknown) == PartPlane.FrontWeb)
                    {
                        var c = toolMac.GetNumber();

                        if ((c == 1 || c == 2 || c == 3) &&
                            Math.Abs(toolMac.Parameters["DI"] - 2) < 0.01)
                        {
                            toolMac.Parameters["DI"] = 0;

                            var fooMacro = toolMac.Clone() as PartMacro;

                            fooMacro.Parameters["DI"] = 1;

                            p.AddTooling(fooMacro);

                            flag = true;
                        }

                        // Every front-web group 3 macro stops here, whether or not it was split.
                        continue;
                    }

                    // Each group 1 macro 40 is doubled: through the K_PlaToEx metadata key, the
                    // original is tagged for the top flange and its clone, added to the part, for
                    // the bottom flange.
                    if (toolMac != null && toolMac.GetGroup() == PartMacroGroup.Group1 && toolMac.GetNumber() == 40)
                    {
                        var fooMacro = toolMac.Clone() as PartMacro;

                        p.AddTooling(fooMacro);

                        flag = true;

                        toolMac.Cam3DMetadata.Add(Codes.K_PlaToEx, PartPlane.TopFlange);

                        fooMacro.Cam3DMetadata.Add(Codes.K_PlaToEx, PartPlane.BottomFlange);
                    }
                }
            }

            return flag;
        }
        #endregion
        #endregion
    }
}
