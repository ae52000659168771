/*
 * Builds and caches the plate's B-rep solids at two representation levels, and chooses which
 * entity properties to evaluate for each update mode and level. Both property getters follow one
 * pattern: build a key from the part-solid type, object type, B-rep modelling, a level and the
 * undeformed default display, and return the last stored entity when caching is on. Otherwise they
 * take a lower-level solid, subtract tooling solids from it, record any failure on the entity,
 * update it and store it on partObject. The Compute overrides use the updateMode and level fields,
 * and trigger construction by reading properties and discarding the results.
 */
#region Using Directives

using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Base;
using System;
using System.Linq;

#endregion

namespace ValvoNia.Cad.Graphics.Managers;

public sealed partial class PartPlateGraphicsManager : PartGraphicsManager
{
	#region Public Properties

    /// <summary>
    /// Medium-level plate: takes PartSolidPlateWithChamfersBrep and subtracts
    /// PartHolesWithOptionsSolidBrep. Returns null only when partObject is null or holds no data
    /// for the key; otherwise it returns an entity, which may carry an Error.
    /// </summary>
    public BRepEntity PartSolidPlateWithChamfersAndHolesBrep
    {
        get
        {
            if (partObject == null)
                return null;

            GraphicsEntityData data = new GraphicsEntityData(EntityType.PartSolid, ObjectType, ModellingType.Brep, RepresentationLevel.Medium, DeformationState.Undeformed, EntityDisplayType.Default);

            // When HasData is false, nothing is computed and the getter falls through to the final
            // return null.
            if (partObject.HasData(data))
            {
                if (useCache)
                {
                    var entities = partObject.GetEntities(data);

                    // Entries for this key are read from the end, so the most recently added
                    // entity wins. Each rebuild appends another entity with the same key, and the
                    // latest one is returned from cache while useCache is on.
                    GraphicsEntity entity = entities?.LastOrDefault();

                    if (entity != null)
                        return entity as BRepEntity;
                }

                // This wrapper is returned even when building fails, so callers must check its
                // Error rather than test for null.
                BRepEntity entitySolid = new BRepEntity(data, part.Cam3DMetadata);

                try
                {
                    var solid = PartSolidPlateWithChamfersBrep;

                    // A missing or errored source solid yields InvalidGraphics with an empty
                    // message, and no subtraction is attempted.
                    if (solid != null && !solid.HasError)
                    {
                        entitySolid.CopyFrom(solid);
                        entitySolid.Entity = solid.Entity;

                        var holes = PartHolesWithOptionsSolidBrep;

                        // A null or empty hole list skips subtraction and leaves the plain
                        // chamfered copy as the result.
                        if (holes != null && holes.Count > 0)
                        {
                            // The third argument is 30 normally and 0 when
                            // Variables.IsModeDebugTech is set. RemoveEntities returns the entity
                            // that replaces entitySolid from here on.
                            if (!Variables.IsModeDebugTech)
                                entitySolid = EyeshotHelper.RemoveEntities(entitySolid, holes, 30);

                            else
                                entitySolid = EyeshotHelper.RemoveEntities(entitySolid, holes, 0);
                        }
                    }
                    else
                        entitySolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                }
                catch (Exception e)
                {
                    // Any exception from the source getters or the subtraction becomes a
                    // NotComputable error whose text joins the exception type name,
                    // TextLibrary.W3020_Settings and the exception message.
                    entitySolid.Error = new GraphicsError(ObjectErrorType.NotComputable, e.GetType()?.ToString() + TextLibrary.W3020_Settings + e.Message);
                }

                entitySolid.Update(entityUpdateMode);

                // The entity is stored even when it carries an error, so with useCache on, later
                // reads return this failed entity instead of rebuilding.
                partObject.AddEntity(entitySolid);

                return entitySolid;
            }

            return null;
        }
    }

