/*
 * Builds the display graphics for a nesting remain from the profile item it was cut from.
 * GetGraphicsObject first resolves the profile item, then calls GetGraphicsEntity, which checks
 * the remain's CAM data and fills a NestingRemainGraphics with several items: the profile solid,
 * an EMF offcut image, the extrusion, the tooling solid collections and a mesh. The helpers share
 * state through the private fields rather than through parameters, so the call order matters.
 * Above all, the tooling step stores the plate face that the later mesh step reads. Errors are
 * recorded on the entity as an error type and details instead of being thrown.
 */
namespace ValvoNia.Cad.Cam3D.Graphics
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

    using ValvoNia.Base;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.Optimizing;
    using ValvoNia.Cad.Cam3D.PartData;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Modeling;
    using Jalvavel.Graphics;
    using Jalvavel.Graphics.GraphicsData;
    using Jalvavel.Graphics.Solids;

    internal sealed class NestingRemainGraphicsManager : GraphicsManager
    {
        #region Fields

        /// <summary>
        /// The remain passed to the constructor. Every builder checks it for null before use, and
        /// its Id is stamped on each generated item.
        /// </summary>
        private NestingRemain _Remain = null;

        /// <summary>
        /// Set by GetGraphicsObject before GetGraphicsEntity runs. GetGraphicsEntity returns null
        /// while this is still null, so calling it directly on a fresh manager yields nothing.
        /// </summary>
        private ProfileItem _ProfileItem = null;

        /// <summary>
        /// Profile of _ProfileItem, read in GetGraphicsEntity. GetPartSolids builds solids only
        /// when this is a plate section, and the mesh step uses it to pick the precision.
        /// </summary>
        private Profile _Profile = null;

        /// <summary>
        /// Plate face of the remain. It is assigned only in GetOutlineToolingSolidsGraphicsItems,
        /// and only for a PlateNestingRemain. GetPartMeshGraphicsItem uses it to choose between a
        /// plain mesh and one with the tooling solids removed.
        /// </summary>
        private Face3D? _Face = null;

        /// <summary>
        /// Graphics of the source profile item, fetched with false. Its items are cloned and
        /// retagged as remain items, and its error type is copied when the profile item failed.
        /// </summary>
        private ProfileItemObject _ProfileItemGraphics = null;

        /// <summary>
        /// Wrapper returned by GetGraphicsObject. The error item builder reads it afterwards.
        /// </summary>
        private NestingRemainObject? _RemainGraphics = null;

        /// <summary>
        /// Entity being filled by GetGraphicsEntity. Later builders such as the mesh step read back
        /// what earlier steps added to it.
        /// </summary>
        private NestingRemainGraphics? _RemainGraphicsEntity = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Only stores the remain. No graphics work is done until GetGraphicsObject is called.
        /// </summary>
        internal NestingRemainGraphicsManager(NestingRemain remain)
        {
            _Remain = remain;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Produces nothing unless the remain has CAM item data and resolves to a profile item. An
        /// entity that reports no error but lacks either the profile solid or the mesh is
        /// downgraded to EmptyGraphics. Any error, whether set here or earlier, then gets a visible
        /// error item.
        /// </summary>
        internal override GraphicsObject GetGraphicsObject()
        {
            if (_Remain?.ItemCam3D != null)
            {
                _ProfileItem = _Remain.GetProfileItem();
                if (_ProfileItem != null)
                {
                    // The cast relies on GetGraphicsEntity returning a NestingRemainGraphics. That
                    // holds here because _Remain and _ProfileItem are both non-null at this point.
                    _RemainGraphics = new((NestingRemainGraphics)GetGraphicsEntity());
                    if (_RemainGraphics.Remain != null)
                    {
                        if (_RemainGraphics.Remain.ErrorType == EntityErrorType.None
                            && (_RemainGraphics.Remain.RemainProfileSolid == null
                            || _RemainGraphics.Remain.Mesh == null))
                        {
                            _RemainGraphics.Remain.ErrorType = EntityErrorType.EmptyGraphics;
                        }
                    }

                    // This step must follow the EmptyGraphics check so that a newly flagged empty
                    // result also gets an error item. The item is non-null only when Remain is
                    // non-null, so the AddItem call below is reached only with a Remain.
                    var errorItem = GetRemainProfileSolidErrorGraphicsItem();
                    if (errorItem != null)
                    {
                        _RemainGraphics.Remain.AddItem(errorItem);
                    }

                    return _RemainGraphics;
                }
            }

            return null;
        }

        /// <summary>
        /// Fills a new NestingRemainGraphics in stages. A CAM check runs first, and the builders
        /// run only while no error is recorded and the profile item's own graphics are error-free.
        /// When the profile item failed, its error type and details are copied instead. When
        /// _ProfileItemGraphics or its ProfileItem is missing, the entity is returned with no items
        /// and whatever error the CAM check set.
        /// </summary>
        internal override EntityGraphics GetGraphicsEntity()
        {
            if (_Remain != null
                && _ProfileItem != null)
            {
                _Profile = _ProfileItem.GetProfile();
                _ProfileItemGraphics = _ProfileItem.GetGraphics(false);
                // A fresh entity on each call, so items from an earlier call are not carried over.
                _RemainGraphicsEntity = new();

                try
                {
                    // A CAM object with errors marks the entity CamConversionError and skips every
                    // builder below. A throw while getting it is recorded as ModelingError, with
                    // details like "System.InvalidOperationException: message" built from the
                    // exception type and message.
                    var cam = _Remain.GetCam();
                    if (cam != null)
                    {
                        if (cam.HasErrors)
                        {
                            _RemainGraphicsEntity.ErrorType = EntityErrorType.CamConversionError;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _RemainGraphicsEntity.ErrorType = EntityErrorType.ModelingError;
                    _RemainGraphicsEntity.ErrorDetails = ex.GetType() + ": " + ex.Message;
                }

                if (_ProfileItemGraphics != null
                    && _ProfileItemGraphics.ProfileItem != null)
                {
                    if (_RemainGraphicsEntity.ErrorType == EntityErrorType.None)
                    {
                        if (_ProfileItemGraphics.ProfileItem.ErrorType == EntityErrorType.None)
                        {
                            // The builders run in this order on purpose.
                            // GetOutlineToolingSolidsGraphicsItems sets _Face, which
                            // GetPartMeshGraphicsItem reads, and the mesh step reads the entity's
                            // profile solid and tooling solids that earlier items provide. An
                            // exception stops the remaining builders and records ModelingError,
                            // but items already added stay on the entity.
                            try
                            {
                                var solidItem = GetRemainProfileSolidGraphicsItem();
                                if (solidItem != null)
                                {
                                    _RemainGraphicsEntity.AddItem(solidItem);
                                }

                                var imageItem = GetNestingRemainImageEmfGraphicsItem();
                                if (imageItem != null)
                                {
                                    _RemainGraphicsEntity.AddItem(imageItem);
                                }

                                var extItem = GetProfileItemExtrusionGraphicsItem();
                                if (extItem != null)
                                {
                                    _RemainGraphicsEntity.AddItem(extItem);
                                }

                                var profileSolidItem = GetProfileItemSolidGraphicsItem();
                                if (profileSolidItem != null)
                                {
                                    _RemainGraphicsEntity.AddItem(profileSolidItem);
                                }

                                var outlinesItems = GetOutlineToolingSolidsGraphicsItems();
                                if (outlinesItems != null)
                                {
                                    foreach (var outlineItem in outlinesItems)
                                    {
                                        _RemainGraphicsEntity.AddItem(outlineItem);
                                    }
                                }

                                var meshItem = GetPartMeshGraphicsItem();
                                if (meshItem != null)
                                {
                                    _RemainGraphicsEntity.AddItem(meshItem);
                                }
                            }
                            catch (Exception ex)
                            {
                                _RemainGraphicsEntity.ErrorType = EntityErrorType.ModelingError;
                                _RemainGraphicsEntity.ErrorDetails = ex.GetType() + ": " + ex.Message;
                            }
                        }
                        else
                        {
                            // The profile item's error is copied over, so the remain shows the
                            // same error type and details as the profile item it came from.
                            var profileItemError = GetRemainProfileSolidGraphicsItem();
                            if (profileItemError != null)
                            {
                                _RemainGraphicsEntity.AddItem(profileItemError);
                            }

                            _RemainGraphicsEntity.ErrorType = _ProfileItemGraphics.ProfileItem.ErrorType;
                            _RemainGraphicsEntity.ErrorDetails = _ProfileItemGraphics.ProfileItem.ErrorDetails;
                        }
                    }
                }

                return _RemainGraphicsEntity;
            }

            return null;
        }

        /// <summary>
        /// Returns a ProfileItemError item that carries the wrapper's error type and details. It
        /// returns null when there is no error, when Remain is missing, or when SetGraphicsData
        /// rejects the data.
        /// </summary>
        private GraphicsItem GetRemainProfileSolidErrorGraphicsItem()
        {
            if (_RemainGraphics != null
                && _RemainGraphics.Remain != null
                && _RemainGraphics.Remain.ErrorType != EntityErrorType.None)
            {
                var error = new GraphicsItem(GraphicsType.ProfileItemError);
                ErrorData? data = null;
                data = new(_RemainGraphics.Remain.ErrorType, _RemainGraphics.Remain.ErrorDetails);
                if (data != null)
                {
                    if (error.SetGraphicsData(data))
                    {
                        return error;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Both checks fall through to the final return, so the current body returns null on every
        /// path and callers add nothing for it.
        /// </summary>
        private GraphicsItem GetRemainProfileSolidGraphicsItem()
        {
            if (_Remain != null
                && _ProfileItem != null)
            {
                if (_RemainGraphicsEntity != null)
                {
                }
            }

            return null;
        }

        /// <summary>
        /// Looks up the first EMF offcut file for the remain's Guid or Filename and wraps it as a
        /// NestingRemainImageEMF item. The lookup needs at least one of the two to be non-empty.
        /// Any exception during lookup or setup is swallowed and yields null, so a missing image
        /// never turns the remain into an error.
        /// </summary>
        private GraphicsItem GetNestingRemainImageEmfGraphicsItem()
        {
            if (_Remain != null)
            {
                GraphicsItem imageItem = new(GraphicsType.NestingRemainImageEMF);
                FileData data = null;

                if (!string.IsNullOrEmpty(_Remain.Guid)
                    || !string.IsNullOrEmpty(_Remain.Filename))
                {
                    string? file = null;

                    try
                    {
                        file = PlateHelper.GetFirstValidEmfOffcutFilePath(_Remain.Guid, _Remain.Filename, 0);
                        if (!string.IsNullOrEmpty(file))
                        {
                            // File data is tagged as a remain with no precision, so it is
                            // identified the same way as the other remain items.
                            data = new(file);

                            data.ItemData.ObjectType = ObjectType.NestingRemain;
                            data.ItemData.Id = _Remain.Id;
                            data.ItemData.Precision = PrecisionType.None;
                            data.ItemData.EntityType = EntityType.NestingRemain;

                            if (imageItem.SetGraphicsData(data))
                            {
                                return imageItem;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Reuses the profile item's FastProfileItemSolid by cloning it and re-wrapping its solid
        /// data under the RemainProfileSolid type. The data is retagged with the remain's Id,
        /// entity and object type and colored gray. Returns null if the profile item has no such
        /// item or if SetGraphicsData fails.
        /// </summary>
        private GraphicsItem GetProfileItemSolidGraphicsItem()
        {
            if (_Remain != null
                && _ProfileItem != null)
            {
                if (_ProfileItemGraphics != null
                    && _ProfileItemGraphics.ProfileItem != null)
                {
                    var solidItem = _ProfileItemGraphics.ProfileItem.GetItem(GraphicsType.FastProfileItemSolid);
                    if (solidItem != null)
                    {
                        var clone = (GraphicsItem)solidItem.Clone();
                        if (clone != null)
                        {
                            GraphicsItem item = new(GraphicsType.RemainProfileSolid);
                            // The cast assumes the cloned item holds SolidData. Data of another
                            // type makes the cast throw, and GetGraphicsEntity then records that
                            // as a ModelingError.
                            var data = (SolidData)clone.GetGraphicsData();
                            if (data != null)
                            {
                                data.ItemData.Id = _Remain.Id;
                                data.ItemData.EntityType = EntityType.NestingRemain;
                                data.ElementData.Color = Color.Gray;
                                data.ItemData.ObjectType = ObjectType.NestingRemain;

                                if (item.SetGraphicsData(data))
                                {
                                    return item;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Same clone-and-retag scheme as the solid item, applied to the profile item's
        /// ProfileItemExtrusion. The graphics type is kept and the color is not changed, and only
        /// the Id, object type and entity type are moved to the remain.
        /// </summary>
        private GraphicsItem GetProfileItemExtrusionGraphicsItem()
        {
            if (_Remain != null
                && _ProfileItem != null)
            {
                if (_ProfileItemGraphics != null
                    && _ProfileItemGraphics.ProfileItem != null)
                {
                    var extItem = _ProfileItemGraphics.ProfileItem.GetItem(GraphicsType.ProfileItemExtrusion);
                    if (extItem != null)
                    {
                        var clone = (GraphicsItem)extItem.Clone();
                        if (clone != null)
                        {
                            GraphicsItem extrusionItem = new(GraphicsType.ProfileItemExtrusion);
                            var data = (ExtrusionData)clone.GetGraphicsData();
                            if (data != null)
                            {
                                data.ItemData.Id = _Remain.Id;
                                data.ItemData.ObjectType = ObjectType.NestingRemain;
                                data.ItemData.EntityType = EntityType.NestingRemain;

                                if (extrusionItem.SetGraphicsData(data))
                                {
                                    return extrusionItem;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the remain's PartMesh from the profile solid already on the entity. Without a
        /// plate face, the whole solid is converted to a mesh. With a face, the outline and inline
        /// tooling solids are gathered and removed from the solid by the helper. When that removal
        /// returns null, no mesh item is produced.
        /// </summary>
        private GraphicsItem GetPartMeshGraphicsItem()
        {
            if (_Remain != null
                && _ProfileItem != null)
            {
                if (_RemainGraphicsEntity != null)
                {
                    GraphicsItem item = new(GraphicsType.PartMesh);
                    MeshData? mesh = null;
                    // Reads the profile solid from the entity, so this step must run after the
                    // profile solid item has been added. Otherwise it is null and no mesh item is
                    // made.
                    SolidData solidData = _RemainGraphicsEntity.RemainProfileSolid;

                    if (solidData != null)
                    {
                        if (_Face == null)
                        {
                            mesh = solidData.Solid.ConvertToMesh(0.5);
                        }
                        else
                        {
                            // The outline solids come first and the inline solids follow, taken
                            // from the collections the tooling step added to the entity.
                            List<SolidData> solids = new();
                            var outlines = _RemainGraphicsEntity.OutlineSolids;
                            if (outlines != null)
                            {
                                if (outlines.Solids != null && outlines.Solids.Count > 0)
                                {
                                    foreach (var outline in outlines.Solids)
                                    {
                                        solids.Add(outline);
                                    }
                                }
                            }

                            var inlines = _RemainGraphicsEntity.InlineSolids;
                            if (inlines != null)
                            {
                                if (inlines.Solids != null && inlines.Solids.Count > 0)
                                {
                                    foreach (var inline in inlines.Solids)
                                    {
                                        solids.Add(inline);
                                    }
                                }
                            }

                            if (solids.Count > 0)
                            {
                                var removedMesh = ValvoNia.Cad.Graphics.EyeshotHelper.Remove(solidData, solids, true);
                                if (removedMesh != null)
                                {
                                    mesh = removedMesh;
                                }
                            }
                            else
                            {
                                mesh = solidData.Solid.ConvertToMesh(0.5);
                            }
                        }
                    }

                    if (mesh != null)
                    {
                        mesh.ElementData.Type = ElementType.NestingRemain;
                        mesh.ItemData.ObjectType = ObjectType.NestingRemain;
                        mesh.ElementData.Subtype = ElementSubtype.NestingRemain;
                        mesh.ElementData.Id = _Remain.Id;

                        // Low precision is used only when the profile has a real profile. A
                        // missing profile or a profile without one gets None.
                        if (_Profile != null)
                        {
                            if (_Profile.HasRealProfile())
                            {
                                mesh.ItemData.Precision = PrecisionType.Low;
                            }
                            else
                            {
                                mesh.ItemData.Precision = PrecisionType.None;
                            }
                        }
                        else
                        {
                            mesh.ItemData.Precision = PrecisionType.None;
                        }

                        mesh.ItemData.EntityType = EntityType.NestingRemain;
                        mesh.ElementData.Color = Color.Gray;
                        mesh.ItemData.Id = _Remain.Id;

                        if (item.SetGraphicsData(mesh))
                        {
                            return item;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the outline and inline tooling collections for a plate remain. It always returns
        /// a list, which may be empty. The list is empty when the remain is not a plate, when there
        /// is no face, or when the profile item is not of type Plate.
        /// </summary>
        private List<GraphicsItem> GetOutlineToolingSolidsGraphicsItems()
        {
            List<GraphicsItem> items = new();

            if (_Remain != null)
            {
                if (_Remain.ItemCam3D != null)
                {
                    // This is the only place _Face is set. For a remain that is not a plate, it
                    // keeps its earlier value, which is null on a new manager.
                    if (_Remain is PlateNestingRemain plate)
                    {
                        _Face = plate.Face;
                    }

                    if (_Face != null)
                    {
                        if (_ProfileItem != null)
                        {
                            if (_ProfileItem.ProfileType == ProfileType.Plate)
                            {
                                GraphicsItem outlineItem = GetOutlineToolingSolidsGraphicsItem();
                                if (outlineItem != null)
                                {
                                    items.Add(outlineItem);
                                }

                                GraphicsItem inlineItem = GetInlineToolingSolidGraphicsItem();
                                if (inlineItem != null)
                                {
                                    items.Add(inlineItem);
                                }
                            }
                        }
                    }
                }
            }

            return items;
        }

        /// <summary>
        /// Turns the face outline into per-solid OutlineToolingSolid items tagged with the remain's
        /// data. It returns null rather than an empty list when the remain, face or outline is
        /// missing.
        /// </summary>
        private List<GraphicsItem> GetTempOutlineToolingSolidGraphicsItems()
        {
            if (_Remain != null
                && _Face != null
                && _Face.Outline != null)
            {
                List<GraphicsItem> items = new();

                List<SolidData> list = GetSolidData(_Face.Outline);
                if (list != null && list.Count > 0)
                {
                    foreach (var data in list)
                    {
                        GraphicsItem? item = null;
                        switch (data.ElementData.Subtype)
                        {
                            // Only outline contour tooling is kept. The
                            // DefaultContourTooling solid, the bounding rectangle that
                            // GetPartSolids also builds, is dropped here, so it is never
                            // subtracted from the mesh.
                            case ElementSubtype.OutlineContourTooling:
                                {
                                    item = new GraphicsItem(GraphicsType.OutlineToolingSolid);
                                    break;
                                }
                        }

                        if (item != null)
                        {
                            data.ItemData.ObjectType = ObjectType.NestingRemain;
                            data.ItemData.Precision = PrecisionType.None;
                            // GraphicsData is assigned before Id and EntityType are set. This only
                            // works if the item keeps a reference to data rather than a copy.
                            item.GraphicsData = data;
                            data.ItemData.Id = _Remain.Id;
                            data.ItemData.EntityType = EntityType.NestingRemain;

                            items.Add(item);
                        }
                    }
                }

                return items;
            }

            return null;
        }

        /// <summary>
        /// Gathers the outline items' solid data into a single SolidCollectionData under
        /// OutlineToolingSolids. No item is made when there are no outline solids.
        /// </summary>
        private GraphicsItem GetOutlineToolingSolidsGraphicsItem()
        {
            SolidCollectionData data = null;
            var items = GetTempOutlineToolingSolidGraphicsItems();
            if (items != null && items.Count > 0)
            {
                GraphicsItem item = new(GraphicsType.OutlineToolingSolids);
                {
                    data = new();
                    data.ItemData.EntityType = EntityType.NestingRemain;
                    data.ItemData.ObjectType = ObjectType.NestingRemain;
                    data.ItemData.Precision = PrecisionType.None;

                    foreach (var oItem in items)
                    {
                        data.Solids.Add(oItem.GetSolidData());
                    }

                    item.GraphicsData = data;

                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds InlineToolingSolid items for every inline contour of the face. Each inline goes
        /// through GetSolidData with ContourInline, so its solids carry the inline's position as an
        /// Id. Returns null when the face has no inlines.
        /// </summary>
        private List<GraphicsItem> GetTempInlineToolingSolidGraphicsItems()
        {
            if (_Remain != null
                && _Face != null)
            {
                if (_Face.Inlines != null
                    && _Face.Inlines.Count > 0)
                {
                    List<GraphicsItem> items = new();

                    foreach (var inline in _Face.Inlines)
                    {
                        List<SolidData> list = GetSolidData(inline, GeometryType.ContourInline);
                        if (list != null && list.Count > 0)
                        {
                            foreach (SolidData data in list)
                            {
                                GraphicsItem? item = null;
                                switch (data.ElementData.Subtype)
                                {
                                    case ElementSubtype.InlineContourTooling:
                                        {
                                            item = new GraphicsItem(GraphicsType.InlineToolingSolid);
                                            break;
                                        }
                                }

                                if (item != null)
                                {
                                    data.ItemData.ObjectType = ObjectType.NestingRemain;
                                    item.GraphicsData = data;
                                    data.ItemData.Precision = PrecisionType.None;
                                    data.ItemData.EntityType = EntityType.NestingRemain;
                                    data.ItemData.Id = _Remain.Id;

                                    items.Add(item);
                                }
                            }
                        }
                    }

                    return items;
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors GetOutlineToolingSolidsGraphicsItem for the inline contours, collecting their
        /// solid data under InlineToolingSolids.
        /// </summary>
        private GraphicsItem GetInlineToolingSolidGraphicsItem()
        {
            SolidCollectionData data = null;
            var items = GetTempInlineToolingSolidGraphicsItems();
            if (items != null && items.Count > 0)
            {
                GraphicsItem item = new(GraphicsType.InlineToolingSolids);
                {
                    data = new();
                    data.ItemData.EntityType = EntityType.NestingRemain;
                    data.ItemData.ObjectType = ObjectType.NestingRemain;
                    data.ItemData.Precision = PrecisionType.None;

                    foreach (var iItem in items)
                    {
                        data.Solids.Add(iItem.GetSolidData());
                    }

                    item.GraphicsData = data;

                    return item;
                }
            }

            return null;
        }

        /// <summary>
        /// Converts GetPartSolids results into tooling SolidData. It passes a tolerance of 1e-2 for
        /// rounding the default rectangle. Each part type is mapped to its subtype: DefaultOutline
        /// to DefaultContourTooling, ContourOutline to OutlineContourTooling, ContourInline to
        /// InlineContourTooling. Non-plate profiles or empty paths give an empty list.
        /// </summary>
        private List<SolidData> GetSolidData(Path3D path, GeometryType type = GeometryType.ContourOutline)
        {
            List<SolidData> solids = new();

            List<PartSolid3D> list = GetPartSolids(path, type, 1e-2);
            if (list != null && list.Count > 0)
            {
                foreach (PartSolid3D data in list)
                {
                    SolidData solid = new();

                    ExtrudedSolid solid3D = new(data.Solid);
                    solid.Solid = solid3D;
                    solid.ElementData.Type = ElementType.Tooling;
                    solid.ElementData.Precision = PrecisionType.None;

                    switch (data.Type)
                    {
                        case GeometryType.DefaultOutline:
                            solid.ElementData.Subtype = ElementSubtype.DefaultContourTooling;
                            break;

                        case GeometryType.ContourOutline:
                            solid.ElementData.Subtype = ElementSubtype.OutlineContourTooling;
                            break;

                        case GeometryType.ContourInline:
                            solid.ElementData.Subtype = ElementSubtype.InlineContourTooling;
                            break;
                    }

                    // Outline solids get Id 0. An inline's Id is its position in _Face.Inlines
                    // plus one. For example, the third inline, at index 2, gets Id 3. A path not
                    // found keeps -1.
                    int index = 0;
                    if (type == GeometryType.ContourInline)
                    {
                        index = _Face.Inlines.IndexOf(path);
                        if (index > -1) index++;
                    }

                    solid.ElementData.Id = index;
                    solid.ElementData.IsVirtual = false;
                    solid.ElementData.Face = ElementFace.Front;

                    solids.Add(solid);
                }
            }

            return solids;
        }

        /// <summary>
        /// Builds extrusion solids for a plate contour. The contour is extruded along NegativeAxisZ
        /// scaled by the plate thickness. An outline yields two solids: a DefaultOutline rectangle
        /// and the contour itself. An inline yields one ContourInline solid. Any other type, a
        /// non-plate profile or a path without curves yields an empty list.
        /// </summary>
        private List<PartSolid3D> GetPartSolids(Path3D path, GeometryType type = GeometryType.ContourOutline, double tolerance = 1e-6)
        {
            Vector3D vector = Vector3D.NegativeAxisZ;
            Path3D outline = null;
            int outlineId = 0;
            BoundingBox3D box = null;
            PartSolid3D item = null;
            List<PartSolid3D> solids = new();

            if (_Profile != null)
            {
                if (_Profile.Type != SectionType.Unknown
                    && _Profile.Type == SectionType.Plate)
                {
                    if (path != null)
                    {
                        if (path.Curves != null
                            && path.Curves.Count > 0)
                        {
                            PlateProfileItemGraphicsManager? manager = new(_ProfileItem);
                            if (manager != null)
                            {
                                vector = Vector3D.NegativeAxisZ;

                                // Scaling by GetThickness makes the extrusion depth follow the
                                // plate. A vector of length 1 becomes 8 for a plate of thickness
                                // 8.
                                vector.Length *= _Profile.GetThickness();

                                // The solids are built from a clone, so the face's own path is not
                                // attached to the part solids.
                                outline = (Path3D)path.Clone();
                                if (type == GeometryType.ContourInline)
                                {
                                    outlineId = _Face.Inlines.IndexOf(outline);
                                    if (outlineId > -1)
                                    {
                                        outlineId++;
                                    }
                                }

                                switch (type)
                                {
                                    case GeometryType.ContourOutline:
                                        {
                                            PartSolid3D data = new(GeometryType.DefaultOutline);
                                            {
                                                data.Id = outlineId;

                                                Face3D? default2DFace = null;

                                                // The rectangle is the bounding box's MaxZ face,
                                                // rounded to the given tolerance. Only when the box
                                                // is null does it fall back to the plate manager's
                                                // default contour face.
                                                box = outline.BoundingBox;
                                                if (box != null)
                                                {
                                                    var rec = box.GetRectangle(ValvoNia.Cad.Geometry.BoundingBoxFace.MaxZ);
                                                    rec.Round(tolerance);
                                                    default2DFace = new Face3D(rec);
                                                }
                                                else
                                                {
                                                    default2DFace = manager.GetDefaultContourFace(tolerance);
                                                }

                                                data.Solid.Face = default2DFace;
                                                data.Solid.Extrusion = new Path3D((ICurve3D)(Segment3D)vector, true);

                                                solids.Add(data);
                                            }

                                            item = new(GeometryType.ContourOutline);
                                            {
                                                item.Solid.Face.Outline = outline;
                                                item.Solid.Extrusion = new Path3D((ICurve3D)(Segment3D)vector, true);
                                                item.Id = outlineId;

                                                solids.Add(item);
                                            }

                                            break;
                                        }

                                    case GeometryType.ContourInline:
                                        {
                                            PartSolid3D data = new(GeometryType.ContourInline);
                                            {
                                                data.Solid.Face.Outline = outline;
                                                data.Solid.Extrusion = new Path3D((ICurve3D)(Segment3D)vector, true);
                                                data.Id = outlineId;

                                                solids.Add(data);
                                            }

                                            break;
                                        }

                                    default:
                                        break;
                                }
                            }
                        }
                    }
                }
            }

            return solids;
        }

        #endregion
    }
}
