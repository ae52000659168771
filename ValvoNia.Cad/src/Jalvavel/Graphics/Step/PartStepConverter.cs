/*
 * Builds one Eyeshot solid for a part and exports it to a STEP file. Run resets the state, then
 * CheckGraphics picks the part's profile solid and its tooling collections. CreateSolid starts
 * from the profile solid and folds each tooling collection into it in a fixed order, replacing the
 * shared solid field after every non-null boolean result. The finished solid is transformed when a
 * transformation is set, turned into a Brep, added to the viewport and handed to the base writer.
 * Plates use outline, inline and chamfer tooling, beams use break and macro tooling, and every
 * profile type uses hole and milling tooling; when the profile is deformed, deformed collections
 * are preferred and the plain ones serve as fallbacks.
 */
namespace Jalvavel.Graphics.Step
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Metadata;
    using Jalvavel.Graphics.Solids;
    using ValvoNia.Cad.Graphics;

    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Entities;
    using ProfileType = ValvoNia.Cad.Cam3D.ProfileType;
    using DeformationState = Jalvavel.Graphics.DeformationState;
    using ObjectType = Jalvavel.Graphics.ObjectType;


    /// <summary>
    /// Represents a part step converter.
    /// </summary>
    public class PartStepConverter :
        StepConverter
    {
        #region Variable(s)

        /// <summary>
        /// The profile type.
        /// </summary>
        private ProfileType profileType;

        /// <summary>
        /// Flag to indicate if it is deformed.
        /// </summary>
        private Boolean deformed;

        /// <summary>
        /// Profile solid the part is built from. It holds the fast deformed profile solid when the
        /// part has one, else the fast undeformed one, and its deformation state sets the deformed
        /// flag.
        /// </summary>
        private SolidData deformedProfileSolid;

        /// <summary>
        /// Inline tooling, filled only for plates. It holds the deformed collection when the
        /// profile is deformed and that collection exists, else the undeformed one, so the field
        /// name does not mean the contents are deformed.
        /// </summary>
        private SolidCollectionData deformedInlineSolids;
        /// <summary>
        /// Outline tooling for plates, chosen the same way as the inline tooling and consumed by
        /// CreateOutlineSolid.
        /// </summary>
        private SolidCollectionData deformedOutlineSolids;
        /// <summary>
        /// Chamfer tooling for plates, chosen the same way and consumed by CreateSliceSolid.
        /// </summary>
        private SolidCollectionData deformedChanferSolids;

        /// <summary>
        /// Break tooling, filled only for beams; unlike plate tooling it has no deformed variant.
        /// </summary>
        private SolidCollectionData breakSolids;
        /// <summary>
        /// Macro tooling, filled only for beams, with no deformed variant.
        /// </summary>
        private SolidCollectionData macroSolids;

        /// <summary>
        /// Hole tooling for any profile type, taken from the first non-null of up to four sources
        /// in CheckGraphics.
        /// </summary>
        private SolidCollectionData deformedHoleSolids;
        /// <summary>
        /// Milling tooling for any profile type, chosen with the same fallback chain as the holes.
        /// </summary>
        private SolidCollectionData deformedMillingSolids;

        /// <summary>
        /// The solid under construction. CreatePartSolid sets it and each later boolean step
        /// replaces it when it gets a result; if it is still null after CreateSolid, Run exports
        /// nothing.
        /// </summary>
        private Solid solid;
        /// <summary>
        /// Outline contour tools seen so far in the current CreateOutlineSolid call. Its count also
        /// serves as the index of the next stored intersection to pair with in deformed mode.
        /// </summary>
        private List<Entity> removeSolids;

        #endregion

        #region Propertie(s)

        /// <summary>
        /// Gets the part graphics.
        /// </summary>
        /// <value>The part graphics.</value>
        public PartObject Graphics
        {
            get
            {
                // Returns the base graphics object as a PartObject, or null when no graphics
                // object is set.
                if (this.graphics != null)
                {
                    return (PartObject)this.graphics;
                }
                return null;
            }
        }

        #endregion

        #region Constructor(s)

        /// <summary>
        /// Initializes a new instance of the <see cref="Jalvavel.Graphics.Step.PartStepConverter" /> class.
        /// </summary>
        /// <param name="graphics">The graphics object.</param>
        /// <param name="fileName">The STEP file name.</param>
        public PartStepConverter(PartObject graphics, String fileName) :
            base(graphics, fileName)
        {
        }
        #endregion

        #region Method(s)

        #region Public

        /// <summary>
        /// Runs the STEP file creation.
        /// </summary>
        public override void Run()
        {
            // Any exception from these steps is caught and discarded, so Run returns normally
            // whether or not a STEP file was written.
            try
            {
                // The reset runs first so no solid or collection from an earlier Run is reused,
                // and so a new viewport is ready for this run's brep.
                this.ClearData();

                // Stops when the graphics object is not a part with entities and part data.
                if (this.CheckGraphics())
                {
                    this.CreateSolid();

                    // A null solid means no profile solid could be built, so there is nothing to
                    // transform or export.
                    if (this.solid != null)
                    {
                        // The transformation is applied only after all boolean steps, so the
                        // profile and the tooling solids are combined in the same coordinates.
                        this.TransformSolid();

                        this.WriteSTEP();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Private

        /// <summary>
        /// Clears the data.
        /// </summary>
        private void ClearData()
        {
            // Every field that CheckGraphics and CreateSolid set is reset here; a new field of
            // that kind needs a reset too, or a value from a previous run could be used again.
            this.profileType = ProfileType.Unknown;

            this.deformed = false;

            this.deformedProfileSolid = null;

            this.deformedOutlineSolids = null;
            this.deformedInlineSolids = null;
            this.deformedChanferSolids = null;
            this.breakSolids = null;
            this.macroSolids = null;
            this.deformedHoleSolids = null;
            this.deformedMillingSolids = null;

            this.solid = null;
            this.removeSolids = null;

            // A new 3D environment replaces the viewport that WriteSTEP adds the brep to.
            this.viewport = EyeshotHelper.Build3DEnvironment();
        }

        /// <summary>
        /// Checks and initiates the graphics object.
        /// </summary>
        /// <returns><c>true</c>, if graphics was obtained, <c>false</c> otherwise.</returns>
        private Boolean CheckGraphics()
        {
            // All four conditions must hold: graphics set, of part type, with entities and with
            // part data. Otherwise false is returned and the fields keep their reset values.
            if (this.graphics != null && this.graphics.Type == ObjectType.Part)
            {
                PartObject graphics = (PartObject)this.graphics;

                if (graphics.Entities != null)
                {
                    if (graphics.Part != null)
                    {
                         var part = graphics.Part;

                        // The fast deformed profile solid is preferred, with the fast undeformed
                        // one as fallback.
                        this.deformedProfileSolid = part.FastDeformedPartProfileSolid;

                        if (this.deformedProfileSolid == null)
                        {
                            this.deformedProfileSolid = part.FastPartProfileSolid;
                        }

                        this.profileType = part.GetProfileType();

                        if (this.deformedProfileSolid != null)
                        {
                            // The deformed flag depends only on the profile solid's deformation
                            // state. With no profile solid it stays false, so the undeformed
                            // collections are chosen below.
                            this.deformed = this.deformedProfileSolid.ItemData.Deformation == DeformationState.Deformed;
                        }

                        // Plates take the deformed outline collection when deformed and present,
                        // else the undeformed one; inline and chamfer tooling follow the same
                        // pattern.
                        if (this.profileType == ProfileType.Plate)
                        {
                            if (this.deformed)
                            {
                                this.deformedOutlineSolids = part.DeformedOutlineSolids;

                                if (this.deformedOutlineSolids == null)
                                {
                                    this.deformedOutlineSolids = part.OutlineSolids;
                                }
                            }
                            else
                            {
                                this.deformedOutlineSolids = part.OutlineSolids;
                            }
                        }

                        // Same deformed-first rule for the inline tooling.
                        if (this.profileType == ProfileType.Plate)
                        {
                            if (this.deformed)
                            {
                                this.deformedInlineSolids = part.DeformedInlineSolids;

                                if (this.deformedInlineSolids == null)
                                {
                                    this.deformedInlineSolids = part.InlineSolids;
                                }
                            }
                            else
                            {
                                this.deformedInlineSolids = part.InlineSolids;
                            }
                        }

                        // Same deformed-first rule for the chamfer tooling.
                        if (this.profileType == ProfileType.Plate)
                        {
                            if (this.deformed)
                            {
                                this.deformedChanferSolids = part.DeformedChamferSolids;

                                if (this.deformedChanferSolids == null)
                                {
                                    this.deformedChanferSolids = part.ChamferSolids;
                                }
                            }
                            else
                            {
                                this.deformedChanferSolids = part.ChamferSolids;
                            }
                        }

                        // Beams use break and macro tooling. Plates never set these fields, and
                        // beams never set the outline, inline or chamfer fields, so the two groups
                        // do not mix.
                        if (this.profileType == ProfileType.Beam)
                        {
                            this.breakSolids = part.BreakSolids;
                        }

                        if (this.profileType == ProfileType.Beam)
                        {
                            this.macroSolids = part.MacroSolids;
                        }

                        // Holes apply to every profile type. When deformed, the first non-null of
                        // real deformed, fast deformed, real and fast is used; for example, a
                        // deformed part that has only fast undeformed holes ends up with those.
                        if (this.deformed)
                        {
                            this.deformedHoleSolids = part.RealDeformedHoleSolids;

                            if (this.deformedHoleSolids == null)
                            {
                                this.deformedHoleSolids = part.FastDeformedHoleSolids;
                            }

                            if (this.deformedHoleSolids == null)
                            {
                                this.deformedHoleSolids = part.RealHoleSolids;
                            }

                            if (this.deformedHoleSolids == null)
                            {
                                this.deformedHoleSolids = part.FastHoleSolids;
                            }
                        }
                        else
                        {
                            // Undeformed parts try only the real holes, then the fast ones.
                            this.deformedHoleSolids = part.RealHoleSolids;

                            if (this.deformedHoleSolids == null)
                            {
                                this.deformedHoleSolids = part.FastHoleSolids;
                            }
                        }

                        // Milling uses the same four-step chain when deformed and the same
                        // two-step chain otherwise.
                        if (this.deformed)
                        {
                            this.deformedMillingSolids = part.RealDeformedMillingSolids;

                            if (this.deformedMillingSolids == null)
                            {
                                this.deformedMillingSolids = part.FastDeformedMillingSolids;
                            }

                            if (this.deformedMillingSolids == null)
                            {
                                this.deformedMillingSolids = part.RealMillingSolids;
                            }

                            if (this.deformedMillingSolids == null)
                            {
                                this.deformedMillingSolids = part.FastMillingSolids;
                            }
                        }
                        else
                        {
                            this.deformedMillingSolids = part.RealMillingSolids;

                            if (this.deformedMillingSolids == null)
                            {
                                this.deformedMillingSolids = part.FastMillingSolids;
                            }
                        }

                        // True even when every tooling collection is null; CreateSolid then builds
                        // only the bare profile.
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the solid.
        /// </summary>
        private void CreateSolid()
        {
            // The profile must come first, since every later step works on this.solid. Outline
            // runs next because, for an undeformed plate, its contour tooling can replace the
            // solid as a whole; the remaining steps act on that result, and holes come last.
            this.CreatePartSolid();
            this.CreateOutlineSolid();
            this.CreateInlineSolid();
            this.CreateBreakSolid();
            this.CreateMacroSolid();
            this.CreateSliceSolid();
            this.CreateMillingSolid();
            this.CreateHoleSolid();
        }

        /// <summary>
        /// Transforms the solid.
        /// </summary>
        private void TransformSolid()
        {
            // With no transformation, the solid is exported in the coordinates it was built in.
            if (this.transformation != null)
            {
                // The transformation's array form is used to build an Eyeshot transformation,
                // which is then applied to the solid.
                this.solid.TransformBy(new devDept.Geometry.Transformation(this.transformation.ToArray()));
            }
        }

        /// <summary>
        /// Writes the STEP file.
        /// </summary>
        protected override void WriteSTEP()
        {
            // Run calls this only when this.solid is non-null. When the solid yields no Brep,
            // nothing is added and the base writer is not called.
            Brep brep = this.solid.ToBrep();

            if (brep != null)
            {
                this.viewport.Entities.Add(brep);

                base.WriteSTEP();
            }
        }

        /// <summary>
        /// Creates the part solid.
        /// </summary>
        private void CreatePartSolid()
        {
            // Each null or empty check that fails leaves this.solid null, which Run treats as
            // nothing to export.
            if (this.deformedProfileSolid != null)
            {
                if (this.deformedProfileSolid.Solid != null)
                {
                    // Only the first solid of the conversion is used; any further solids it
                    // returns are ignored.
                    var solids = this.deformedProfileSolid.Solid.GetSolids3D(tolerance);

                    if (solids != null)
                    {
                        if (solids.Count > 0)
                        {
                            this.solid = solids[0];

                            if (this.solid != null)
                            {
                                // An empty element color leaves the solid's own color settings.
                                // Otherwise the element color is set per entity, and
                                // CreateOutlineSolid copies it onto any solid that replaces this
                                // one.
                                if (this.deformedProfileSolid.ElementData.Color != Color.Empty)
                                {
                                    this.solid.ColorMethod = colorMethodType.byEntity;
                                    this.solid.Color = this.deformedProfileSolid.ElementData.Color;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the outline solid.
        /// </summary>
        private void CreateOutlineSolid()
        {
            Solid solid;

            // Only ExtrudedSolid models with element data take part. Each model is converted to
            // solids, and each of those is handled by its subtype; other subtypes are ignored.
            if (this.deformedOutlineSolids != null)
            {
                if (this.deformedOutlineSolids.Solids != null)
                {
                    if (this.deformedOutlineSolids.Solids.Count > 0)
                    {
                        // Created fresh on each call, but only when outline tooling exists;
                        // otherwise it stays null from ClearData.
                        this.removeSolids = new List<Entity>();

                        // Intersection results for default contour tooling, collected across all
                        // items of the collection in order, including any null result, so their
                        // positions follow the order of the default tooling.
                        List<Solid> solids = new List<Solid>();

                        foreach (var item in this.deformedOutlineSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is ExtrudedSolid)
                                    {
                                        var outlineSolids = ((ExtrudedSolid)model).GetSolids3D(tolerance);

                                        if (outlineSolids != null)
                                        {
                                            if (outlineSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in outlineSolids)
                                                {
                                                    // Reset for each tool solid, so a subtype that
                                                    // produces nothing leaves this.solid unchanged.
                                                    solid = null;

                                                    // Default contour tooling intersects the current
                                                    // solid with the tool. When undeformed, the result
                                                    // replaces this.solid below; when deformed, it is
                                                    // only stored for later pairing.
                                                    if (item.ElementData.Subtype == ElementSubtype.DefaultContourTooling)
                                                    {
                                                        solid = EyeshotHelper.GetSolidByIntersection(this.solid, solidItem, false);

                                                        solids.Add(solid);
                                                    }
                                                    else if (item.ElementData.Subtype == ElementSubtype.OutlineContourTooling)
                                                    {
                                                        // When undeformed, the outline tool solid itself
                                                        // becomes the new part solid.
                                                        if (!this.deformed)
                                                        {
                                                            solid = solidItem;
                                                        }
                                                        else
                                                        {
                                                            // When deformed, the n-th outline tool is paired
                                                            // with the n-th stored intersection, where n is the
                                                            // number of outline tools seen so far. For example,
                                                            // with stored results D0 and D1, the first outline
                                                            // tool uses D0 and the second D1; a third finds
                                                            // index 2 not below count 2, so solid stays null.
                                                            if (solids.Count > 0)
                                                            {
                                                                var index = this.removeSolids.Count;

                                                                if (index < solids.Count)
                                                                {
                                                                    var item2 = solids[index];

                                                                    // The current solid, the paired intersection and the
                                                                    // outline tool go together to
                                                                    // GetSolidByRemoveDifference.
                                                                    solid = EyeshotHelper.GetSolidByRemoveDifference(this.solid, item2, solidItem, false);
                                                                }
                                                            }
                                                        }

                                                        // The tool is recorded whether or not a result was
                                                        // made, so the pairing index advances once per
                                                        // outline tool.
                                                        this.removeSolids.Add(solidItem);
                                                    }

                                                    if (solid != null)
                                                    {
                                                        // In deformed mode, default contour intersections
                                                        // never replace this.solid; every other non-null
                                                        // result does.
                                                        if (!this.deformed || item.ElementData.Subtype != ElementSubtype.DefaultContourTooling)
                                                        {
                                                            // The replacement takes over the current color
                                                            // settings so the part color carries forward.
                                                            solid.Color = this.solid.Color;
                                                            solid.ColorMethod = this.solid.ColorMethod;

                                                            this.solid = solid;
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
        /// Creates the inline solid.
        /// </summary>
        private void CreateInlineSolid()
        {
            // Only ExtrudedSolid models with element data are used. Each converted solid goes to
            // GetSolidByRemove with false as the second argument, unlike the other tooling steps,
            // and the element color is not applied to it.
            if (this.deformedInlineSolids != null)
            {
                if (this.deformedInlineSolids.Solids != null)
                {
                    if (this.deformedInlineSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.deformedInlineSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is ExtrudedSolid)
                                    {
                                        var inlineSolids = ((ExtrudedSolid)model).GetSolids3D(tolerance);

                                        if (inlineSolids != null)
                                        {
                                            if (inlineSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in inlineSolids)
                                                {
                                                    var solid = this.solid.GetSolidByRemove(solidItem, false);

                                                    // A null result leaves this.solid as it was, so one
                                                    // step that yields nothing does not lose the work so
                                                    // far.
                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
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
        /// Creates the slice solid.
        /// </summary>
        private void CreateSliceSolid()
        {
            // Chamfer tooling uses only SweptSolid models, where the other steps use extruded,
            // cone or spring models.
            if (this.deformedChanferSolids != null)
            {
                if (this.deformedChanferSolids.Solids != null)
                {
                    if (this.deformedChanferSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.deformedChanferSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is SweptSolid)
                                    {
                                        var chanferSolids = ((SweptSolid)model).GetSolids3D(tolerance);

                                        if (chanferSolids != null)
                                        {
                                            if (chanferSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in chanferSolids)
                                                {
                                                    // The tool takes the element color before it goes to
                                                    // GetSolidByRemove; an empty color leaves the tool's
                                                    // own settings.
                                                    if (item.ElementData.Color != Color.Empty)
                                                    {
                                                        solidItem.ColorMethod = colorMethodType.byEntity;
                                                        solidItem.Color = item.ElementData.Color;
                                                    }

                                                    var solid = this.solid.GetSolidByRemove(solidItem, true);

                                                    // Null results are skipped, which keeps the previous
                                                    // solid.
                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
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
        /// Creates the hole solid.
        /// </summary>
        private void CreateHoleSolid()
        {
            // Hole tooling may be extruded, cone or spring models; any other model type is
            // skipped.
            if (this.deformedHoleSolids != null)
            {
                if (this.deformedHoleSolids.Solids != null)
                {
                    if (this.deformedHoleSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.deformedHoleSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    Vector3D extrusion;
                                    Translation3D translate;

                                    Solid solid;
                                    List<Solid> ahsesSolids;

                                    if (model is ExtrudedSolid)
                                    {
                                        var extrudedSolid = (ExtrudedSolid)model;

                                        // For a deformed part, each extruded hole tool is
                                        // lengthened before conversion: the outline moves back by
                                        // tolerance against the extrusion direction, and the
                                        // extrusion grows by 0.2. For example, with extrusion (0,
                                        // 0, 5) the unit vector (0, 0, 1) is reversed to (0, 0,
                                        // -1), so the outline moves by (0, 0, -tolerance) and the
                                        // length goes from 5 to 5.2.
                                        if (this.deformed)
                                        {
                                            // The direction is worked out on a clone, leaving the
                                            // solid's own extrusion vector to be lengthened
                                            // separately.
                                            extrusion = (Vector3D)extrudedSolid.Extrusion.Clone();

                                            extrusion.Normalize();

                                            extrusion.Reverse();

                                            translate = new Translation3D(extrusion * tolerance);

                                            extrudedSolid.Face.Outline.TransformBy(translate);

                                            extrudedSolid.Extrusion.Length += 0.2;
                                        }

                                        // Conversion happens after the adjustment, so in the
                                        // deformed case the lengthened tool is what gets applied.
                                        ahsesSolids = extrudedSolid.GetSolids3D(tolerance);

                                        if (ahsesSolids != null)
                                        {
                                            if (ahsesSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in ahsesSolids)
                                                {
                                                    if (item.ElementData.Color != Color.Empty)
                                                    {
                                                        solidItem.ColorMethod = colorMethodType.byEntity;
                                                        solidItem.Color = item.ElementData.Color;
                                                    }

                                                    // Each converted hole solid goes to GetSolidByRemove
                                                    // with true, like the other colored tooling.
                                                    solid = this.solid.GetSolidByRemove(solidItem, true);

                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
                                                    }
                                                }
                                            }
                                        }

                                    }
                                    else
                                    {
                                        // Cone models are converted and applied the same way, with
                                        // no deformed adjustment.
                                        if (model is ConeSolid)
                                        {
                                            var coneSolids = ((ConeSolid)model).GetSolids3D(tolerance);

                                            if (coneSolids != null)
                                            {
                                                if (coneSolids.Count > 0)
                                                {
                                                    foreach (Solid solidItem in coneSolids)
                                                    {
                                                        if (item.ElementData.Color != Color.Empty)
                                                        {
                                                            solidItem.ColorMethod = colorMethodType.byEntity;
                                                            solidItem.Color = item.ElementData.Color;
                                                        }

                                                        solid = this.solid.GetSolidByRemove(solidItem, true);

                                                        if (solid != null)
                                                        {
                                                            this.solid = solid;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Spring models are handled like cones, also without
                                            // any deformed adjustment.
                                            if (model is SpringSolid)
                                            {
                                                var springSolids = ((SpringSolid)model).GetSolids3D(tolerance);

                                                if (springSolids != null)
                                                {
                                                    if (springSolids.Count > 0)
                                                    {
                                                        foreach (Solid solidItem in springSolids)
                                                        {
                                                            if (item.ElementData.Color != Color.Empty)
                                                            {
                                                                solidItem.ColorMethod = colorMethodType.byEntity;
                                                                solidItem.Color = item.ElementData.Color;
                                                            }

                                                            solid = this.solid.GetSolidByRemove(solidItem, true);

                                                            if (solid != null)
                                                            {
                                                                this.solid = solid;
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
        /// Creates the milling solid.
        /// </summary>
        private void CreateMillingSolid()
        {
            // Milling tooling uses ExtrudedSolid models only. It is colored and applied like the
            // extruded holes, but with no deformed adjustment.
            if (this.deformedMillingSolids != null)
            {
                if (this.deformedMillingSolids.Solids != null)
                {
                    if (this.deformedMillingSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.deformedMillingSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is ExtrudedSolid)
                                    {
                                        var millingSolids = ((ExtrudedSolid)model).GetSolids3D(tolerance);

                                        if (millingSolids != null)
                                        {
                                            if (millingSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in millingSolids)
                                                {
                                                    if (item.ElementData.Color != Color.Empty)
                                                    {
                                                        solidItem.ColorMethod = colorMethodType.byEntity;
                                                        solidItem.Color = item.ElementData.Color;
                                                    }

                                                    // A non-null result replaces this.solid; a null one
                                                    // keeps the solid from the previous step.
                                                    var solid = this.solid.GetSolidByRemove(solidItem, true);

                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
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
        /// Creates the break solid.
        /// </summary>
        private void CreateBreakSolid()
        {
            // Break tooling is set only for beams and is applied the same way as milling.
            if (this.breakSolids != null)
            {
                if (this.breakSolids.Solids != null)
                {
                    if (this.breakSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.breakSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is ExtrudedSolid)
                                    {
                                        var breakSolids = ((ExtrudedSolid)model).GetSolids3D(tolerance);

                                        if (breakSolids != null)
                                        {
                                            if (breakSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in breakSolids)
                                                {
                                                    if (item.ElementData.Color != Color.Empty)
                                                    {
                                                        solidItem.ColorMethod = colorMethodType.byEntity;
                                                        solidItem.Color = item.ElementData.Color;
                                                    }

                                                    // Results replace this.solid only when non-null, so
                                                    // a tool that yields nothing is skipped.
                                                    var solid = this.solid.GetSolidByRemove(solidItem, true);

                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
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
        /// Creates the macro solid.
        /// </summary>
        private void CreateMacroSolid()
        {
            // Macro tooling is also beam-only and is handled the same way as break tooling, after
            // it in CreateSolid.
            if (this.macroSolids != null)
            {
                if (this.macroSolids.Solids != null)
                {
                    if (this.macroSolids.Solids.Count > 0)
                    {
                        foreach (var item in this.macroSolids.Solids)
                        {
                            if (item.Solid != null)
                            {
                                if (item.ElementData != null)
                                {
                                    var model = item.Solid;

                                    if (model is ExtrudedSolid)
                                    {
                                        var macroSolids = ((ExtrudedSolid)model).GetSolids3D(tolerance);

                                        if (macroSolids != null)
                                        {
                                            if (macroSolids.Count > 0)
                                            {
                                                foreach (Solid solidItem in macroSolids)
                                                {
                                                    if (item.ElementData.Color != Color.Empty)
                                                    {
                                                        solidItem.ColorMethod = colorMethodType.byEntity;
                                                        solidItem.Color = item.ElementData.Color;
                                                    }

                                                    // As in the other steps, a null result leaves
                                                    // this.solid unchanged.
                                                    var solid = this.solid.GetSolidByRemove(solidItem, true);

                                                    if (solid != null)
                                                    {
                                                        this.solid = solid;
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
        #endregion
        #endregion
    }
}
