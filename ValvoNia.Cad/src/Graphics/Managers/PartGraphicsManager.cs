/*
 * Builds and refreshes the 3D graphics for one part of a profile, leaving the profile, beam or
 * plate, and tooling geometry to derived classes. The constructor resolves the part's profile
 * item, profile and toolings. Update validates them, calls Initialize to create the model, blocks
 * and part object once, copies any supplied graphics data into that object, and then calls
 * ComputeEntities. ComputeEntities picks which abstract compute steps run from the update mode.
 * The part object is then registered with the model's data source. ExtrusionGeometryCurves lazily
 * adds a straight extrusion path to the same part object.
 */
using devDept.Eyeshot;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Model;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Graphics.Options;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Graphics.Managers
{
    /// <summary>
    /// Part class for 3D representation.
    /// </summary>
    public abstract class PartGraphicsManager : GraphicsManager
    {
        // Variables

        protected Part part;
        /// <summary>
        /// Resolved from the part in the constructor; its type decides whether Initialize creates a
        /// beam or plate object.
        /// </summary>
        protected ProfileItem profileItem;
        protected Profile profile;
        protected PartToolings toolings;
        /// <summary>
        /// Holds every entity computed for the part. It stays null until Initialize runs, and stays
        /// null for profile types other than Beam and Plate.
        /// </summary>
        protected GraphicsObject partObject;

        // Properties

        public Part Part { get { return part; } }
        public PartToolings Toolings { get { return toolings; } }
        public ProfileItem ProfileItem { get { return profileItem; } }
        public Profile Profile { get { return profile; } }

        /// <summary>
        /// Derived classes may override this; the value becomes part of the lookup key used by
        /// ExtrusionGeometryCurves.
        /// </summary>
        public virtual ObjectType ObjectType { get { return ObjectType.Part; } }

        public PlanarEntity ExtrusionGeometryCurves
        {
            get
            {
                if (this.partObject != null)
                {
                    // Entities are stored per GraphicsEntityData key, so the same key must be
                    // built here both to look up and to add the extrusion curve.
                    GraphicsEntityData data = new GraphicsEntityData(EntityType.ProfileExtrusion, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
                    if (this.partObject.HasData(data) && this.partObject.GetEntities(data)?.Count > 0)
                    {
                        // With caching on, an existing extrusion curve is reused; if the data key
                        // holds only a null entry, an empty entity is added in its place and
                        // returned without geometry, so callers must allow for that.
                        if (this.useCache)
                        {
                            List<GraphicsEntity> entities = this.partObject.GetEntities(data);
                            GraphicsEntity item = entities?.FirstOrDefault();
                            if (item != null)
                                return item as PlanarEntity;
                            item = new PlanarEntity(data, this.part.Cam3DMetadata);
                            try
                            {
                                this.partObject.AddEntity(item);
                            }
                            catch (ObjectException ex)
                            {
                                item.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
                            }
                            return item as PlanarEntity;
                        }
                    }
                    // Without caching, or when no entity of this kind exists yet, a new curve is
                    // built and added every time the property is read.
                    PlanarEntity entity = new PlanarEntity(data, this.part.Cam3DMetadata);
                    // Metadata is taken from the profile item over the part's metadata passed to
                    // the constructor.
                    entity.CopyFrom(this.profileItem.Cam3DMetadata);
                    try
                    {
                        // Lengths of 0.0001 or less count as missing; a zero-length item gets
                        // InvalidDimensions and no geometry.
                        if (this.profileItem.Length > 0.0001)
                        {
                            entity.Geometry = new PlanarCurve();
                            entity.Geometry.Contour = new Path3D(true);
                            // The path is one straight segment from a vector of (Length, 0, 0); a
                            // 2500 item length gives a segment 2500 long along X.
                            entity.Geometry.Contour.Curves.Add((Segment3D)new Vector3D(this.profileItem.Length, 0.0, 0.0));
                            entity.Geometry.Contour.Round(0.01);
                            // The plane is built at the origin using the X axis, the same axis the
                            // segment runs along.
                            entity.Geometry.Plane = new PlanarSurface(new Point3D(), Vector3D.AxisX);
                        }
                        else
                            entity.Error = new GraphicsError(ObjectErrorType.InvalidDimensions);
                    }
                    catch (Exception ex)
                    {
                        entity.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, ex.GetType().ToString() + " exception occurred: " + ex.Message);
                    }
                    entity.Update(this.entityUpdateMode);
                    // The entity is added even when it carries an error, so callers must check
                    // Error before using Geometry.
                    this.partObject.AddEntity(entity);
                    return entity;
                }
                // With no part object yet, meaning Initialize has not run or the profile type is
                // unsupported, callers get null.
                return (PlanarEntity)null;
            }
        }

        // Constructors

        public PartGraphicsManager(Part part, GraphicsOptions options = null)
            : base(options)
        {
            // A null part is accepted here and leaves all derived fields null; the failure is only
            // raised later by Update.
            this.part = part;
            if (this.part != null)
                profileItem = this.part.GetProfileItem();
            // The profile can only be found through the profile item, so this lookup must follow
            // the one above.
            if (profileItem != null)
                profile = profileItem.GetProfile();
            if (this.part != null)
                toolings = this.part.GetToolings();
        }

        // Methods

        public override void Update(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown, GraphicsData data = null)
        {
            // The checks run before Initialize because Initialize reads part.Name and
            // profileItem.ProfileType.
            if (this.part == null || this.part.ItemCam3D == null)
                throw new ArgumentException(Resources.InvalidParameter);
            if (profileItem == null)
                throw new ArgumentException(Resources.InvalidProfileItem);
            if (profile == null)
                throw new ArgumentException(Resources.InvalidProfile);

            #region INITIALIZATION
            this.updateMode = updateMode;
            // Initialize only builds the model when none exists, so repeated Update calls reuse
            // the same part object and add to it.
            Initialize();
            this.level = level;
            #endregion

            #region PARAMETERS CONTROL
            // Initialize normally creates the model; this still throws if the model is null
            // afterwards.
            if (this.model == null)
                throw new NullReferenceException(Resources.InvalidModel);

            if (data != null)
                UpdateData(data);
            #endregion

            #region UPDATE MODE UPDATE CONTROL
            // NoUpdate still merges supplied data and registers the part object below, but
            // computes no geometry.
            if (this.updateMode != UpdateMode.NoUpdate)
                ComputeEntities();
            #endregion

            #region CALLBACKS
            // This runs for every mode, so the data source is refreshed with the part's Cam3D item
            // and object on each call.
            this.model.Datasource.Cam3D = this.part.ItemCam3D;
            this.model.Datasource.AddObject(partObject);
            #endregion
        }

        public override void Initialize()
        {
            #region VARIABLES
            GraphicsBlock rootBlock;
            GraphicsBlock partBlock;
            ProfileType profileType;
            #endregion

            if (this.model == null)
            {
                this.model = new GraphicsModel(ModelType.Part);

                rootBlock = new GraphicsBlock(BlockType.Node, BlockItemType.Root);
                rootBlock.Model = this.model;
                partBlock = new GraphicsBlock(part.Name, BlockType.Object, BlockItemType.Part);
                partBlock.Model = this.model;
                ValvoNia.Cad.Graphics.Model.GraphicsItem parentBlockItem = new ValvoNia.Cad.Graphics.Model.GraphicsItem(BlockItemType.Part);
                parentBlockItem.Parent = rootBlock;

                profileType = this.profileItem.ProfileType;
                // Only Beam and Plate get a part object; for any other type the object stays null
                // and ComputeEntities and UpdateData return without doing anything.
                if (profileType == ProfileType.Beam)
                    partObject = new GraphicsObject(part.Id, ObjectType.Beam);
                else
                if (profileType == ProfileType.Plate)
                    partObject = new GraphicsObject(part.Id, ObjectType.Plate);

                if (partObject != null)
                {
                    partObject.Model = this.model;
                    // The object is attached to the part block, which is named after the part.
                    partBlock.SetObject(this.partObject);
                }
            }
        }

        protected override void UpdateData(GraphicsData data)
        {
            if (data == null)
                return;
            // Supplied graphics are keyed by object id, so only the entry whose id matches this
            // part object is merged; an id of -1 or below is rejected.
            if (this.partObject == null ||
                this.partObject.Id <= -1 ||
                this.partObject.Entities == null ||
                data.Graphics == null || data.Graphics.Count == 0 ||
                !data.Graphics.ContainsKey(this.partObject.Id) ||
                data.Graphics[this.partObject.Id] == null ||
                data.Graphics[this.partObject.Id].Entities == null ||
                data.Graphics[this.partObject.Id].Entities.Count == 0)
                return;
            foreach (GraphicsEntityData key in data.Graphics[this.partObject.Id].Entities.Keys)
            {
                // Every supplied key gets a list, even an empty one, so HasData becomes true for
                // it; ExtrusionGeometryCurves still builds the curve when that list is empty.
                if (!this.partObject.HasData(key))
                    this.partObject.Entities.Add(key, new List<GraphicsEntity>());
                if (data.Graphics[this.partObject.Id].Entities[key].Count > 0)
                {
                    foreach (var item in data.Graphics[this.partObject.Id].Entities[key])
                    {
                        // Entities are cloned so that later changes to the part object do not
                        // touch the caller's data.
                        GraphicsEntity entity = (GraphicsEntity)item.Clone();
                        this.partObject.AddEntity(entity);
                    }
                }
            }
        }

        protected override void ComputeEntities()
        {
            // Any missing piece stops all computation silently, unlike Update, which throws.
            if (this.profileItem == null || this.profile == null || this.part == null || this.toolings == null || this.partObject == null || this.model == null ||
                updateMode == UpdateMode.NoUpdate)
                return;

            // Full runs all three steps in this order; ByLevel and Preview3D skip the profile item
            // entities; any other mode, such as Default, computes nothing here.
            if (updateMode == UpdateMode.Full)
                ComputeProfileItemEntities();
            if (updateMode == UpdateMode.Full ||
                updateMode == UpdateMode.ByLevel ||
                updateMode == UpdateMode.Preview3D)
                ComputePartToolingsEntities();
            if (updateMode == UpdateMode.Full ||
                updateMode == UpdateMode.ByLevel ||
                updateMode == UpdateMode.Preview3D)
                ComputePartSolidEntities();
        }

        protected abstract void ComputeProfileItemEntities();
        protected abstract void ComputePartToolingsEntities();
        protected abstract void ComputePartSolidEntities();

        public override void Dispose()
        {
            // After disposal the part is null, so a later Update throws ArgumentException and is
            // not rebuilt.
            base.Dispose();
            if (partObject != null)
                partObject.Dispose();
            this.partObject = null;
            this.part = null;
            this.toolings = null;
            this.profileItem = null;
            this.profile = null;
        }
    }
}
