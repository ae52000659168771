using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Macro.Ini;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.Toolings
{
    /// <summary>
    /// Represents a draft tooling for a part with a planar path and a plane.
    /// </summary>
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Type={this.toolingType}, Plane={this.Plane}]")]
    public class PartDraft : PartTooling, IEquatable<PartDraft>, ICam3DItemView<PartDraftView>
    {
        #region Properties
        private Path3D path;

        private PartPlane plane;

        /// <summary>
        /// Gets or sets the planar path of the tooling.
        /// </summary>
        public Path3D Path { get => path; set => path = value; }

        /// <inheritdoc />
        public override Path3D Path3D { get => path; set => path = value; }

        /// <summary>
        /// Gets or sets the plane of the tooling.
        /// </summary>
        public override PartPlane Plane { get => plane; set => plane = value; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PartDraft class.
        /// </summary>
        public PartDraft() : base(ToolingType.Draft)
        {
            itemType = ItemType.PartDraft;
            path = new Path3D();
            plane = PartPlane.Unknown;
            origin = ToolingOrigin.Drawing;
        }

        /// <summary>
        /// Initializes a new instance of the PartDraft class with the specified plane.
        /// </summary>
        /// <param name="plane">The draft tooling plane.</param>
        public PartDraft(PartPlane plane) : this()
        {
            this.plane = plane;
        }

        /// <summary>
        /// Initializes a new instance of the PartDraft class with the specified plane and path.
        /// </summary>
        /// <param name="plane">The draft tooling plane.</param>
        /// <param name="path">The draft tooling path.</param>
        public PartDraft(PartPlane plane, Path3D path) : this(plane)
        {
            this.path = path;
        }

        /// <summary>
        /// Initializes a new instance of the PartDraft class as a copy of another instance.
        /// </summary>
        /// <param name="clone">The instance to copy.</param>
        public PartDraft(PartDraft clone) : base(clone)
        {
            this.plane = clone.Plane;

            // A source without a path leaves the path that the default constructor created, so a
            // copy always has a non-null path.
            if (clone.Path != null)
                this.path = (Path3D)clone.Path.Clone();
        }
        #endregion

        /// <inheritdoc />
        public override object Clone() => new PartDraft(this);

        /// <inheritdoc />
        public static bool operator ==(PartDraft left, PartDraft right)
        {
            // Casts to object avoid calling this operator recursively when testing for null.
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null || (object)right == null) return false;

            // Only the plane and the path take part in equality; id, origin and other base state
            // are ignored.
            if (left.Plane != right.Plane) return false;
            // Paths are compared with the Path3D != operator, so equality follows whatever that
            // operator defines for paths and not the identity of the copy.
            if (left.Path != right.Path) return false;

            return true;
        }

        /// <inheritdoc />
        public static bool operator !=(PartDraft left, PartDraft right) => !(left == right);

        /// <inheritdoc />
        public bool Equals(PartDraft other) => this == other;

        /// <inheritdoc />
        public override bool Equals(object other) => other is PartDraft && this == (PartDraft)other;

        /// <inheritdoc />
        public override int GetHashCode() => base.GetHashCode();

        /// <inheritdoc />
        public override string Label => ToolingType.Draft.GetTrad();

        #region Methods

        /// <inheritdoc />
        protected override List<PartSolid3D> Get3DGeometries(double precision = 1e-6, ProfileItems.ProfileItem profileItem = null)
        {
            Path3D tmpPath;
            List<PartSolid3D> partGeometries = new List<PartSolid3D>();

            // With no profile item given, the one from the owning part is used; if there is no
            // part it stays null and an empty list is returned.
            if (profileItem == null) // Custom size
            {
                Part part = GetPart();

                if (part != null)
                    profileItem = part.GetProfileItem();
            }

            Profile profile = profileItem?.GetProfile();
            if (profile != null)
            {
                // Custom profiles produce no draft geometry, so an empty list is returned for
                // them.
                if (profile.Type != SectionType.Custom)
                {
                    // A draft needs at least one curve and a known plane; otherwise the result is
                    // empty rather than holding a face with no outline.
                    if (path != null && path.Curves != null && path.Curves.Count > 0 && plane != PartPlane.Unknown)
                    {
                        PartSolid3D partGeometry = new PartSolid3D(GeometryType.Draft);

                        // Rounding works on a copy so that the stored path keeps its full
                        // precision.
                        tmpPath = (Path3D)path.Clone();
                        tmpPath.Round(precision);

                        partGeometry.Id = id;
                        partGeometry.Solid.Face = new Face3D(tmpPath);

                        partGeometries.Add(partGeometry);
                    }
                }
            }

            return partGeometries;
        }

        /// <inheritdoc />
        public override bool HasSolidPrecision() => false;

        /// <inheritdoc />
        protected override List<SolidData> GetSolids(bool deformed = false)
        {
            List<SolidData> solids = new List<SolidData>();
            // A coarse precision of 0.01 is used for display solids, which matches
            // HasSolidPrecision returning false.
            var parts = Get3DGeometries(0.01, null, deformed);

            if (parts != null && parts.Count > 0)
            {
                foreach (var partGeometry in parts)
                {
                    SolidData solidData = new SolidData();

                    // Each outline becomes a flat solid shown in gray and tagged as a draft
                    // tooling, so that display code can tell it apart from cutting toolings.
                    PlanarSolid solid = new PlanarSolid(partGeometry.Solid, false);

                    solidData.ElementData.Face = Face;
                    solidData.ElementData.Id = id;
                    solidData.ElementData.IsVirtual = false;
                    solidData.ElementData.Color = System.Drawing.Color.Gray;
                    solidData.ElementData.Type = ElementType.Tooling;
                    solidData.ElementData.Subtype = ElementSubtype.DraftTooling;
                    solidData.Solid = solid;
                    solidData.ElementData.Precision = PrecisionType.None;

                    solids.Add(solidData);
                }
            }

            return solids;
        }

        /// <inheritdoc />
        public PartDraftView GetView()
        {
            // The view is created lazily and cached, so repeated calls return the same instance.
            if (view == null)
                view = new PartDraftView(this);

            return view as PartDraftView;
        }

        /// <inheritdoc />
        public void SetView(PartDraftView view)
        {
            // Only replaces the cached view when a different instance is passed.
            if (view != this.view)
                this.view = view;
        }

        /// <summary>
        /// Converts the draft tooling into a list of leadcuts.
        /// </summary>
        /// <returns>A list of PartLeadcut objects representing the draft tooling.</returns>
        public override List<PartLeadcut> ConvertToLeadcuts()
        {
            List<PartLeadcut> results = new List<PartLeadcut>();
            PartLeadcut result;

            // A draft always yields exactly one lead-cut on the same plane with a copy of the
            // path, so later edits to the lead-cut do not touch this draft.
            result = new PartLeadcut();
            result.Plane = plane;
            result.Path3D = Path3D.Clone() as Path3D;

            // Conversion
            Part.ConvertTooling(this, result);

            // Base tooling data is filled by Part.ConvertTooling before the result is added.
            results.Add(result);
            return results;
        }
        #endregion
    }
}