    /// <summary>
    /// VeryHigh-level plate: starts from PartSolidPlateHolesBrep and subtracts scribings, millings
    /// and markings in that order. Each subtraction works on the previous result and always passes
    /// 30, whatever the debug mode.
    /// </summary>
    public BRepEntity PartSolidPlateWithAllToolingsBrep
    {
        get
        {
            if (partObject == null)
                return null;

            GraphicsEntityData data = new GraphicsEntityData(EntityType.PartSolid, ObjectType, ModellingType.Brep, RepresentationLevel.VeryHigh, DeformationState.Undeformed, EntityDisplayType.Default);

            if (partObject.HasData(data))
            {
                if (useCache)
                {
                    var entities = partObject.GetEntities(data);

                    // Entries for this key are read from the end, so when several exist the most
                    // recently added one is returned. The Medium property also reads from the end
                    // and returns the latest one added.
                    GraphicsEntity entity = entities?.LastOrDefault();

                    if (entity != null)
                        return entity as BRepEntity;
                }

                BRepEntity entitySolid = new BRepEntity(data, part.Cam3DMetadata);

                try
                {
                    var solid = PartSolidPlateHolesBrep;

                    if (solid != null && !solid.HasError)
                    {
                        entitySolid.CopyFrom(solid);
                        entitySolid.Entity = solid.Entity;

                        // All three lists are fetched before any subtraction, and any null or
                        // empty list is skipped. For example, with only millings present, one
                        // RemoveEntities call runs.
                        var scribings = PartScribingsSolidBrep;
                        var millings = PartMillingsSolidBrep;
                        var markings = PartMarkingsSolidBrep;

                        if (scribings != null && scribings.Count > 0)
                            entitySolid = EyeshotHelper.RemoveEntities(entitySolid, scribings, 30);

                        if (millings != null && millings.Count > 0)
                            entitySolid = EyeshotHelper.RemoveEntities(entitySolid, millings, 30);

                        if (markings != null && markings.Count > 0)
                            entitySolid = EyeshotHelper.RemoveEntities(entitySolid, markings, 30);
                    }
                    else
                        entitySolid.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
                }
                catch (Exception e)
                {
                    entitySolid.Error = new GraphicsError(ObjectErrorType.NotComputable, e.GetType()?.ToString() + TextLibrary.W3020_Settings + e.Message);
                }

                entitySolid.Update(entityUpdateMode);

                partObject.AddEntity(entitySolid);

                return entitySolid;
            }

            return null;
        }
    }


    #endregion


    #region Constructors

    public PartPlateGraphicsManager(Part part) : base(part, null)
    {

    }

    #endregion


    #region Methods

    /// <summary>
    /// With Full, all five properties are read. With ByLevel at a wire level, only the two curve
    /// properties are read; at any other level, only the three solid ones are. Any other mode reads
    /// none of them.
    /// </summary>
    protected override void ComputeProfileItemEntities()
    {
        if (updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel()))
            _ = ExtrusionGeometryCurves;

        if (updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsWireLevel()))
            _ = ProfileSectionGeometryCurves;

        if (updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel()))
            _ = ProfileSectionSolidExtruded;

        if (updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel()))
            _ = ProfileSectionSolidBrep;

        if (updateMode == UpdateMode.Full || (updateMode == UpdateMode.ByLevel && IsNotWireLevel()))
            _ = ProfileSectionSolidMesh;
    }

    /// <summary>
    /// Plate toolings come down to the default contour entities, which are built only under
    /// UpdateMode.Full.
    /// </summary>
    protected override void ComputePartToolingsEntities()
    {
        ComputeDefaultContourEntities();
    }

    /// <summary>
    /// The switch has no default, so None, Unknown and any unlisted mode or level build nothing.
    /// Preview3D and Full read only the profile extrusion curves.
    /// </summary>
    protected override void ComputePartSolidEntities()
    {
        switch (updateMode)
        {
            case UpdateMode.None:
                break;

            case UpdateMode.Preview3D:
            case UpdateMode.Full:

                _ = PartSolidProfileExtrusionCurves;

                break;

            case UpdateMode.ByLevel:

                switch (level)
                {
                    case RepresentationLevel.Unknown:
                        break;

                    case RepresentationLevel.Wire:

                        _ = PartSolidProfileExtrusionCurves;

                        break;

                    case RepresentationLevel.RawLow:
                        _ = DefaultContourSolidMesh;

                        break;

                    case RepresentationLevel.RawHigh:
                        _ = DefaultContourSolidBrep;

                        break;

                    case RepresentationLevel.VeryLow:
                        _ = PartSolidPlateMesh;

                        break;

                    case RepresentationLevel.Low:
                        _ = PartSolidPlateBrep;

                        break;

                    // Medium and High both evaluate PartSolidPlateHolesBrep. Only VeryHigh goes
                    // through one of the getters defined above.
                    case RepresentationLevel.Medium:
                        _ = PartSolidPlateHolesBrep;

                        break;

                    case RepresentationLevel.High:
                        _ = PartSolidPlateHolesBrep;

                        break;

                    case RepresentationLevel.VeryHigh:
                        _ = PartSolidPlateWithAllToolingsBrep;

                        break;
                }

                break;
        }
    }

    /// <summary>
    /// Each step runs only under Full. Curves, extruded solid, B-rep and mesh are read in that
    /// order.
    /// </summary>
    private void ComputeDefaultContourEntities()
    {
        if (updateMode == UpdateMode.Full)
            _ = DefaultContourGeometryCurves;

        if (updateMode == UpdateMode.Full)
            _ = DefaultContourSolidExtruded;

        if (updateMode == UpdateMode.Full)
            _ = DefaultContourSolidBrep;

        if (updateMode == UpdateMode.Full)
            _ = DefaultContourSolidMesh;
    }

    #endregion
}
