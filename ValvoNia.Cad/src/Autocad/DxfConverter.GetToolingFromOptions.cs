/*
 * Sorts each DXF entity of a part into a face plane and a tooling type taken from the import
 * options, then rebuilds the toolings of each face. ReadDrilling splits the tooling and drilling
 * options into three groups and tries them in a fixed order for each entity, with a default when
 * nothing matches. The entity id is then stored in the matching face tooling. CreateAutomaticFaces
 * replaces those face toolings with the ones GroupEntitiesToTooling builds from their entity ids.
 */
using Xbim.IO;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.ToolingValue;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Entity = devDept.Eyeshot.Entities.Entity;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Security.Policy;
using ValvoNia.Base.Collections;
using Plane = ValvoNia.Cad.Autocad.DxfPlane;
using ValvoNia.Base;

// ReSharper disable PossibleInvalidOperationException

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        /// <summary>
        /// Returns the plane and tooling of the first matching option in list order, or Auto with
        /// Undefined when none matches. With both flags set, the layer and the color must match;
        /// with only isColorCode, the color; with only isPerim, the layer; with neither flag,
        /// nothing matches. The layer name is turned into an id using the first layer with that
        /// name, and dxfLayers is read only when isPerim is set.
        /// </summary>
        private static Tuple<DxfPlane, DxfToolingType> GetToolingFromOptions(DxfEntity entity, List<ToolingOption> options, List<DxfLayer> dxfLayers, bool isColorCode, bool isPerim)
        {
            foreach (var opt in options)
            {
                if (isColorCode)
                {
                    if (isPerim)
                    {
                        var layer = dxfLayers.Where(l => l.Name == opt.LayerName).FirstOrDefault();

                        if (layer != null && layer.Id == entity.LayerId && opt.Color.ToArgb() == entity.Color.ToArgb())
                            return new Tuple<DxfPlane, DxfToolingType>(opt.Plane, opt.Tooling);
                    }
                    else
                    {
                        // Comparing ToArgb values makes a named color equal to a color with the
                        // same ARGB value.
                        if (entity.Color.ToArgb() == opt.Color.ToArgb())
                            return new Tuple<DxfPlane, DxfToolingType>(opt.Plane, opt.Tooling);
                    }
                }
                else
                {
                    if (isPerim)
                    {
                        var layer = dxfLayers.Where(l => l.Name == opt.LayerName).FirstOrDefault();

                        if (layer != null && layer.Id == entity.LayerId)
                            return new Tuple<DxfPlane, DxfToolingType>(opt.Plane, opt.Tooling);
                    }
                }
            }
            return new Tuple<DxfPlane, DxfToolingType>(DxfPlane.Auto, DxfToolingType.Undefined);
        }

      /// <summary>
      /// A null or empty entities filter means every entity is processed; block references are
      /// always skipped.
      /// </summary>
      private static void ReadDrilling(DxfPart dxfPart, AutocadImportOptions importOptions, EntityList entities = null)
        {
            // The option groups are color plus layer, layer with an empty color, and color with no
            // layer name; an option with neither goes into no group and never matches.
            var toolingsColorCodePerim = importOptions.Toolings.Where(o => o.Color.ToArgb() != Color.Empty.ToArgb() && !string.IsNullOrEmpty(o.LayerName)).ToList();
            var toolingsColorCode = importOptions.Toolings.Where(o => o.Color.ToArgb() == Color.Empty.ToArgb() && !string.IsNullOrEmpty(o.LayerName)).ToList();
            var toolingsColorCodeLayerOnly =
                importOptions.Toolings.Where(o => o.Color.ToArgb() != Color.Empty.ToArgb() && string.IsNullOrEmpty(o.LayerName)).ToList();

            var drillingsColorCodePerim = importOptions.Drillings.Where(o => o.Color.ToArgb() != Color.Empty.ToArgb() && !string.IsNullOrEmpty(o.LayerName)).ToList();
            var drillingsColorCode = importOptions.Drillings.Where(o => o.Color.ToArgb() == Color.Empty.ToArgb() && !string.IsNullOrEmpty(o.LayerName)).ToList();
            var drillingsColorCodeLayerOnly = importOptions.Drillings.Where(o => o.Color.ToArgb() != Color.Empty.ToArgb() && string.IsNullOrEmpty(o.LayerName)).ToList();

            foreach (var entity in dxfPart.DxfFile.Entities)
            {
                // This is an exact type test, so types derived from BlockReference are not
                // skipped.
                if (entity.EyeShotEntity.GetType() == typeof(BlockReference))
                    continue;
                if (entities != null && entities.Count > 0)
                {
                    if (!entities.Contains(entity.EyeShotEntity))
                        continue;
                }

                DxfToolingProperties drillingAndScribe = new DxfToolingProperties();

                Tuple<DxfPlane, DxfToolingType> toolingPlane;

                // The most specific match is tried first; each later lookup runs only while the
                // type is still Undefined.
                toolingPlane = GetToolingFromOptions(entity, toolingsColorCodePerim, dxfPart.DxfFile.Layers, true, true);

                if (toolingPlane.Item2 == DxfToolingType.Undefined)
                    toolingPlane = GetToolingFromOptions(entity, toolingsColorCode, dxfPart.DxfFile.Layers, false, true);

                if (toolingPlane.Item2 == DxfToolingType.Undefined)
                    toolingPlane = GetToolingFromOptions(entity, toolingsColorCodeLayerOnly, null, true, false);

                // A drilling match can replace a Contour. For example, if the color maps to
                // Contour and the layer maps to a drilling option, the entity ends up as Drilling
                // on Auto.
                if (toolingPlane.Item2 == DxfToolingType.Undefined || toolingPlane.Item2 == DxfToolingType.Contour)
                {
                    drillingAndScribe.DrillOptions = GetDrillingFromOptions(entity, drillingsColorCodePerim, dxfPart.DxfFile.Layers, true, true);

                    if (drillingAndScribe.DrillOptions == null)
                        drillingAndScribe.DrillOptions = GetDrillingFromOptions(entity, drillingsColorCode, dxfPart.DxfFile.Layers, false, true);

                    if (drillingAndScribe.DrillOptions == null)
                        drillingAndScribe.DrillOptions = GetDrillingFromOptions(entity, drillingsColorCodeLayerOnly, null, true, false);

                    if (drillingAndScribe.DrillOptions != null)
                        toolingPlane = new Tuple<DxfPlane, DxfToolingType>(DxfPlane.Auto, DxfToolingType.Drilling);
                }

                // With AutoWeb off, unmatched entities become a front web contour; with it on,
                // they are ignored.
                if (toolingPlane.Item2 == DxfToolingType.Undefined)
                {
                    if (!importOptions.AutoWeb)
                        toolingPlane = new Tuple<DxfPlane, DxfToolingType>(DxfPlane.FrontWeb, DxfToolingType.Contour);
                    else
                        toolingPlane = new Tuple<DxfPlane, DxfToolingType>(DxfPlane.Ignore, DxfToolingType.Ignore);
                }

                // Text is kept only as Marking, and Marking keeps only text; any other mix is
                // ignored.
                if ((entity.EyeShotEntity is Text || entity.EyeShotEntity is MultilineText) && toolingPlane.Item2 != DxfToolingType.Marking)
                    toolingPlane = new Tuple<DxfPlane, DxfToolingType>(DxfPlane.Ignore, DxfToolingType.Ignore);

                if(toolingPlane.Item2 == DxfToolingType.Marking && ((entity.EyeShotEntity is Text || entity.EyeShotEntity is MultilineText) == false))
                    toolingPlane = new Tuple<DxfPlane, DxfToolingType>(DxfPlane.Ignore, DxfToolingType.Ignore);

                var plane = toolingPlane.Item1;
                var toolingType = toolingPlane.Item2;

                // Each entity is added once, paired with false, so ignored entities are also
                // recorded under the Ignore plane.
                dxfPart.GetFace(plane, true).GetTooling(toolingType, drillingAndScribe.Clone() as DxfToolingProperties).EntitiesId.Add(new Tuple<int, bool>(entity.Id, false));
                
            }
        }

        /// <summary>
        /// Does nothing for a null part, and leaves faces on the Ignore plane unchanged.
        /// </summary>
        private static void CreateAutomaticFaces(DxfPart part, AutocadImportOptions importOptions, double travesType)
        {
            if(part== null)
                return;

            // The loop runs over a copy, so the foreach does not fail if Faces changes during it.
            foreach (var face in part.Faces.ToList())
            {
                if(face.Plane == DxfPlane.Ignore)
                    continue;

                List<DxfTooling> toSplit = new List<DxfTooling>();
                foreach (var tooling in face.Toolings.ToList())
                {
                    if (tooling.ToolingType == DxfToolingType.Ignore)
                        continue;
                    
                    toSplit.AddRange(GroupEntitiesToTooling(part, importOptions, tooling.GetEntitiesIndex(), travesType, tooling.ToolingType, face.Plane, tooling.ToolingProperties));
                }
                // Ignore toolings on the remaining faces are dropped here, because they were never
                // added to toSplit.
                face.Toolings.Clear();
                face.Toolings.AddRange(toSplit);
            }
        }
    }
}
