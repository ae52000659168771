/*
 * Turns DXF toolings into Cam3D part toolings, and also builds a DXF file from a Cam3D part.
 * ConvertTooling dispatches on the tooling type to one converter per kind. Each converter checks
 * the type again and returns null on a mismatch, or an empty list for markings. Every result is
 * tagged as imported and takes its plane from the tooling's face. Contours, scribings, millings
 * and leadcuts carry little more than plane and kind, folds take their line and angle from the
 * path, markings are rebuilt from the referenced text entity, and holes are sized from the path
 * geometry and routed through a CamHole block before conversion against the first part of the
 * project structure.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam.ToolingValue;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using ValvoNia.Cad.Autocad.Export;

namespace ValvoNia.Cad.Autocad
{
    public static partial class DxfConverter
    {
        /// <summary>
        /// Converti les Tootlings d'un dxfFile en Tooling Cam3D.
        /// </summary>
        /// <param name="tooling"></param>
        /// <returns></returns>
        public static List<PartTooling> ConvertTooling(DxfTooling tooling)
        {
            // The list stays empty when tooling is null or its type has no case below; a converter
            // that rejects the tooling returns null and that null is added as is.
            List<PartTooling> items = new List<PartTooling>();

            if (tooling != null )
            {
                switch (tooling.ToolingType)
                {
                    case DxfToolingType.Contour:
                        // A contour is the outline only when its position in the face's toolings
                        // list equals the face's OutlineId; IndexOf gives -1 for a tooling absent
                        // from that list.
                        bool outline = tooling.DxfFace.Toolings.IndexOf(tooling) == tooling.DxfFace.OutlineId;
                        items.Add(ConvertContour(tooling, outline));
                        break;

                    case DxfToolingType.Scribing:
                        items.Add(ConvertScribing(tooling));
                        break;

                    case DxfToolingType.Marking:
                        // One text can yield several markings, so the whole returned list is
                        // appended.
                        items.AddRange(ConvertMarking(tooling));
                        break;

                    case DxfToolingType.Milling:
                        items.Add(ConvertMilling(tooling));
                        break;

                    case DxfToolingType.Fold:
                        items.Add(ConvertFold(tooling));
                        break;

                    case DxfToolingType.Leadcut:
                        items.Add(ConvertLeadcut(tooling));
                        break;

                    case DxfToolingType.Drilling:
                        items.Add(ConvertDrillings(tooling));
                        break;

                    case DxfToolingType.SloppedHole:
                        items.Add(ConvertSloppedHoles(tooling));
                        break;
                }
            }
            return items;
        }

        //Scribing
        public static PartScribing ConvertScribing(DxfTooling tooling)
        {
            // A null tooling or any other type gives null.
            if (tooling != null && tooling.ToolingType == DxfToolingType.Scribing)
            {
                return new PartScribing()
                {
                    Origin = ToolingOrigin.Imported,
                    Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane)
                };
            }
            return null;
        }

        //CONTOUR
        public static PartContour ConvertContour(DxfTooling tooling, bool outline)
        {
            // The outline flag is decided by the caller and here only selects Outline or Inline.
            if (tooling != null && tooling.ToolingType == DxfToolingType.Contour)
            {
                return new PartContour()
                {
                    Origin = ToolingOrigin.Imported,
                    Type = outline ? PartContourType.Outline : PartContourType.Inline, 
                    Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane)
                };
            }
            return null;
        }

        //MARKING
        public static List<PartMarking> ConvertMarking(DxfTooling tooling)
        {
            List<PartMarking> items = new List<PartMarking>();
            if(tooling != null && tooling.ToolingType == DxfToolingType.Marking)
            {
                PartMarking partMarking = new PartMarking();

                // The text is the file entity whose index is Item1 of the tooling's first entity
                // id, and the cast requires it to be an Eyeshot Text.
                devDept.Eyeshot.Entities.Text text = (devDept.Eyeshot.Entities.Text)tooling.DxfFace.DxfPart.DxfFile.Entities[tooling.EntitiesId[0].Item1].EyeShotEntity.Clone();
                // The clone is scaled by the part's nomenclature scale, so TextString and Height
                // below are read after scaling.
                text.Scale(tooling.DxfFace.DxfPart.Nomenclature.Scale);

                partMarking.Origin = ToolingOrigin.Imported;
                partMarking.Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane);
                partMarking.Text = text.TextString;
                partMarking.Height = text.Height;

                // The marking direction is the segment from the path's start point to its end
                // point, and its XY angle in degrees becomes the marking angle, with the start
                // point as anchor.
                Geometry.Geometry3D.Vector3D direction = new Geometry.Geometry3D.Vector3D(new Geometry.Geometry3D.Segment3D(tooling.Path3D.StartPoint, tooling.Path3D.EndPoint));

                partMarking.Angle = Geometry.Utility.RadiansToDegrees(direction.AngleInXY);
                partMarking.Point = tooling.Path3D.StartPoint.Clone() as Geometry.Geometry3D.Point3D;
                // The buffer is chosen by vertical alignment: half the height for Middle
                // alignments, the full height for Bottom ones, and zero for any other alignment.
                double buffer = 0;

                if (text.Alignment == devDept.Eyeshot.Entities.Text.alignmentType.MiddleLeft || text.Alignment ==
                devDept.Eyeshot.Entities.Text.alignmentType.MiddleCenter || text.Alignment ==
                devDept.Eyeshot.Entities.Text.alignmentType.MiddleRight)
                {
                    buffer = text.Height / 2;
                }
                else if (text.Alignment == devDept.Eyeshot.Entities.Text.alignmentType.BottomLeft || text.Alignment ==
                devDept.Eyeshot.Entities.Text.alignmentType.BottomCenter || text.Alignment ==
                devDept.Eyeshot.Entities.Text.alignmentType.BottomRight)
                {
                    buffer = text.Height;
                }

                // The shift is perpendicular to the text direction: with height 10 and a Middle
                // alignment, buffer is 5, so at 0 degrees Y drops by 5, while at 90 degrees X
                // grows by 5.
                partMarking.Point.Y -= buffer * Math.Cos(Geometry.Utility.DegreesToRadians(partMarking.Angle));
                partMarking.Point.X += buffer * Math.Sin(Geometry.Utility.DegreesToRadians(partMarking.Angle));

                // On the back web the anchor moves by one height in the opposite perpendicular
                // direction, using the angle before it is negated; for example, height 10 at 30
                // degrees gives X -= 5 and Y += 8.66, then the angle becomes -30.
                if (partMarking.Plane == PartPlane.BackWeb)
                {
                    partMarking.Point.X -= partMarking.Height * Math.Sin(Geometry.Utility.DegreesToRadians(partMarking.Angle));
                    partMarking.Point.Y += partMarking.Height * Math.Cos(Geometry.Utility.DegreesToRadians(partMarking.Angle));
                    partMarking.Angle *= -1;
                }

                // For multiline text the anchor moves up by one height, then down by the total
                // height of all lines, using the possibly negated angle, and the markings from
                // GetSplitedMultiLineMarking are added instead of this one.
                if (partMarking.IsMultiline)
                {
                    partMarking.Point.Y += partMarking.Height * Math.Cos(Geometry.Utility.DegreesToRadians(partMarking.Angle));

                    int lineSpacingDistance = 0;

                    // The spacing is LineSpaceDistance minus the text height, rounded to the
                    // nearest int by Convert.ToInt32 with halves to even (15 - 10 gives 5); the
                    // cast requires the cloned entity to be a MultilineText.
                    lineSpacingDistance = Convert.ToInt32(((devDept.Eyeshot.Entities.MultilineText)text).LineSpaceDistance - partMarking.Height);
                    partMarking.Point.Y -= partMarking.GetTotalHeight(lineSpacingDistance) * Math.Cos(Geometry.Utility.DegreesToRadians(partMarking.Angle));
                    partMarking.Point.X += partMarking.GetTotalHeight(lineSpacingDistance) * Math.Sin(Geometry.Utility.DegreesToRadians(partMarking.Angle));
               
                    items.AddRange(partMarking.GetSplitedMultiLineMarking(lineSpacingDistance).ToList());
                }
                else
                {
                    items.Add(partMarking);
                }
            }
            return items;
        }

        //MILLING
        public static PartMilling ConvertMilling(DxfTooling tooling)
        {
            // As with scribing, only origin and plane are set.
            if (tooling != null && tooling.ToolingType == DxfToolingType.Milling)
            {
                return new PartMilling()
                {
                    Origin = ToolingOrigin.Imported,
                    Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane)
                };
            }
            return null;
        }

        //Fold
        public static PartFold ConvertFold(DxfTooling tooling)
        {
            // A fold is built only from a path of exactly one curve. That path becomes the fold
            // line, the angle comes from the tooling properties, and the fold is always straight
            // with radius 0 and normal status.
            if (tooling != null && (tooling.Path3D.Curves.Count == 1) && (tooling.ToolingType == DxfToolingType.Fold))
            {
                return new PartFold()
                {
                    Origin = ToolingOrigin.Imported,
                    Angle = tooling.ToolingProperties.FoldingAngle,
                    FoldLine = tooling.Path3D,
                    Type = PartFoldType.Straight,
                    Status = ToolingStatus.Normal,
                    Radius = 0,
                    Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane),
                };
            }

            return null;
        }

        //Leadcuts
        public static PartLeadcut ConvertLeadcut(DxfTooling tooling)
        {
            // As with scribing, only origin and plane are set.
            if (tooling != null && (tooling.ToolingType == DxfToolingType.Leadcut))
            {
                return new PartLeadcut()
                {
                    Origin = ToolingOrigin.Imported,
                    Plane = DxfHelper.ConvertDxfPlaneToCam3DPlane(tooling.DxfFace.Plane)
                };
            }

            return null;
        }

        //Drillings
        public static PartHole ConvertDrillings(DxfTooling tooling)
        {
            if (tooling != null && (tooling.ToolingType == DxfToolingType.Drilling))
            {
                // Without drill options the default DrillingValue is used as constructed and
                // HandleGeometry keeps its default; with options, their Copy is used and
                // HandleGeometry is set.
                DrillingValue drillingValue = new DrillingValue();
                if (tooling.ToolingProperties.DrillOptions != null)
                {
                    drillingValue = tooling.ToolingProperties.DrillOptions.Copy();
                    drillingValue.HandleGeometry = true;
                }
                
                // Sizes taken from the path overwrite the option values; a type with no case keeps
                // them unchanged.
                switch (drillingValue.DrillingType)
                {
                    case CamHoleType.P_NORMAL:
                    case CamHoleType.P_PERCAGE:
                    case CamHoleType.P_POINCON:
                    case CamHoleType.P_FILETAGE:
                    case CamHoleType.P_FRAISAGE:

                        // The box width is used as the diameter of the round path, rounded to two
                        // decimals, so 10.004 becomes 10.
                        drillingValue.Diameter = Math.Round(tooling.Path3D.BoundingBox.Width, 2);
                        
                        break;
                    case CamHoleType.P_RECT:

                        // Width goes to V0 and height to V1; V3 is set from the first arc's radius
                        // only when the path has arcs, otherwise it keeps the option value.
                        drillingValue.V0 = tooling.Path3D.BoundingBox.Width;
                        drillingValue.V1 = tooling.Path3D.BoundingBox.Height;

                        if (tooling.Path3D.ContainArcs())
                        {
                            drillingValue.V3 = ((Geometry.Geometry3D.Arc3D)tooling.Path3D.GetCurvesByType()[Geometry.CurveType.Arc][0]).Radius;
                        }
                        break;

                    case CamHoleType.P_OBLONG:
                        // The code expects at least one arc: arcs of radius 4 in a box 30 wide
                        // give diameter 8 and V0 30.
                        drillingValue.Diameter = ((Geometry.Geometry3D.Arc3D)tooling.Path3D.GetCurvesByType()[Geometry.CurveType.Arc][0]).Radius * 2;
                        drillingValue.V0 = tooling.Path3D.BoundingBox.Width;
                        break;

                    case CamHoleType.P_LAMAGE:
                        drillingValue.Diameter = Math.Round(tooling.Path3D.BoundingBox.Width, 2);
                        break;
                }

                // The values are written into a CamHole block whose plane (niv) is mapped from the
                // face plane, and the block is converted against the first part of the project
                // structure.
                CamHole camHole = new CamHole();
                drillingValue.UpdateCamBloc(camHole);
                camHole.niv = DxfHelper.ConvertDxfPlaneToCamPlane(tooling.DxfFace.Plane);

                PartHole partHole = Cad.Cam.CamConverter.ConvertHoleBlock(tooling.DxfFace.DxfPart.Cam3D.ProjectStructure.Parts[0], camHole, false);
                 
                // RefPoints is rebuilt with the existing reference and the centre of the path's
                // bounding box as its point.
                partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, tooling.Path3D.BoundingBox.GetCenter());
                partHole.Origin = ToolingOrigin.Imported;
                return partHole;
            }

            return null;
        }

        //SLOPPED HOLES
        public static PartHole ConvertSloppedHoles(DxfTooling tooling)
        {
            PartHole partHole = new PartHole();
            if (tooling != null && (tooling.ToolingType == DxfToolingType.SloppedHole))
            {
                Geometry.Geometry3D.Path3D loop = tooling.Path3D;
                // Only a path made of a single ellipse is handled; anything else, including a null
                // path, gives null.
                if (loop != null && loop.Curves.Count == 1)
                {
                    if (tooling.Path3D.Curves[0] is Geometry.Geometry3D.Ellipse3D)
                    {
                        Geometry.Geometry3D.Ellipse3D ellipse3D = tooling.Path3D.Curves[0] as Geometry.Geometry3D.Ellipse3D;
                        Cad.Graphics.EyeshotHelper.ToEllipse(ellipse3D);
                        CamHole camHole = new CamHole();
                        // Whether or not options exist, HandleGeometry is set and the type is
                        // forced to P_PERCAGE.
                        DrillingValue drillingValue = tooling.ToolingProperties?.DrillOptions != null ? tooling.ToolingProperties?.DrillOptions?.Copy() : new DrillingValue();

                        drillingValue.HandleGeometry = true;
                        drillingValue.DrillingType = CamHoleType.P_PERCAGE;

                        // The start angle is the ellipse's X axis angle in XY, in degrees, modulo
                        // 180. A positive incoming start keeps that value and any other value gets
                        // 180 added, so an axis at 210 degrees gives 30 or 210. C# % keeps the
                        // sign, so -30 gives -30 or 150.
                        if (drillingValue.SlopedAngleStart > 0)
                        {
                            drillingValue.SlopedAngleStart = (Geometry.Utility.RadiansToDegrees(ellipse3D.Plane.CS.AxisX.AngleInXY) % 180);
                        }
                        else
                        {
                            drillingValue.SlopedAngleStart = (Geometry.Utility.RadiansToDegrees(ellipse3D.Plane.CS.AxisX.AngleInXY) % 180) + 180 ;
                        }

                        // The smaller axis becomes the diameter, and the slope is the angle whose
                        // cosine is minor over major: radii 10 and 5 give diameter 10 and
                        // acos(0.5) = 60 degrees, and equal radii give 0 degrees.
                        if(ellipse3D.RadiusX > ellipse3D.RadiusY)
                        {
                            drillingValue.Diameter = ellipse3D.RadiusY * 2;
                            drillingValue.SlopedAngle = Geometry.Utility.RadiansToDegrees(Math.Acos(((ellipse3D.RadiusY * 2) / (ellipse3D.RadiusX * 2))));
                        }
                        else
                        {
                            drillingValue.Diameter = ellipse3D.RadiusX * 2;
                            drillingValue.SlopedAngle = Geometry.Utility.RadiansToDegrees(Math.Acos(((ellipse3D.RadiusX * 2) / (ellipse3D.RadiusY * 2))));
                        }

                        drillingValue.UpdateCamBloc(camHole);
                        camHole.niv = DxfHelper.ConvertDxfPlaneToCamPlane(tooling.DxfFace.Plane);
                        // Drillings and sloped holes convert through the same CamHole route, but
                        // here the reference point is the ellipse centre rather than a bounding
                        // box centre.
                        partHole = Cad.Cam.CamConverter.ConvertHoleBlock(tooling.DxfFace.DxfPart.Cam3D.ProjectStructure.Parts[0], camHole, false);
                        partHole.Origin = ToolingOrigin.Imported;
                        partHole.RefPoints = new PartHoleRefPoints(partHole, partHole.Plane, partHole.RefPoints.Reference, ellipse3D.Center);
                        return partHole;
                    }
                }

            }
            return null;
        }

        public static DxfFile CreateFile(string fileName, Part cam3DPart, AutocadExportOptions exportOptions)
        {
            // The file is created under the given name and filled from the part by ConvertCam3DPartToDxfPart before
            // being returned.
            DxfFile file = new DxfFile(fileName);
            ConvertCam3DPartToDxfPart(file, cam3DPart, exportOptions);
            return file;
        }
    }
}
