/*
 * Groups the entities of an imported DXF file into faces keyed by plane. Each face holds toolings,
 * and each tooling refers to entities by index into the entity list of the owning DxfFile. The
 * query methods walk face, then tooling, then entity reference to turn those indices back into
 * entities, optionally filtered by plane and tooling type. Geometry checks run at construction and
 * whenever the face list or the tolerance is assigned. The outline check runs first and sets or
 * clears a NoOutlines error, then the dimension check compares outline sizes with the profile
 * nomenclature and records warnings in the shared errors list. RunContourAnalysis sets a profile,
 * runs the DxfConverter tooling analysis and returns the usable paths of the first face.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Import;

namespace ValvoNia.Cad.Autocad
{
    public class DxfPart : CadImportPart
    {
        #region Private Properties

        /// <summary>
        /// Faces created through GetFace are appended one per plane, but the Faces setter can
        /// install any list, including one with repeated planes.
        /// </summary>
        private List<DxfFace> _Faces;

        private double _ProfileErrorPrecision;

        private bool _ReverseAngle;

        #endregion

        #region Public Properties

        /// <summary>
        /// Casts the file held by the part; this is null when that file is not a DxfFile.
        /// </summary>
        public DxfFile DxfFile => CadFile as DxfFile;

        public List<DxfFace> Faces
        {
            get => _Faces;
            set
            {
                // This is reference equality, so reassigning the same list after changing its
                // contents skips the checks; call CheckGeometries directly after changing the list
                // in place.
                if (_Faces == value)
                    return;

                _Faces = value;

                // The checks run before the change notification, so listeners already see the
                // updated errors.
                CheckGeometries();

                OnPropertyChanged(nameof(Faces));
            }
        }

        /// <summary>
        /// Imposta una tolleranza in mm per visualizzare warning
        /// in caso di errori di geometria o di missmatch rispetto ai valori della nomenclatura del profilo
        /// </summary>
        public double ProfileErrorPrecision
        {
            get => _ProfileErrorPrecision;
            set
            {
                // There is no equality short-circuit here, so assigning the current value still
                // re-runs the checks and raises the notification.
                _ProfileErrorPrecision = value;

                CheckGeometries();

                OnPropertyChanged(nameof(ProfileErrorPrecision));
            }
        }

        public bool ReverseAngle
        {
            // The flag only counts for L sections: with any other section type, or with no
            // nomenclature or profile, this reads false whatever was stored.
            get => nomenclature?.Profile?.Item?.Type != SectionType.L ? false : _ReverseAngle;
            set
            {
                // The same rule applies when writing: a value set while the section is not L is
                // stored as false, so it still reads false after the profile becomes an L until it
                // is set again.
                if (nomenclature?.Profile?.Item?.Type != SectionType.L)
                    _ReverseAngle = false;
                else
                    _ReverseAngle = value;
            }
        }

        #endregion

        #region Constructors

        public DxfPart(DxfFile dxfFile, double profileErrorPrecision = .1)
            : base(dxfFile)
        {
            _Faces = new List<DxfFace>();

            _ProfileErrorPrecision = profileErrorPrecision;

            _ReverseAngle = false;

            // With the empty face list, CheckOutlines always records NoOutlines here, and the
            // dimension check is then skipped; the error clears once faces with an outline are
            // checked.
            CheckGeometries();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Item1 of each EntitiesId tuple is an index into DxfFile.Entities. Entities are returned
        /// in face, then tooling order, and an entity referenced by two toolings appears twice.
        /// </summary>
        public List<DxfEntity> GetEntities()
        {
            var result = new List<DxfEntity>();

            foreach (var face in _Faces)
            {
                foreach (var tooling in face.Toolings)
                {
                    foreach (var id in tooling.EntitiesId.Select(e => e.Item1))
                        result.Add(DxfFile.Entities[id]);
                }
            }

            return result;
        }

        /// <summary>
        /// Same walk as above, restricted to faces whose plane equals the argument.
        /// </summary>
        public List<DxfEntity> GetEntities(DxfPlane plane)
        {
            var result = new List<DxfEntity>();

            foreach (var face in _Faces.Where(f => f.Plane == plane))
            {
                foreach (var tooling in face.Toolings)
                {
                    foreach (var id in tooling.EntitiesId.Select(e => e.Item1))
                        result.Add(DxfFile.Entities[id]);
                }
            }

            return result;
        }

        /// <summary>
        /// Same walk over all faces, keeping only toolings of the given type.
        /// </summary>
        public List<DxfEntity> GetEntities(DxfToolingType toolingType)
        {
            var result = new List<DxfEntity>();

            foreach (var face in _Faces)
            {
                foreach (var tooling in face.Toolings.Where(t => t.ToolingType == toolingType))
                {
                    foreach (var id in tooling.EntitiesId.Select(e => e.Item1))
                        result.Add(DxfFile.Entities[id]);
                }
            }

            return result;
        }

        /// <summary>
        /// Applies both the plane filter and the tooling-type filter.
        /// </summary>
        public List<DxfEntity> GetEntities(DxfPlane plane, DxfToolingType toolingType)
        {
            var result = new List<DxfEntity>();

            foreach (var face in _Faces.Where(f => f.Plane == plane))
            {
                foreach (var tooling in face.Toolings.Where(t => t.ToolingType == toolingType))
                {
                    foreach (var id in tooling.EntitiesId.Select(e => e.Item1))
                        result.Add(DxfFile.Entities[id]);
                }
            }

            return result;
        }

        /// <summary>
        /// Same order as GetEntities(), but it returns the raw indices and never reads DxfFile, so
        /// it works even when that cast is null.
        /// </summary>
        public List<int> GetEntitiesIndex()
        {
            var result = new List<int>();

            for (int iface = 0; iface < _Faces.Count; iface++)
            {
                var face = _Faces[iface];

                for (int itool = 0; itool < face.Toolings.Count; itool++)
                {
                    var tooling = face.Toolings[itool];

                    for (int ient = 0; ient < tooling.EntitiesId.Count; ient++)
                    {
                        result.Add(_Faces[iface].Toolings[itool].EntitiesId[ient].Item1);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Cerca su tutte le facce del part
        /// </summary>
        public DxfTooling FindTooling(DxfEntity entity)
        {
            // Returns the first match in face order, or null when no face owns the entity.
            foreach (var face in _Faces)
            {
                var tooling = face.FindTooling(entity);

                if (tooling != null)
                    return tooling;
            }

            return null;
        }

        /// <summary>
        /// An auto-created face goes straight into _Faces, bypassing the Faces setter, so neither
        /// the checks nor a notification run. Callers that only inspect, like
        /// CheckProfileDimensions, pass false to avoid adding empty faces.
        /// </summary>
        public DxfFace GetFace(DxfPlane plane, bool autoCreate = true)
        {
            DxfFace face = _Faces.Where(f => f.Plane == plane).FirstOrDefault();

            if (face == null && autoCreate == true)
            {
                face = new DxfFace(this, plane);

                _Faces.Add(face);
            }

            return face;
        }

        public void CheckGeometries()
        {
            // The order matters: CheckProfileDimensions reads the NoOutlines error that
            // CheckOutlines has just set or cleared.
            CheckOutlines();

            CheckProfileDimensions();
        }

        #endregion

        #region Private Methods

        private void CheckProfileDimensions()
        {
            // Stale warnings are removed first, so each run reflects only the current geometry.
            // Removing with a fresh instance only works if CadImportError compares equal by level
            // and message.
            errors.Remove(new CadImportError(CadImportErrorLevel.Warning, CadImportErrorMessage.FrontWebDimensions));
            errors.Remove(new CadImportError(CadImportErrorLevel.Warning, CadImportErrorMessage.BackWebDimensions));
            errors.Remove(new CadImportError(CadImportErrorLevel.Warning, CadImportErrorMessage.TopFlangeDimensions));
            errors.Remove(new CadImportError(CadImportErrorLevel.Warning, CadImportErrorMessage.BottomFlangeDimensions));

            // The check is skipped when no face has an outline, when no profile is set, or when
            // the section is a plate.
            if (!HasError(CadImportErrorLevel.Error, CadImportErrorMessage.NoOutlines) && nomenclature?.Profile != null
                && nomenclature.Profile.Item.Type != SectionType.Plate)
            {
                var profile = nomenclature.Profile.Item;

                if (profile.HasFace(PartPlane.FrontWeb))
                {
                    var faceFortWeb = GetFace(DxfPlane.FrontWeb, false);

                    if (faceFortWeb != null && faceFortWeb.OutlineId > -1)
                    {
                        // The height of the outline's bounding box is compared with the profile
                        // height. For example, with height 200 and tolerance 0.1, an outline
                        // 200.15 high gives a difference of 0.15 and a warning, while one 200.05
                        // high does not.
                        if (Math.Abs(faceFortWeb.Toolings[faceFortWeb.OutlineId]
                            .Path3D.BoundingBox.Height - profile.GetHeight()) > ProfileErrorPrecision)
                        {
                            errors.Add(new CadImportError(CadImportErrorLevel.Warning,
                                CadImportErrorMessage.FrontWebDimensions));
                        }
                    }
                }

                if (profile.HasFace(PartPlane.TopFlange))
                {
                    var faceTopFlange = GetFace(DxfPlane.TopFlange, false);

                    if (faceTopFlange != null && faceTopFlange.OutlineId > -1)
                    {
                        // The top flange outline is compared with the profile's top width, not its
                        // height.
                        if (Math.Abs(faceTopFlange.Toolings[faceTopFlange.OutlineId]
                            .Path3D.BoundingBox.Height - profile.GetTopWidth()) > ProfileErrorPrecision)
                        {
                            errors.Add(new CadImportError(CadImportErrorLevel.Warning,
                                CadImportErrorMessage.TopFlangeDimensions));
                        }
                    }
                }

                if (profile.HasFace(PartPlane.BottomFlange))
                {
                    var faceBottomFlange = GetFace(DxfPlane.BottomFlange, false);

                    if (faceBottomFlange != null && faceBottomFlange.OutlineId > -1)
                    {
                        // The bottom flange is compared with the bottom width, using the same
                        // tolerance.
                        if (Math.Abs(faceBottomFlange.Toolings[faceBottomFlange.OutlineId]
                            .Path3D.BoundingBox.Height - profile.GetBottomWidth()) > ProfileErrorPrecision)
                        {
                            errors.Add(new CadImportError(CadImportErrorLevel.Warning,
                                CadImportErrorMessage.BottomFlangeDimensions));
                        }
                    }
                }

                if (profile.HasFace(PartPlane.BackWeb))
                {
                    var faceBackWeb = GetFace(DxfPlane.BackWeb, false);

                    if (faceBackWeb != null && faceBackWeb.OutlineId > -1)
                    {
                        // The back web uses the same height reference as the front web.
                        if (Math.Abs(faceBackWeb.Toolings[faceBackWeb.OutlineId]
                            .Path3D.BoundingBox.Height - profile.GetHeight()) > ProfileErrorPrecision)
                        {
                            errors.Add(new CadImportError(CadImportErrorLevel.Warning,
                                CadImportErrorMessage.BackWebDimensions));
                        }
                    }
                }
            }
        }

        private void CheckOutlines()
        {
            // A face counts as outlined when OutlineId is 0 or more; -1 marks a face without one.
            bool outlines = false;

            foreach (var face in _Faces)
            {
                if (face.OutlineId >= 0)
                {
                    outlines = true;

                    break;
                }
            }

            if (!outlines)
            {
                errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.NoOutlines));
            }
            else
            {
                errors.Remove(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.NoOutlines));
            }
        }

        public List<Path3D> RunContourAnalysis(Profile profile)
        {
            List<Path3D> result = null;

            // A null profile leaves the current nomenclature profile unchanged.
            if (profile != null)
                Nomenclature.Profile = new ProfileView(profile);

            AutocadImportOptions importOptions = new AutocadImportOptions
            {
                AutoWeb = true,
            };

            // The result is read from Faces after this call returns.
            DxfConverter.ToolingAnalysis(this, importOptions);

            // The method returns null when there are no faces. Only the first face's toolings are
            // returned, and toolings with no path or an empty curve list are skipped.
            if (Faces?.Count > 0)
            {
                result = new List<Path3D>();

                foreach (var tooling in Faces[0].Toolings)
                {
                    Path3D path = tooling.Path3D;

                    if (path != null && path.Curves?.Count > 0)
                        result.Add(tooling.Path3D);
                }
            }

            return result;
        }

        #endregion
    }
}
