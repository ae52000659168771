/*
 * Builds and caches the wire-curve display entities for a beam part's leadcut toolings, exposed
 * through three read-only properties that differ only in how they ask each leadcut for geometry
 * and which entity key they use. Each property first checks whether the part object already holds
 * entities under its key and, if caching is enabled, returns those. Otherwise it asks every
 * leadcut for its geometry models, wraps each planar curve in a PlanarEntity carrying merged
 * metadata, stores it on the part object and returns it. Problems are recorded on the entity's
 * Error rather than thrown, so callers get one entity per planar curve even when some are invalid.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Graphics.Model;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using devDept.Geometry;
using ValvoNia.Cad.Graphics.Entities;
using ValvoNia.Cad.Geometry.Model;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Cad.Cam3D;
using PlanarEntity = ValvoNia.Cad.Graphics.Entities.PlanarEntity;

namespace ValvoNia.Cad.Graphics.Managers
{
  public sealed partial class PartBeamGraphicsManager : PartGraphicsManager
  {
    /// <summary>
    /// Returns the leadcut curves built through GetGeometries3D, keyed as undeformed curves with
    /// the default display type; null when there is no part object, no toolings or no leadcuts.
    /// </summary>
    public List<PlanarEntity> PartLeadcutsGeometryCurves
    {
      get
      {
        // Without a part object nothing can be looked up or stored, so the getter falls through to
        // the final null.
        if (partObject != null)
        {
          GraphicsEntityData gd = new GraphicsEntityData(EntityType.PartLeadcutTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
          if (partObject.HasData(gd))
          {
            // The cache is only consulted when data exists for the key and useCache is on; if
            // useCache is off, the curves are rebuilt from the toolings even though data exists.
            if (useCache)
            {
              // Only PlanarEntity items are kept; any other entity type stored under the same key
              // is dropped from the result.
              var ges = partObject.GetEntities(gd);
              if (ges != null && ges.Count > 0)
              {
                List<PlanarEntity> pls = new List<PlanarEntity>();
                foreach (var ge in ges)
                {
                  if (ge is PlanarEntity)
                  {
                    pls.Add(ge as PlanarEntity);
                  }
                }
                return pls;
              }
              // Data was reported for the key but no entities came back, so a placeholder flagged
              // InvalidGraphics is stored on the part object while the caller receives an empty
              // list that does not contain it.
              List<PlanarEntity> errorPlanarEntities = new List<PlanarEntity>();
              PlanarEntity pe3d = new PlanarEntity(gd, this.part.Cam3DMetadata);
              pe3d.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
              this.partObject.AddEntity(pe3d);
              return errorPlanarEntities;
            }
          }
          // A null tooling collection or a count of zero makes the null-conditional test false,
          // and a null or empty Leadcuts list is handled the same way; both end in the final null.
          var tings = toolings;
          if (tings?.Count > 0)
          {
            var leadcuts = tings.Leadcuts;
            if (leadcuts != null && leadcuts.Count > 0)
            {
              List<PlanarEntity> pes = new List<PlanarEntity>();
              foreach (var leadcut in leadcuts)
              {
                // The same 0.01 value is also used for rounding below; models that are not
                // PlanarCurve are skipped and produce no entity.
                var ms = leadcut.GetGeometries3D(0.01, null, true, false, false);
                if (ms != null && ms.Count > 0)
                {
                  foreach (var m in ms)
                  {
                    if (m is PlanarCurve)
                    {
                      // Metadata is copied from the part, then the profile item, then the leadcut,
                      // in that order.
                      PlanarEntity curve3D = new PlanarEntity(gd, part.Cam3DMetadata);
                      curve3D.CopyFrom(profileItem.Cam3DMetadata);
                      curve3D.CopyFrom(leadcut.Cam3DMetadata);
                      try
                      {
                        var pc = m as PlanarCurve;
                        // A missing contour, missing curve list or zero curves all fail this test,
                        // leaving Geometry unassigned and marking the entity InvalidGeometry.
                        if (pc.Contour?.Curves?.Count > 0)
                        {
                          curve3D.Geometry = pc;
                          curve3D.Geometry.Contour.Round(0.01);
                        }
                        else
                        {
                          curve3D.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                      }
                      catch (Exception ex)
                      {
                        // Any exception from assigning or rounding the geometry is kept as text on
                        // the entity, so one bad curve does not abort the loop.
                        curve3D.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message);
                      }
                      // Update and AddEntity run for valid and error entities alike; for example,
                      // three planar models of which one is empty yield three stored and returned
                      // entities, one carrying an error.
                      curve3D.Update(entityUpdateMode);
                      partObject.AddEntity(curve3D);
                      pes.Add(curve3D);
                    }
                  }
                }
              }
              // This can be an empty list when leadcuts exist but none yield a planar curve.
              return pes;
            }
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Same flow and same entity key as PartLeadcutsGeometryCurves, but the geometry comes from
    /// GetGeometryModels; because the keys match, either property can return entities cached by the
    /// other.
    /// </summary>
    public List<PlanarEntity> PartLeadcutsWithOptionsGeometryCurves
    {
      get
      {
        if (partObject != null)
        {
          GraphicsEntityData gd = new GraphicsEntityData(EntityType.PartLeadcutTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Undeformed, EntityDisplayType.Default);
          if (partObject.HasData(gd))
          {
            if (useCache)
            {
              var ges = partObject.GetEntities(gd);
              if (ges != null && ges.Count > 0)
              {
                List<PlanarEntity> pls = new List<PlanarEntity>();
                foreach (var ge in ges)
                {
                  if (ge is PlanarEntity)
                  {
                    pls.Add(ge as PlanarEntity);
                  }
                }
                return pls;
              }
              List<PlanarEntity> errorPlanarEntities = new List<PlanarEntity>();
              PlanarEntity pe3d = new PlanarEntity(gd, this.part.Cam3DMetadata);
              pe3d.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
              this.partObject.AddEntity(pe3d);
              return errorPlanarEntities;
            }
          }
          var tings = toolings;
          if (tings?.Count > 0)
          {
            var leadcuts = tings.Leadcuts;
            if (leadcuts != null && leadcuts.Count > 0)
            {
              List<PlanarEntity> pes = new List<PlanarEntity>();
              foreach (var leadcut in leadcuts)
              {
                // Called with the third flag false, unlike the planar variant below, which passes
                // true.
                var ms = leadcut.GetGeometryModels(0.01, true, false, false);
                if (ms != null && ms.Count > 0)
                {
                  foreach (var m in ms)
                  {
                    if (m is PlanarCurve)
                    {
                      PlanarEntity curve3D = new PlanarEntity(gd, part.Cam3DMetadata);
                      curve3D.CopyFrom(profileItem.Cam3DMetadata);
                      curve3D.CopyFrom(leadcut.Cam3DMetadata);
                      try
                      {
                        var pc = m as PlanarCurve;
                        if (pc.Contour?.Curves?.Count > 0)
                        {
                          curve3D.Geometry = pc;
                          curve3D.Geometry.Contour.Round(0.01);
                        }
                        else
                        {
                          curve3D.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                      }
                      catch (Exception ex)
                      {
                        curve3D.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message);
                      }
                      curve3D.Update(entityUpdateMode);
                      partObject.AddEntity(curve3D);
                      pes.Add(curve3D);
                    }
                  }
                }
              }
              return pes;
            }
          }
        }
        return null;
      }
    }

    /// <summary>
    /// Uses its own key with DeformationState.Unknown and the current displayType field, so its
    /// cache is separate from the two properties above and differs for each display type.
    /// </summary>
    public List<PlanarEntity> PartLeadcutsWithOptionsPlanarGeometryCurves
    {
      get
      {
        if (partObject != null)
        {
          // The key is built on every call from displayType, so changing that field switches which
          // cached set HasData and GetEntities see.
          GraphicsEntityData gd = new GraphicsEntityData(EntityType.PartLeadcutTooling, ObjectType, ModellingType.Curves, RepresentationLevel.Wire, DeformationState.Unknown, displayType);
          if (partObject.HasData(gd))
          {
            if (useCache)
            {
              var ges = partObject.GetEntities(gd);
              if (ges != null && ges.Count > 0)
              {
                List<PlanarEntity> pls = new List<PlanarEntity>();
                foreach (var ge in ges)
                {
                  if (ge is PlanarEntity)
                  {
                    pls.Add(ge as PlanarEntity);
                  }
                }
                return pls;
              }
              List<PlanarEntity> errorPlanarEntities = new List<PlanarEntity>();
              PlanarEntity pe3d = new PlanarEntity(gd, this.part.Cam3DMetadata);
              pe3d.Error = new GraphicsError(ObjectErrorType.InvalidGraphics, "");
              this.partObject.AddEntity(pe3d);
              return errorPlanarEntities;
            }
          }
          var tings = toolings;
          if (tings?.Count > 0)
          {
            var leadcuts = tings.Leadcuts;
            if (leadcuts != null && leadcuts.Count > 0)
            {
              List<PlanarEntity> pes = new List<PlanarEntity>();
              foreach (var leadcut in leadcuts)
              {
                // Passes true for the third flag and the reverseNegativeView field for the fourth,
                // so the same leadcut can yield different curves depending on that field.
                var ms = leadcut.GetGeometryModels(0.01, true, true, reverseNegativeView);
                if (ms != null && ms.Count > 0)
                {
                  foreach (var m in ms)
                  {
                    if (m is PlanarCurve)
                    {
                      // Named curve2D, but it is built, checked, stored and returned exactly like
                      // the entities in the other two properties.
                      PlanarEntity curve2D = new PlanarEntity(gd, part.Cam3DMetadata);
                      curve2D.CopyFrom(profileItem.Cam3DMetadata);
                      curve2D.CopyFrom(leadcut.Cam3DMetadata);
                      try
                      {
                        var pc = m as PlanarCurve;
                        if (pc.Contour?.Curves?.Count > 0)
                        {
                          curve2D.Geometry = pc;
                          curve2D.Geometry.Contour.Round(0.01);
                        }
                        else
                        {
                          curve2D.Error = new GraphicsError(ObjectErrorType.InvalidGeometry, "");
                        }
                      }
                      catch (Exception ex)
                      {
                        curve2D.Error = new GraphicsError(ObjectErrorType.Exception, ex.GetType() + ": " + ex.Message);
                      }
                      curve2D.Update(entityUpdateMode);
                      partObject.AddEntity(curve2D);
                      pes.Add(curve2D);
                    }
                  }
                }
              }
              // Returned only when Leadcuts is non-empty; the cache-miss and missing-data cases
              // above return an empty list or null instead.
              return pes;
            }
          }
        }
        return null;
      }
    }
  }
}
