/*
 * Models one stock part (a flat plate or a beam) inside a Cam3D item list and derives its geometry
 * and graphics from the shared profile table. The part holds a profile id, length and width;
 * `GetProfile` resolves the id through the owning item's base data, and thickness, section,
 * contour and faces are computed from that profile or, for plates, from the plain dimensions.
 * Equality compares type, dimensions and resolved profile. Graphics objects, graphics models and
 * tooling solids are all built by per-type managers chosen from `profileType`; the object, model
 * and view are cached in fields until a caller forces an update.
 */
using devDept.Serialization;
using devDept.Graphics;
using Newtonsoft.Json.Linq;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Cad.Graphics.Model;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Graphics;
using ValvoNia.Cad.Macro;
using Eyeshot = devDept.Eyeshot;

namespace ValvoNia.Cad.Cam3D.ProfileItems
{
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.type}, ProfileType={this.profileType}, Length={this.length}]")]
    public abstract class ProfileItem : Cam3DList<ICam3DItem>, IEquatable<ProfileItem>, ICam3DItemView<ProfileItemView>, ICam3DItem
    {
        /// <summary>
        /// Index into the owning item's profile table; -1 means no profile, and then `GetProfile`
        /// returns null.
        /// </summary>
        protected int profileId;
        protected double length;
        protected double width;
        protected ProfileItemType type;
        protected ProfileType profileType;
        //Graphics
        protected ProfileItemObject graphics;
        /// <summary>
        /// Cached graphics model filled by `UpdateGraphicsModel` or `SetGraphics`.
        /// </summary>
        protected GraphicsModel model;
        protected ProfileItemView view;
        public ProfileItemType Type { get => type; set => type = value; }
        public ProfileType ProfileType { get => profileType; set => profileType = value; }
        public int ProfileId { get => profileId; set => profileId = value; }
        public double Length { get => length; set => length = value; }
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                // Validation runs only when the value changes, so assigning 0 to a width that is
                // already 0 (the constructor default) never throws.
                if (this.width != value)
                {
                    // Only beams may have zero width; for plates and unknown types a zero width is
                    // rejected with a localized message.
                    if (value == 0 && this.profileType != ProfileType.Beam)
                        throw new ArgumentException(NSMacros.GetLanguageEnumKey(Lang.Signini));
                    this.width = value;
                }
            }
        }
        /// <summary>
        /// Plates take the profile's thickness, or 0 when no profile resolves; beams take the web
        /// thickness only when the section type is B; every other case yields 0.
        /// </summary>
        public double Thickness => this.profileType == ProfileType.Plate ? GetProfile()?.GetThickness() ?? 0d : this.profileType == ProfileType.Beam ? GetProfile()?.Type == SectionType.B ? GetProfile().GetWebThickness() : 0d : 0d;

        #region Constructor
        public ProfileItem() : base(ItemType.ProfileItem)
        {
            this.type = ProfileItemType.Unknown;
            this.profileType = ProfileType.Unknown;
            this.profileId = -1;
            this.length = 0d;
            this.width = 0d;
            //Graphics
            this.graphics = null;
            this.model = null;
        }

        /// <summary>
        /// The copy takes only the id, dimensions and types; `graphics`, `model` and `view` are
        /// left null, so the copy builds its own graphics on first request.
        /// </summary>
        public ProfileItem(ProfileItem clone) : base(clone)
        {
            this.profileId = clone.ProfileId;
            this.length = clone.Length;
            this.width = clone.Width;
            this.type = clone.Type;
            this.profileType = clone.ProfileType;
        }
        #endregion

        #region Public Methods
        public Profile GetProfile()
        {
            // The lookup needs both a real id and an owning `ItemCam3D`, so a part not yet
            // attached to an item resolves no profile.
            if (this.profileId > -1 && this.ItemCam3D != null)
                return this.ItemCam3D.BaseData.Profiles.GetItemById(this.profileId);
            else
                return null;
        }
        #endregion Public Methods

        #region Clone Methods
        public override object Clone()
        {
            return null;
        }
        #endregion Clone Methods
        /// <summary>
        /// Items are equal only when their Type matches and their ProfileType is Plate or Beam.
        /// Unknown profile types compare equal only to the same instance, even when values match. The
        /// ProfileType comes from the left operand only.
        /// </summary>
        public static bool operator ==(ProfileItem left, ProfileItem right)
        {
            if ((object)left == (object)right)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;

            // Equal `Type` is required first; the switch then compares only the fields that matter
            // for the left operand's profile type, so width is ignored for beams.
            if (left.Type == right.Type)
            {
                var profileType = left.ProfileType;

                switch (profileType)
                {
                    case ProfileType.Plate:
                        return left.Length == right.Length && left.Width == right.Width && left.GetProfile() == right.GetProfile();

                    case ProfileType.Beam:
                        if (left.Length == right.Length)
                            return left.GetProfile() == right.GetProfile();
                        else
                            return false;
                }
            }
            return false;
        }

        public static bool operator !=(ProfileItem left, ProfileItem right)
        {
            return !(left == right);
        }
        public bool Equals(ProfileItem other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is ProfileItem && this == (ProfileItem)other;
        }

        public override int GetHashCode()
        {
            // The hash comes from the type and length, which every equal pair shares in ==.
            return ((int)this.type * 397) ^ this.length.GetHashCode();
        }

        #region Section methods
        /// <summary>
        /// For plates, returns a closed rectangle in the YZ plane at X = 0, with width along Y and
        /// thickness centred on Z = 0. For width 100 and thickness 10 the corners are (0,0,5),
        /// (0,100,5), (0,100,-5), (0,0,-5).
        /// </summary>
        public Path3D GetDefaultSection(bool realContour = true)
        {
            if (this.profileType == ProfileType.Plate)
            {
                Path3D section = null;
                // Any non-positive length, width or thickness gives a null section for a plate.
                if (length > 0 && width > 0 && Thickness > 0)
                    section = new Path3D(new List<ICurve3D>() { new Segment3D(0, 0, this.Thickness / 2, 0, this.width, this.Thickness / 2), new Segment3D(0, this.width, this.Thickness / 2, 0, this.width, -this.Thickness / 2), new Segment3D(0, this.width, -this.Thickness / 2, 0, 0, -this.Thickness / 2), new Segment3D(0, 0, -this.Thickness / 2, 0, 0, this.Thickness / 2) });
                return section;
            }

            // Non-plate types use the profile's own contour outline; the result is null when no
            // profile resolves or the profile has no contour.
            var profile = this.GetProfile();
            if (profile != null)
            {
                var face = profile.GetContour(realContour);
                if (face != null)
                    return face.Outline;
            }
            return null;
        }

        /// <summary>
        /// For plates, returns the top outline at Z = +Thickness/2 with length along X and width
        /// along Y. For length 500, width 100 and thickness 10 the corners are (0,0,5), (0,100,5),
        /// (500,100,5), (500,0,5).
        /// </summary>
        public Path3D GetDefaultContour()
        {
            if (this.profileType == ProfileType.Plate)
            {

                Path3D contour = null;
                // Unlike `GetDefaultSection`, invalid plate dimensions give an empty path rather
                // than null, so `GetFace` can reverse and translate it without a null check.
                if (length > 0 && width > 0 && Thickness > 0)
                    contour = new Path3D(new List<ICurve3D>() { new Segment3D(0, 0, this.Thickness / 2, 0, this.width, this.Thickness / 2), new Segment3D(0, this.width, this.Thickness / 2, this.length, this.width, this.Thickness / 2), new Segment3D(this.length, this.width, this.Thickness / 2, this.length, 0, this.Thickness / 2), new Segment3D(this.length, 0, this.Thickness / 2, 0, 0, this.Thickness / 2) });
                else
                    contour = new Path3D();
                return contour;
            }

            // Non-plate types take the outline of the front web face. For beams this goes through
            // the profile, so it does not call back into this method.
            var face = GetFace(PartPlane.FrontWeb);
            if (face != null)
                return face.Outline;
            return null;
        }
        #endregion

        #region Face methods
        /// <summary>
        /// Plates are built here from their dimensions; beams delegate to the profile with this
        /// part's length and width. Unknown profile types, and plate planes other than front web,
        /// back web and front section, return null.
        /// </summary>
        public Face3D GetFace(PartPlane plane)
        {
            var profileType = this.profileType;
            Face3D result;
            
            switch (profileType)
            {
                case ProfileType.Plate:
                    
                    if (plane == PartPlane.FrontWeb)
                        result = new Face3D(GetDefaultContour());
                    else
                    if (plane == PartPlane.BackWeb)
                    {
                        var contour = GetDefaultContour();
                        // The back face is the top outline with its direction reversed, then moved
                        // down by the full thickness. For thickness 10 this takes Z from +5 to -5,
                        // the bottom side of the plate.
                        contour.Reverse();
                        Vector3D movement = Vector3D.NegativeAxisZ;
                        movement *= Thickness;
                        contour.TransformBy(new Translation3D(movement));
                        result = new Face3D(contour);
                    }
                    else
                    if (plane == PartPlane.FrontSection)
                        result = new Face3D(GetDefaultSection());
                    else
                        result = null;
                    break;
                case ProfileType.Beam:
                    var profile = this.GetProfile();
                    if (profile != null)
                        result = profile.GetFace(plane, true, length, width);
                    else
                        result = null;
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Collects the front web, top flange, bottom flange and back web faces, skipping any that
        /// are null or have no curves. A plate therefore yields at most the two web faces, and none
        /// when its dimensions are invalid. The front section is never included.
        /// </summary>
        public Dictionary<PartPlane, Face3D> GetFaces()
        {
            var faces = new Dictionary<PartPlane, Face3D>();
            //Check FrontWeb
            var frontWebFace = this.GetFace(PartPlane.FrontWeb);
            if (frontWebFace != null && frontWebFace.Outline?.Curves?.Count > 0)
                faces.Add(PartPlane.FrontWeb, frontWebFace);
            //Check TopFlange
            var topFlangeFace = this.GetFace(PartPlane.TopFlange);
            if (topFlangeFace != null && topFlangeFace.Outline?.Curves?.Count > 0)
                faces.Add(PartPlane.TopFlange, topFlangeFace);
            //Check BottomFlange
            var bottomFlangeFace = this.GetFace(PartPlane.BottomFlange);
            if (bottomFlangeFace != null && bottomFlangeFace.Outline?.Curves?.Count > 0)
                faces.Add(PartPlane.BottomFlange, bottomFlangeFace);
            //Check BackWeb
            var backWebFace = this.GetFace(PartPlane.BackWeb);
            if (backWebFace != null && backWebFace.Outline?.Curves?.Count > 0)
                faces.Add(PartPlane.BackWeb, backWebFace);

            return faces;
        }
        #endregion Face methods

        #region Eyeshot methods
        /// <summary>
        /// Update the Eyeshot object.
        /// </summary>
        public void UpdateGraphics()
        {
            try
            {
                // Clearing first means an unknown profile type, a null result or an exception
                // thrown while building all leave `graphics` null.
                this.graphics = null;
                // These managers come from the `Cam3D.Graphics` namespace, not from the
                // `Graphics.Managers` ones that `GetGraphicsManager` uses for the graphics model.
                ValvoNia.Cad.Cam3D.Graphics.ProfileItemGraphicsManager graphicsManager;
                switch (this.profileType)
                {
                    case ProfileType.Plate:
                        graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.PlateProfileItemGraphicsManager(this);
                        break;
                    case ProfileType.Beam:
                        graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.BeamProfileItemGraphicsManager(this);
                        break;
                    default:
                        graphicsManager = null;
                        break;
                }

                if (graphicsManager != null)
                {
                    var graphicsObject = graphicsManager.GetGraphicsObject();
                    if (graphicsObject != null)
                        this.graphics = (ProfileItemObject)graphicsObject;
                }
            }
            catch { }
        }
        /// <summary>
        /// Builds the graphics object only when forced or when none is cached. Because a failed
        /// build leaves the cache null, the next call retries.
        /// </summary>
        public ProfileItemObject GetGraphics(bool forceUpdate = false)
        {
            if (forceUpdate || this.graphics == null)
                this.UpdateGraphics();
            return graphics;
        }
        #endregion Eyeshot methods

        #region IToolingGenerator
        /// <summary>
        /// A new manager is created on each call and nothing is cached; unknown profile types
        /// return null.
        /// </summary>
        public List<ToolingSolid> GetToolingSolids(double precision = 1e-06)
        {
            ValvoNia.Cad.Cam3D.Graphics.ProfileItemGraphicsManager graphicsManager;
            switch (this.profileType)
            {
                case ProfileType.Plate:
                    graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.PlateProfileItemGraphicsManager(this);
                    break;
                case ProfileType.Beam:
                    graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.BeamProfileItemGraphicsManager(this);
                    break;
                default:
                    graphicsManager = null;
                    break;
            }
            if (graphicsManager != null)
                return graphicsManager.GetToolingSolids(precision);
            return null;
        }

        /// <summary>
        /// Same dispatch as the overload above, but it also passes the edge and workspace gaps
        /// through to the manager.
        /// </summary>
        public List<ToolingSolid> GetToolingSolids(double precision = 1e-06, double edgeGap = 0 , double wsGap = 0)
        {
            ValvoNia.Cad.Cam3D.Graphics.ProfileItemGraphicsManager graphicsManager;
            switch (this.profileType)
            {
                case ProfileType.Plate:
                    graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.PlateProfileItemGraphicsManager(this);
                    break;
                case ProfileType.Beam:
                    graphicsManager = new ValvoNia.Cad.Cam3D.Graphics.BeamProfileItemGraphicsManager(this);
                    break;
                default:
                    graphicsManager = null;
                    break;
            }
            if (graphicsManager != null)
                return graphicsManager.GetToolingSolids(precision, edgeGap, wsGap);
            return null;
        }
        #endregion IToolingGenerator

        #region IGraphicsDataProvider
        /// <summary>
        /// Because `update` defaults to true, each call rebuilds the model unless the caller passes
        /// false. The result is null when no model could be built.
        /// </summary>
        public GraphicsData GetGraphicsData(bool update = true)
        {
            if (this.model == null || update)
                this.UpdateGraphicsModel();
            if (this.model != null)
                return this.model.Datasource;
            else
                return null; ;
        }
        /// <summary>
        /// With the default `update` of true, any model set through `SetGraphics` is replaced by a
        /// freshly built one.
        /// </summary>
        public GraphicsModel GetGraphicsModel(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown, bool update = true)
        {
            if (update || this.model == null)
                this.UpdateGraphicsModel(updateMode, level);
            return this.model;
        }

        public void UpdateGraphicsModel(UpdateMode updateMode = UpdateMode.Default, RepresentationLevel level = RepresentationLevel.Unknown)
        {
            try
            {
                // The model is cleared before rebuilding, so an unknown profile type or an
                // exception leaves it null. The `using` block accepts a null manager.
                this.model = null;
                using (var graphicsManager = this.GetGraphicsManager())
                {
                    if (graphicsManager != null)
                    {
                        graphicsManager.Update(updateMode, level);
                        // The cache keeps a clone rather than the instance held by the manager,
                        // which is disposed when the `using` block ends.
                        this.model = graphicsManager.Model != null ? (GraphicsModel)graphicsManager.Model.Clone() : null;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Replaces the cached model directly. It stays in place only for reads that pass `update`
        /// false.
        /// </summary>
        public void SetGraphics(GraphicsModel model)
        {
            this.model = model;
        }


        #region Factory methods
        /// <summary>
        /// Returns a new manager for plates or beams, or null for other types. The caller owns the
        /// result and must dispose it, as `UpdateGraphicsModel` does.
        /// </summary>
        internal ValvoNia.Cad.Graphics.Managers.GraphicsManager GetGraphicsManager()
        {
            ValvoNia.Cad.Graphics.Managers.ProfileItemGraphicsManager graphicsManager;

            switch (this.profileType)
            {
                case ProfileType.Plate:
                    graphicsManager = new ValvoNia.Cad.Graphics.Managers.PlateProfileItemGraphicsManager(this);
                    break;
                case ProfileType.Beam:
                    graphicsManager = new ValvoNia.Cad.Graphics.Managers.BeamProfileItemGraphicsManager(this);
                    break;
                default:
                    graphicsManager = null;
                    break;
            }

            return graphicsManager;
        }
        #endregion Factory methods
        #endregion IGraphicsDataProvider

        #region IItemView<View>
        public ProfileItemView GetView()
        {
            // The view is created lazily once and reused. After `SetView(null)` the next call
            // creates a fresh one.
            if (this.view == null)
                this.view = new ProfileItemView(this);
            return this.view;
        }
        public void SetView(ProfileItemView view)
        {
            if (view != this.view)
                this.view = view;
        }
        #endregion
        /// <summary>
        /// Appends this part's keys after the base metadata. Width is added only for plates, and
        /// the three profile keys only when the profile id resolves; each `GetProfile` call here
        /// repeats the lookup.
        /// </summary>
        public override void UpdateMetadata()
        {
            base.UpdateMetadata();
            this.cam3DMetadata.Add("Length", this.Length);
            this.cam3DMetadata.Add("Type", this.Type.ToString());
            this.cam3DMetadata.Add("ProfileType", this.ProfileType.ToString());
            if (this.ProfileType == ProfileType.Plate)
                this.cam3DMetadata.Add("Width", this.Width);
            if (this.GetProfile() != null)
            {
                this.cam3DMetadata.Add("ProfileName", this.GetProfile().Name);
                this.cam3DMetadata.Add("ProfileSectionType", this.GetProfile().Type.ToString());
                this.cam3DMetadata.Add("ProfileSectionSubType", this.GetProfile().SubType.ToString());
            }
        }
    }
}
