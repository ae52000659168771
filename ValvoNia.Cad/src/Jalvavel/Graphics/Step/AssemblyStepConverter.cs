/*
 * Builds one STEP export from a whole project preview by gathering per-part data, shaping one
 * solid per part, placing each solid and handing the results to the base writer. For every part
 * id, the base profile solid and the cutter collections of each category are read into id-keyed
 * dictionaries. The base profile is turned into a working solid in Solids, and each cutter
 * category then replaces that solid in a fixed order. Each finished solid is moved by its part
 * matrix and then by the shared transformation, and is passed to the base writer as a Brep. Run
 * must call the steps in its own order, because each step reads what the previous one left in the
 * shared dictionaries, which AllocateStores recreates at the start of every run.
 */
namespace Jalvavel.Graphics.Step
{
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Metadata;
    using Jalvavel.Graphics.Solids;
    using devDept.Eyeshot.Entities;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Transformation = devDept.Geometry.Transformation;
    using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
    using DeformationState = Jalvavel.Graphics.DeformationState;
    using ObjectType = Jalvavel.Graphics.ObjectType;

    /// <summary>
    /// Specialises StepConverter for project previews. The graphics, viewport, tolerance and
    /// transformation members used below come from the base chain, and every other piece of state
    /// lives in the dictionaries that follow, keyed by part id.
    /// </summary>
    public class AssemblyStepConverter : StepConverter
    {
        /// <summary>
        /// Profile type per part id. It is read only while loading, to decide which cutter
        /// categories a part gets.
        /// </summary>
        private Dictionary<int, ProfileType> Types;
        /// <summary>
        /// True when the base solid chosen for the part is marked deformed. It selects the deformed
        /// cutter sources while loading, changes how outline contours combine, and makes extruded
        /// holes get the shift and extra length.
        /// </summary>
        private Dictionary<int, bool> Deformations;
        /// <summary>
        /// Profile solid data per part id. An entry stays null when neither fast variant exists,
        /// and such a part never gets an entry in Solids.
        /// </summary>
        private Dictionary<int, SolidData> BaseSolids;
        /// <summary>
        /// Cutter collections per part id, one dictionary per category. An entry may be null, and
        /// each cutting step skips null entries as well as ids that have no working solid.
        /// </summary>
        private Dictionary<int, SolidCollectionData> BreakSolidCollections;
        /// <summary>
        /// Only plates get entries here. Inside each collection, default-contour and
        /// outline-contour items are paired by position in OutlineSolids.
        /// </summary>
        private Dictionary<int, SolidCollectionData> OutlineSolidCollections;
        private Dictionary<int, SolidCollectionData> ChamferSolidCollections;
        private Dictionary<int, SolidCollectionData> InlineSolidCollections;
        private Dictionary<int, SolidCollectionData> HoleSolidCollections;
        private Dictionary<int, SolidCollectionData> MacroSolidCollections;
        private Dictionary<int, SolidCollectionData> MillingSolidCollections;
        /// <summary>
        /// Working solid of each part. It is created from the base profile, overwritten by each
        /// successful cut, moved in place by LoadSolids and read by WriteSTEP.
        /// </summary>
        private Dictionary<int, Solid> Solids;
        /// <summary>
        /// Outline extrusions already handled per plate. It is filled only in OutlineSolids, and
        /// its count serves as the running pairing index there.
        /// </summary>
        private Dictionary<int, List<Entity>> Outlines;
        /// <summary>
        /// Placement matrix per part, read from the project preview. A null entry leaves that part
        /// where cutting left it, before the shared transformation.
        /// </summary>
        private Dictionary<int, Matrix> Matrices;

        /// <summary>
        /// Returns null when no graphics object is set; otherwise it casts and will throw if the
        /// object is not a project preview.
        /// </summary>
        public ProjectPreviewObject Graphics => graphics != null ? (ProjectPreviewObject)graphics : null;

        /// <summary>
        /// Only passes the preview and the target file name on. The stores stay null until Run
        /// calls AllocateStores, so no other method here can be used on a fresh instance before
        /// Run.
        /// </summary>
        public AssemblyStepConverter(ProjectPreviewObject graphics, string fileName) : base(graphics, fileName)
        {
        }

