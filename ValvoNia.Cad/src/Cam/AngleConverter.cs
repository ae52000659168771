/*
 * Converts a flat CAM program whose plate has one 90° fold into a program on a matching U_
 * profile, mutating the CCam in place. Convert first overrides the global Param analysis settings
 * to normalise and analyse the plate, then restores them. It then picks the fold lying at half the
 * plate height through FoldLimit.GetFromCamFold and looks up a profile whose dimensions match.
 * Outline, path, scribing, milling, mark, hole and fold entities are then remapped through
 * ConvertPlatePoint. That method turns a plate point on either side of the fold line into a face
 * level and 3D coordinates. Any failed step makes Convert return null.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Profile;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Tools;
using Math = System.Math;
using System;
using System.Collections.Generic;
using System.Linq;
namespace ValvoNia.Cad.Cam
{
    public static class AngleConverter
    {
        /// <summary>
        /// Tolerance for every EqualWithPrecision check in the class: profile H, B and A, fold
        /// straightness, fold angle and fold position.
        /// </summary>
        public const double Precision = 0.01;
        /// <summary>
        /// Returns the matched profile after rewriting cam onto it, or null when the plate cannot
        /// be converted, no suitable fold exists, or no profile matches. Throws only for a null
        /// cam; exceptions from fold selection are swallowed into null.
        /// </summary>
        public static IProfileDim? Convert(CCam cam,
            IEnumerable<IProfileDim> profiles)
        {
            if (cam == null) throw new ArgumentNullException(nameof(cam));
            // The eight global settings are saved here so the finally block can put them back even
            // if TryConvert, WriteHead or AnalyzeCuts throws, or the early return below is taken.
            var unpolygonize = Param.Unpolygonize;
            var cutAnalysis = Param.CutAnalysis;
            var contourAnalysis = Param.ContourAnalysis;
            var cutAngleMin = Param.CutAngleMin;
            var cutAngleMax = Param.CutAngleMax;
            var macroAnalysis = Param.MacroAnalysis;
            var leadcutAnalysis = Param.LeadcutAnalysis;
            var leadcut = Param.Leadcut;
            Param.Unpolygonize = false;
            Param.CutAnalysis = true;
            Param.ContourAnalysis = true;
            Param.CutAngleMin = 0;
            Param.CutAngleMax = 90;
            Param.MacroAnalysis = false;
            Param.LeadcutAnalysis = true;
            Param.Leadcut = Leadcut.Prog;
            try
            {
                // Only Ufo-category shapes are first rewritten as flat standard plates, with size
                // and rotation checks disabled. A failed conversion returns null, and the finally
                // block still restores the settings.
                if (cam.Shape.Category == Profile_Category.Ufo)
                {
                    var converter = new FlatStdConverter(new FlatStdConverterParams
                    {
                        AnyRotation = false,
                        DimCheck = false,
                        MaxThickness = double.MaxValue,
                        MaxWidth = double.MaxValue,
                        RectangularOutline = false,
                        Width = FlatStdWidthPreference.ToMm,
                        CheckCuts = false,
                        IgnoreProfileName = true,
                        NoRotation = true,
                        Tolerance = Param.LargePlatTolerance
                    });
                    if (!converter.TryConvert(cam, ConvertMode.PlateToFlatStd)) return null;
                }
                cam.WriteHead(CamLanguageFile.strCat, Category.Flat);
                // Cuts are analysed under the temporary settings above, with cut angles limited to
                // 0–90 and lead cuts in Prog mode.
                cam.AnalyzeCuts(false, false, true, false, 0, 0, 0, 0, 0, true, true);
            }
            finally
            {
                Param.Unpolygonize = unpolygonize;
                Param.CutAnalysis = cutAnalysis;
                Param.ContourAnalysis = contourAnalysis;
                Param.CutAngleMin = cutAngleMin;
                Param.CutAngleMax = cutAngleMax;
                Param.MacroAnalysis = macroAnalysis;
                Param.LeadcutAnalysis = leadcutAnalysis;
                Param.Leadcut = leadcut;
            }
            // The dimension sources differ by category: ordinary shapes use H and E, while Ufo
            // plates use Width and Thickness.
            double height = 0;
            double thickness = 0;
            if (cam.Shape.Category != Profile_Category.Ufo)
            {
                height = cam.Shape.H;
                thickness = cam.Shape.E;
            }
            else
            {
                height = cam.Shape.Width;
                thickness = cam.Shape.Thickness;
            }
            // The fold must sit at half the plate height. For example, a 200-wide plate of
            // thickness 10 needs a fold at |Y| = 100, and a U_ profile with H = B = 100 and A =
            // 10.
            var heightHalf = height / 2;
            if (cam.Fold == null) return null;
            FoldLimit foldValue;
            try
            {
                CamFold? selectedCamFold = null;
                // The chosen fold is removed from cam.Fold so that it is not remapped as an
                // ordinary fold further down; it becomes the bend of the profile instead.
                foldValue = FoldLimit.GetFromCamFold(cam.Fold, heightHalf, out selectedCamFold);
                if (selectedCamFold != null) cam.Fold.Remove(selectedCamFold);
            }
            catch
            {
                // Any exception while selecting the fold is treated as "not convertible" rather
                // than propagated.
                return null;
            }
            if (foldValue != null)
            {
                // The thickness is passed as the width argument, so it is compared against the
                // profile's A dimension.
                var profile = GetProfile(profiles, heightHalf, thickness, cam.Shape.Unit, Precision);
                if (profile != null)
                {
                    // Macros, macro folds, notches and breaks are discarded before conversion.
                    // This clearing has already happened if ConvertCam later returns false and
                    // Convert returns null.
                    cam.Macro.Clear();
                    cam.MacroFold.Clear();
                    cam.Notch.Clear();
                    cam.Break.RemoveAll();
                    cam.EpureContour(true, true, 0.0001);
                    cam.CheckLeadCut();
                    // ConvertCam fails when both contour selections fall on the same side of the
                    // fold; it leaves Outline and Path untouched in that case.
                    if (!ConvertCam(cam, foldValue, thickness)) return null;
                    // Both calls treat the points as back-face ones, so under a Positiv fold any
                    // points above it are dropped. Scribing keeps points below it only when
                    // Param.IntenalFaceManagement is set, while milling never keeps them.
                    ConvertPath(cam.Scribing, foldValue, thickness, true, false, Param.IntenalFaceManagement);
                    ConvertPath(cam.Milling, foldValue, thickness, true, false, false);
                    // Entities that fail conversion are collected first and removed after the
                    // loop, because removing from cam.Mark while enumerating it would break the
                    // foreach.
                    var selectedMarks = new List<CamMark>();
                    foreach (var item in cam.Mark)
                    {
                        // Marks are converted as back-face points with both keep flags off, so
                        // under a Positiv fold every mark is removed and under a Negativ fold
                        // every mark is kept.
                        if (!ConvertPonctualPath(item, foldValue, thickness)) selectedMarks.Add(item);
                    }
                    foreach (var item in selectedMarks) cam.Mark.Remove(item);
                    var selectedHoles = new List<CamHole>();
                    foreach (var item in cam.Hole)
                    {
                        // Whether a hole counts as back-face depends on its type, and a back-face
                        // hole under a Positiv fold is removed.
                        if (!ConvertHole(item, foldValue, thickness)) selectedHoles.Add(item);
                    }
                    foreach (var item in selectedHoles) cam.Hole.Remove(item);
                    var selectedFolds = new List<CamFold>();
                    foreach (var item in cam.Fold)
                    {
                        // ConvertFold passes backFace false, so both end points always convert and
                        // no fold is added to selectedFolds.
                        if (!ConvertFold(item, foldValue, thickness)) selectedFolds.Add(item);
                    }
                    foreach (var item in selectedFolds) cam.Fold.Remove(item);
                    // The 3D paths are discarded, and the program is then re-initialised on the
                    // found profile with the plate length, before headers are rewritten and cuts
                    // analysed again.
                    cam.Path3D.Clear();
                    cam.ConvertLeadCutToInlineOutline(true, true, true, true, true);
                    cam.InitCam(profile, cam.Shape.Length, 0, cam.Shape.Unit, false);
                    cam.Input.Clear();
                    cam.WriteHead(CamLanguageFile.strProfil, $"{cam.Shape.Category.ToString()}");
                    cam.WriteHead(CamLanguageFile.strWeb, Category.Flat);
                    cam.WriteHead(CamLanguageFile.strCat, Category.Flat);
                    cam.AnalyzeCuts(false, false, true, false, 0, 0, 0, 0, 0, true, true);
                    return profile;
                }
                return null;
            }
            return null;
        }
        /// <summary>
        /// Finds a U_ profile whose H and B both equal the half height and whose A equals the width
        /// argument, all within precision. A match in the requested unit is returned at once. A
        /// match in another unit is only remembered and then superseded, so the result is null when
        /// every match is in another unit.
        /// </summary>
        private static IProfileDim? GetProfile(IEnumerable<IProfileDim> profiles,
            double height,
            double width,
            Unite unit,
            double precision)
        {
            IProfileDim? ret_value = null;
            foreach (var item in profiles)
            {
                if (item.Category != Profile_Category.U_) continue;
                if (!CompareFunctions.EqualWithPrecision(item.H, height, precision)) continue;
                if (!CompareFunctions.EqualWithPrecision(item.B, height, precision)) continue;
                if (!CompareFunctions.EqualWithPrecision(item.A, width, precision)) continue;
                if (ret_value == null) ret_value = item;
                else if (item.Unit == unit) ret_value = item;
                if (ret_value != null)
                {
                    if (ret_value.Unit != unit) continue;
                    return ret_value;
                }
            }
            return null;
        }
        /// <summary>
        /// Splits the plate into two halves, one per contour selection, assigns each to a side of
        /// the fold, then rebuilds cam.Path and cam.Outline from the remapped halves.
        /// </summary>
        private static bool ConvertCam(CCam cam,
            FoldLimit foldLimit,
            double thickness)
        {
            // The fold line, as a two-point path, is fed with the copy's own paths so that each
            // selected half is closed along the bend.
            var foldPaths = foldLimit.ToCamPaths().ToList();
            var selections = new List<CamHelper.SelectContour>
                {
                    CamHelper.SelectContour.First,
                    CamHelper.SelectContour.Second
                };
            var dic = new Dictionary<FoldSide, CCam>();
            foreach (var selection in selections)
            {
                var newCam = cam.Copy(false);
                CamHelper.PathToInlineOutline2(new List<CamPath>(newCam.Path),
                                               new List<CamContour>(),
                                               newCam.Outline,
                                               Niveau.UNKNOW,
                                               null,
                                               null,
                                               selection,
                                               null,
                                               false);
                CamHelper.PathToInlineOutline2(foldPaths,
                                               newCam.Inline,
                                               newCam.Outline,
                                               Niveau.UNKNOW,
                                               null,
                                               null,
                                               selection,
                                               null,
                                               false);
                // A half whose bounding-box midpoint lies above the fold Y is the Top side. If
                // both selections give the same side, the split is ambiguous and false is returned
                // before the original cam is changed.
                var side = newCam.Rectangle_Exinscrit().MidPoint.Y > foldLimit.Y ? FoldSide.Top : FoldSide.Bottom;
                if (dic.ContainsKey(side)) return false;
                dic.Add(side, newCam);
            }
            // From here the original outline and path are replaced. Each half's paths are
            // regrouped against its own bounding box, then every path point and outline contour is
            // remapped with that half's side.
            cam.Outline.Clear();
            cam.Path.Clear();
            foreach (var item in dic)
            {
                var cams = new List<CamPathEntity>();
                var outlineCams = new List<CamPathEntity>();
                BoundingBox2D rect = item.Value.Rectangle_Exinscrit(false);
                CamHelper.PathToInlineOutline2(item.Value.Path,
                                               new List<CamContour>(),
                                               item.Value.Outline,
                                               Niveau.UNKNOW,
                                               rect,
                                               outlineCams,
                                               CamHelper.SelectContour.Auto,
                                               cams,
                                               true);
                cams.AddRange(outlineCams);
                foreach (var item2 in cams)
                {
                    foreach (var item3 in item2.Path)
                    {
                        ConvertPath(item3,
                                    item.Key,
                                    foldLimit,
                                    thickness,
                                    false,
                                    false,
                                    false);
                        cam.Path.Add(item3);
                    }
                }
                foreach (var item2 in item.Value.Outline)
                {
                    ConvertCamContour(item2,
                                      item.Key,
                                      foldLimit,
                                      thickness);
                    cam.Outline.Add(item2);
                }
            }
            return true;
        }
        /// <summary>
        /// Maps a plate point to the profile. X is kept, and deltaY is the signed distance from the
        /// fold line, negated on the Top side. Example: with the fold at Y = 50, a Top point at Y =
        /// 80 and a Bottom point at Y = 20 both give deltaY = −30. The side and orientation then
        /// decide whether that distance becomes Y on the web or Z on the flange. The method returns
        /// null only for back-face points under a Positiv fold whose keep flag is off.
        /// </summary>
        private static FoldPoint ConvertPlatePoint(FoldPoint point,
            FoldSide side,
            FoldLimit foldLimit,
            double thickness,
            bool backFace = false,
            bool keepBackWeb = false,
            bool keepInternalFlange = false)
        {
            var ret_value = new FoldPoint();
            ret_value.X = point.X;
            // Under a Negativ fold the backFace and keep flags are never read, so such points are
            // always converted.
            var deltaY = (side == FoldSide.Top ? -1 : 1) * (point.Y - foldLimit.Y);
            if (side == FoldSide.Top)
            {
                if (foldLimit.Value == FoldOrientation.Positiv)
                {
                    if (backFace)
                    {
                        if (keepBackWeb)
                        {
                            // A kept back-web point lies on the rear web face, one thickness
                            // behind the front face.
                            ret_value.Level = Niveau.AME_ARRIERE;
                            ret_value.Z = -thickness;
                        }
                        else return null;
                    }
                    else
                    {
                        ret_value.Level = Niveau.AME;
                        ret_value.Z = 0;
                    }
                    ret_value.Y = deltaY;
                }
                else
                {
                    ret_value.Level = Niveau.AILE_SUP;
                    ret_value.Z = deltaY;
                    ret_value.Y = 0;
                }
            }
            else
            {
                if (foldLimit.Value == FoldOrientation.Positiv)
                {
                    if (backFace)
                    {
                        if (keepInternalFlange)
                        {
                            // A kept internal-flange point is offset by the thickness in Y, onto
                            // the inside of the flange.
                            ret_value.Level = Niveau.INTERNAL_AILE_SUP;
                            ret_value.Y = -thickness;
                        }
                        else return null;
                    }
                    else
                    {
                        ret_value.Level = Niveau.AILE_SUP;
                        ret_value.Y = 0;
                    }
                    ret_value.Z = deltaY;
                }
                else
                {
                    ret_value.Level = Niveau.AME;
                    ret_value.Y = deltaY;
                    ret_value.Z = 0;
                }
            }
            return ret_value;
        }
        /// <summary>
        /// Contours are converted as front-face points, so ConvertPlatePoint never returns null
        /// here and the result is used directly.
        /// </summary>
        private static void ConvertCamContour(CamContour camPath,
            FoldSide side,
            FoldLimit foldLimit,
            double thickness)
        {
            if (camPath == (CamContour)null) throw new ArgumentNullException(nameof(camPath));
            var ret_value = ConvertPlatePoint(new FoldPoint { X = camPath.X, Y = camPath.Y, Z = camPath.Z },
                side,
                foldLimit,
                thickness,
                false,
                false,
                false);
            camPath.X = ret_value.X;
            camPath.Y = ret_value.Y;
            camPath.Z = ret_value.Z;
            camPath.niv = ret_value.Level;
        }
        /// <summary>
        /// Splits the path list into layers, each ending at a point with End set; the last point is
        /// forced to End so the final layer is processed. A layer wholly below the fold goes to
        /// Bottom and one wholly above goes to Top. A layer that touches or crosses the fold line
        /// is copied and converted once for each side. Points that fail conversion are dropped from
        /// that copy.
        /// </summary>
        private static void ConvertPath(List<CamPath> path,
            FoldLimit foldLimit,
            double thickness,
            bool backFace,
            bool keepBackWeb,
            bool keepInternalFlange)
        {
            var newBuffer = new Dictionary<FoldSide, CamPath[]>();
            var layer = new List<CamPath>();
            if (path.Count <= 0) return;
            path[path.Count - 1].SetEnd(true);
            foreach (var item in path)
            {
                layer.Add(item);
                if (!item.End) continue;
                var minMax = GetMinMax(layer);
                var layerSides = new List<FoldSide>();
                if (minMax.Max < foldLimit.Y) layerSides.Add(FoldSide.Bottom);
                else if (minMax.Min > foldLimit.Y) layerSides.Add(FoldSide.Top);
                else if (minMax.Min <= foldLimit.Y && minMax.Max >= foldLimit.Y)
                {
                    layerSides.Add(FoldSide.Bottom);
                    layerSides.Add(FoldSide.Top);
                }
                foreach (var side in layerSides)
                {
                    var tempNewLayer = new List<CamPath>();
                    foreach (var path2 in layer)
                    {
                        var newPath = new CamPath(path2);
                        if (ConvertPath(newPath,
                                        side,
                                        foldLimit,
                                        thickness,
                                        backFace,
                                        keepBackWeb,
                                        keepInternalFlange))
                            tempNewLayer.Add(newPath);
                    }
                    if (tempNewLayer.Count > 0)
                    {
                        // For each side the newest layer is placed before the layers already
                        // stored, so the stored layers end up in reverse order of appearance.
                        if (!newBuffer.ContainsKey(side)) newBuffer[side] = tempNewLayer.ToArray();
                        else
                        {
                            tempNewLayer.AddRange(newBuffer[side]);
                            newBuffer[side] = tempNewLayer.ToArray();
                        }
                    }
                }
                layer.Clear();
            }
            // The list is refilled in place with the converted copies grouped by side, so callers
            // holding the list see the result.
            path.Clear();
            foreach (var item in newBuffer)
            {
                var array = item.Value;
                for (var i = 0; i < array.Length; i++)
                {
                    var value2 = array[i];
                    path.Add(value2);
                }
            }
        }
        /// <summary>
        /// For an empty sequence Min stays double.MaxValue and Max stays double.MinValue.
        /// ConvertPath only calls this with a layer holding at least one point.
        /// </summary>
        private static MinMax GetMinMax(IEnumerable<CamPath> cams)
        {
            if (cams == null) throw new ArgumentNullException(nameof(cams));
            var min = double.MaxValue;
            var max = double.MinValue;
            foreach (var item in cams)
            {
                if (item.Y < min) min = item.Y;
                if (item.Y > max) max = item.Y;
            }
            return new MinMax(min, max);
        }
        /// <summary>
        /// Converts one path point in place, with side chosen by the caller, and returns false
        /// without touching it when the point is dropped.
        /// </summary>
        private static bool ConvertPath(CamPath camPath,
            FoldSide side,
            FoldLimit foldLimit,
            double thickness,
            bool backFace = false,
            bool keepBackWeb = false,
            bool keepInternalFlange = false)
        {
            if (camPath == (CamPath)null) throw new ArgumentNullException(nameof(camPath));
            var ret_value = ConvertPlatePoint(new FoldPoint
            {
                X = camPath.X,
                Y = camPath.Y,
                Z = camPath.Z
            },
                side,
                foldLimit,
                thickness,
                backFace,
                keepBackWeb,
                keepInternalFlange);
            if (ret_value != null)
            {
                camPath.X = ret_value.X;
                camPath.Y = ret_value.Y;
                camPath.Z = ret_value.Z;
                camPath.niv = ret_value.Level;
                return true;
            }
            return false;
        }
        private static bool ConvertPonctualPath(CamMark camMark,
            FoldLimit foldValue,
            double thickness)
        {
            if (camMark == (CamMark)null) throw new ArgumentNullException(nameof(camMark));
            // The side is taken from the mark's own Y, and a mark exactly on the fold line counts
            // as Bottom.
            var ret_value = ConvertPlatePoint(new FoldPoint { X = camMark.X, Y = camMark.Y, Z = camMark.Z },
                camMark.Y > foldValue.Y ? FoldSide.Top : FoldSide.Bottom,
                foldValue,
                thickness,
                true,
                false,
                false);
            if (ret_value != null)
            {
                camMark.X = ret_value.X;
                camMark.Y = ret_value.Y;
                camMark.Z = ret_value.Z;
                camMark.niv = ret_value.Level;
                return true;
            }
            return false;
        }
        private static bool ConvertFold(CamFold camFold,
            FoldLimit foldValue,
            double thickness)
        {
            if (camFold == null) throw new ArgumentNullException(nameof(camFold));
            var start = new FoldPoint { X = camFold.StartX, Y = camFold.StartY, Z = 0 };
            var end = new FoldPoint { X = camFold.EndX, Y = camFold.EndY, Z = 0 };
            // The side comes from the start point alone and is applied to both ends.
            var side = camFold.StartY > foldValue.Y ? FoldSide.Top : FoldSide.Bottom;
            var ret_v1 = ConvertPlatePoint(start, side, foldValue, thickness, false, true, true);
            var ret_v2 = ConvertPlatePoint(end, side, foldValue, thickness, false, true, true);
            if (ret_v1 != null && ret_v2 != null)
            {
                // For a flange point the distance from the fold ends up in Z, so that value is
                // stored as the fold's Y; web points keep their Y. X values are not written back.
                camFold.StartY = ret_v1.Level == Niveau.AILE_SUP ? ret_v1.Z : ret_v1.Y;
                camFold.EndY = ret_v2.Level == Niveau.AILE_SUP ? ret_v2.Z : ret_v2.Y;
                camFold.niv = ret_v1.Level;
                return true;
            }
            return false;
        }
        private static bool ConvertHole(CamHole camHole,
            FoldLimit foldValue,
            double thickness)
        {
            if (camHole == (CamHole)null) throw new ArgumentNullException(nameof(camHole));
            var point = new FoldPoint();
            point.X = camHole.X;
            point.Y = camHole.Y;
            point.Z = camHole.Z;
            bool backFace;
            // Each hole type keeps its back-face flag in a different parameter, and any nonzero
            // value means back face. Unlisted types count as front face.
            switch (camHole.Type)
            {
                case CamHoleType.P_PERCAGE:
                    backFace = camHole.V0 != 0;
                    break;
                case CamHoleType.P_RECT:
                    backFace = camHole.V4 != 0;
                    break;
                case CamHoleType.P_OBLONG:
                    backFace = camHole.V4 != 0;
                    break;
                case CamHoleType.P_FILETAGE:
                    backFace = camHole.V1 != 0;
                    break;
                case CamHoleType.P_EVASE:
                    backFace = camHole.V0 != 0;
                    break;
                case CamHoleType.P_LAMAGE:
                    backFace = camHole.V0 != 0;
                    break;
                case CamHoleType.P_FRAISAGE:
                    backFace = camHole.V0 != 0;
                    break;
                default:
                    backFace = false;
                    break;
            }
            var ret_value = ConvertPlatePoint(point,
                camHole.Y > foldValue.Y ? FoldSide.Top : FoldSide.Bottom,
                foldValue,
                thickness,
                backFace,
                false,
                false);
            if (ret_value != null)
            {
                camHole.X = ret_value.X;
                camHole.Y = ret_value.Y;
                camHole.Z = ret_value.Z;
                camHole.niv = ret_value.Level;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Y range of a layer of path points, used to place the layer against the fold line.
        /// </summary>
        private class MinMax
        {
            private double min;
            private double max;
            public double Min => min;
            public double Max => max;
            public MinMax(double min, double max)
            {
                this.min = min;
                this.max = max;
            }
        }
        /// <summary>
        /// Describes the selected fold: a horizontal line at Y from StartX to EndX and the sign of
        /// its angle.
        /// </summary>
        private class FoldLimit
        {
            public const double AngleValue = 90;
            private FoldOrientation limit;
            private double y;
            private double startX;
            private double endX;
            public FoldOrientation Value
            {
                get { return limit; }
                private set { limit = value; }
            }
            public double Y
            {
                get { return y; }
                private set { y = value; }
            }
            public double StartX
            {
                get { return startX; }
                private set { startX = value; }
            }
            public double EndX
            {
                get { return endX; }
                private set { endX = value; }
            }
            private FoldLimit(FoldOrientation limit,
                double y,
                double starX,
                double endX)
            {
                Value = limit;
                Y = y;
                StartX = starX;
                EndX = endX;
            }
            /// <summary>
            /// Builds a two-point segment along the fold line, with the second point flagged End so
            /// the segment forms a closed layer for PathToInlineOutline2.
            /// </summary>
            public CamPath[] ToCamPaths()
            {
                var ret_value = new CamPath[]
                    {
                        new CamPath(), null
                    };
                ret_value[0].X = StartX;
                ret_value[0].Y = Y;
                ret_value[1] = new CamPath();
                ret_value[1].X = EndX;
                ret_value[1].Y = Y;
                ret_value[1].End = true;
                return ret_value;
            }
            /// <summary>
            /// Returns the first fold that is horizontal (StartY equals EndY), has |Angle| of 90
            /// and has |StartY| equal to the given height, all within Precision. The orientation
            /// follows the angle's sign. Example: Angle −90 at StartY 100 with height 100 gives a
            /// Negativ limit at Y = 100. The result is null with selectedCamFold null when nothing
            /// matches.
            /// </summary>
            public static FoldLimit GetFromCamFold(IEnumerable<CamFold> camFoldList,
                double height,
                out CamFold selectedCamFold)
            {
                selectedCamFold = null;
                if (camFoldList == null) throw new ArgumentNullException(nameof(camFoldList));
                foreach (var item in camFoldList)
                {
                    if (!CompareFunctions.EqualWithPrecision(item.StartY, item.EndY, Precision)) continue;
                    if (!CompareFunctions.EqualWithPrecision(Math.Abs(item.Angle), AngleValue, Precision)) continue;
                    if (!CompareFunctions.EqualWithPrecision(height, Math.Abs(item.StartY), Precision)) continue;
                    selectedCamFold = item;
                    return new FoldLimit(item.Angle > 0 ? FoldOrientation.Positiv : FoldOrientation.Negativ, item.StartY, item.StartX, item.EndX);
                }
                return null;
            }
        }
        /// <summary>
        /// A 3D point that also carries the face level it was mapped to.
        /// </summary>
        private class FoldPoint : Point3D
        {
            private Niveau level;
            public Niveau Level
            {
                get { return level; }
                set { level = value; }
            }
            public FoldPoint()
            {
            }
        }
        /// <summary>
        /// The values match the fold angle that GetFromCamFold reads the sign from.
        /// </summary>
        private enum FoldOrientation : int
        {
            Positiv = 90,
            Negativ = -90
        }
        private enum FoldSide : int
        {
            Top = 0,
            Bottom = 1
        }
        /// <summary>
        /// Category value written in the header above. The class did not come with the commit; the
        /// value is chosen.
        /// </summary>
        private static class Category
        {
            internal const string Flat = "Flat"; // chosen
        }
    }
}
