using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam.ToolingValue;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;


namespace ValvoNia.Cad.Autocad
{
    /// <summary>
    /// Represents all tooling <see cref="DxfEntity"/> and all <see cref="DxfOpenEntity"/> on a same <see cref="DxfFace"/>.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class DxfTooling : ICloneable
    {
        /// <summary>
        /// Throws if EntitiesId is null, since Count is read without a guard.
        /// </summary>
        private string DebuggerDisplay => $"{ToolingType.ToString()} - {EntitiesId.Count} entities";

        //-------------------------------------------------------------------------------------------
        // Public fields
        //-------------------------------------------------------------------------------------------
        #region Public Fields
        /// <summary>
        /// Origin <see cref="DxfFace"/> of the instance belongs.
        /// </summary>
        public readonly DxfFace DxfFace;
        #endregion
        //-------------------------------------------------------------------------------------------
        // Public properties
        //-------------------------------------------------------------------------------------------
        #region Public Properties

        /// <summary>
        /// Type of the tooling operation. <see cref="DxfToolingType"/>
        /// </summary>
        public DxfToolingType ToolingType
        {
            get => _toolingType;
            set
            {
                // Store first so the check below reads the new type.
                _toolingType = value;

                // DRILL OPTIONS ONLY APPLY TO DRILLING
                if(_toolingType != DxfToolingType.Drilling)
                    if(_toolingProperties != null)
                        _toolingProperties.DrillOptions = null;
            }
        }

        /// <summary>
        /// List of <see cref="DxfEntity"/> part of the tooling. Tuple object is Item1: EntityId, Item2: Direction.
        /// </summary>
        public List<Tuple<int, bool>> EntitiesId
        {
            get => _entitiesId;
            set => _entitiesId = value;
        }

        /// <summary>
        /// The cutting path <see cref="Path3D"/>.
        /// </summary>
        public Path3D Path3D
        {
            get => _path3D;
            set
            {
                if (value != _path3D)
                    _path3D = value;
            }
        }

        /// <summary>
        /// Indicates if the tooling shape is external (outline) or internal (inline).
        /// </summary>
        public bool IsExternalOutline
        {
            get => _isExternalOutline;
            set => _isExternalOutline = value;
        }

        /// <summary>
        /// Additional properties.
        /// </summary>
        public DxfToolingProperties ToolingProperties
        {
            get => _toolingProperties;
            set => _toolingProperties = value;
        }

        /// <summary>
        /// Indicates if the tooling is a closed shape or not.
        /// </summary>
        public bool IsOpened
        {
            get => _isOpened;
            set => _isOpened = value;
        }

        /// <summary>
        /// If the tooling is opened, this property cantains the two opened points.
        /// </summary>
        public Tuple<Point3D, Point3D> OpenedPoints
        {
            get => _openedPoints;
            set => _openedPoints = value;
        }

        #endregion
        //-------------------------------------------------------------------------------------------
        // Private Fields
        //-------------------------------------------------------------------------------------------
        #region Private fields
        private DxfToolingType _toolingType;
        private List<Tuple<int, bool>> _entitiesId;
        private Path3D _path3D;
        private DxfToolingProperties _toolingProperties;
        private bool _isExternalOutline;
        /// <summary>
        /// A new tooling counts as open until a caller marks it closed.
        /// </summary>
        private bool _isOpened = true;
        private Tuple<Point3D, Point3D> _openedPoints;
        #endregion
        //-------------------------------------------------------------------------------------------
        // CTOR
        //-------------------------------------------------------------------------------------------
        #region CTOR

        public DxfTooling(DxfFace dxfface, DxfToolingType type, DxfToolingProperties toolOptions)
        {
            DxfFace = dxfface;
            _toolingType = type;

            // Cloned so later edits to the caller's options do not leak into this tooling.
            if (toolOptions is not null)
                _toolingProperties = toolOptions.Clone() as DxfToolingProperties;

            _entitiesId = new List<Tuple<int, bool>>();
            // An empty path rather than null, so callers can read Path3D without a check.
            _path3D = new Path3D();
        }

        public DxfTooling(DxfFace face, DxfToolingType type, List<Tuple<int, bool>> entities, DxfToolingProperties toolOptions) : this(face, type, toolOptions)
        {
            // The caller's list is kept as is, not copied, so later changes to it show up here.
            _entitiesId = entities;
        }

        public DxfTooling(DxfTooling clone)
        {
            DxfFace = clone.DxfFace;
            _toolingType = clone._toolingType;
            _toolingProperties = clone.ToolingProperties?.Clone() as DxfToolingProperties;
            _isExternalOutline = clone.IsExternalOutline;
            _isOpened = clone.IsOpened;

            if (clone.Path3D is not null)
                _path3D = (Path3D)clone.Path3D.Clone();

            // The point pair is shared with the source, not copied; assign a new tuple rather than
            // editing it in place.
            _openedPoints = clone._openedPoints;

            // A null entity list stays null in the copy, and Contains then returns false for it.
            if (clone.EntitiesId is not null)
            {
                _entitiesId = new List<Tuple<int, bool>>();

                for (int i = 0; i < clone.EntitiesId.Count; i++)
                {
                    var tuple = new Tuple<int, bool>(clone.EntitiesId[i].Item1, clone.EntitiesId[i].Item2);
                    EntitiesId.Add(tuple);
                }
            }
        }
        #endregion
        //-------------------------------------------------------------------------------------------
        // Public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
        /// Gets a list of all <see cref="DxfEntity"/> that are parts of the <see cref="DxfTooling"/>.
        /// </summary>
        /// <returns></returns>
        public List<DxfEntity> GetEntities()
        {
            List<DxfEntity> ents = new List<DxfEntity>();
            // Each index must be valid in the file's entity list, or this throws.
            foreach (int i in EntitiesId.Select(e => e.Item1))
                ents.Add(DxfFace.DxfPart.DxfFile.Entities[i]);

            return ents;
        }

        /// <summary>
        /// Gets a list of all the <see cref="DxfEntity"/> index of the <see cref="DxfTooling"/>.
        /// </summary>
        public List<int> GetEntitiesIndex()
        {
            return EntitiesId.Select(e => e.Item1).ToList();
        }

        /// <summary>
        /// Gets the start point <see cref="Point3D"/> of the tooling.
        /// </summary>
        public Point3D GetStartPoint()
        {
            // Item2 true means the entity is walked backwards, so its EndPoint becomes the
            // tooling's start. Throws on an empty list.
            var ent = DxfFace.DxfPart.DxfFile.Entities[EntitiesId.First().Item1].EyeShotEntity as ICurve;

            if (ent is not null)
                return EntitiesId.First().Item2 ?
                    ent.EndPoint.FromPoint3D() : ent.StartPoint.FromPoint3D();

            // Null when the first entity is not a curve, for example text.
            return null;
        }

        /// <summary>
        /// Ges the end point <see cref="Point3D"/> of the tooling.
        /// </summary>
        public Point3D GetEndPoint()
        {
            var ent = DxfFace.DxfPart.DxfFile.Entities[EntitiesId.Last().Item1].EyeShotEntity as ICurve;

            // Mirror of GetStartPoint: a reversed last entity finishes at its StartPoint.
            if (ent is not null)
                return EntitiesId.Last().Item2 ?
                    ent.StartPoint.FromPoint3D() : ent.EndPoint.FromPoint3D();

            return null;
        }
        /// <summary>
        /// Clone this instance <see cref="DxfTooling"/>.
        /// </summary>
        public object Clone() => new DxfTooling(this);

        /// <summary>
        /// Matches by index first, then by shape, so a duplicate entity lying over a member also
        /// counts. Precision is an absolute distance in drawing units.
        /// </summary>
        public bool Contains(int entityId, double precision = 0.000001)
        {
            if (_entitiesId is not null && _entitiesId.Count > 0)
            {
                // Direction is ignored here; only the index counts.
                var selectedEnts = EntitiesId.Select(e => e.Item1).ToList();

                // Check if main SELECTED entities contains the entity
                if (selectedEnts.Contains(entityId))
                    return true;

                // If main selected entities don't contain the entity, we also need to check if this entity is not a part of an interpolated shape

                var ent = DxfFace.DxfPart.DxfFile.Entities[entityId].EyeShotEntity as ICurve;

                // Non-curve entities can only match by index.
                if (ent is not null)
                {
                    foreach (int i in _entitiesId.Select(e => e.Item1))
                    {
                        var ent2 = DxfFace.DxfPart.DxfFile.Entities[i].EyeShotEntity as ICurve;

                        if (ent2 is null)
                            continue;

                        // CHECK END POINTS IN BOTH DIRECTIONS
                        bool sameEnds =
                            (ent2.StartPoint.FromPoint3D().DistanceTo(ent.StartPoint.FromPoint3D()) < precision
                             && ent2.EndPoint.FromPoint3D().DistanceTo(ent.EndPoint.FromPoint3D()) < precision)
                            || (ent2.EndPoint.FromPoint3D().DistanceTo(ent.StartPoint.FromPoint3D()) < precision
                             && ent2.StartPoint.FromPoint3D().DistanceTo(ent.EndPoint.FromPoint3D()) < precision);

                        if (!sameEnds)
                            continue;

                        // CHECK TYPE
                        if (ent2.GetType() != ent.GetType())
                        {
                            if (ent2.PointAt(0.5).FromPoint3D().DistanceTo(ent.PointAt(0.5).FromPoint3D()) < precision)
                                return true;
                            continue;
                        }

                        // CHECK CENTER POINT IF IT IS A LINE
                        if (ent2 is Line)
                        {
                            var line1 = (Line)ent2;
                            var line2 = (Line)ent;
                            if (line1.MidPoint.FromPoint3D().DistanceTo(line2.MidPoint.FromPoint3D()) < precision)
                                return true;
                        }

                        // CHECK CENTER AND MID POINT IF IT IS AN ARC
                        else if (ent2 is Arc)
                        {
                            var arc1 = (Arc)ent2;
                            var arc2 = (Arc)ent;
                            // Shared endpoints alone cannot tell the two arcs joining a pair of
                            // points, so the center and midpoint are compared too.
                            if (arc1.Center.FromPoint3D().DistanceTo(arc2.Center.FromPoint3D()) < precision
                                && arc1.MidPoint.FromPoint3D().DistanceTo(arc2.MidPoint.FromPoint3D()) < precision)
                                return true;
                        }

                        else if (ent2 is Circle)
                        {
                            var cir1 = (Circle)ent2;
                            var cir2 = (Circle)ent;
                            // A full circle has no distinct ends, so the center decides. The
                            // radius is not compared.
                            if (cir1.Center.FromPoint3D().DistanceTo(cir2.Center.FromPoint3D()) < precision)
                                return true;
                        }

                        else
                        {
                            if (ent2.PointAt(0.5).FromPoint3D().DistanceTo(ent.PointAt(0.5).FromPoint3D()) < precision)
                                return true;
                        }
                    }
                }
            }
            // Also reached when the tooling has no entities.
            return false;
        }
        #endregion
    }
}
