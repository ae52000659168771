/*
 * This partial class turns solids, markings, milling, leads, toolpaths and folds into Eyeshot
 * entities and adds them to the viewport, each kind on its own named layer. Most of its methods
 * return early on null or empty input. They add entities only when the target layer is already in
 * viewport.Layers, and otherwise drop them without notice. Conversion goes through GetSolid3D or
 * GetSolids3D with the viewport tolerance, or through RotateTransformTranslate against the
 * viewport cast to Design. Markings are forced to light green and milling to goldenrod, while hole
 * and part solids are drawn through shared helpers with a layer name from Resources.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;

using DevComponents.DotNetBar;

using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Properties;

using Jalvavel.Graphics.Solids;

using Entity = devDept.Eyeshot.Entities.Entity;
using Solid = devDept.Eyeshot.Entities.Solid;

namespace ElnoRa.Graphics.WorkUnits
{
    public sealed partial class NestingPartPreviewWorkUnitSolid3D : PreviewWorkUnitSolid3D
    {
        #region Methods

        /// <summary>
        /// Hole openings without lead-in or lead-out go to the Resources.HoleOpening layer, while
        /// complex Tajima holes use Resources.Hole; both hand conversion to
        /// DrawLineSolidEntityOnLayer.
        /// </summary>
        public void DisplayHoleOpeningNoLeadInOut(Jalvavel.Graphics.Solids.HoleOpeningNoLeadInOutSolid hole) => 
            DrawLineSolidEntityOnLayer(hole, Resources.HoleOpening);

        public void DisplayHoleOpeningComplexTajima(Jalvavel.Graphics.Solids.HoleOpeningComplexTajimaSolid hole) =>
            DrawLineSolidEntityOnLayer(hole, Resources.Hole);

        public void DisplayTextMarking(Jalvavel.Graphics.Solids.TextSolid markingSolid)
        {
            if (markingSolid == null)
                return;

            // One text marking can yield several entities, and each one is recoloured and added
            // separately.
            var markings = markingSolid.GetSolids3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, viewport);

            foreach (var marking in markings)
            {
                // If MarkingLayer is absent, no marking entity is recoloured or added.
                if (viewport.Layers.Contains(DxfSerializer.MarkingLayer))
                {
                    // With byEntity, the entity's own Color overrides the layer colour, so text
                    // markings show light green whatever colour MarkingLayer has.
                    marking.ColorMethod = colorMethodType.byEntity;
                    marking.Color = Color.LightGreen;

                    viewport.Entities.Add(marking, DxfSerializer.MarkingLayer);
                }
            }
        }

        public void DisplayPartContour(Jalvavel.Graphics.Solids.PartMarkingSolid markingSolid)
        {
            if (markingSolid == null)
                return;

            // Unlike text markings, the contour keeps the colour it was built with, because
            // ColorMethod is not set here.
            var marking = markingSolid.GetSolid3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, viewport);

            if (viewport.Layers.Contains(DxfSerializer.MarkingLayer))
                viewport.Entities.Add(marking, DxfSerializer.MarkingLayer);
        }

        public void DisplayMillingAndChamfering(List<MillingSolid> mills)
        {
            if (mills == null || mills.Count == 0)
                return;

            // All mills are converted and coloured before any is added, so an exception during
            // conversion leaves none of them in the viewport.
            List<Entity> entities = new List<Entity>();

            foreach (var mill in mills)
            {
                // The cast requires the viewport to be a Design control and throws
                // InvalidCastException otherwise.
                var entity = mill.RotateTransformTranslate((devDept.Eyeshot.Control.Design)viewport);

                entity.ColorMethod = colorMethodType.byEntity;
                entity.Color = Color.Goldenrod;

                entities.Add(entity);
            }

            foreach (var entity in entities)
            {
                if (viewport.Layers.Contains(DxfSerializer.MillLayer))
                    viewport.Entities.Add(entity, DxfSerializer.MillLayer);
            }
        }

        public void DisplayMillingSolid(MillingSolid mill)
        {
            if (mill == null)
                return;

            // A single mill is built with GetSolid3D and the viewport tolerance, not with
            // RotateTransformTranslate as in the list version.
            var solid = mill.GetSolid3D(viewport.Manager.Options.ViewportOptions.OptionsEyeshot.Tolerance, viewport);

            solid.ColorMethod = colorMethodType.byEntity;
            solid.Color = Color.Goldenrod;

            if (viewport.Layers.Contains(DxfSerializer.MillLayer))
                viewport.Entities.Add(solid, DxfSerializer.MillLayer);
        }

        public void DisplayPartSolid(NestingPartSolid partSolid)
        {
            DrawSolid3DEntityOnLayer(partSolid, Resources.Part);
        }

        public void DisplayMarkingContours(List<PartMarkingSolid> markings)
        {
            // A null list throws here, but null items are skipped because DisplayPartContour
            // returns on null.
            foreach (PartMarkingSolid marking in markings)
            {
                DisplayPartContour(marking);
            }
        }

        public void DisplayCutLeadsAndTags(List<CutLeadOrTagSolid> leads)
        {
            if (leads == null || leads.Count == 0)
                return;

            // Leads and tags keep whatever colour RotateTransformTranslate gives them; no colour
            // is forced.
            List<Entity> entities = new List<Entity>();
            foreach (var lead in leads)
            {
                var entity = lead.RotateTransformTranslate((devDept.Eyeshot.Control.Design)viewport);
                entities.Add(entity);
            }

            foreach (var entity in entities)
            {
                if (viewport.Layers.Contains(DxfSerializer.LeadInOutTagLayer))
                    viewport.Entities.Add(entity, DxfSerializer.LeadInOutTagLayer);
            }
        }

        public void DisplayToolpath(List<devDept.Eyeshot.Entities.Entity> toolpaths)
        {
            if (toolpaths == null || toolpaths.Count == 0)
                return;

            // Toolpath entities are added as given, with no conversion or colour change; this
            // method and the two after it all share ToolpathLayer.
            foreach (var toolpath in toolpaths)
            {
                if (viewport.Layers.Contains(DxfSerializer.ToolpathLayer))
                    viewport.Entities.Add(toolpath, DxfSerializer.ToolpathLayer);
            }
        }

        public void DisplayToolpathIdleWithJumpCut(List<devDept.Eyeshot.Entities.Entity> toolpath)
        {
            if (toolpath == null || toolpath.Count == 0)
                return;

            foreach (var entity in toolpath)
            {
                if (viewport.Layers.Contains(DxfSerializer.ToolpathLayer))
                    viewport.Entities.Add(entity, DxfSerializer.ToolpathLayer);
            }
        }

        public void DisplayToolpathAsLines(List<Entity> toolpath)
        {
            if (toolpath == null || toolpath.Count == 0)
                return;

            foreach (Entity entity in toolpath)
            {
                if (viewport.Layers.Contains(DxfSerializer.ToolpathLayer))
                    viewport.Entities.Add(entity, DxfSerializer.ToolpathLayer);
            }
        }

        public void DisplayFoldsAsLines(List<Entity> toolpath)
        {
            if (toolpath == null || toolpath.Count == 0)
                return;

            foreach (Entity entity in toolpath)
            {
                // These entities go to FoldLayer, even though the parameter is named toolpath.
                if (viewport.Layers.Contains(DxfSerializer.FoldLayer))
                    viewport.Entities.Add(entity, DxfSerializer.FoldLayer);
            }
        }

        #endregion
    }
}
