/*
 * Builds four cached solid representations of a beam's profile section: low- and high-detail B-rep
 * and mesh entities. Each getter identifies its entity by a GraphicsEntityData key. When caching
 * is on and the part object already holds data for that key, it returns the first stored entity.
 * Otherwise it builds a new entity from the next simpler form, turning the extruded solid into a
 * B-rep and the B-rep into a mesh. Errors in the source or during conversion are recorded on the
 * new entity as a GraphicsError instead of being thrown. The entity is then updated, stored on the
 * part object and returned, and the high-detail getters fall back to low-detail sources when the
 * profile has no real profile.
 */
using System;
using System.Linq;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Graphics.Model;

namespace ValvoNia.Cad.Graphics.Managers
{
	public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
	{
		/// <summary>
		/// Returns null when there is no part object, because both the cache lookup and the storage
		/// of the result go through it.
		/// </summary>
		public BRepEntity ProfileSectionSolidBrep { get { if (partObject == null) return null;

				GraphicsEntityData _gd = new GraphicsEntityData(
					EntityType.ProfileSection,
					ObjectType,
					ModellingType.Brep,
					RepresentationLevel.Low,
					DeformationState.Undeformed,
					EntityDisplayType.Default
				);

				// A cache hit returns the stored entity even if it carries an error, and a stored
				// entity of another type becomes null through the as cast.
				if (partObject.HasData(_gd) && useCache)
				{
					return partObject.GetEntities(_gd)?.FirstOrDefault()
						as BRepEntity;
				}

				BRepEntity _brep = new BRepEntity(_gd, part.Cam3DMetadata);
				try
				{
					// Reading this property may itself build and cache the extruded solid as a
					// side effect.
					var _extruded = ProfileSectionSolidExtruded;
					if (_extruded != null && !_extruded.HasError)
					{
						// CopyFrom runs before ToBrep, so the conversion writes into an entity
						// that already holds the state copied from the source.
						_brep.CopyFrom(_extruded);
						EyeshotHelper.ToBrep(_extruded, _brep);
					}
					else
					{
						_brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
					}
				}
				catch (Exception ex) { _brep.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message); }

				// Update and AddEntity run on success and failure alike, so an errored entity is
				// cached too, and later calls with caching on return it without retrying.
				_brep.Update(entityUpdateMode);
				partObject.AddEntity(_brep);
				return _brep;
			}
		}
		public BRepEntity RealProfileSectionSolidBrep { get { if (partObject == null) return null;

				GraphicsEntityData _gd = new GraphicsEntityData(
					EntityType.ProfileSection,
					ObjectType,
					ModellingType.Brep,
					RepresentationLevel.High,
					DeformationState.Undeformed,
					EntityDisplayType.Default
				);
				if (partObject.HasData(_gd) && useCache)
				{
					return partObject.GetEntities(_gd)?.FirstOrDefault()
						as BRepEntity;
				}

				BRepEntity _brep = new BRepEntity(_gd, part.Cam3DMetadata);
				try
				{
					ExtrudedEntity _extruded = null;
					// Without a real profile, the high-detail B-rep is built from the low-detail
					// extruded solid but is still stored under the High key.
					if (profile.HasRealProfile())
					{
						_extruded = RealProfileSectionSolidExtruded;
					}
					else
					{
						_extruded = ProfileSectionSolidExtruded;
					}

					if (_extruded != null && !_extruded.HasError)
					{
						_brep.CopyFrom(_extruded);
						EyeshotHelper.ToBrep(_extruded, _brep);
					}
					else
					{
						_brep.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
					}
				}
				catch (Exception ex) { _brep.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message); }

				_brep.Update(entityUpdateMode);
				partObject.AddEntity(_brep);
				return _brep;
			}
		}


		public MeshEntity ProfileSectionSolidMesh { get { if (partObject == null) return null;

				GraphicsEntityData _gd = new GraphicsEntityData(
					EntityType.ProfileSection,
					ObjectType,
					ModellingType.Mesh,
					RepresentationLevel.Low,
					DeformationState.Undeformed,
					EntityDisplayType.Default
				);

				if (partObject.HasData(_gd) && useCache)
				{
					return partObject.GetEntities(_gd)?.FirstOrDefault()
						as MeshEntity;
				}

				MeshEntity _mesh = new MeshEntity(_gd, part.Cam3DMetadata);
				try
				{
					// Going through ProfileSectionSolidBrep builds and caches a missing B-rep
					// first, and an error on that B-rep shows up here only as InvalidGraphics.
					var _brep = ProfileSectionSolidBrep;
					if (_brep != null && !_brep.HasError)
					{
						_mesh.CopyFrom(_brep);
						EyeshotHelper.ToMesh(_brep, _mesh, true);
					}
					else
					{
						_mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
					}
				}
				catch (Exception ex) { _mesh.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message); }

				_mesh.Update(entityUpdateMode);
				partObject.AddEntity(_mesh);
				return _mesh;
			}
		}

		public MeshEntity RealProfileSectionSolidMesh { get { if (partObject == null) return null;

				GraphicsEntityData _gd = new GraphicsEntityData(
					EntityType.ProfileSection,
					ObjectType,
					ModellingType.Mesh,
					RepresentationLevel.High,
					DeformationState.Undeformed,
					EntityDisplayType.Default
				);

				if (partObject.HasData(_gd) && useCache)
				{
					return partObject.GetEntities(_gd)?.FirstOrDefault()
						as MeshEntity;
				}

				MeshEntity _mesh = new MeshEntity(_gd, part.Cam3DMetadata);
				try
				{
					BRepEntity _brep = null;
					// Same fallback as the B-rep: without a real profile, the High mesh is derived
					// from the Low B-rep.
					if (profile.HasRealProfile())
					{
						_brep = RealProfileSectionSolidBrep;
					}
					else
					{
						_brep = ProfileSectionSolidBrep;
					}

					if (_brep != null && !_brep.HasError)
					{
						_mesh.CopyFrom(_brep);
						EyeshotHelper.ToMesh(_brep, _mesh, true);
					}
					else
					{
						_mesh.Error = new GraphicsError(ObjectErrorType.InvalidGraphics);
					}
				}
				catch (Exception ex) { _mesh.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message); }

				_mesh.Update(entityUpdateMode);
				partObject.AddEntity(_mesh);
				return _mesh;
			}
		}
	}
}
