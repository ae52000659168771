/*
 * Builds DXF export content and runs the DXF import tooling analysis. On export, GenerateMarking
 * adds rotated, unit-scaled text entities and GenerateHeader adds a block reference holding one
 * attribute per header row. GenerateNomenclature fills the part data, including a computed
 * quantity, that GenerateHeader reads, so it must run first. Both generators get their layer from
 * GenerateLayer, which reuses a layer by name or appends a new one, and both take new ids from the
 * current list counts. On import, ToolingAnalysis runs a fixed sequence of face and outline steps
 * on each part, with tolerances derived from precision and drawing scale.
 */
using devDept.Eyeshot.Entities;
using Newtonsoft.Json;
using ValvoNia.Cad.Autocad.Export;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Import;
using System;
using System.Linq;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        #region Export
        #region Private Methods

        #region Marking
        /// <summary>
        /// Adds one text entity for a marking to the face's file and records its id under the
        /// face's Marking tooling.
        /// </summary>
        private static void GenerateMarking(DxfFace face, PartMarking marking, ValvoNia.Cad.Autocad.Export.AutocadExportOptions options)
        {
            var scale = options.Scale;

            // Imperial output divides by 25.4, so a scale of 1 becomes about 0.03937. Default
            // follows the part's own unit, and any other unit type leaves the scale unchanged.
            if (options.UnitType == DxfExportUnitType.Imperial)
                scale *= 1 / 25.4;
            else if (options.UnitType == DxfExportUnitType.Default)
            {
                if (marking.Part.Unit == Unite.Imperial)
                    scale *= 1 / 25.4;
            }

            var layer = DxfConverter.GenerateLayer(face.DxfPart.DxfFile, DxfToolingType.Marking, options);
            var color = System.Drawing.Color.White;
            // The Marking tooling colour replaces white only when its alpha is above zero, so a
            // fully transparent colour counts as unset.
            var tooling = options.Toolings.Where(t => t.Tooling == DxfToolingType.Marking).FirstOrDefault();
            if (tooling != null)
            {
                if (tooling.Color.A > 0)
                    color = tooling.Color;
            }

            var dxfEntity = new DxfEntity();
            // The id is the entity count before the add, so it matches the entity's position in
            // the list as long as every entity is appended this way.
            dxfEntity.Id = face.DxfPart.DxfFile.Entities.Count;
            dxfEntity.EyeShotEntity = new Text(marking.Point.X, marking.Point.Y, marking.Text, marking.Height);
            // Rotation is about the Z axis through the insertion point, so the text turns in place
            // before it is scaled.
            dxfEntity.EyeShotEntity.Rotate(ValvoNia.Cad.Geometry.Utility.DegreesToRadians(marking.Angle), devDept.Geometry.Vector3D.AxisZ, new devDept.Geometry.Point3D(marking.Point.X, marking.Point.Y));
            dxfEntity.EyeShotEntity.Scale(scale);
            dxfEntity.EyeShotEntity.LayerName = layer.EyeShotLayer.Name;
            // With the colour method set to by layer, the layer colour governs display, even
            // though an explicit colour is also stored on the entity.
            dxfEntity.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
            dxfEntity.EyeShotEntity.Color = color;
            dxfEntity.LayerId = layer.Id;
            face.DxfPart.DxfFile.Entities.Add(dxfEntity);
            var tooling_dxf = face.GetTooling(DxfToolingType.Marking);
            // Each marking overwrites the opened flag, so when several markings share a face, the
            // last one decides it.
            tooling_dxf.IsOpened = marking.Path3D.IsOpened;
            tooling_dxf.EntitiesId.Add(new Tuple<int, bool>(dxfEntity.Id, false));

        }
        #endregion

        #region Header

        /// <summary>
        /// Uses the default layer name unless the options hold a tooling of this type with a
        /// non-empty layer name. Null options or a null tooling list also fall back to the default.
        /// </summary>
        private static DxfLayer GenerateLayer(DxfFile file, DxfToolingType toolingType, ValvoNia.Cad.Autocad.Export.AutocadExportOptions options)
        {
            string layerName = DxfFile.DEFAULT_LAYER;

            ToolingOption tooling = null;
            if (options != null)
            {
                tooling = options.Toolings?.Where(t => t.Tooling == toolingType).FirstOrDefault();
                if (tooling != null)
                {
                    if (!string.IsNullOrEmpty(tooling.LayerName))
                        layerName = tooling.LayerName;
                }
            }


            // An existing layer is returned unchanged, so the tooling colour applies only when the
            // layer is first created. A new layer's id is the layer count before it is added.
            var layer = file.GetLayer(layerName);
            if (layer == null)
            {

                var eyeShotLayer = new devDept.Eyeshot.Layer(layerName, System.Drawing.Color.White);
                if (tooling != null)
                {
                    if (tooling.Color.A > 0)
                        eyeShotLayer.Color = tooling.Color;
                }
                layer = new DxfLayer(file, file.Layers.Count, eyeShotLayer);
                file.Layers.Add(layer);
            }

            return layer;
        }

        /// <summary>
        /// Drawing and assembly names are set only when the part has exactly one of each. With none
        /// or several they stay unset, and the header rows for them are then skipped.
        /// </summary>
        private static void GenerateNomenclature(DxfPart dxfPart, ValvoNia.Cad.Cam3D.ProjectStructure.Part part, double scale = 1)
        {
            dxfPart.Nomenclature = new CadImportNomenclature(dxfPart);
            dxfPart.Nomenclature.Contract = part.GetContract()?.Name;
            dxfPart.Nomenclature.Project = part.GetProject()?.Name;
            if (part.GetDrawings()?.Count == 1)
                dxfPart.Nomenclature.Drawing = part.GetDrawings()?.FirstOrDefault()?.Name;
            if (part.GetAssemblies()?.Count == 1)
                dxfPart.Nomenclature.Assembly = part.GetAssemblies()?.FirstOrDefault()?.Name;
            dxfPart.Nomenclature.Part = part.Name;
            dxfPart.Nomenclature.Profile = part.GetProfile()?.GetView();
            dxfPart.Nomenclature.Material = part.GetMaterial()?.GetView();
            dxfPart.Nomenclature.Treatment = part.GetTreatment()?.GetView();
            dxfPart.Nomenclature.Painting = part.GetPainting()?.GetView();
            dxfPart.Nomenclature.Comment1 = part.Comment1;
            dxfPart.Nomenclature.Comment2 = part.Comment2;
            dxfPart.Nomenclature.Comment3 = part.Comment3;
            dxfPart.Nomenclature.Comment4 = part.Comment4;
            dxfPart.Nomenclature.PartType = part.PartType;
            dxfPart.Nomenclature.Description = part.Description;
            dxfPart.Nomenclature.Scale = scale;
            dxfPart.Nomenclature.Unit = part.Unit;


            // The quantity sums, over each part assembly, the assembly quantity times each of its
            // drawing quantities. For example, an assembly of quantity 2 placed in drawings of
            // quantity 3 and 1 gives 2×3 + 2×1 = 8.
            int value = 0;
            if (part.Assemblies != null)
                if (part.Assemblies.Count > 0)
                {
                    foreach (ValvoNia.Cad.Cam3D.ProjectStructure.PartAssembly partAssembly in part.Assemblies)
                    {
                        var qty = partAssembly.Quantity;
                        var ass = partAssembly.GetAssembly();
                        if (ass.Drawings != null)
                        {
                            if (ass.Drawings.Count > 0)
                            {
                                foreach (var assemblyDrawing in ass.Drawings)
                                {
                                    var qty2 = assemblyDrawing.Quantity;
                                    value += qty * qty2;
                                }
                            }
                        }
                    }
                }
            // When no assembly has any drawing, the total is 0 and the quantity falls back to 1.
            if (value == 0)
                value = 1;
            dxfPart.Nomenclature.Quantity = value;

        }
        /// <summary>
        /// Builds a header block reference whose attributes are nomenclature values chosen by each
        /// header row's ID. It is placed on the default layer and appended to the file's entities.
        /// </summary>
        public static void GenerateHeader(DxfPart part, ValvoNia.Cad.Autocad.Export.AutocadExportOptions exportOptions)
        {
            // Passing null options means no tooling lookup is done, so this always resolves to the
            // default layer.
            var layer = DxfConverter.GenerateLayer(part.DxfFile, DxfToolingType.Undefined, null);

            var block = new devDept.Eyeshot.Block(exportOptions.HeaderOptions.HeaderBlocName);

            var blockReference = new devDept.Eyeshot.Entities.BlockReference(block.Name);

            int i = 0;
            // The text height is the header height times the export scale, and rows are spaced at
            // twice that height. For example, a header height of 2.5 at scale 1 gives a height of
            // 2.5 and a pitch of 5.
            double scale = exportOptions.HeaderHeight * exportOptions.Scale;
            foreach (var row in exportOptions.HeaderOptions.HeaderTable)
            {
                string value = string.Empty;

                // IDs without a case, such as 6, 7 and 14, leave the value empty, so those rows
                // produce no attribute.
                switch (row.ID)
                {
                    case 0:
                        value = part.Nomenclature.Project;
                        break;
                    case 1:
                        value = part.Nomenclature.Drawing;
                        break;
                    case 2:
                        value = part.Nomenclature.Assembly;
                        break;
                    case 3:
                        value = part.Nomenclature.Part;
                        break;
                    case 4:
                        value = part.Nomenclature.Profile?.Name;
                        break;
                    case 5:
                        value = part.Nomenclature.Quantity.ToString();
                        break;
                    case 8:
                        value = part.Nomenclature.Material?.Name;
                        break;
                    case 9:
                        value = part.Nomenclature.Treatment?.Name;
                        break;
                    case 10:
                        value = part.Nomenclature.Description;
                        break;
                    case 11:
                        value = part.Nomenclature.Comment1;
                        break;
                    case 12:
                        // This row shows the export scale, not the scale stored in the
                        // nomenclature.
                        value = exportOptions.Scale.ToString();
                        break;
                    case 13:
                        // The unit is written as the integer value of its enum.
                        value = ((int)part.Nomenclature.Unit).ToString();
                        break;
                    case 15:
                        value = part.Nomenclature.Comment2;
                        break;
                    case 16:
                        value = part.Nomenclature.Comment3;
                        break;
                }

                // Empty values do not advance the row counter, so the kept attributes stack
                // without gaps.
                if (!string.IsNullOrEmpty(value))
                {
                    var attribute = new devDept.Eyeshot.AttributeReference(0, -(i * scale * 2), 0, value, scale);
                    attribute.Color = System.Drawing.Color.White;
                    attribute.ColorMethod = colorMethodType.byLayer;


                    blockReference.Attributes.Add(row.Value, attribute);
                    i++;
                }
            }

            // Shifting up by the row count times the pitch keeps all rows above the origin. For
            // example, three rows with a pitch of 5 end up at y = 15, 10 and 5.
            blockReference.Translate(0, i * scale * 2, 0);
            // The block is registered with an id equal to the block count before it is added.
            var ad = new DxfBlock(part.DxfFile, part.DxfFile.Blocks.Count, block);
            part.DxfFile.Blocks.Add(ad);

            var dxfEntity = new DxfEntity();
            dxfEntity.EyeShotEntity = blockReference;
            dxfEntity.LayerId = layer.Id;
            dxfEntity.Id = part.DxfFile.Entities.Count;
            dxfEntity.EyeShotEntity.Color = System.Drawing.Color.White;
            dxfEntity.EyeShotEntity.LayerName = layer.EyeShotLayer.Name;
            dxfEntity.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
            part.DxfFile.Entities.Add(dxfEntity);
        }
        #endregion
        #endregion
        #endregion

        #region Import
        #region Public Methods
        /// <summary>
        /// Runs the per-part analysis on each part of the file using default arguments, which casts
        /// every part to DxfPart.
        /// </summary>
        public static void ToolingAnalysis(DxfFile dxf, AutocadImportOptions options)
        {
            foreach (var a in dxf.Parts)
                DxfConverter.ToolingAnalysis((DxfPart)a, options);
        }

        /// <summary>
        /// With calculateByOptions true, faces are cleared, drillings are read, and faces whose
        /// plane is Auto, Ignore or Undefined are removed at the end. With false, the existing
        /// faces are kept, a surface is added and no faces are filtered. Nothing past the face
        /// clearing runs unless the profile has a non-empty name.
        /// </summary>
        public static void ToolingAnalysis(DxfPart part, AutocadImportOptions options, bool calculateByOptions = true, devDept.Eyeshot.EntityList selectedItems = null)
        {
            if (part != null)
            {
                if (part.Faces != null)
                {
                    if (calculateByOptions != false)
                    {
                        part.Faces.Clear();
                    }
                }
                if (part.Nomenclature.Profile != null)
                {
                    if (part.Nomenclature.Profile.Name.Length > 0)
                    {
                        // The gap is the precision divided by the drawing scale, with a zero or
                        // negative scale treated as 1. For example, a precision of 0.1 at scale 10
                        // gives a gap of 0.01.
                        var gap = options.Precision / (part.Nomenclature.Scale > 0 ? part.Nomenclature.Scale : 1);
                        if (calculateByOptions != false)
                        {
                            DxfConverter.ReadDrilling(part, options, selectedItems);
                        }
                        else
                        {
                            DxfConverter.AddSurface(part);
                        }
                        DxfConverter.CreateAutomaticFaces(part, options, gap);
                        // The outline tolerance is the gap unless the gap is below 1 with a
                        // positive scale. It then becomes the precision times 10, 100, 500 or 1000
                        // for scales below 10, below 50, below 100 and above that. For example, a
                        // precision of 0.1 at scale 10 gives a gap of 0.01 and a tolerance of 10.
                        double hi = gap;
                        if (gap < 1 && part.Nomenclature.Scale > 0)
                        {
                            if (part.Nomenclature.Scale < 10)
                            {
                                hi = options.Precision * 10;
                            }
                            else
                            {
                                if (part.Nomenclature.Scale < 50)
                                {
                                    hi = options.Precision * 100;
                                }
                                else if (part.Nomenclature.Scale < 100)
                                {
                                    hi = options.Precision * 500;
                                }
                                else
                                {
                                    hi = options.Precision * 1000;
                                }
                            }
                        }

                        // External outlines are moved before local ones, and then faces are
                        // positioned and tooling operations run.
                        DxfConverter.ConvertMoveExternalOutlines(part, options.ManageOpenedOutlines, hi);
                        DxfConverter.ConvertMoveLocalOutlines(part, hi);
                        DxfConverter.PositionFaces(part);
                        DxfConverter.ToolingOperation(part);
                        if (calculateByOptions != false)
                        {
                            // Filtering runs after the tooling operation, so faces with these
                            // planes still take part in every earlier step.
                            part.Faces.RemoveAll((f) => { return f.Plane == DxfPlane.Auto || f.Plane == DxfPlane.Ignore || f.Plane == DxfPlane.Undefined; });
                        }
                    }
                }
            }
        }
        #endregion Public Methods
        #endregion
    }
}
