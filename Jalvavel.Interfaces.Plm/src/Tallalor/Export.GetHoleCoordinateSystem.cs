/*
 * Builds geometry for the export: one method turns a hole point of a part into a local coordinate
 * frame, and another rebuilds the part's solid by combining a base profile solid with the solids
 * of its machinings. The frame method checks its inputs, picks the indexed point of the hole,
 * orients the frame from the hole's plane and angle, and returns null when the index or point
 * cannot be used. The solid method picks one of four cached profile solids. For tubes it
 * intersects or subtracts outline solids and then subtracts inline solids; for other profiles it
 * subtracts break solids and then macro solids. Most boolean steps replace the working solid only
 * when they yield a result, and any exception during the rebuild gives null.
 */
using Ionic.Zip;
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Solids;
using Jalvavel.Hmi;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Interfaces.Plm.Tallalor
{
    public partial class Export : Jalvavel.Processes.Base.Link.IProjectExport, Jalvavel.Processes.Base.Link.ILinkExport, Jalvavel.Processes.Api.Model.Link.ILinkObject, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {

        #region private methods

        /// <summary>
        /// Returns a frame whose origin is the hole point at the given index and whose axes come
        /// from the hole plane and angle. All five reference arguments must be non-null, otherwise
        /// ArgumentNullException is thrown.
        /// </summary>
        private ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D GetHoleCoordinateSystem(Jalvavel.Interfaces.Plm.Tallalor.Xml.TAssemblyItem assemblyItem, ValvoNia.Cad.Cam3D.ProjectStructure.Assembly wAssembly, ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem wItem, ValvoNia.Cad.Cam3D.ProjectStructure.Part wPart, ValvoNia.Cad.Cam3D.Toolings.PartHole partHole, int index)
        {
            // The arguments are checked in this order, so the first null one decides which
            // exception is raised.
            if (assemblyItem is null)
            {
                throw new ArgumentNullException(ih.ffq(122051));
            }
            if (wAssembly is null)
            {
                throw new ArgumentNullException(ih.ffq(122061));
            }
            if (wItem is null)
            {
                throw new ArgumentNullException(ih.ffq(122074));
            }
            if (wPart is null)
            {
                throw new ArgumentNullException(ih.ffq(122087));
            }
            if (partHole is null)
            {
                throw new ArgumentNullException(ih.ffq(122088));
            }
            if (index >= 0)
            {
                // The null-conditional makes count a nullable int. When GetPoints returns null,
                // count is null and the comparison below is false, so the method returns null
                // instead of throwing.
                var count = partHole.GetPoints()?.Count;
                if (index < count)
                {
                    // GetPoints is called a second time here, and the index was checked against
                    // the count from the first call.
                    var point = partHole.GetPoints()[index];
                    if (point != null)
                    {
                        var coordinateSystem = new ValvoNia.Cad.Geometry.Geometry3D.CoordinateSystem3D();

                        // Only the YZ and XZ planes set AxisX here. For any other plane value the
                        // axis keeps the value the new CoordinateSystem3D starts with.
                        switch (partHole.Plane)
                        {
                            case ValvoNia.Cad.Cam3D.PartPlane.YZ:
                                {
                                    coordinateSystem.AxisX = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisY;
                                    break;
                                }
                            case ValvoNia.Cad.Cam3D.PartPlane.XZ:
                                {
                                    coordinateSystem.AxisX = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisZ;
                                    break;
                                }
                        }
                        // The origin is a new Point3D built from the point's coordinates rather
                        // than the hole's own point object.
                        coordinateSystem.Origin = new ValvoNia.Cad.Geometry.Geometry3D.Point3D(point.X, point.Y, point.Z);
                        // AxisY starts along world X, which is perpendicular to both explicit
                        // AxisX choices (world Y or world Z), so the frame is orthogonal before
                        // any rotation.
                        coordinateSystem.AxisY = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.AxisX;
                        // Angles within 0.0001 degrees of zero count as zero, so a near-zero angle
                        // leaves AxisY exactly on world X.
                        if (Math.Abs(partHole.Angle) > 0.0001)
                        {
                            // AxisY is rotated about AxisX by the hole angle converted from
                            // degrees to radians, so 90 becomes about 1.5708. A rotation about
                            // AxisX keeps AxisY perpendicular to it.
                            coordinateSystem.AxisY.TransformBy(new ValvoNia.Cad.Geometry.Geometry3D.Rotation3D(coordinateSystem.AxisX, ValvoNia.Cad.Geometry.Utility.DegreesToRadians(partHole.Angle)).Matrix);
                        }
                        // AxisZ completes the frame as AxisX cross AxisY. With no rotation, plane
                        // YZ gives Y cross X = -Z and plane XZ gives Z cross X = Y.
                        coordinateSystem.AxisZ = ValvoNia.Cad.Geometry.Geometry3D.Vector3D.Cross(coordinateSystem.AxisX, coordinateSystem.AxisY);
                        return coordinateSystem;
                    }
                }
            }
            // Reached when the index is negative or not below the point count, when the point list
            // is missing, or when the selected point is null.
            return null;
        }
        
        /// <summary>
        /// Restituisce il solido della parte con le lavorazioni applicate.
        /// </summary>
        /// <param name="graphics">Oggetto grafico.</param>
        /// <returns>Oggetto risultante.</returns>
        private static devDept.Eyeshot.Entities.Solid GetSolidIntersect(Jalvavel.Graphics.PartGraphics graphics, bool useFast = true)
        {
            // Returns null unless graphics exists, is a part entity and has a non-negative Id.
            if (graphics != null)
            {
                if (graphics.Type == Jalvavel.Graphics.EntityType.Part)
                {
                    if (graphics.Id > -1)
                    {
                        // Everything below runs inside a catch-all, so any exception from the
                        // geometry calls ends in the final return null and is not propagated.
                        try
                        {
                            Jalvavel.Graphics.GraphicsData.SolidCollectionData outlines;
                            Jalvavel.Graphics.GraphicsData.SolidCollectionData inlines;
                            Jalvavel.Graphics.GraphicsData.SolidCollectionData breaks;
                            Jalvavel.Graphics.GraphicsData.SolidCollectionData macros;
                            devDept.Eyeshot.Entities.Solid solid = null;
                            // The profile source is chosen here. With useFast true the order is
                            // real deformed, fast deformed, real undeformed, then fast undeformed,
                            // and the first non-null one is taken. With useFast false the fast
                            // deformed solid always replaces the real one, the real undeformed
                            // step is skipped, and the fast undeformed solid is used only if the
                            // fast deformed one is null.
                            var data = graphics.RealDeformedPartProfileSolid;

                            // When useFast is false this overwrites data even if the real deformed
                            // solid was found.
                            if (data == null || !useFast)
                            {
                                data = graphics.FastDeformedPartProfileSolid;
                            }
                            if (data == null && useFast)
                            {
                                data = graphics.RealPartProfileSolid;
                            }
                            if (data == null)
                            {
                                data = graphics.FastPartProfileSolid;
                            }
                            var profileType = graphics.GetProfileType();
                            // oldFast records whether the chosen profile is deformed. Later it
                            // decides which tube machining collections are read and how outline
                            // subtypes are combined.
                            var oldFast = false;
                            if (data != null)
                            {
                                // The deformation state is read only when a profile solid was
                                // found. With no profile solid, oldFast stays false and the
                                // undeformed collections are read.
                                oldFast = data.ItemData.Deformation == Jalvavel.Graphics.DeformationState.Deformed;
                            }
                            // Only the collections for the detected profile type are filled. The
                            // others stay null and their loops below are skipped.
                            outlines = null;
                            inlines = null;
                            breaks = null;
                            macros = null;

                            if (profileType == ValvoNia.Cad.Cam3D.ProfileType.Tube)
                            {
                                // For a deformed profile the deformed outline solids are
                                // preferred, and the undeformed ones are used when the deformed
                                // ones are null.
                                if (oldFast)
                                {
                                    outlines = graphics.DeformedOutlineSolids;
                                    if (outlines == null)
                                    {
                                        outlines = graphics.OutlineSolids;
                                    }
                                }
                                else
                                {
                                    // An undeformed profile always reads the undeformed outline
                                    // solids.
                                    outlines = graphics.OutlineSolids;
                                }

                                // Inline solids follow the same rule: deformed ones first for a
                                // deformed profile, falling back to the undeformed ones.
                                if (oldFast)
                                {
                                    inlines = graphics.DeformedInlineSolids;
                                    if (inlines == null)
                                    {
                                        inlines = graphics.InlineSolids;
                                    }
                                }
                                else
                                {
                                    inlines = graphics.InlineSolids;
                                }
                            }
                            else
                            {
                                // Non-tube profiles read only break and macro solids, which have
                                // no deformed variants here.
                                breaks = graphics.BreakSolids;
                                macros = graphics.MacroSolids;
                            }
                            if (data != null)
                            {
                                if (data.Solid != null)
                                {
                                    // Only the first 3D solid produced at the graphic tolerance is
                                    // used as the base. If none is produced, solid stays null,
                                    // every boolean step is skipped and null is returned.
                                    var solids = data.Solid.GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                    if (solids != null && solids.Count > 0)
                                    {
                                        solid = solids[0];
                                    }
                                    if (solid != null)
                                    {
                                        if (profileType == ValvoNia.Cad.Cam3D.ProfileType.Tube)
                                        {
                                            if (outlines != null)
                                            {
                                                if (outlines.Solids != null)
                                                {
                                                    if (outlines.Solids.Count > 0)
                                                    {
                                                        // subSolids counts the IList profiles seen so far,
                                                        // and solidParts holds the UList intersection
                                                        // results in order. Together they pair the nth IList
                                                        // profile with the nth UList result.
                                                        var subSolids = new List<devDept.Eyeshot.Entities.Entity>();
                                                        var solidParts = new List<devDept.Eyeshot.Entities.Solid>();

                                                        foreach (var outline in outlines.Solids)
                                                        {
                                                            if (outline.Solid != null)
                                                            {
                                                                if (outline.ElementData != null)
                                                                {
                                                                    var targetSolid = outline.Solid;
                                                                    // Only extruded outline solids contribute. Other
                                                                    // solid kinds, and outlines without a solid or
                                                                    // element data, are ignored.
                                                                    if (targetSolid is Jalvavel.Graphics.Solids.ExtrudedSolid extrude)
                                                                    {
                                                                        // The extrusion is converted through its
                                                                        // PrimitiveSolid base into one or more 3D solids,
                                                                        // and each one is handled in turn.
                                                                        var profileSolids = ((Jalvavel.Graphics.Solids.PrimitiveSolid)extrude).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                        if (profileSolids != null && profileSolids.Count > 0)
                                                                        {
                                                                            foreach (var profileSolid in profileSolids)
                                                                            {
                                                                                devDept.Eyeshot.Entities.Solid currentSolid = null;
                                                                                if (outline.ElementData.Subtype == Jalvavel.Graphics.ElementSubtype.UList)
                                                                                {
                                                                                    // A UList profile is intersected with the current
                                                                                    // working solid. The result is always appended to
                                                                                    // solidParts, even when null, so its position still
                                                                                    // matches the order of UList profiles.
                                                                                    currentSolid = GetSolidByIntersection(solid, profileSolid, false);
                                                                                    solidParts.Add(currentSolid);
                                                                                }
                                                                                else if (outline.ElementData.Subtype == Jalvavel.Graphics.ElementSubtype.IList)
                                                                                {
                                                                                    if (!oldFast)
                                                                                    {
                                                                                        // For an undeformed profile, the IList profile solid
                                                                                        // itself becomes the working solid.
                                                                                        currentSolid = profileSolid;
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (solidParts.Count > 0)
                                                                                        {
                                                                                            // The pairing index is the number of IList profiles
                                                                                            // already handled. Example: outlines U1, U2, I1, I2
                                                                                            // give solidParts [U1 result, U2 result], so I1 uses
                                                                                            // index 0 and I2 uses index 1. An IList profile with
                                                                                            // no matching UList result gets no current solid,
                                                                                            // but it still advances the index.
                                                                                            var sIndex = subSolids.Count;
                                                                                            if (sIndex < solidParts.Count)
                                                                                            {
                                                                                                var lastSolid = solidParts[sIndex];
                                                                                                currentSolid = GetSolidByRemoveDifference(solid, lastSolid, profileSolid, false);
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    // Added for every IList profile, whether or not a
                                                                                    // current solid was produced, which shifts the
                                                                                    // pairing for later IList profiles.
                                                                                    subSolids.Add(profileSolid);
                                                                                }

                                                                                if (currentSolid != null)
                                                                                {
                                                                                    // For a deformed profile, UList intersections are
                                                                                    // only collected for pairing and do not replace the
                                                                                    // working solid. In every other case a non-null
                                                                                    // result becomes the new working solid. Subtypes
                                                                                    // other than UList and IList leave currentSolid null
                                                                                    // and change nothing.
                                                                                    if (!oldFast || (outline.ElementData.Subtype != ElementSubtype.UList))
                                                                                    {
                                                                                        solid = currentSolid;
                                                                                    }
                                                                                }
                                                                            }

                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // Inline solids are handled after all outlines, so
                                            // they cut the solid already shaped by the outline
                                            // step.
                                            if (inlines != null)
                                            {
                                                if (inlines.Solids != null)
                                                {
                                                    if (inlines.Solids.Count > 0)
                                                    {
                                                        foreach (var inline in inlines.Solids)
                                                        {
                                                            if (inline.Solid != null)
                                                            {
                                                                if (inline.ElementData != null)
                                                                {
                                                                    var targetSolid = inline.Solid;
                                                                    if (targetSolid is Jalvavel.Graphics.Solids.ExtrudedSolid extrude)
                                                                    {
                                                                        var profileSolids = ((Jalvavel.Graphics.Solids.PrimitiveSolid)extrude).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                        if (profileSolids != null && profileSolids.Count > 0)
                                                                        {
                                                                            foreach (var profileSolid in profileSolids)
                                                                            {
                                                                                // Each profile is removed from the working solid. A
                                                                                // null result keeps the previous solid, so one
                                                                                // failed subtraction does not drop earlier cuts.
                                                                                var currentSolid = GetSolidByRemove(solid, profileSolid, false);
                                                                                if (currentSolid != null)
                                                                                {
                                                                                    solid = currentSolid;
                                                                                }

                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Break solids are subtracted before macro solids, one
                                            // profile at a time, with the same rule of keeping the
                                            // previous solid on a null result.
                                            if (breaks != null)
                                            {
                                                if (breaks.Solids != null)
                                                {
                                                    if (breaks.Solids.Count > 0)
                                                    {
                                                        foreach (var macroBreak in breaks.Solids)
                                                        {
                                                            if (macroBreak.Solid != null)
                                                            {
                                                                if (macroBreak.ElementData != null)
                                                                {
                                                                    var targetSolid = macroBreak.Solid;
                                                                    if (targetSolid is Jalvavel.Graphics.Solids.ExtrudedSolid extrude)
                                                                    {
                                                                        var profileSolids = ((Jalvavel.Graphics.Solids.PrimitiveSolid)extrude).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                        if (profileSolids != null && profileSolids.Count > 0)
                                                                        {
                                                                            foreach (var profileSolid in profileSolids)
                                                                            {
                                                                                var currentSolid = GetSolidByRemove(solid, profileSolid, false);
                                                                                if (currentSolid != null)
                                                                                {
                                                                                    solid = currentSolid;
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // Macro solids are subtracted from the result of the
                                            // break step, again keeping the previous solid when a
                                            // subtraction yields nothing.
                                            if (macros != null)
                                            {
                                                if (macros.Solids != null)
                                                {
                                                    if (macros.Solids.Count > 0)
                                                    {
                                                        foreach (var macro in macros.Solids)
                                                        {
                                                            if (macro.Solid != null)
                                                            {
                                                                if (macro.ElementData != null)
                                                                {
                                                                    var targetSolid = macro.Solid;
                                                                    if (targetSolid is Jalvavel.Graphics.Solids.ExtrudedSolid extrude)
                                                                    {
                                                                        var profileSolids = ((Jalvavel.Graphics.Solids.PrimitiveSolid)extrude).GetSolids3D(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                        if (profileSolids != null && profileSolids.Count > 0)
                                                                        {

                                                                            foreach (var profileSolid in profileSolids)
                                                                            {
                                                                                var currentSolid = GetSolidByRemove(solid, profileSolid, false);
                                                                                if (currentSolid != null)
                                                                                {
                                                                                    solid = currentSolid;
                                                                                }

                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Returns the base solid after all applicable steps; a step that
                            // produced nothing left the previous solid in place.
                            return solid;
                        }
                        catch { }
                    }
                }
            }
            // Reached when graphics is null, is not a part, has a negative Id, or an exception was
            // caught above.
            return null;
        }
        #endregion

    }
}
