/*
 * Builds a face for a part and reorients a part's tooling geometry. GetFace uses the tooling
 * contours when asked for the real contour and otherwise falls back to the profile item's face.
 * RotatePlate turns a plate about Z and re-derives its length and width. RotateAngle sends an
 * L-section beam through a temporary Cam3D and copies the rotated result back into this part. All
 * three methods begin with GetPartProfileItem and read the part's toolings through GetToolings;
 * the two rotate methods change those toolings in place.
 */
#region Using Directives
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
#endregion

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
	#region Part
	public sealed partial class Part : Cam3DList<ICam3DItem>, IEquatable<Part>, ICam3DItemView<PartView>, ICam3DItem, ICloneable, IDisposable, ICam3DListView<PartStructuresView, PartStructureView>, ICam3DListView<PartToolingsView, PartToolingView>
	{
        /// <summary>
        /// Returns null when there is no profile item. The contour path returns only when an
        /// Outline contour exists, and it ignores plane.
        /// </summary>
        public Face3D GetFace(PartPlane plane, bool realContour = false)
        {
            PartProfileItem partProfileItem = GetPartProfileItem();
            if (partProfileItem == null)
                return null;

            Face3D face3D = null;
            PartToolings toolings = GetToolings();
            if (toolings != null && toolings.Contours != null && toolings.Contours.Count > 0 && realContour)
            {
                // The Outline contour is the outer boundary; Inline entries become inner loops
                // of the face.
                Path3D contour = null;
                // Only the first Outline contour is used; any later ones are ignored. The contours
                // are cloned so the face does not share paths with the toolings.
                var firstContur = toolings.Contours.Where(c => c.Type == PartContourType.Outline).FirstOrDefault();
                if (firstContur != null)
                    contour = (Path3D)firstContur.Contour.Clone();
                var firstContour = toolings.Contours.Where(c => c.Type == PartContourType.Inline).ToList();
                List<Path3D> path = new List<Path3D>();
                if (firstContour != null && firstContour.Count > 0)
                {
                    foreach (var item in firstContour)
                    {
                        var tmpCon = (Path3D)item.Contour.Clone();
                        path.Add(tmpCon);
                    }
                }
                // Without an Outline boundary no face is built from the contours, even if inner
                // contours exist.
                if (contour != null)
                {
                    if (path.Count > 0)
                        face3D = new Face3D(contour, path);
                    else
                        face3D = new Face3D(contour);

                    return face3D;
                }
            }
            // Reached when realContour is false, when there are no contours, or when no Outline
            // contour was found.
            if (face3D == null)
                return partProfileItem.GetFace(plane);
            return null;
        }
        /// <summary>
        /// Only Plate profiles with at least one contour are changed. The first Inline contour is
        /// the reference for the rotation.
        /// </summary>
        public void RotatePlate(double angle)
        {
            PartProfileItem partProfileItem = GetPartProfileItem();
            if (partProfileItem == null)
                return;

            if (partProfileItem.ProfileType != ProfileType.Plate)
                return;
            var toolings = GetToolings();
            if (toolings == null || toolings.Contours == null || toolings.Contours.Count == 0)
                return;
            foreach (var c in toolings.Contours)
            {
                if (c.Type == PartContourType.Inline)
                {
                    Path3D path3d = (Path3D)c.Contour.Clone();
                    // The angle is given in degrees and turned about the Z axis, so 90 becomes
                    // about 1.5708 radians.
                    Rotation3D rotation3D = new Rotation3D(Vector3D.AxisZ, Utility.DegreesToRadians(angle));
                    path3d.TransformBy(rotation3D);

                    // The shift by minus the rotated clone's bounding-box minimum is combined with
                    // the rotation. This moves the reference contour's box so it starts at the
                    // origin.
                    Transformation3D transformation3D = new Translation3D(new Vector3D(-1.0 * path3d.BoundingBox.Min)) * rotation3D;

                    // Every tooling gets the same transformation, not only the reference contour,
                    // so the whole part moves together.
                    foreach (PartTooling tooling3D in toolings)
                        tooling3D.TransformBy(transformation3D);

                    // The reference contour's bounding-box width becomes the plate length and its
                    // height becomes the plate width.
                    partProfileItem.Length = c.Path3D.BoundingBox.Width;
                    partProfileItem.Width = c.Path3D.BoundingBox.Height;
                    return;
                }
            }
        }
        /// <summary>
        /// Only Beam profile items with an L section are changed. This part is wrapped in a new
        /// Cam3D so that CCam.RotateAngle can process it.
        /// </summary>
        public void RotateAngle()
        {
            var profileItem = GetPartProfileItem();
            var profile = GetProfile();
            if (profileItem == null || profileItem.ProfileType != ProfileType.Beam)
                return;
            if (profile == null || profile.Type != SectionType.L)
                return;

            Cam3D cam3D = new Cam3D(Cam3DType.Part);
            cam3D.AddCam3D(this);
            var part = cam3D.ProjectStructure.Parts.GetFirst();
            if (part?.GetToolings()?.Count > 0 && part.GetToolings().Contours?.Count > 0)
            {
                // The rotated part is used only when it has toolings; otherwise this part stays
                // unchanged.
                Part newPart = new CCam().RotateAngle(part).ProjectStructure.Parts.GetFirst();
                if (newPart != null && newPart.GetToolings()?.Count > 0)
                {
                    analysis = newPart.Analysis;
                    var toolings = GetToolings().Toolings;
                    // Removal runs from the end backwards so that each removal does not shift
                    // entries not yet visited.
                    for (int index = toolings.Count - 1; index >= 0; index--)
                    {
                        var tooling = toolings[index];
                        RemoveTooling(tooling);
                    }

                    toolings = newPart.GetToolings().Toolings;
                    for (int i = 0; i < toolings.Count; i++)
                    {
                        var tooling = toolings[i];
                        AddTooling(tooling, -1);
                        tooling.Id = -1;
                    }
                    profile = newPart.GetProfile();
                    if (profile != null)
                    {
                        // A differing profile takes over the old profile's id in the base data, so
                        // anything that refers to that id resolves to the rotated section.
                        if (profile != GetProfile())
                        {

                            var oldId = GetProfile().Id;
                            ItemCam3D.BaseData.Profiles.RemoveById(oldId);
                            profile.Id = oldId;
                            ItemCam3D.BaseData.Profiles.Insert(oldId, profile);
                        }
                    }
                }
            }

        }
    }
	#endregion
}
