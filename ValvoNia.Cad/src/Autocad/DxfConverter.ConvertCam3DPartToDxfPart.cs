/*
 * Converts a Cam3D part into a DxfPart of the given DxfFile, turning each normal-status tooling
 * into DXF entities according to the export options. ConvertCam3DPartToDxfPart first adds pre-hole
 * toolings for tapped holes when drilling export and tapping tools are enabled. It then routes
 * each enabled tooling through ConvertCam3DToolingToDxfPart, which picks the face for the
 * tooling's plane and dispatches by type. Pointing holes become a point or a cross, markings go to
 * GenerateMarking, and every other tooling becomes curves scaled by export scale and unit. Each
 * new entity gets an Id equal to its index in the file's Entities list and is registered by that
 * Id on the matching DxfTooling of the face.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Cad.Autocad.Export;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Tapping;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        /// <summary>
        /// Mutates p as well as f: tapped holes may gain a cloned pre-hole tooling, and their
        /// tapping option's PreHoleDiameter is filled in before export.
        /// </summary>
        private static void ConvertCam3DPartToDxfPart(
            DxfFile f,
            Part p,
            AutocadExportOptions opts
        )
        {
            var dPart = new DxfPart(f, 0.1);
            f.Parts.Add(dPart);

            if (opts.CreateHeader == true)
            {
                GenerateNomenclature(dPart, p, 1);
            }

            if (opts.Drillings == true)
            {
                // eventuali fori tappati
                if (opts?.TappingOptions?.Tools?.Count() > 0)
                {
                    // The null-conditionals make a part without toolings or holes yield null,
                    // which skips the block below.
                    var holes = p?.GetToolings()
                        ?.Holes?.Where(h => h.GetOption(PartHoleOptionType.Tapping) != null);

                    if (holes != null && holes.Count() > 0)
                    {
                        foreach (var hol in holes)
                        {
                            // Tools are matched by exact double equality between TappedDiameter
                            // and the option's Diameter, and the first match wins; a hole with no
                            // matching tool gets no pre-hole here.
                            var tap = opts.TappingOptions?.Tools?.Where(
                                    t => t.TappedDiameter == hol.GetOption(PartHoleOptionType.Tapping).Diameter
                                )
                                .FirstOrDefault();

                            // A tool whose pre-hole diameter is zero (within 0.0001) adds nothing.
                            // Example: an option diameter of 8 and a tool with TappedDiameter 8
                            // and PreHoleDiameter 6.8 yield a clone of the hole with diameter 6.8
                            // and its options cleared.
                            if (tap != null && Math.Abs(tap.PreHoleDiameter) > 0.0001)
                            {
                                var tapHole = hol.Clone() as PartHole;
                                tapHole.Options.Clear();
                                tapHole.Diameter = tap.PreHoleDiameter;
                                p.AddTooling(tapHole);
                                // The pre-hole size is written to the tapping option matched above.
                                hol.GetOption(PartHoleOptionType.Tapping).PreHoleDiameter = tap.PreHoleDiameter;
                            }
                        }
                    }
                }
            }

            foreach (var pt in p.GetToolings())
            {
                // Toolings whose Status is anything but Normal are neither patched nor exported.
                if (pt.Status != ToolingStatus.Normal)
                    continue;

                var ph = pt as PartHole;
                if (ph != null)
                {
                    // Only the first option is checked. A tapped hole whose pre-hole is still
                    // unset (below 0.0001, for example because no tool matched above) takes its
                    // own diameter as pre-hole.
                    if (
                        ph.Options?.FirstOrDefault()?.Type == PartHoleOptionType.Tapping
                        && Math.Abs(
                            ph.Options.FirstOrDefault()
                                .PreHoleDiameter
                        ) < 0.0001
                    )
                    {
                        ph.Options.First().PreHoleDiameter = ph.Diameter;
                    }
                }

                // Contours are always exported, while each other listed type needs its option
                // flag; types not listed here are skipped.
                if (
                    pt.ToolingType == ToolingType.Contour
                    || (pt.ToolingType == ToolingType.Hole && opts.Drillings)
                    || (pt.ToolingType == ToolingType.Scribing && opts.Scribings)
                    || (pt.ToolingType == ToolingType.Marking && opts.Markings)
                    || (pt.ToolingType == ToolingType.Fold && opts.Bendings)
                    || (pt.ToolingType == ToolingType.Leadcut && opts.Leadcuts)
                    || (pt.ToolingType == ToolingType.Milling && opts.Millings)
                )
                {
                    ConvertCam3DToolingToDxfPart(dPart, pt, opts);
                }
            }
        }

        private static void ConvertCam3DToolingToDxfPart(
            DxfPart dPart,
            PartTooling pt,
            AutocadExportOptions opts
        )
        {
            // prendo la faccia sul piano
            var plane = DxfHelper.ConvertCam3DPlaneToDxfPlane(pt.Plane);
            // All entities produced for this tooling are registered on the face returned for its
            // plane.
            var face = dPart.GetFace(plane, true);

            var type = pt.ToolingType;

            if (type == ToolingType.Hole)
            {
                // Only holes with the Pointing process are drawn as point markers; other holes are
                // exported as their path curves like a contour.
                var hole = (PartHole)pt;
                if (hole.Process == PartHoleProcess.Pointing)
                    ConvertCam3DDrillingToDxfEntity(face, hole, opts);
                else
                    ConvertCam3DToolingToDxfEntity(face, pt, opts);
            }
            else if (type == ToolingType.Marking)
            {
                GenerateMarking(face, (PartMarking)pt, opts);
            }
            else
            {
                ConvertCam3DToolingToDxfEntity(face, pt, opts);
            }
        }

        private static void ConvertCam3DToolingToDxfEntity(
            DxfFace f,
            PartTooling p,
            AutocadExportOptions opts
        )
        {
            // An Imperial export, or a Default export of a part whose Unit is Imperial, divides
            // the export scale by 25.4. Example: Scale 1 with an Imperial part under Default gives
            // 1/25.4, so a 254 mm edge is written as 10. The two conditions exclude each other, so
            // the factor applies at most once.
            double scale = opts.Scale;

            if (opts.UnitType == DxfExportUnitType.Imperial)
                scale *= 1 / 25.4;
            if (opts.UnitType == DxfExportUnitType.Default && p.Part.Unit == Unite.Imperial)
                scale *= 1 / 25.4;

            // prendo il layer in base al tipo di utensile
            var t = DxfHelper.ConvertCam3DToolingToDxfTooling(p.ToolingType);

            // The layer's name and Id are what tie each entity below to this DXF tooling type.
            var l = GenerateLayer(
                f.DxfPart.DxfFile,
                t,
                opts
            );

            // White is the fallback, and a configured tooling colour is used only if its alpha is
            // above zero, so a fully transparent colour keeps white.
            var clr = Color.White;

            var toolOption = opts.Toolings.Where(tt => tt.Tooling == t).FirstOrDefault();
            if (toolOption != null)
            {
                if (toolOption.Color.A > 0)
                    clr = toolOption.Color;
            }

            // esporta come polilinee semplici
            if (opts.ExportAsPolyline == true)
            {
                // A single composite curve keeps the whole tooling path as one entity.
                var d = new DxfEntity();
                d.EyeShotEntity = EyeshotHelper.ToCompositeCurve(p.Path3D);
                d.EyeShotEntity.Scale(scale);
                d.EyeShotEntity.Color = clr;
                d.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
                d.EyeShotEntity.LayerName = l.EyeShotLayer.Name;
                // The Id is read from Entities.Count just before Add, so it equals the entity's
                // index in the file list as long as entities are only appended.
                d.Id = f.DxfPart.DxfFile.Entities.Count;
                d.LayerId = l.Id;
                f.DxfPart.DxfFile.Entities.Add(d);
                // The entity Id is appended to the face's tooling of this type, with false as the
                // second tuple item.
                var tool = f.GetTooling(t) as DxfTooling;
                tool.IsOpened = p.Path3D.IsOpened;
                tool.EntitiesId.Add(new Tuple<int, bool>(d.Id, false));
            }
            else
            {
                // Each curve of the path becomes its own entity, so one tooling maps to several
                // Ids; IsOpened is rewritten with the same value on every pass.
                foreach (var crv in p.Path3D.Curves)
                {
                    var d = new DxfEntity();
                    d.EyeShotEntity = EyeshotHelper.ToICurve(crv) as Entity;
                    d.EyeShotEntity.Scale(scale);
                    d.EyeShotEntity.Color = clr;
                    d.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
                    d.EyeShotEntity.LayerName = l.EyeShotLayer.Name;
                    d.Id = f.DxfPart.DxfFile.Entities.Count;
                    d.LayerId = l.Id;
                    f.DxfPart.DxfFile.Entities.Add(d);
                    var tool = f.GetTooling(t) as DxfTooling;
                    tool.IsOpened = p.Path3D.IsOpened;
                    tool.EntitiesId.Add(new Tuple<int, bool>(d.Id, false));
                }
            }
        }

        private static void ConvertCam3DDrillingToDxfEntity(
            DxfFace f,
            PartHole p,
            AutocadExportOptions opts
        )
        {
            var l = GenerateLayer(
                f.DxfPart.DxfFile,
                DxfToolingType.Drilling,
                opts
            );
            var clr = Color.White;

            var toolOption = opts.Toolings.Where(tt => tt.Tooling == DxfToolingType.Drilling).FirstOrDefault();
            if (toolOption != null)
            {
                if (toolOption.Color.A > 0)
                    clr = toolOption.Color;
            }

            // Collects the single point or the two cross lines so they can be registered on the
            // drilling tooling together at the end.
            var l2 = new List<DxfEntity>();

            double scale = opts.Scale;
            if (opts.UnitType == DxfExportUnitType.Imperial)
                scale *= 1 / 25.4;
            if (opts.UnitType == DxfExportUnitType.Default && p.Part.Unit == Unite.Imperial)
                scale *= 1 / 25.4;

            // The marker sits at the scaled start point of the first curve, and Z is dropped
            // because only X and Y are used. A hole path with no curves throws here.
            var x = p.Path3D.Curves[0].StartPoint.X * scale;
            var y = p.Path3D.Curves[0].StartPoint.Y * scale;

            // ByPoint gives a single point. Any other pointing type draws a cross.
            if (opts.PointingType == DxfExportPointingType.ByPoint)
            {
                var d = new DxfEntity();
                // The pointing position follows the export scale and unit conversion like other
                // toolings.
                d.EyeShotEntity = new devDept.Eyeshot.Entities.Point(x, y);
                d.EyeShotEntity.Color = clr;
                d.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
                d.EyeShotEntity.LayerName = l.EyeShotLayer.Name;
                d.Id = f.DxfPart.DxfFile.Entities.Count;
                d.LayerId = l.Id;
                f.DxfPart.DxfFile.Entities.Add(d);

                l2.Add(d);
            }
            else
            {
                // The cross is centred on the hole with arms of total length PointingLength, which
                // is not multiplied by scale. Example: x 10, y 20 and length 4 give a vertical
                // line from (10,22) to (10,18) and a horizontal one from (8,20) to (12,20).
                var p1 = new Point3D(
                    x,
                    y + opts.PointingLength / 2
                );

                var p2 = new Point3D(
                    x + opts.PointingLength / 2,
                    y
                );

                var p3 = new Point3D(
                    x,
                    y - opts.PointingLength / 2
                );

                var p4 = new Point3D(
                    x - opts.PointingLength / 2,
                    y
                );

                var d = new DxfEntity();
                d.EyeShotEntity = new Line(p1, p3);
                d.EyeShotEntity.Color = clr;
                d.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
                d.EyeShotEntity.LayerName = l.EyeShotLayer.Name;
                d.Id = f.DxfPart.DxfFile.Entities.Count;
                d.LayerId = l.Id;
                f.DxfPart.DxfFile.Entities.Add(d);
                l2.Add(d);

                var d2 = new DxfEntity();
                d2.EyeShotEntity = new Line(p4, p2);
                d2.EyeShotEntity.Color = clr;
                d2.EyeShotEntity.ColorMethod = colorMethodType.byLayer;
                d2.EyeShotEntity.LayerName = l.EyeShotLayer.Name;
                d2.Id = f.DxfPart.DxfFile.Entities.Count;
                d2.LayerId = l.Id;
                f.DxfPart.DxfFile.Entities.Add(d2);
                l2.Add(d2);
            }

            // Both marker forms register every entity they created on the face's Drilling tooling,
            // with IsOpened copied from the hole path.
            var tool = f.GetTooling(DxfToolingType.Drilling) as DxfTooling;
            tool.IsOpened = p.Path3D.IsOpened;
            foreach (var d in l2)
                tool.EntitiesId.Add(new Tuple<int, bool>(d.Id, false));
        }
    }
}
