/*
 * Builds the displayable 3D model of one part from a loaded DXF file. The model holds a reference
 * item for the CAD file, solids for the part's outline contours on each plane, a hole legend and
 * one collection per kind of tooling. GetGraphicsObject is the entry point: it resolves the part,
 * calls GetGraphicsEntity, then attaches error markers from GetGraphicsValidationData.
 * GetGraphicsEntity converts the part to its Cam3D form and runs the per-plane outline builders,
 * whose contour lookups set the Has...Outline flags that the following section-type switch reads
 * to choose which webs and flanges to show. The hole legend is built before the toolings because
 * it stores the sorted hole properties in the holes field, which the hole tooling builders use to
 * color each hole like its legend entry.
 */
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using Jalvavel.Graphics.GraphicsData;
using GraphicsType = Jalvavel.Graphics.GraphicsType;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ValvoNia.Cad.Autocad.Graphics
{
    /// <summary>
    /// Holds the file and part index given at construction and, during a build, the state shared by
    /// its private builders: the part, the walked contours, the plane flags and the sorted hole
    /// properties. These fields persist between calls on the same instance, so the builders depend
    /// on each other's side effects and on the order GetGraphicsEntity calls them in.
    /// </summary>
    public class DxfPartGraphicsManager
    {
        /// <summary>
        /// Source file. GetGraphicsObject returns null unless it is non-null and loaded, and
        /// GetGraphicsEntity returns null when it is null.
        /// </summary>
        DxfFile dxfFile;
        /// <summary>
        /// Index into dxfFile.Parts. Any value outside 0..Count-1 makes GetGraphicsObject fall back
        /// to the first part, but only a value above -1 lets GetGraphicsEntity build solids. With
        /// the default -1, the entity holds just the CAD file item. The value is also written as
        /// the Id of that item.
        /// </summary>
        Int32 partPosition;

        /// <summary>
        /// Part being rendered, set by GetGraphicsObject. GetGraphicsEntity and every builder read
        /// it, so calling GetGraphicsEntity directly on a fresh instance finds it null and skips
        /// the solids.
        /// </summary>
        DxfPart part = null;
        /// <summary>
        /// Every outline and inline contour the builders walked in the current build. It is reset
        /// at the start of each build and appended to even when a contour yields no solid.
        /// </summary>
        List<DxfContour> contours;

        /// <summary>
        /// Set to true by GetOutlineContours when a plane has at least one contour of the requested
        /// type. The matching solid builder resets it to false when the part has no DxfFace on that
        /// plane. The section-type switch in GetGraphicsEntity reads these flags to choose between
        /// front and back web and between top and bottom flange.
        /// </summary>
        Boolean HasFrontWebOutline = false;
        Boolean HasTopFlangeOutline = false;
        Boolean HasBottomFlangeOutline = false;
        Boolean HasBackWebOutline = false;

        /// <summary>
        /// Result of the last GetGraphicsObject call. GetGraphicsValidationData reads its Part
        /// error state through this field.
        /// </summary>
        DxfPartObject graphicsObject = null;
        /// <summary>
        /// Entity under construction. GetDxfFileGraphicsItem returns null while it is null, which
        /// is why GetGraphicsEntity assigns it before asking for the file item.
        /// </summary>
        DxfPartGraphics graphics = null;

        /// <summary>
        /// Distinct hole properties in ascending order, as stored by GetHoles. A hole's index here
        /// selects both its legend color and its solid color. It keeps the value from an earlier
        /// build when a later build finds no hole properties.
        /// </summary>
        List<PartHoleProperties> holes;

        /// <summary>
        /// The index defaults to -1. That value selects the first part for the object but builds no
        /// solids.
        /// </summary>
        public DxfPartGraphicsManager(DxfFile dxfFile, Int32 index = -1)
        {
            this.dxfFile = dxfFile;
            this.partPosition = index;
        }

        /// <summary>
        /// Resolves the part, builds its entity, applies part-level validation and attaches the
        /// resulting error item. Returns null when the file is null or not loaded.
        /// </summary>
        public DxfPartObject GetGraphicsObject()
        {
            if (this.dxfFile != null && this.dxfFile.IsLoaded)
            {
                // With a loaded file but no parts, nothing is rebuilt and the graphicsObject field
                // is returned as it stands, which is null unless an earlier call set it.
                if (this.dxfFile.Parts != null && this.dxfFile.Parts.Count > 0)
                {
                    // Example: index 5 on a file of three parts falls back to Parts[0].
                    // partPosition stays 5, so GetGraphicsEntity still builds solids for that
                    // first part, and the file item carries Id 5.
                    if (partPosition > -1 && partPosition < this.dxfFile.Parts.Count)
                    {
                        // The as cast yields null when the entry is not a DxfPart, and
                        // GetGraphicsEntity then builds no solids.
                        this.part = this.dxfFile.Parts[partPosition] as DxfPart;
                    }
                    else
                    {
                        this.part = this.dxfFile.Parts[0] as DxfPart;
                    }

                    // part must already be assigned here, since GetGraphicsEntity and all its
                    // builders read the field.
                    graphicsObject = new DxfPartObject(GetGraphicsEntity());

                    if (graphicsObject.Part != null)
                    {
                        // The checks run only when no error is set yet, so an error already
                        // recorded on Part, such as a ModelingError from the build, is kept.
                        if (graphicsObject.Part.ErrorType == EntityErrorType.None)
                        {
                            // A part whose front and back web collections are both missing is
                            // reported as EmptyGraphics, even if flange or tooling solids exist.
                            if (graphicsObject.Part.FrontWebOutlinesSolids == null && graphicsObject.Part.BackWebOutlinesSolids == null)
                            {
                                graphicsObject.Part.ErrorType = EntityErrorType.EmptyGraphics;
                            }

                            // Runs after the empty check and overwrites its result. A part whose
                            // profile type equals the default SectionType value therefore reports
                            // ProfileNotManaged whenever it had no earlier error.
                            if (this.part.Nomenclature.Profile.Item.Type == new SectionType())
                            {
                                graphicsObject.Part.ErrorType = EntityErrorType.ProfileNotManaged;
                            }
                        }
                    }

                    // Must run after the checks above, because it turns whatever error Part now
                    // carries into a PartError item. It returns an item only when Part exists and
                    // has an error, so Part is non-null whenever the item is added below.
                    GraphicsItem dxfFileMsg = GetGraphicsValidationData();

                    if (dxfFileMsg != null)
                    {
                        graphicsObject.Part.AddItem(dxfFileMsg);
                    }
                }

                return graphicsObject;
            }

            return null;
        }

        /// <summary>
        /// Builds a fresh DxfPartGraphics on each call and adds the CAD file item first. Only when
        /// that item exists, the index is above -1, part is set and part has Cam3D data does it add
        /// the outline solids selected by section type, the hole legend and the tooling
        /// collections. Any exception is caught and recorded on the entity as ModelingError with
        /// the exception type and message. Items added before the failure stay on the returned
        /// entity. Returns null only when dxfFile is null.
        /// </summary>
        public DxfPartGraphics GetGraphicsEntity()
        {
            if (this.dxfFile != null)
            {
                graphics = new DxfPartGraphics();

                try
                {
                    GraphicsItem dxfFileItem = GetDxfFileGraphicsItem();

                    // Without the file item, for example when the file path is null or empty, no
                    // solids are built and the entity stays empty.
                    if (dxfFileItem != null)
                    {
                        graphics.AddItem(dxfFileItem);

                        if (partPosition > -1 && part != null)
                        {
                            if (part.Cam3D != null)
                            {
                                // Converts the part to its Cam3D form before its project structure
                                // and toolings are read. Every builder called below reads
                                // part.Cam3D.
                                DxfConverter.ToCam3D(part, false);

                                if (part.Cam3D.ProjectStructure.Parts.Count > 0)
                                {
                                    // Per-build state is reset here, so flags and contours from an
                                    // earlier build on this instance do not leak into this one.
                                    this.contours = new List<DxfContour>();

                                    HasFrontWebOutline = false;
                                    HasBackWebOutline = false;
                                    HasTopFlangeOutline = false;
                                    HasBottomFlangeOutline = false;

                                    // All four collections are built before the switch, whatever
                                    // the section type. Each builder's contour lookup sets the
                                    // flag for its plane, and the builder may then clear it, so
                                    // the switch reads the final flags. A front web contour whose
                                    // solid comes back null throws GraphicException, which the
                                    // catch below records.
                                    GraphicsItem frontWeb = GetFrontWebOutlinesSolids();
                                    GraphicsItem topFlange = GetTopFlangeOutlinesSolids();
                                    GraphicsItem bottomFlange = GetBottomFlangeOutlinesSolids();
                                    GraphicsItem backWeb = GetBackWebOutlinesSolids();

                                    // Section types not listed fall to default and get no outline
                                    // solids. The hole legend and toolings below are still added
                                    // for them.
                                    switch (part.Nomenclature.Profile.Item.Type)
                                    {
                                        default:
                                            break;

                                        // At most one web is shown, picked in this order: the
                                        // front web if flagged, then the back web if flagged, then
                                        // front or back when neither is flagged. Both flanges are
                                        // added when present. Example: with outline contours on
                                        // both webs but a DxfFace only on the back web,
                                        // HasFrontWebOutline ends false and HasBackWebOutline
                                        // true, so the back web is chosen.
                                        case SectionType.I:
                                        case SectionType.U:

                                            if (HasFrontWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }

                                            if (topFlange != null)
                                            {
                                                graphics.AddItem(topFlange);
                                            }

                                            if (bottomFlange != null)
                                            {
                                                graphics.AddItem(bottomFlange);
                                            }

                                            break;

                                        // Flat sections show only one web, chosen with the same
                                        // flag order. Their flange collections are never added.
                                        case SectionType.Plate:
                                        case SectionType.B:
                                        case SectionType.FB:
                                        case SectionType.HB:

                                            if (HasFrontWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }

                                            break;

                                        // Round sections show only the front web.
                                        // GetFrontWebOutlineSolids builds it as an extruded
                                        // circular section rather than from the contour shape, and
                                        // the other plane builders give no solids for these types.
                                        case SectionType.RO:
                                        case SectionType.RU:

                                            if (frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            break;

                                        // L and T sections get one web and one flange. Each pair
                                        // is resolved with the same order: flagged first, then the
                                        // other flagged one, then whichever exists when neither is
                                        // flagged.
                                        case SectionType.L:
                                        case SectionType.T:

                                            if (HasFrontWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }
                                            else if (!HasFrontWebOutline && !HasBackWebOutline && backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }

                                            if (HasTopFlangeOutline && topFlange != null)
                                            {
                                                graphics.AddItem(topFlange);
                                            }
                                            else if (HasBottomFlangeOutline && bottomFlange != null)
                                            {
                                                graphics.AddItem(bottomFlange);
                                            }
                                            else if (!HasTopFlangeOutline && !HasBottomFlangeOutline && topFlange != null)
                                            {
                                                graphics.AddItem(topFlange);
                                            }
                                            else if (!HasTopFlangeOutline && !HasBottomFlangeOutline && bottomFlange != null)
                                            {
                                                graphics.AddItem(bottomFlange);
                                            }

                                            break;

                                        // C sections add every collection that exists, with no
                                        // flag selection.
                                        case SectionType.C:

                                            if (frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }

                                            if (backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }

                                            if (topFlange != null)
                                            {
                                                graphics.AddItem(topFlange);
                                            }

                                            if (bottomFlange != null)
                                            {
                                                graphics.AddItem(bottomFlange);
                                            }

                                            break;

                                        // M sections follow the same rule as C: every existing
                                        // collection is added.
                                        case SectionType.M:

                                            if (frontWeb != null)
                                            {
                                                graphics.AddItem(frontWeb);
                                            }

                                            if (backWeb != null)
                                            {
                                                graphics.AddItem(backWeb);
                                            }

                                            if (topFlange != null)
                                            {
                                                graphics.AddItem(topFlange);
                                            }

                                            if (bottomFlange != null)
                                            {
                                                graphics.AddItem(bottomFlange);
                                            }

                                            break;
                                    }

                                    // The legend must come before the toolings. GetHoles, called
                                    // from here, stores the sorted hole properties in holes, and
                                    // the hole tooling builders read that field to color each
                                    // hole.
                                    GraphicsItem holeLegends = GetHoleLegends();
                                    if (holeLegends != null)
                                    {
                                        graphics.AddItem(holeLegends);
                                    }

                                    // GetToolings returns a list in every path, possibly empty, so
                                    // this check only guards the loop.
                                    List<GraphicsItem> toolings = GetToolings();
                                    if (toolings != null)
                                    {
                                        foreach (GraphicsItem tooling in toolings)
                                        {
                                            graphics.AddItem(tooling);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is recorded on the entity instead of being rethrown, so callers
                    // receive the partially filled entity with its error set.
                    graphics.ErrorType = EntityErrorType.ModelingError;
                    graphics.ErrorDetails = ex.GetType() + ": " + ex.Message;
                }

                return graphics;
            }
            return null;
        }

        /// <summary>
        /// Wraps the file and part index into a PartCadFile item. It returns null when graphics has
        /// not been created yet, when the file path is null or empty, or when SetGraphicsData
        /// rejects the content. In each of those cases GetGraphicsEntity adds nothing else.
        /// </summary>
        private GraphicsItem GetDxfFileGraphicsItem()
        {
            if (this.dxfFile != null && this.graphics != null)
            {
                GraphicsItem graphicsItem = new GraphicsItem(GraphicsType.PartCadFile);
                CadFileData content = null;

                if (this.dxfFile != null && !String.IsNullOrEmpty(this.dxfFile.FilePath))
                {
                    content = new CadFileData(this.dxfFile, this.partPosition);
                    content.ItemData.ObjectType = ObjectType.Part;
                    content.ItemData.EntityType = EntityType.DxfPart;
                    content.ItemData.Precision = PrecisionType.None;
                    // With the default index, the Id written here is -1.
                    content.ItemData.Id = this.partPosition;

                    if (graphicsItem.SetGraphicsData(content))
                    {
                        return graphicsItem;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Converts the error state on graphicsObject.Part into a PartError item. It returns null
        /// when there is no object or part, when the error is None, or when SetGraphicsData rejects
        /// the data. It reads the field, so it must run after graphicsObject is assigned.
        /// </summary>
        private GraphicsItem GetGraphicsValidationData()
        {
            ErrorData content = null;
            GraphicsItem item = null;

            if (this.graphicsObject != null && this.graphicsObject.Part != null)
            {
                if (this.graphicsObject.Part.ErrorType != EntityErrorType.None)
                {
                    if (content == null)
                    {
                        content = content = new ErrorData(this.graphicsObject.Part.ErrorType, this.graphicsObject.Part.ErrorDetails);
                    }

                    item = new GraphicsItem(GraphicsType.PartError);

                    if (item.SetGraphicsData(content))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Gathers the per-contour front web solids into one FrontWebOutlinesSolids collection. A
        /// null or empty list gives null, which the selection in GetGraphicsEntity treats as no
        /// front web. The plane and tooling wrappers below use the same pattern and differ in
        /// graphics type, entity type and precision.
        /// </summary>
        private GraphicsItem GetFrontWebOutlinesSolids()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFrontWebOutlineSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FrontWebOutlinesSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.None; }

                // GetSolidData is taken from each item, so the collection holds the solid data
                // itself, not the per-contour items.
                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Turns each front web outline contour into a FrontWebOutlineSolid. Returns null when
        /// there is no tooling entry or its contour list is null, and an empty list when no outline
        /// lies on the front web. Unlike the other planes, a contour whose solid comes back null
        /// stops the build by throwing.
        /// </summary>
        private List<GraphicsItem> GetFrontWebOutlineSolids()
        {
            List<DxfContour> contours = GetOutlineContours(PartContourType.Outline, PartPlane.FrontWeb);

            if (contours != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                SolidData content;
                GraphicsItem graphics;

                foreach (DxfContour contour in contours)
                {
                    content = null;

                    // Non-round sections take the solid from the contour itself. RO and RU use
                    // only the contour's length and build the cross-section from the profile.
                    switch (part.Nomenclature.Profile.Item.Type)
                    {
                        default:
                            content = contour.GetSolid();
                            break;
                        case SectionType.RO:
                        case SectionType.RU:

                            // Example: height 100 with A of 10 gives an outer radius of 50 and an
                            // inner radius of (100 - 10) / 2 = 45.
                            double height = part.Nomenclature.Profile.Item.GetHeight();

                            double webThickness = ((RO_Profile)part.Nomenclature.Profile.Item).A;

                            PartSolid3D solid = new PartSolid3D(GeometryType.ProfileSection);

                            // The section lies in the YZ plane centered at the origin, which is
                            // why the extrusion below runs along X.
                            Path3D outer = new Path3D(new Circle3D(PlanarSurface.YZ, new Point3D(0, 0, 0), height / 2), false);

                            List<Path3D> paths = null;

                            // The inner circle exists only when the height exceeds A. Otherwise
                            // paths stays null and the face has no hole; for example, height 10
                            // with A of 10 gives none.
                            if (height - webThickness > 0)
                            {
                                Path3D inner = new Path3D(new Circle3D(PlanarSurface.YZ, new Point3D(0, 0, 0), (height - webThickness) / 2), false);

                                paths = new List<Path3D>();

                                paths.Add(inner);
                            }

                            // RU gets a face from the outer circle alone, a solid section, even
                            // when an inner circle was built. RO gets the outer circle with the
                            // inner one as its hole.
                            if (part.Nomenclature.Profile.Item.Type == SectionType.RU)
                            {
                                solid.Solid.Face = new Face3D(outer);
                            }
                            else
                            {
                                solid.Solid.Face = new Face3D(outer, paths);
                            }

                            // The extrusion runs from the origin along X for the width of the
                            // contour's bounding box. For example, a box 2000 wide gives a segment
                            // to (2000, 0, 0).
                            solid.Solid.Extrusion = new Path3D(new Segment3D(Point3D.Origin, new Point3D(contour.Path.BoundingBox.Width, 0, 0)), true);

                            ExtrudedSolid extrudedSolid = new ExtrudedSolid(solid.Solid);

                            content = new SolidData(); content.Solid = extrudedSolid;
                            break;
                    }

                    if (content != null)
                    {
                        content.ItemData.ObjectType = ObjectType.Part;
                        content.ItemData.EntityType = EntityType.DxfPart;
                        content.ItemData.Precision = PrecisionType.None;

                        List<DxfFace> faces = part.Faces;

                        // Contours exist but the part has no DxfFace on the front web. The solid
                        // is tinted light green and the flag is cleared, so GetGraphicsEntity
                        // prefers the back web when that one is flagged.
                        if (!(faces.Where(f => f.Plane == DxfPlane.FrontWeb).Count() > 0))
                        {
                            content.ElementData.Color = System.Drawing.Color.LightGreen;

                            HasFrontWebOutline = false;
                        }

                        graphics = new GraphicsItem(GraphicsType.FrontWebOutlineSolid);

                        graphics.GraphicsData = content;

                        solids.Add(graphics);
                    }
                    else
                    {
                        // Thrown for an empty solid on the front web only. GetGraphicsEntity
                        // catches it and marks the entity with ModelingError.
                        throw new GraphicException(EntityErrorType.EmptyGraphics, "");
                    }

                    // Reached only when nothing was thrown, so a contour that failed is not
                    // recorded.
                    this.contours.Add(contour);
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the top flange solids into one TopFlangeOutlinesSolids collection, or returns null
        /// when there are none.
        /// </summary>
        private GraphicsItem GetTopFlangeOutlinesSolids()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetTopFlangeOutlineSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.TopFlangeOutlinesSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DstvPart; content.ItemData.Precision = PrecisionType.None; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds top flange solids from the top flange outline contours. RO and RU give no solid.
        /// A contour without a solid is skipped rather than failing, but it is still added to
        /// contours. An empty result becomes null in the wrapper.
        /// </summary>
        private List<GraphicsItem> GetTopFlangeOutlineSolids()
        {
            List<DxfContour> contours = GetOutlineContours(PartContourType.Outline, PartPlane.TopFlange);

            if (contours != null)
            {

                List<GraphicsItem> solids = new List<GraphicsItem>();

                SolidData content;
                GraphicsItem graphics;

                foreach (DxfContour contour in contours)
                {
                    content = null;

                    switch (part.Nomenclature.Profile.Item.Type)
                    {
                        default:
                            content = contour.GetSolid();
                            break;
                        case SectionType.RO:
                        case SectionType.RU:
                            break;
                    }

                    if (content != null)
                    {
                        content.ItemData.ObjectType = ObjectType.Part;
                        content.ItemData.EntityType = EntityType.DxfPart;
                        content.ItemData.Precision = PrecisionType.None;

                        List<DxfFace> faces = this.part.Faces;
                        // Without a top flange DxfFace, the solid is tinted and the flag cleared.
                        // L and T sections then prefer the bottom flange when that one is flagged.
                        if (!(faces.Where(f => f.Plane == DxfPlane.TopFlange).Count() > 0))
                        {
                            content.ElementData.Color = System.Drawing.Color.LightGreen;

                            HasTopFlangeOutline = false;
                        }

                        graphics = new GraphicsItem(GraphicsType.TopFlangeOutlineSolid);

                        graphics.GraphicsData = content;

                        solids.Add(graphics);
                    }

                    this.contours.Add(contour);
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the bottom flange solids into one BottomFlangeOutlinesSolids collection, or
        /// returns null when there are none.
        /// </summary>
        private GraphicsItem GetBottomFlangeOutlinesSolids()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetBottomFlangeOutlineSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.BottomFlangeOutlinesSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DstvPart; content.ItemData.Precision = PrecisionType.None; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds bottom flange solids the same way as the top flange: RO and RU give none, and a
        /// contour without a solid is skipped but still recorded.
        /// </summary>
        private List<GraphicsItem> GetBottomFlangeOutlineSolids()
        {
            List<DxfContour> contours = GetOutlineContours(PartContourType.Outline, PartPlane.BottomFlange);

            if (contours != null)
            {

                List<GraphicsItem> solids = new List<GraphicsItem>();

                SolidData content;
                GraphicsItem graphics;

                foreach (DxfContour contour in contours)
                {
                    content = null;

                    switch (part.Nomenclature.Profile.Item.Type)
                    {
                        default:
                            content = contour.GetSolid();
                            break;
                        case SectionType.RO:
                        case SectionType.RU:
                            break;
                    }

                    if (content != null)
                    {
                        content.ItemData.ObjectType = ObjectType.Part;
                        content.ItemData.EntityType = EntityType.DxfPart;
                        content.ItemData.Precision = PrecisionType.None;

                        List<DxfFace> faces = part.Faces;
                        // Without a bottom flange DxfFace, the solid is tinted light green and
                        // HasBottomFlangeOutline is cleared for the selection in
                        // GetGraphicsEntity.
                        if (!(faces.Where(f => f.Plane == DxfPlane.BottomFlange).Count() > 0))
                        {
                            content.ElementData.Color = System.Drawing.Color.LightGreen;

                            HasBottomFlangeOutline = false;
                        }

                        graphics = new GraphicsItem(GraphicsType.BottomFlangeOutlineSolid);

                        graphics.GraphicsData = content;

                        solids.Add(graphics);
                    }

                    this.contours.Add(contour);
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the back web solids into one BackWebOutlinesSolids collection, or returns null
        /// when there are none.
        /// </summary>
        private GraphicsItem GetBackWebOutlinesSolids()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetBackWebOutlineSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.BackWebOutlinesSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DstvPart; content.ItemData.Precision = PrecisionType.None; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds back web solids from the back web outline contours. RO and RU give none here,
        /// because their only shown web is the extruded front web.
        /// </summary>
        private List<GraphicsItem> GetBackWebOutlineSolids()
        {
            List<DxfContour> contours = GetOutlineContours(PartContourType.Outline, PartPlane.BackWeb);

            if (contours != null)
            {

                List<GraphicsItem> solids = new List<GraphicsItem>();

                SolidData content;
                GraphicsItem graphics;

                foreach (DxfContour contour in contours)
                {
                    content = null;

                    switch (part.Nomenclature.Profile.Item.Type)
                    {
                        default:
                            content = contour.GetSolid();
                            break;
                        case SectionType.RO:
                        case SectionType.RU:
                            break;
                    }

                    if (content != null)
                    {
                        content.ItemData.ObjectType = ObjectType.Part;
                        content.ItemData.EntityType = EntityType.DxfPart;
                        content.ItemData.Precision = PrecisionType.None;

                        List<DxfFace> faces = part.Faces;
                        // Without a back web DxfFace, the solid is tinted and HasBackWebOutline is
                        // cleared, so an untagged back web is only used when neither web is
                        // flagged.
                        if (!(faces.Where(f => f.Plane == DxfPlane.BackWeb).Count() > 0))
                        {
                            content.ElementData.Color = System.Drawing.Color.LightGreen;

                            HasBackWebOutline = false;
                        }

                        graphics = new GraphicsItem(GraphicsType.BackWebOutlineSolid);

                        graphics.GraphicsData = content;

                        solids.Add(graphics);
                    }

                    this.contours.Add(contour);
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Reads the contours of the first PartToolings entry and keeps those with the given plane
        /// and type, wrapping each in a DxfContour with the thickness of its plane. Returns null
        /// when there is no tooling entry or its contour list is null, and an empty list when
        /// nothing matches. It sets the plane's flag whenever a contour matches, for inline
        /// requests too. Calls made after the selection in GetGraphicsEntity no longer change which
        /// outlines were shown.
        /// </summary>
        private List<DxfContour> GetOutlineContours(PartContourType type, PartPlane plane)
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Contours != null)
            {
                List<DxfContour> contours = new List<DxfContour>();

                foreach (PartContour contour in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Contours)
                {
                    if (contour.Plane == plane)
                    {
                        if (contour.Type == type)
                        {
                            // The web thickness of the first project part is the default, and
                            // flange planes replace it below. Example: a top flange contour on a
                            // profile with web 8 and flange 12 gets thickness 12, while a back web
                            // contour gets 8.
                            double webThickness = part.Cam3D.ProjectStructure.Parts[0].GetProfile().GetWebThickness(false);

                            switch (plane)
                            {
                                case PartPlane.FrontWeb: HasFrontWebOutline = true; break;
                                case PartPlane.TopFlange: HasTopFlangeOutline = true; break;
                                case PartPlane.BottomFlange: HasBottomFlangeOutline = true; break;
                                case PartPlane.BackWeb: HasBackWebOutline = true; break;

                            }

                            if (plane == PartPlane.BottomFlange || plane == PartPlane.TopFlange)
                            {
                                webThickness = part.Cam3D.ProjectStructure.Parts[0].GetProfile().GetFlangeThickness(false);
                            }

                            DxfContour item = new DxfContour(plane, contour.Path3D, type, webThickness);

                            contours.Add(item);
                        }
                    }
                }

                return contours;
            }
            return null;
        }

        /// <summary>
        /// Collects the tooling collections in a fixed order: inline, marking, scribing, milling,
        /// leadcut, fold, sloped holes, straight holes. Any that are null are left out. Returns an
        /// empty list, not null, when part is null or nothing was built.
        /// </summary>
        private List<GraphicsItem> GetToolings()
        {
            List<GraphicsItem> items = new List<GraphicsItem>();

            if (this.part != null)
            {
                GraphicsItem inlineSolids = GetInlineToolings();
                if (inlineSolids != null) { items.Add(inlineSolids); }

                GraphicsItem fastMarkingSolids = GetFastMarkingToolings();
                if (fastMarkingSolids != null) { items.Add(fastMarkingSolids); }

                GraphicsItem fastScribingSolids = GetFastScribingToolings();
                if (fastScribingSolids != null) { items.Add(fastScribingSolids); }

                GraphicsItem fastMillingSolids = GetFastMillingToolings();
                if (fastMillingSolids != null) { items.Add(fastMillingSolids); }

                GraphicsItem leadcutSolids = GetLeadcutToolings();
                if (leadcutSolids != null) { items.Add(leadcutSolids); }

                GraphicsItem foldSolids = GetFoldToolings();
                if (foldSolids != null) { items.Add(foldSolids); }

                GraphicsItem realHolesSolids = GetRealHoleToolings();
                if (realHolesSolids != null) { items.Add(realHolesSolids); }

                GraphicsItem fastHolesSolids = GetFastHoleToolings();
                if (fastHolesSolids != null) { items.Add(fastHolesSolids); }
            }

            return items;
        }

        /// <summary>
        /// Wraps the inline tooling solids into one InlineToolingSolids collection, or returns null
        /// when there are none.
        /// </summary>
        private GraphicsItem GetInlineToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetInlineToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.InlineToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DstvPart; content.ItemData.Precision = PrecisionType.None; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds InlineToolingSolid items from the inline contours of all four planes. A contour
        /// without a solid is skipped without error but still recorded in contours.
        /// </summary>
        private List<GraphicsItem> GetInlineToolingSolids()
        {
            List<DxfContour> contours = GetInlineContours();

            if (contours != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (DxfContour contour in contours)
                {
                    SolidData content = contour.GetSolid();

                    if (content != null)
                    {
                        GraphicsItem graphics = new GraphicsItem(GraphicsType.InlineToolingSolid);

                        content.ItemData.ObjectType = ObjectType.Part;
                        content.ItemData.EntityType = EntityType.DxfPart;
                        content.ItemData.Precision = PrecisionType.None;

                        graphics.GraphicsData = content;

                        solids.Add(graphics);
                    }

                    this.contours.Add(contour);
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Concatenates inline contours plane by plane in the order front web, top flange, bottom
        /// flange, back web. A plane that returns null adds nothing, and the result is never null.
        /// </summary>
        private List<DxfContour> GetInlineContours()
        {
            List<DxfContour> contours = new List<DxfContour>();

            List<DxfContour> planeContours = GetOutlineContours(PartContourType.Inline, PartPlane.FrontWeb);
            if (planeContours != null)
            {
                contours.AddRange(planeContours);
            }

            planeContours = GetOutlineContours(PartContourType.Inline, PartPlane.TopFlange);
            if (planeContours != null)
            {
                contours.AddRange(planeContours);
            }

            planeContours = GetOutlineContours(PartContourType.Inline, PartPlane.BottomFlange);
            if (planeContours != null)
            {
                contours.AddRange(planeContours);
            }

            planeContours = GetOutlineContours(PartContourType.Inline, PartPlane.BackWeb);
            if (planeContours != null)
            {
                contours.AddRange(planeContours);
            }

            return contours;
        }

        /// <summary>
        /// Wraps the marking solids into one FastMarkingToolingSolids collection. Tooling
        /// collections use low precision, while the outline collections use None.
        /// </summary>
        private GraphicsItem GetFastMarkingToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFastMarkingToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FastMarkingToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds one FastMarkingToolingSolid per solid returned by each marking of the first
        /// tooling entry, at low precision. A marking whose GetSolids returns null is skipped.
        /// Returns null when there is no tooling entry or no marking list.
        /// </summary>
        private List<GraphicsItem> GetFastMarkingToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Markings != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartMarking o in part.Cam3D.Toolings.Parts.PartToolings[0].Markings)
                {
                    List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                    if (contents != null)
                    {
                        foreach (GraphicsData content in contents)
                        {
                            content.ItemData.EntityType = EntityType.DxfPart;
                            content.ItemData.Precision = PrecisionType.Low;
                            content.ItemData.ObjectType = ObjectType.Part;

                            GraphicsItem graphics = new GraphicsItem(GraphicsType.FastMarkingToolingSolid);
                            graphics.GraphicsData = content;

                            solids.Add(graphics);
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the scribing solids into one low-precision FastScribingToolingSolids collection,
        /// or returns null when there are none.
        /// </summary>
        private GraphicsItem GetFastScribingToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFastScribingToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FastScribingToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds one FastScribingToolingSolid per solid of each scribing in the first tooling
        /// entry. Returns null when there is no entry or no scribing list.
        /// </summary>
        private List<GraphicsItem> GetFastScribingToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Scribings != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartScribing o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Scribings)
                {
                    List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                    if (contents != null)
                    {
                        foreach (SolidData content in contents)
                        {
                            content.ItemData.EntityType = EntityType.DxfPart;
                            content.ItemData.Precision = PrecisionType.Low;
                            content.ItemData.ObjectType = ObjectType.Part;

                            GraphicsItem graphics = new GraphicsItem(GraphicsType.FastScribingToolingSolid);
                            graphics.GraphicsData = content;

                            solids.Add(graphics);
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the milling solids into one low-precision FastMillingToolingSolids collection, or
        /// returns null when there are none.
        /// </summary>
        private GraphicsItem GetFastMillingToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFastMillingToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FastMillingToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds one FastMillingToolingSolid per solid of each milling in the first tooling entry.
        /// A milling with no solids contributes nothing.
        /// </summary>
        private List<GraphicsItem> GetFastMillingToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Millings != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartMilling o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Millings)
                {
                    List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                    if (contents != null)
                    {
                        foreach (SolidData content in contents)
                        {
                            content.ItemData.ObjectType = ObjectType.Part;
                            content.ItemData.EntityType = EntityType.DxfPart;
                            content.ItemData.Precision = PrecisionType.Low;

                            GraphicsItem graphics = new GraphicsItem(GraphicsType.FastMillingToolingSolid);
                            graphics.GraphicsData = content;

                            solids.Add(graphics);
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the leadcut solids into one low-precision LeadcutToolingSolids collection, or
        /// returns null when there are none.
        /// </summary>
        private GraphicsItem GetLeadcutToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetLeadcutToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.LeadcutToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds one LeadcutToolingSolid per solid of each leadcut in the first tooling entry.
        /// Returns null when there is no entry or no leadcut list.
        /// </summary>
        private List<GraphicsItem> GetLeadcutToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Leadcuts != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartLeadcut o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Leadcuts)
                {
                    List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                    if (contents != null)
                    {
                        foreach (GraphicsData content in contents)
                        {
                            content.ItemData.EntityType = EntityType.DxfPart;
                            content.ItemData.Precision = PrecisionType.Low;
                            content.ItemData.ObjectType = ObjectType.Part;

                            GraphicsItem graphics = new GraphicsItem(GraphicsType.LeadcutToolingSolid);
                            graphics.GraphicsData = content;

                            solids.Add(graphics);
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the fold solids into one low-precision FoldToolingSolids collection, or returns
        /// null when there are none.
        /// </summary>
        private GraphicsItem GetFoldToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFoldToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FoldToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds one FoldToolingSolid per solid of each fold in the first tooling entry. A fold
        /// whose GetSolids returns null is skipped.
        /// </summary>
        private List<GraphicsItem> GetFoldToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Folds != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartFold o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Folds)
                {
                    List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                    if (contents != null)
                    {
                        foreach (GraphicsData content in contents)
                        {
                            content.ItemData.EntityType = EntityType.DxfPart;
                            content.ItemData.Precision = PrecisionType.Low;
                            content.ItemData.ObjectType = ObjectType.Part;

                            GraphicsItem graphics = new GraphicsItem(GraphicsType.FoldToolingSolid);
                            graphics.GraphicsData = content;

                            solids.Add(graphics);
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the sloped hole solids into a RealHoleToolingSolids collection marked high
        /// precision, the only collection built here at that level.
        /// </summary>
        private GraphicsItem GetRealHoleToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetRealHoleToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.RealHoleToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.High; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Builds solids only for sloped holes of the first tooling entry. Each solid takes the
        /// color of its hole's entry in holes.
        /// </summary>
        private List<GraphicsItem> GetRealHoleToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Holes != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartHole o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Holes)
                {
                    // Only holes with a sloped angle of at least 0.01 in magnitude are built here,
                    // at high precision.
                    // Straight holes are left to GetFastHoleToolingSolids, which builds them at
                    // low precision.
                    if (Math.Abs(o.SlopedAngle) >= 0.01)
                    {
                        List<SolidData> contents = o.GetSolids(PrecisionType.High, false);

                        if (contents != null)
                        {
                            foreach (SolidData content in contents)
                            {
                                GraphicsItem graphics = new GraphicsItem(GraphicsType.RealHoleToolingSolid);

                                content.ItemData.ObjectType = ObjectType.Part;
                                content.ItemData.EntityType = EntityType.DxfPart;
                                content.ItemData.Precision = PrecisionType.High;

                                // holes is filled by GetHoles during the legend step, which
                                // GetGraphicsEntity runs before the toolings. When it is null, the
                                // solids keep their default color. Each index whose entry equals
                                // this hole's properties sets the color from that index, so the
                                // solid matches its legend entry; if several matched, the last one
                                // would win.
                                if (this.holes != null)
                                {
                                    PartHoleProperties properties = o.GetProperties();

                                    for (int i = 0; i < this.holes.Count; i++)
                                    {
                                        if (this.holes[i] == properties)
                                        {
                                            content.ElementData.Color = properties.GetHoleColor(i);
                                        }
                                    }
                                }

                                graphics.GraphicsData = content;

                                solids.Add(graphics);
                            }
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the straight hole solids into one low-precision FastHoleToolingSolids collection,
        /// or returns null when there are none.
        /// </summary>
        private GraphicsItem GetFastHoleToolings()
        {
            SolidCollectionData content = null;

            List<GraphicsItem> solids = GetFastHoleToolingSolids();

            if (solids != null && solids.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.FastHoleToolingSolids);

                if (content == null) { content = new SolidCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.DxfPart; content.ItemData.Precision = PrecisionType.Low; }

                foreach (GraphicsItem solid in solids)
                {
                    content.Solids.Add(solid.GetSolidData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }

        /// <summary>
        /// Counterpart of GetRealHoleToolingSolids for holes whose sloped angle is under 0.01 in
        /// magnitude, such as 0.005. These are built at low precision.
        /// </summary>
        private List<GraphicsItem> GetFastHoleToolingSolids()
        {
            if (part.Cam3D.Toolings.Parts.PartToolings.Count > 0 && part.Cam3D.Toolings.Parts.PartToolings[0].Holes != null)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                foreach (PartHole o in part.Cam3D.Toolings.Parts.PartToolings.FirstOrDefault().Holes)
                {
                    if (Math.Abs(o.SlopedAngle) < 0.01)
                    {
                        List<SolidData> contents = o.GetSolids(PrecisionType.Low, false);

                        if (contents != null)
                        {
                            foreach (SolidData content in contents)
                            {
                                GraphicsItem graphics = new GraphicsItem(GraphicsType.FastHoleToolingSolid);

                                content.ItemData.EntityType = EntityType.DxfPart;
                                content.ItemData.Precision = PrecisionType.Low;
                                content.ItemData.ObjectType = ObjectType.Part;

                                // Uses the same color lookup as for sloped holes. A straight and a
                                // sloped hole whose properties compare equal therefore get the
                                // same legend color.
                                if (this.holes != null)
                                {
                                    PartHoleProperties properties = o.GetProperties();

                                    for (int i = 0; i < this.holes.Count; i++)
                                    {
                                        if (this.holes[i] == properties)
                                        {
                                            content.ElementData.Color = properties.GetHoleColor(i);
                                        }
                                    }
                                }

                                graphics.GraphicsData = content;

                                solids.Add(graphics);
                            }
                        }
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Builds one HoleLegend item per distinct hole properties of the part, sorted ascending,
        /// and stores that sorted list in holes. Its toolings are found by the Id of the first
        /// project part. Returns null when that entry has no holes, and an empty list when none of
        /// the holes yields properties.
        /// </summary>
        private List<GraphicsItem> GetHoles()
        {
            PartToolings toolings = this.part.Cam3D.Toolings.Parts.FindByPartId(this.part.Cam3D.ProjectStructure.Parts[0].Id);

            if (toolings.Holes != null && toolings.Holes.Count > 0)
            {
                List<GraphicsItem> solids = new List<GraphicsItem>();

                List<PartHoleProperties> list = new List<PartHoleProperties>();

                // Holes whose GetProperties returns null are left out of the legend and never
                // match during coloring.
                foreach (PartHole pt in toolings.Holes)
                {
                    PartHoleProperties properties = pt.GetProperties();
                    if (properties != null)
                    {
                        list.Add(properties);
                    }
                }

                List<PartHoleProperties> filtered = null;
                List<PartHoleProperties> sorted = null;
                PartHoleProperties filter = null;
                bool equal;
                int i;

                // Removes duplicates by the == operator of PartHoleProperties while keeping
                // first-seen order. Each candidate is compared with every property kept so far and
                // kept only if none is equal. Example: A, B, A2 with A2 == A keeps A and B.
                if (list.Count > 0)
                {
                    filtered = new List<PartHoleProperties>();

                    for (int k = 0; k < list.Count; k++)
                    {
                        filter = list[k];

                        equal = false;
                        i = 0;

                        for (i = 0; i < filtered.Count; i++)
                        {
                            if (filtered[i] == filter) { equal = true; }
                        }

                        if (!equal) { filtered.Add(filter); }
                    }
                }

                // Insertion sort by the < operator. It starts at the end of sorted, steps back
                // while the new item is less than the one there, then inserts just after where it
                // stopped. Example: sorted items ranked 1 and 3 with a new item ranked 2 start at
                // index 1, step to 0, stop, and insert at 1. An item less than all of them ends at
                // -1 and goes to index 0. Items that are not less keep input order.
                if (filtered != null && filtered.Count > 0)
                {
                    sorted = new List<PartHoleProperties>();

                    foreach (PartHoleProperties properties in filtered)
                    {
                        int position = 0; // lowest possible

                        if (sorted.Count > 0)
                        {
                            position = sorted.Count - 1;
                            while (position >= 0 && (properties < sorted[position])) { position--; }
                            position++;
                        }

                        sorted.Insert(position, properties);
                    }
                }

                if (sorted != null && sorted.Count > 0)
                {
                    // Stored before the legends are built. Each entry's index here is the position
                    // passed to GetHoleColor, both for its legend and for the hole solids.
                    this.holes = sorted;
                    int position = 0;

                    GraphicsItem legend;
                    LegendData content;

                    foreach (PartHoleProperties properties in sorted)
                    {
                        content = new LegendData();

                        // Colors come from the position in the sorted list, so a new distinct hole
                        // that sorts earlier shifts the colors of every entry after it.
                        content.Color = properties.GetHoleColor(position);
                        content.Symbol = properties.GetSymbol();
                        content.Label = properties.GetLabel();
                        content.Process = properties.GetProcess();
                        content.Option = properties.GetOption();

                        legend = new GraphicsItem(GraphicsType.HoleLegend);
                        legend.GraphicsData = content;

                        solids.Add(legend);

                        position++;
                    }
                }

                return solids;
            }

            return null;
        }

        /// <summary>
        /// Wraps the legend items from GetHoles into one HoleLegends collection. Returns null when
        /// GetHoles gives null or an empty list.
        /// </summary>
        private GraphicsItem GetHoleLegends()
        {
            LegendCollectionData content = null;

            List<GraphicsItem> legends = GetHoles();

            if (legends != null && legends.Count > 0)
            {
                GraphicsItem collection = new GraphicsItem(GraphicsType.HoleLegends);

                if (content == null) { content = new LegendCollectionData(); content.ItemData.ObjectType = ObjectType.Part; content.ItemData.EntityType = EntityType.Part; content.ItemData.Precision = PrecisionType.None; }

                foreach (GraphicsItem legend in legends)
                {
                    content.Legends.Add(legend.GetLegendData());
                }

                collection.GraphicsData = content;

                return collection;
            }

            return null;
        }
    }
}