        /// <summary>
        /// Runs the whole export. Any exception is swallowed, so a failed export leaves no signal
        /// to the caller, and no file is written when no part yields a solid.
        /// </summary>
        public override void Run()
        {
            // An exception in any step ends the run at that point. The stores filled so far stay
            // on the instance until the next Run resets them.
            try
            {
                // Must come first, because every later step reads or adds to these dictionaries.
                // Rebuilding them also keeps ids from an earlier run out of this one.
                AllocateStores();

                // Stops here when the object is not a project preview or has no parts.
                if (LoadProfilesFromProject())
                {
                    // Cutting happens before any matrix is applied, so profile and cutter solids
                    // are combined as they were loaded.
                    ProcessSolids();

                    // After AllocateStores, Solids is never null, so the count decides. Placement
                    // and writing run only when at least one part has a working solid.
                    if (Solids != null && Solids.Count > 0)
                    {
                        // Placement follows all cutting, so each part is moved once, as a finished
                        // body.
                        LoadSolids();

                        // Reads Solids after placement and fills the viewport built in
                        // AllocateStores.
                        WriteSTEP();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets every per-run store and builds a fresh viewport, so the dictionaries start empty
        /// on each run.
        /// </summary>
        private void AllocateStores()
        {
            Types = new Dictionary<int, ProfileType>();

            Matrices = new Dictionary<int, Matrix>();

            Deformations = new Dictionary<int, bool>();

            BaseSolids = new Dictionary<int, SolidData>();

            BreakSolidCollections = new Dictionary<int, SolidCollectionData>();

            ChamferSolidCollections = new Dictionary<int, SolidCollectionData>();

            OutlineSolidCollections = new Dictionary<int, SolidCollectionData>();

            HoleSolidCollections = new Dictionary<int, SolidCollectionData>();

            InlineSolidCollections = new Dictionary<int, SolidCollectionData>();

            MillingSolidCollections = new Dictionary<int, SolidCollectionData>();

            MacroSolidCollections = new Dictionary<int, SolidCollectionData>();

            // Solids and Outlines are filled only during ProcessSolids, whereas the other stores
            // are filled while loading.
            Solids = new Dictionary<int, Solid>();

            Outlines = new Dictionary<int, List<Entity>>();

            // WriteSTEP adds its Breps to this viewport's entities, so it has to be set before
            // WriteSTEP runs.
            viewport = EyeshotHelper.Build3DEnvironment();
        }

        /// <summary>
        /// Collects, per part id, the profile solid, the transformation, the profile type, the
        /// deformation flag and every cutter collection. Returns false when the object is not a
        /// project preview or holds no parts, and then nothing is exported.
        /// </summary>
        private bool LoadProfilesFromProject()
        {
            // Needs a non-null graphics object. With null, this member access throws and Run's
            // catch ends the export.
            if (graphics.Type == ObjectType.ProjectPreview)
            {
                // Each key is a part id, and that same id keys every store filled below.
                Dictionary<int, PartGraphics> PartItems = Graphics.GetPartItems();

                if (PartItems != null && PartItems.Count > 0)
                {
                    // Keys of a dictionary are unique, so each id is visited once. In a run
                    // started by AllocateStores, the ContainsKey guards below therefore always let
                    // the Add run.
                    foreach (int id in PartItems.Keys)
                    {
                        PartGraphics partGraphics = PartItems[id];

                        // For every lookup the deformed variant is tried first, and each null
                        // falls through to the next candidate, ending at the plain variant.
                        if (!BaseSolids.ContainsKey(id))
                        {
                            BaseSolids.Add(id, partGraphics.FastDeformedPartProfileSolid);
                        }

                        // When both variants are null, the entry stays null. The part is then
                        // skipped in LoadSolidsFromData and so in every cutting step.
                        if (BaseSolids[id] == null)
                        {
                            BaseSolids[id] = partGraphics.FastPartProfileSolid;
                        }

                        // Fetched for every part, even one without a base solid. The matrix is
                        // applied later only if the part ends up with a working solid.
                        Matrix Transformation = Graphics.GetPartTransformation(id);

                        if (!Matrices.ContainsKey(id))
                        {
                            Matrices.Add(id, Transformation);
                        }

                        if (!Types.ContainsKey(id))
                        {
                            // The type comes from the part graphics, not from the base solid, so
                            // it is recorded even when the base solid is null.
                            Types.Add(id, partGraphics.GetProfileType());
                        }

                        // A part without a base solid is treated as not deformed.
                        if (BaseSolids[id] != null)
                        {
                            if (!Deformations.ContainsKey(id))
                            {
                                // The flag reflects whichever variant was chosen above, so it is
                                // read from the plain solid's data when the deformed one was null.
                                Deformations.Add(id, BaseSolids[id].ItemData.Deformation == DeformationState.Deformed);
                            }
                        }
                        else
                        {
                            if (!Deformations.ContainsKey(id))
                            {
                                Deformations.Add(id, false);
                            }
                        }

                        // Outer contours, inner contours and chamfers are gathered only for
                        // plates. Breaks and macros are gathered only for beams. Holes and milling
                        // are gathered for every part.
                        if (Types[id] == ProfileType.Plate)
                        {
                            if (Deformations[id])
                            {
                                // The presence test here is on Outlines, not on
                                // OutlineSolidCollections. Outlines is still empty at this stage,
                                // so the Add always runs, and a repeated id would throw.
                                if (!Outlines.ContainsKey(id))
                                {
                                    OutlineSolidCollections.Add(id, partGraphics.DeformedOutlineSolids);
                                }

                                if (OutlineSolidCollections[id] == null)
                                {
                                    OutlineSolidCollections[id] = partGraphics.OutlineSolids;
                                }
                            }
                            else
                            {
                                if (!Outlines.ContainsKey(id))
                                {
                                    // The entry for a plain plate may be null, and OutlineSolids
                                    // then skips that plate.
                                    OutlineSolidCollections.Add(id, partGraphics.OutlineSolids);
                                }
                            }
                        }

                        if (Types[id] == ProfileType.Plate)
                        {
                            if (Deformations[id])
                            {
                                if (!InlineSolidCollections.ContainsKey(id))
                                {
                                    InlineSolidCollections.Add(id, partGraphics.DeformedInlineSolids);
                                }

                                if (InlineSolidCollections[id] == null)
                                {
                                    InlineSolidCollections[id] = partGraphics.InlineSolids;
                                }
                            }
                            else
                            {
                                if (!InlineSolidCollections.ContainsKey(id))
                                {
                                    InlineSolidCollections.Add(id, partGraphics.InlineSolids);
                                }
                            }
                        }

                        if (Types[id] == ProfileType.Plate)
                        {
                            if (Deformations[id])
                            {
                                if (!ChamferSolidCollections.ContainsKey(id))
                                {
                                    ChamferSolidCollections.Add(id, partGraphics.DeformedChamferSolids);
                                }

                                if (ChamferSolidCollections[id] == null)
                                {
                                    ChamferSolidCollections[id] = partGraphics.ChamferSolids;
                                }
                            }
                            else
                            {
                                if (!ChamferSolidCollections.ContainsKey(id))
                                {
                                    ChamferSolidCollections.Add(id, partGraphics.ChamferSolids);
                                }
                            }
                        }

                        // Beams take breaks only from the plain collection, since there is no
                        // deformed variant to try first.
                        if (Types[id] == ProfileType.Beam)
                        {
                            if (!BreakSolidCollections.ContainsKey(id))
                            {
                                BreakSolidCollections.Add(id, partGraphics.BreakSolids);
                            }
                        }

                        if (Types[id] == ProfileType.Beam)
                        {
                            if (!MacroSolidCollections.ContainsKey(id))
                            {
                                // Macros, like breaks, have a single source per beam.
                                MacroSolidCollections.Add(id, partGraphics.MacroSolids);
                            }
                        }

                        // The hole source is picked in order: real deformed, fast deformed, real,
                        // and then fast. Non-deformed parts start from the real holes.
                        if (Deformations[id])
                        {
                            if (!HoleSolidCollections.ContainsKey(id))
                            {
                                HoleSolidCollections.Add(id, partGraphics.RealDeformedHoleSolids);
                            }

                            if (HoleSolidCollections[id] == null)
                            {
                                HoleSolidCollections[id] = partGraphics.FastDeformedHoleSolids;
                            }

                            if (HoleSolidCollections[id] == null)
                            {
                                HoleSolidCollections[id] = partGraphics.RealHoleSolids;
                            }

                            if (HoleSolidCollections[id] == null)
                            {
                                HoleSolidCollections[id] = partGraphics.FastHoleSolids;
                            }
                        }
                        else
                        {
                            if (!HoleSolidCollections.ContainsKey(id))
                            {
                                // Example: a plain part with no real holes falls back to the fast
                                // holes. With neither, the entry stays null and HoleSolids skips
                                // the part.
                                HoleSolidCollections.Add(id, partGraphics.RealHoleSolids);
                            }

                            if (HoleSolidCollections[id] == null)
                            {
                                HoleSolidCollections[id] = partGraphics.FastHoleSolids;
                            }
                        }

                        // The milling source follows the same order as the holes.
                        if (Deformations[id])
                        {
                            if (!MillingSolidCollections.ContainsKey(id))
                            {
                                MillingSolidCollections.Add(id, partGraphics.RealDeformedMillingSolids);
                            }

                            if (MillingSolidCollections[id] == null)
                            {
                                MillingSolidCollections[id] = partGraphics.FastDeformedMillingSolids;
                            }

                            if (MillingSolidCollections[id] == null)
                            {
                                MillingSolidCollections[id] = partGraphics.RealMillingSolids;
                            }

                            if (MillingSolidCollections[id] == null)
                            {
                                MillingSolidCollections[id] = partGraphics.FastMillingSolids;
                            }
                        }
                        else
                        {
                            if (!MillingSolidCollections.ContainsKey(id))
                            {
                                // Example: a plain part with real milling null and fast milling
                                // present ends up with the fast milling collection.
                                MillingSolidCollections.Add(id, partGraphics.RealMillingSolids);
                            }

                            if (MillingSolidCollections[id] == null)
                            {
                                MillingSolidCollections[id] = partGraphics.FastMillingSolids;
                            }
                        }
                    }

                    // True means at least one part was read, even if none of them carries a usable
                    // base solid.
                    return true;
                }
            }

            // Reached for any other object type and for a null or empty part map.
            return false;
        }

        /// <summary>
        /// The cutting order is fixed: outer contours first, because they replace the whole profile
        /// solid, then inner contours, breaks, macros, chamfers and milling, and holes last. Each
        /// step subtracts from whatever solid the earlier step left.
        /// </summary>
        private void ProcessSolids()
        {
            // Must come first, because every cutting step below acts only on ids already present
            // in Solids.
            LoadSolidsFromData();

            OutlineSolids();

            // Inner contours, breaks and macros run on the shape the outline step left. For a
            // non-deformed plate with outline contours, that shape is the outline extrusion
            // itself.
            InlineSolids();

            BreakSolids();

            MacroSolids();

            ChamferSolids();

            MillingSolids();

            // Holes run after milling. For deformed parts this step also changes the stored hole
            // primitives themselves.
            HoleSolids();
        }

        /// <summary>
        /// Only the first solid produced from each base profile is used. A part whose profile
        /// yields no solid gets no entry in Solids, and the later cutting steps skip that part.
        /// </summary>
        private void LoadSolidsFromData()
        {
            // BaseSolids is never null after AllocateStores, so an empty store simply skips this
            // step.
            if (BaseSolids != null && BaseSolids.Count > 0)
            {
                foreach (int id in BaseSolids.Keys)
                {
                    if (BaseSolids[id] != null)
                    {
                        if (BaseSolids[id].Solid != null)
                        {
                            // The base primitive yields a list of solids at the shared tolerance.
                            // A null or empty list leaves the part without a working solid.
                            List<Solid> solids = BaseSolids[id].Solid.GetSolids3D(tolerance);

                            if (solids != null && solids.Count > 0)
                            {
                                if (!Solids.ContainsKey(id))
                                {
                                    Solids.Add(id, solids[0]);
                                }

                                // The first item of the list is stored even if it is null. In that
                                // case the colour step is skipped.
                                if (Solids[id] != null)
                                {
                                    // Color.Empty means no colour was set, and then the entity
                                    // keeps its default colour method.
                                    if (BaseSolids[id].ElementData.Color != Color.Empty)
                                    {
                                        // byEntity makes the entity use its own Color instead of
                                        // an inherited one. The outline step later copies both
                                        // values onto any solid that replaces this one.
                                        Solids[id].ColorMethod = colorMethodType.byEntity;

                                        Solids[id].Color = BaseSolids[id].ElementData.Color;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces or reshapes each plate's working solid from its outline collection, in
        /// collection order. Only ExtrudedSolid items that have element data are used. A
        /// default-contour item produces an intersection that is kept in a per-part list. An
        /// outline-contour item either takes over the solid outright, for a plain part, or is
        /// combined with the stored intersection at the matching position, for a deformed part.
        /// </summary>
        private void OutlineSolids()
        {
            if (OutlineSolidCollections != null && OutlineSolidCollections.Count > 0)
            {
                foreach (int id in OutlineSolidCollections.Keys)
                {
                    // Parts without a working solid are skipped, so an outline cannot create a
                    // body for a part whose profile failed.
                    if (OutlineSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (OutlineSolidCollections[id].Solids != null && OutlineSolidCollections[id].Solids.Count > 0)
                        {
                            // The list is created as soon as the part has outline items, so
                            // Outlines[id] is always present when the pairing index is read below.
                            if (!Outlines.ContainsKey(id))
                            {
                                Outlines.Add(id, new List<Entity>());
                            }

                            // Holds default-contour results for this part only. It is declared
                            // inside the id loop, so it starts empty for every part.
                            List<Solid> extrusionsolids = new List<Solid>();

                            foreach (SolidData outlineSolid in OutlineSolidCollections[id].Solids)
                            {
                                if (outlineSolid.Solid != null)
                                {
                                    if (outlineSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = outlineSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            List<Solid> extrudedsolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolid in extrudedsolids)
                                                {
                                                    // Stays null for items of any other subtype, which
                                                    // therefore change nothing.
                                                    Solid extrusionsolid = null;

                                                    if (outlineSolid.ElementData.Subtype == ElementSubtype.DefaultContourTooling)
                                                    {
                                                        // The default contour is intersected with the
                                                        // current profile solid. The result is only stored
                                                        // here; it becomes the part's solid only when the
                                                        // part is not deformed, per the check below.
                                                        extrusionsolid = EyeshotHelper.GetSolidByIntersection(Solids[id], extrudedSolid, false);

                                                        // Added even when the intersection returns null, so
                                                        // the list keeps one slot per default-contour solid
                                                        // and the positions used for pairing stay aligned.
                                                        extrusionsolids.Add(extrusionsolid);
                                                    }
                                                    else if (outlineSolid.ElementData.Subtype == ElementSubtype.OutlineContourTooling)
                                                    {
                                                        // A non-deformed part is replaced outright by the
                                                        // outline extrusion. A deformed part needs at least
                                                        // one earlier default-contour result to trim
                                                        // against.
                                                        if (!Deformations[id])
                                                        {
                                                            // Example: a plain plate with two outline extrusions
                                                            // ends with the second one as its solid, because
                                                            // each replaces the last through the assignment
                                                            // below.
                                                            extrusionsolid = extrudedSolid;
                                                        }
                                                        else if (extrusionsolids.Count > 0)
                                                        {
                                                            // In a deformed part, the count of outline contours
                                                            // already recorded is used as the position of the
                                                            // matching default-contour result in
                                                            // extrusionsolids, so default-contour items must
                                                            // come before outline items in the collection for
                                                            // the pairing to line up. When the index runs past
                                                            // the stored results, no trimmed solid is taken and
                                                            // the part keeps its current shape.
                                                            int index = Outlines[id].Count;

                                                            if (index < extrusionsolids.Count)
                                                            {
                                                                Solid extrusionsolidtrimmedSolid = extrusionsolids[index];

                                                                // The deformed part is rebuilt from its current
                                                                // solid, the default-contour intersection paired by
                                                                // position and the outline extrusion, instead of
                                                                // taking the raw extrusion, as the non-deformed
                                                                // branch does.
                                                                extrusionsolid = EyeshotHelper.GetSolidByRemoveDifference(Solids[id], extrusionsolidtrimmedSolid, extrudedSolid, false);
                                                            }
                                                        }

                                                        // Every outline extrusion is recorded, whether or
                                                        // not it produced a result, because the list's
                                                        // length is the running index for the next outline
                                                        // contour of this part.
                                                        Outlines[id].Add(extrudedSolid);
                                                    }

                                                    if (extrusionsolid != null)
                                                    {
                                                        // For a deformed part, a default-contour result is
                                                        // kept only as a pairing input for a later outline
                                                        // contour and never replaces the part's solid. Every
                                                        // other result takes over the part's colour and
                                                        // colour method, so the body keeps its appearance
                                                        // after being swapped for a new solid.
                                                        if (!Deformations[id] || outlineSolid.ElementData.Subtype != ElementSubtype.DefaultContourTooling)
                                                        {
                                                            extrusionsolid.Color = Solids[id].Color;

                                                            extrusionsolid.ColorMethod = Solids[id].ColorMethod;

                                                            // Later items in this same loop then act on the new
                                                            // solid, not on the one it replaced.
                                                            Solids[id] = extrusionsolid;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts each plate's inner contours from its working solid, one generated solid at a time,
        /// with each cut starting from the previous result. Element data is only checked for null
        /// here: no cutter colour is applied, unlike in the other cutting steps.
        /// </summary>
        private void InlineSolids()
        {
            if (InlineSolidCollections != null && InlineSolidCollections.Count > 0)
            {
                foreach (int id in InlineSolidCollections.Keys)
                {
                    if (InlineSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (InlineSolidCollections[id].Solids != null && InlineSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData inlineSolid in InlineSolidCollections[id].Solids)
                            {
                                if (inlineSolid.Solid != null)
                                {
                                    if (inlineSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = inlineSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            List<Solid> extrudedsolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolid in extrudedsolids)
                                                {
                                                    // Inner contours are subtracted with the last flag
                                                    // false, unlike macros, chamfers, milling, holes and
                                                    // breaks, which pass true.
                                                    Solid inlinesolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolid, false);

                                                    if (inlinesolid != null)
                                                    {
                                                        // The working solid is replaced only on success.
                                                        // Example: if the second of three contours fails,
                                                        // the third is cut from the result of the first.
                                                        Solids[id] = inlinesolid;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts each beam's macro extrusions from its working solid in collection order. Each
        /// cutter is coloured first when its element carries a colour.
        /// </summary>
        private void MacroSolids()
        {
            if (MacroSolidCollections != null && MacroSolidCollections.Count > 0)
            {
                foreach (int id in MacroSolidCollections.Keys)
                {
                    if (MacroSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (MacroSolidCollections[id].Solids != null && MacroSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData macroSolid in MacroSolidCollections[id].Solids)
                            {
                                if (macroSolid.Solid != null)
                                {
                                    if (macroSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = macroSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            List<Solid> extrudedsolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolid in extrudedsolids)
                                                {
                                                    // The cutter takes the element colour before
                                                    // subtraction, so it is passed in with the colour to
                                                    // use for the cut.
                                                    if(macroSolid.ElementData.Color != Color.Empty)
                                                    {
                                                        extrudedSolid.ColorMethod = colorMethodType.byEntity;

                                                        extrudedSolid.Color = macroSolid.ElementData.Color;
                                                    }

                                                    Solid macrosolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolid, true);

                                                    if (macrosolid != null)
                                                    {
                                                        // A null result keeps the previous solid, so one
                                                        // failed macro does not undo the earlier cuts.
                                                        Solids[id] = macrosolid;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts chamfer solids from each plate in collection order. It follows the same flow as
        /// macros, but reads swept primitives instead of extruded ones.
        /// </summary>
        private void ChamferSolids()
        {
            if (ChamferSolidCollections != null && ChamferSolidCollections.Count > 0)
            {
                foreach (int id in ChamferSolidCollections.Keys)
                {
                    if (ChamferSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (ChamferSolidCollections[id].Solids != null && ChamferSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData chamferSolid in ChamferSolidCollections[id].Solids)
                            {
                                if (chamferSolid.Solid != null)
                                {
                                    if (chamferSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = chamferSolid.Solid;

                                        // Chamfer cutters are swept solids. Any other primitive
                                        // type in the collection is ignored.
                                        if (primitiveSolid is SweptSolid)
                                        {
                                            List<Solid> extrudedsolids = ((SweptSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolid in extrudedsolids)
                                                {
                                                    // The colour is set on each generated solid, so
                                                    // every piece a swept cutter yields carries the
                                                    // element's colour.
                                                    if (chamferSolid.ElementData.Color != Color.Empty)
                                                    {
                                                        extrudedSolid.ColorMethod = colorMethodType.byEntity;

                                                        extrudedSolid.Color = chamferSolid.ElementData.Color;
                                                    }

                                                    Solid chamfersolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolid, true);

                                                    if (chamfersolid != null)
                                                    {
                                                        // Each success becomes the input of the next chamfer
                                                        // cut and, after this step, of the milling step.
                                                        Solids[id] = chamfersolid;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts holes from every part that has a working solid. Extruded holes of deformed parts
        /// are first shifted and lengthened, while cone and spring holes are cut as they are
        /// produced.
        /// </summary>
        private void HoleSolids()
        {
            if (HoleSolidCollections != null && HoleSolidCollections.Count > 0)
            {
                foreach (int id in HoleSolidCollections.Keys)
                {
                    if (HoleSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (HoleSolidCollections[id].Solids != null && HoleSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData holeSolid in HoleSolidCollections[id].Solids)
                            {
                                if (holeSolid.Solid != null)
                                {
                                    if (holeSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = holeSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            // Stays null for non-deformed parts, since only the
                                            // deformed branch builds and uses it.
                                            Translation3D translation = null;

                                            ExtrudedSolid extrudedSolid = (ExtrudedSolid)primitiveSolid;

                                            // For a deformed part each hole extrusion is moved
                                            // back along its own direction by one tolerance step
                                            // and lengthened by 0.2, so it pokes out of both faces
                                            // of the bent body. The outline and length are changed
                                            // on the stored primitive itself, so running this
                                            // twice on the same data would shift and lengthen it
                                            // again.
                                            if (Deformations[id])
                                            {
                                                // Works on a clone of the extrusion vector. Example:
                                                // an extrusion of (0, 0, 10) normalised and reversed
                                                // gives (0, 0, -1), so with a tolerance of 0.01 the
                                                // outline moves by (0, 0, -0.01).
                                                Vector3D extrusiondirection = (Vector3D)extrudedSolid.Extrusion.Clone();

                                                extrusiondirection.Normalize();

                                                extrusiondirection.Reverse();

                                                translation = new Translation3D(extrusiondirection * tolerance);

                                                extrudedSolid.Face.Outline.TransformBy(translation);

                                                // Example: with an extrusion length of 10 the cutter
                                                // becomes 10.2 long, and its start sits one
                                                // tolerance step before the original face.
                                                extrudedSolid.Extrusion.Length += 0.2d;
                                            }

                                            // The solids are generated after the change, so these
                                            // cutters already carry the shifted start and the
                                            // added length.
                                            List<Solid> extrudedsolids = extrudedSolid.GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolidSolid in extrudedsolids)
                                                {
                                                    if (holeSolid.ElementData.Color != Color.Empty)
                                                    {
                                                        extrudedSolidSolid.ColorMethod = colorMethodType.byEntity;

                                                        extrudedSolidSolid.Color = holeSolid.ElementData.Color;
                                                    }

                                                    // Extruded holes are cut in the same way for plain
                                                    // and deformed parts. Only the cutter geometry
                                                    // differs between the two.
                                                    Solid holesolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolidSolid, true);

                                                    if (holesolid != null)
                                                    {
                                                        // A null result from the subtraction leaves the
                                                        // previous solid in place, so a hole that fails is
                                                        // skipped and does not drop the part.
                                                        Solids[id] = holesolid;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Holes may be extrusions, cones or springs. Only
                                            // extrusions get the deformation allowance.
                                            if (primitiveSolid is ConeSolid)
                                            {
                                                List<Solid> extrudedsolids = ((ConeSolid)primitiveSolid).GetSolids3D(tolerance);

                                                if (extrudedsolids != null && extrudedsolids.Count > 0)
                                                {
                                                    foreach (Solid extrudedSolidSolid in extrudedsolids)
                                                    {
                                                        if (holeSolid.ElementData.Color != Color.Empty)
                                                        {
                                                            extrudedSolidSolid.ColorMethod = colorMethodType.byEntity;

                                                            extrudedSolidSolid.Color = holeSolid.ElementData.Color;
                                                        }

                                                        Solid holesolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolidSolid, true);

                                                        if (holesolid != null)
                                                        {
                                                            Solids[id] = holesolid;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // A primitive that is not an extrusion, cone or
                                                // spring gets no cut, and the loop moves on to the
                                                // next hole.
                                                if (primitiveSolid is SpringSolid)
                                                {
                                                    List<Solid> extrudedsolids = ((SpringSolid)primitiveSolid).GetSolids3D(tolerance);

                                                    if (extrudedsolids != null && extrudedsolids.Count > 0)
                                                    {
                                                        foreach (Solid extrudedSolidSolid in extrudedsolids)
                                                        {
                                                            if (holeSolid.ElementData.Color != Color.Empty)
                                                            {
                                                                extrudedSolidSolid.ColorMethod = colorMethodType.byEntity;

                                                                extrudedSolidSolid.Color = holeSolid.ElementData.Color;
                                                            }

                                                            Solid holesolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolidSolid, true);

                                                            if (holesolid != null)
                                                            {
                                                                Solids[id] = holesolid;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts each beam's break extrusions from its working solid. Outline and inner contours are
        /// gathered only for plates, so for a beam this step acts on the base profile solid.
        /// </summary>
        private void BreakSolids()
        {
            if (BreakSolidCollections != null && BreakSolidCollections.Count > 0)
            {
                foreach (int id in BreakSolidCollections.Keys)
                {
                    if (BreakSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (BreakSolidCollections[id].Solids != null && BreakSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData breakSolid in BreakSolidCollections[id].Solids)
                            {
                                if (breakSolid.Solid != null)
                                {
                                    if (breakSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = breakSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            List<Solid> extrudedsolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolidSolid in extrudedsolids)
                                                {
                                                    if (breakSolid.ElementData.Color != Color.Empty)
                                                    {
                                                        extrudedSolidSolid.ColorMethod = colorMethodType.byEntity;

                                                        extrudedSolidSolid.Color = breakSolid.ElementData.Color;
                                                    }

                                                    Solid breaksolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolidSolid, true);

                                                    if (breaksolid != null)
                                                    {
                                                        // A null result keeps the previous solid, and the
                                                        // macro step then starts from whatever solid remains
                                                        // after all breaks.
                                                        Solids[id] = breaksolid;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cuts milling extrusions from every part that has a working solid, after chamfers and
        /// before holes, using the source chosen while loading.
        /// </summary>
        private void MillingSolids()
        {
            if (MillingSolidCollections != null && MillingSolidCollections.Count > 0)
            {
                foreach (int id in MillingSolidCollections.Keys)
                {
                    if (MillingSolidCollections[id] != null && Solids.ContainsKey(id))
                    {
                        if (MillingSolidCollections[id].Solids != null && MillingSolidCollections[id].Solids.Count > 0)
                        {
                            foreach (SolidData millingSolid in MillingSolidCollections[id].Solids)
                            {
                                if (millingSolid.Solid != null)
                                {
                                    if (millingSolid.ElementData != null)
                                    {
                                        PrimitiveSolid primitiveSolid = millingSolid.Solid;

                                        if (primitiveSolid is ExtrudedSolid)
                                        {
                                            List<Solid> extrudedsolids = ((ExtrudedSolid)primitiveSolid).GetSolids3D(tolerance);

                                            if (extrudedsolids != null && extrudedsolids.Count > 0)
                                            {
                                                foreach (Solid extrudedSolidSolid in extrudedsolids)
                                                {
                                                    if (millingSolid.ElementData.Color != Color.Empty)
                                                    {
                                                        extrudedSolidSolid.ColorMethod = colorMethodType.byEntity;

                                                        extrudedSolidSolid.Color = millingSolid.ElementData.Color;
                                                    }

                                                    Solid milingsolid = EyeshotHelper.GetSolidByRemove(Solids[id], extrudedSolidSolid, true);

                                                    if (milingsolid != null)
                                                    {
                                                        // Each success becomes the input of the next milling
                                                        // cut and, after the loop, of the hole step.
                                                        Solids[id] = milingsolid;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each part is first placed by its own matrix and then by the shared transformation. The
        /// matrices do not commute in general, so swapping these two loops would move the parts to
        /// other positions.
        /// </summary>
        private void LoadSolids()
        {
            // Matrices has an entry for every part read, including parts without a working solid,
            // and the Solids checks below skip those.
            if (Matrices != null && Matrices.Count > 0)
            {
                foreach (int id in Matrices.Keys)
                {
                    if (Matrices[id] != null)
                    {
                        if (Solids.ContainsKey(id))
                        {
                            if (Solids[id] != null)
                            {
                                // The matrix is converted to an array to build an Eyeshot
                                // Transformation. TransformBy moves the entity in place, so the
                                // dictionary entry needs no reassignment.
                                Solids[id].TransformBy(new Transformation(Matrices[id].ToArray()));
                            }
                        }
                    }
                }
            }

            // The shared transformation applies to all parts, after each part's own matrix. When
            // it is null, parts keep only their own placement.
            if (transformation != null)
            {
                foreach (int id in Solids.Keys)
                {
                    // This loop does not check for null, unlike the per-part loop above.
                    Solids[id].TransformBy(new Transformation(transformation.ToArray()));
                }
            }
        }

        /// <summary>
        /// Converts each placed solid into a Brep, adds the Breps to the viewport and then calls
        /// the base writer. It relies on Run having filled and placed Solids first.
        /// </summary>
        protected override void WriteSTEP()
        {
            // Solids that cannot be turned into a Brep are left out. If none convert, the base
            // writer is not called at all.
            List<Brep> elements = new List<Brep>();

            foreach (Solid solid in Solids.Values)
            {
                // Breps are added in the order Solids.Values enumerates them.
                Brep brep = EyeshotHelper.ToBrep(solid);

                if(brep != null)
                {
                    elements.Add(brep);
                }
            }

            if (elements.Count > 0)
            {
                // Only the viewport receives the Breps, since the base call takes no arguments.
                viewport.Entities.AddRange(elements);

                base.WriteSTEP();
            }
        }
    }
}
