/*
 * Extension methods that adjust or replace a part's tooling. AjustAutoMark works only on moulded
 * marks. It maps the face configured for the part's profile category to a part plane and builds
 * polygons from the solid with the chosen tooling kinds. It then moves the mark to the location
 * the helper finds there. NibbleHoles and TrimScribing replace tooling: they compute new items,
 * remove the old ones and add the new ones in one batch. HasComplexLeadcuts only queries the part.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Cad.AutoMark;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Nibbling;
using ValvoNia.Services.Cad.AutoMark;
using ValvoNia.Services.Cad.Leadcuts;
using ValvoNia.Services.Cad.Nibbling;
using ValvoNia.Services.Cad.Plate;
using ValvoNia.Services.Cad.Scribing;
using ProfileItem = ValvoNia.Cad.Cam3D.ProfileItems.ProfileItem;

namespace ValvoNia.Services.Cad.Extensions
{
    public static class PartExtensions
    {
        public static void AjustAutoMark(this Part part, Options options)
        {
            var item = part.GetAutoMark();
            if (item is null || item.Type != PartMarkingType.MOULDED)
                return;

            item.Height = options.Text.CharacterHeight;

            // The face is looked up by the profile's category, so the part must have a profile
            // whose category is in the options' face table.
            var face = options.Location.Face.GetFaceForProfileCategories()[part.GetProfile().GetProfileCategory()];
            var partPlane = PartPlane.None;
            // Any face other than these four leaves the plane as None, and the method returns
            // without changing the mark.
            switch (face)
            {
                case Face.UP:
                    partPlane = PartPlane.XY;
                    break;
                case Face.DOWN:
                    partPlane = PartPlane.YZ;
                    break;
                case Face.FRONT:
                    partPlane = PartPlane.ZY;
                    break;
                case Face.BACK:
                    partPlane = PartPlane.XZ;
                    break;
            }
            
            if (partPlane is PartPlane.None) return;

            // Marking is always included; drillings, inlines and scribing are added by OR-ing
            // flags only when their option is set.
            var marks = MarkToolings.Marking;
            if (options.Toolings.Drillings) marks |= MarkToolings.Drilling;
            if (options.Toolings.Inlines) marks |= MarkToolings.Inline;
            if (options.Toolings.Scribing) marks |= MarkToolings.Scribing;

            var polygons = ProcessSolid.Build(part, null, options.Location.Find.EdgeGap, null, null, marks, AutoMarkAngle.Horizontal, new SizeF((float)options.Text.CharacterWidth, (float)options.Text.CharacterHeight), false, partPlane);
            if (polygons is null)
                return;
            var point = AutoMarkHelper.FindProfileLocation(part, polygons, options.Location, options.Text.CharacterHeight);
            if (point is null) return;

            // The 2D point goes to a different pair of axes depending on the plane. With point
            // (10, 5) and mark at (1, 2, 3), XY or XZ gives (10, 5, 3), while YZ or ZY gives (10,
            // 2, 5).
            if (partPlane is PartPlane.XY || partPlane is PartPlane.XZ)
                item.Point = new Point3D(point.X, point.Y, item.Point.Z);
            else
                item.Point = new Point3D(point.X, item.Point.Y, point.Y);
        }
        
        public static void NibbleHoles(this Part part, NibblingOptions options)
        {
            if (options is null || part is null) return;
            var toolings = part.GetToolings();
            if (!(toolings?.Holes?.Count > 0)) return;
            var newHoles = new List<PartHole>();
            // The loop runs over a ToList copy because RemoveTooling changes the part's holes
            // while iterating. Every hole is removed; it is replaced by its nibbled pieces or,
            // when nibbling yields none, by a clone of itself.
            foreach (var hole in part.GetToolings().Holes.ToList())
            {
                var nibbledHoles = NibblingHelper.TryNibble(options, hole);
                if (nibbledHoles?.Count > 0)
                    newHoles.AddRange(nibbledHoles);
                else
                    newHoles.Add(hole?.Clone() as PartHole);
                part.RemoveTooling(hole);
            }
            // Replacements are added only after the loop, so newly added holes are never nibbled
            // again in the same call.
            part.AddToolings(newHoles);
        }
        
        public static bool HasComplexLeadcuts(this Part part)
        {
            if (part is null) return false;

            var toolings = part.GetToolings();
            if (!(toolings?.Count > 0)) return false;

            var partLeadcuts = part.GetToolings().Leadcuts;
            // True only when the part has leadcuts and the helper judges the part complex; a part
            // with no leadcuts returns false without asking the helper.
            return partLeadcuts?.Count > 0 && LeadcutsHelper.IsComplexPart(part);
        }
        
        public static void TrimScribing(this Part part, double edgeGap, double flangeGap)
        {
            var engine = new ComputeScribingProcess();
            // Trimmed scribings are computed while the old ones are still on the part; only then
            // are all of this part's scribings removed by id and the trimmed set added.
            var scribings = engine.TrimScribing(part, edgeGap, flangeGap);
            var toRemove = part.ItemCam3D.Toolings.Parts[part.Id].Scribings.Select(s => s.Id);
            foreach (var id in toRemove)
                part.ItemCam3D.Toolings.Parts[part.Id].RemoveById(id);
            part.AddToolings(scribings);
        }
    }
}
