/*
 * Builds the 2D preview annotations for a part: chamfer labels with symbols, hole legends and
 * dimension labels along each plane. AddChamfers pairs a text label and a 16x16 symbol image at
 * the midpoint of every chamfer curve on a visible plane. AddLegends turns holeLegends.Legends
 * into holesLegends items. AddSizes places X and Y size leaders at merged coordinate values. The
 * three methods share the part, the progress bar and AddLabel; each progress step calls
 * UpdateProgressBar, and a false result makes the method return at once.
 */
#region using directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using Jalvavel.Graphics.GraphicsData;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Entities;
using devDept.Eyeshot.Control.Labels;
using System.Drawing;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad;
using Resources = ElnoRa.Graphics.Properties.Resources;
using LocalSettings = ValvoNia.Cad.LocalSettings;
using Core = ValvoNia;
using Math = System.Math;
#endregion

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        #region Functions

        #region AddChamfersOrHoles

        /// <summary>
        /// Chamfers are processed only when the part has at least one, and only after
        /// RefreshProgressBar returns true; otherwise nothing is added and the chamfers field keeps
        /// its old value.
        /// </summary>
        private void AddChamfers()
        {
            if (part.GetToolings().Chamfers != null && part.GetToolings().Chamfers.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("chamfers"));
                if (RefreshProgressBar())
                {
                    chamfers = new List<devDept.Eyeshot.Control.Labels.Label>();

                    Font fc = new Font("Arial", 8, FontStyle.Bold);
                    // bmp is the generic chamfer symbol, shared by every label whose chamfer type
                    // or side matches no case below.
                    Bitmap bmp = ToSymbol(Resources.chanf0);

                    foreach (PartChamfer ch in part.GetToolings().Chamfers)
                    {
                        // A chamfer is drawn only if its plane is marked visible, the profile has
                        // that face and a bounding box exists for the plane; all four must hold,
                        // and ContainsKey is checked first so the indexer cannot throw.
                        if (FaceVisibility.VisibleFaces.ContainsKey(ch.Plane) &&
                            FaceVisibility.VisibleFaces[ch.Plane] && profile.HasFace(ch.Plane) && bboxByPlane.ContainsKey(ch.Plane))
                        {
                            List<ICurve3D> curves = ch.GetCurves();

                            if (curves.Count > 0 && curves != null)
                            {

                                for (int cpt = 0; cpt < curves.Count; cpt++)
                                {

                                    // pos is the 3D midpoint of the curve and pos1 keeps the same
                                    // X and Y at the start point's Z; for a curve from (0,0,0) to
                                    // (10,4,6), pos is (5,2,3) and pos1 is (5,2,0).
                                    Point3D pos = new Point3D((curves[cpt].EndPoint.X + curves[cpt].StartPoint.X) / 2, (curves[cpt].EndPoint.Y + curves[cpt].StartPoint.Y) / 2, (curves[cpt].StartPoint.Z + curves[cpt].EndPoint.Z) / 2);
                                    Point3D pos1 = new Point3D((curves[cpt].EndPoint.X + curves[cpt].StartPoint.X) / 2, (curves[cpt].EndPoint.Y + curves[cpt].StartPoint.Y) / 2, curves[cpt].StartPoint.Z);
                                    Line3D ligne = new Line3D(pos, pos1);
                                    //Installation du chamfrein si existant
                                    Path2D line = ch.GetGeometryPlane2D(useTransformation, reverseNegativeView, ligne.ToPath());
                                    // Text and image share the same anchor and take opposite
                                    // horizontal alignments (MiddleLeft here, MiddleRight below),
                                    // so the label text and the symbol appear side by side instead
                                    // of overlapping.
                                    TextOnly txtLabel = new TextOnly(new devDept.Geometry.Point3D(line.StartPoint.X, line.StartPoint.Y, 0), ch.Label, fc, System.Drawing.Color.Black);
                                    txtLabel.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                                    txtLabel.FillColor = System.Drawing.Color.Transparent;

                                    devDept.Geometry.Point3D pointImg = new devDept.Geometry.Point3D(line.StartPoint.X, line.StartPoint.Y, 0);
                                    ImageOnly imageLabel = new ImageOnly(pointImg, bmp);

                                    //Ajout du texte pour la position du symbole
                                    switch (ch.Type)
                                    {
                                        case PartChamferType.Symmetric:
                                            if (ch.Side == PartChamferSide.Front)
                                                imageLabel.Image = ToSymbol(Resources.chanf_V_Top);
                                            else if (ch.Side == PartChamferSide.Back)
                                                imageLabel.Image = ToSymbol(Resources.chanf_V_Bottom);
                                            break;

                                        case PartChamferType.Y:
                                            if (ch.Side == PartChamferSide.Front)
                                                imageLabel.Image = ToSymbol(Resources.chanf_Y_Top);
                                            else if (ch.Side == PartChamferSide.Back)
                                                imageLabel.Image = ToSymbol(Resources.chanf_Y_Bottom);
                                            break;

                                        case PartChamferType.X:
                                            imageLabel.Image = ToSymbol(Resources.chanf_X);
                                            break;

                                        case PartChamferType.K:
                                            imageLabel.Image = ToSymbol(Resources.chanf_K);
                                            break;

                                        case PartChamferType.BevelPrep:
                                            if (ch.Side == PartChamferSide.Front)
                                                imageLabel.Image = ToSymbol(Resources.chanf_BevelPrep_Top);
                                            else if (ch.Side == PartChamferSide.Back)
                                                imageLabel.Image = ToSymbol(Resources.chanf_BevelPrep_Bottom);
                                            break;

                                        case PartChamferType.JPrep:
                                            if (ch.Side == PartChamferSide.Front)
                                                imageLabel.Image = ToSymbol(Resources.chanf_JPrep_Top);
                                            else if (ch.Side == PartChamferSide.Back)
                                                imageLabel.Image = ToSymbol(Resources.chanf_JPrep_Bottom);
                                            break;

                                        case PartChamferType.YJPrep:
                                            if (ch.Side == PartChamferSide.Front)
                                                imageLabel.Image = ToSymbol(Resources.chanf_YJPrep_Top);
                                            else if (ch.Side == PartChamferSide.Back)
                                                imageLabel.Image = ToSymbol(Resources.chanf_YJPrep_Bottom);
                                            break;

                                        case PartChamferType.KRPrep:
                                            imageLabel.Image = ToSymbol(Resources.chanf_KR);
                                            break;

                                        case PartChamferType.SevenTwo:
                                            imageLabel.Image = ToSymbol(Resources.chanf_7_2);
                                            break;
                                        default:
                                            break;
                                    }

                                    imageLabel.Alignment = System.Drawing.ContentAlignment.MiddleRight;

                                    // In the white 2D style the symbol colours are inverted so
                                    // that light icons stay visible on a light background.
                                    if (Core.Cad.LocalSettings.GraphicOptions.Style2D == GraphicStyle.White)
                                    {
                                        // If the label still holds the shared bmp, it gets its own
                                        // copy first, because the in-place pixel edits would
                                        // otherwise change the symbol of every later label; the
                                        // type-specific images are already fresh bitmaps from
                                        // ToSymbol.
                                        if (imageLabel.Image == bmp)
                                            imageLabel.Image = new Bitmap(bmp);
                                        for (int col = 0; col < imageLabel.Image.Height; col++)
                                            for (int lig = 0; lig < imageLabel.Image.Width; lig++)
                                            {
                                                System.Drawing.Color f = imageLabel.Image.GetPixel(lig, col);
                                                // Only pixels with some opacity are changed, and
                                                // they become fully opaque; a pixel (A 200, R 10, G
                                                // 10, B 10) becomes (255, 245, 245, 245), while
                                                // fully transparent pixels stay transparent.
                                                if (f.A > 0)
                                                {
                                                    f = System.Drawing.Color.FromArgb(255, 255 - f.R, 255 - f.G, 255 - f.B);
                                                    imageLabel.Image.SetPixel(lig, col, f);
                                                }
                                            }
                                    }

                                    if (txtLabel != null && imageLabel != null)
                                    {
                                        // Planned chamfers are always labelled with the last flag
                                        // false; machined ones are labelled with the flag true
                                        // only when machined solids are hidden, and any other
                                        // status adds no label.
                                        if (ch.Status == ToolingStatus.Planned)
                                        {
                                            AddLabel(txtLabel, ch.Id, ToolingType.Chamfer, "chamfer", ch.Plane, false);
                                            AddLabel(imageLabel, ch.Id, ToolingType.Chamfer, "chamfer", ch.Plane, false);
                                        }

                                        else if (ch.Status == ToolingStatus.Machined)
                                        {
                                            if (!viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids)
                                            {
                                                AddLabel(txtLabel, ch.Id, ToolingType.Chamfer, "chamfer", ch.Plane, true);
                                                AddLabel(imageLabel, ch.Id, ToolingType.Chamfer, "chamfer", ch.Plane, true);
                                            }
                                        }
                                    }
                                }
                                // The progress bar advances once per chamfer that passed the
                                // visibility checks, not once per curve, and a false result stops
                                // the whole method, leaving later chamfers unlabelled.
                                if (!UpdateProgressBar())
                                    return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts an icon to a bitmap and rescales it to 16x16; the intermediate bitmap is
        /// disposed by the using block, and each call returns a new bitmap that the caller owns.
        /// </summary>
        private static Bitmap ToSymbol(Icon icon)
        {
            using (Bitmap source = icon.ToBitmap())
                return new Bitmap(source, 16, 16);
        }

        #endregion

        #region AddLegends
        /// <summary>
        /// Rebuilds the hole legend items from holeLegends, advancing the progress bar once per
        /// legend and once more at the end.
        /// </summary>
        private void AddLegends()
        {
            // Legends are rebuilt only when there are outlines and partHoleProperties is non-empty; otherwise the
            // existing working legends are left as they were.
            if (outlines != null && outlines.Count > 0)
            {
                if (partHoleProperties != null)
                {
                    if (partHoleProperties.Count > 0)
                    {
                        SetProgressBarText(Traduction.TradWord("holes"));
                        if (RefreshProgressBar())
                        {
                            // Existing working legends are cleared before holesLegends is rebuilt, so each
                            // pass starts from an empty set.
                            ClearWokingLegends();

                            if (holeLegends != null && holeLegends.Legends != null && holeLegends.Legends.Count > 0)
                            {
                                SetProgressBarText(Traduction.TradWord("holes"));
                                if (RefreshProgressBar())
                                {
                                    // One legend item is created per entry in holeLegends.Legends, in the
                                    // same order.
                                    holesLegends = new List<GraphicLegendItem>();
                                    foreach (Jalvavel.Graphics.GraphicsData.LegendData legend in holeLegends.Legends)
                                    {
                                        // Each item wraps its LegendData directly; the legend data
                                        // is not checked for null here.
                                        GraphicLegendItem item = new GraphicLegendItem(legend);
                                        holesLegends.Add(item);
                                        if (!UpdateProgressBar())
                                            return;
                                    }
                                }
                            }
                            // This last step runs even when holeLegends has no legends, so the progress bar
                            // still advances once.
                            UpdateProgressBar();
                        }
                    }
                }
            }
        }
        #endregion

        #region AddSizes
        /// <summary>
        /// For each plane with a point list, the distinct X and Y values of the points are sorted,
        /// values that are too close together are merged, and each remaining value gets a leader
        /// label; nothing is added when pointsByPlane is null.
        /// </summary>
        private void AddSizes()
        {
            if (pointsByPlane != null)
            {
                Font fs = new Font("Arial", 9, FontStyle.Bold);
                foreach (PartPlane side in pointsByPlane.Keys)
                {
                    if (pointsByPlane[side] != null)
                    {
                        // Duplicates are removed by exact comparison through Contains, so values
                        // differing only by rounding noise stay separate until the tolerance pass
                        // below.
                        List<double> xs = new List<double>();
                        List<double> ys = new List<double>();

                        foreach (devDept.Geometry.Point3D pp in pointsByPlane[side])
                        {
                            if (!xs.Contains(pp.X))
                                xs.Add(pp.X);

                            if (!ys.Contains(pp.Y))
                                ys.Add(pp.Y);
                        }

                        xs.Sort();
                        ys.Sort();

                        // Merge tolerances scale with the part: 5% of the profile item length for
                        // X and 10% of the profile height for Y.
                        double deltaX = part.GetProfileItem().Length * 0.05, deltaY = part.GetProfile().GetHeight() * 0.1;


                        // Each value is compared with the one after it and the later value is
                        // removed when they are closer than deltaX; stepping i back keeps the
                        // comparison on the same kept value. With deltaX 50 and xs [0, 30, 100,
                        // 120, 500, 1000], 30 and then 120 are removed, giving [0, 100, 500,
                        // 1000].
                        int i = 0;
                        while (i < xs.Count - 2)
                        {            //correctif : ne pas parcourir l'ensemble du tableau.
                            if (Math.Abs(xs[i] - xs[i + 1]) < deltaX)
                            {
                                xs.RemoveAt(i + 1);
                                i--;
                            }

                            i++;


                        }

                        // The same merging is applied to the Y values with deltaY, using a for
                        // loop whose i-- undoes the increment after each removal.
                        for (i = 0; i < ys.Count - 2; i++)
                        {
                            if (Math.Abs(ys[i] - ys[i + 1]) < deltaY)
                            {
                                ys.RemoveAt(i + 1);
                                i--;
                            }
                        }

                        // X labels are aligned along one line at the top of the plane given by
                        // FindTopMax, with the leader offset 8 units downward.
                        double top = FindTopMax(side);

                        foreach (double x in xs)
                        {
                            // The displayed text comes from converter.SetVal on the unrounded
                            // value, while the anchor X is rounded to a whole unit.
                            string val = converter.SetVal(x);

                            LeaderAndText lt = new LeaderAndText(new devDept.Geometry.Point3D(Math.Round(x, 0), top, 0), val, fs, System.Drawing.Color.Black, new devDept.Geometry.Vector2D(0, -8));

                            lt.Alignment = System.Drawing.ContentAlignment.TopCenter;
                            // Size labels use id -1 and ToolingType.None because they are not tied
                            // to a tooling.
                            AddLabel(lt, -1, ToolingType.None, "size", side, false);
                        }

                        foreach (double y in ys)
                        {
                            string val = converter.SetVal(y);

                            // Y labels sit on the right edge of the plane's bounding box with the
                            // leader offset 8 units to the right; bboxByPlane is indexed without a
                            // ContainsKey check, so the plane must already have a box.
                            LeaderAndText lt = new LeaderAndText(new devDept.Geometry.Point3D(bboxByPlane[side].Xmax, Math.Round(y, 0), 0), val, fs, System.Drawing.Color.Black, new devDept.Geometry.Vector2D(8, 0));

                            lt.Alignment = System.Drawing.ContentAlignment.MiddleLeft;
                            AddLabel(lt, -1, ToolingType.None, "size", side, false);
                        }

                        // The progress bar advances once per plane with points, and a false result
                        // skips the planes not yet processed.
                        if (!UpdateProgressBar())
                            return;
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
