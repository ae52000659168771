using System;
using System.Windows.Forms;
using ValvoNia.UI;
using ElnoRa;
using Jalvavel.Forms.Data;
using NormeLin.Base;
using NormeLin.Plm.Part;
using System.Collections.Generic;
using NormeLin.Plm.PartView;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;

using ValvoNia.Cad.Cam3D;
using NormeLin;
using ValvoNia.Cad.Cam3D.File;
using ValvoNia.Base;
using System.IO;

using ValvoNia.Services.Cad.Plate;
using ValvoNia.Services.Cad.Extensions;
using ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Cam3D.Toolings;
using Log = ValvoNia.UI.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {


#if AFFAIR_REPEATED_MEMBERS // another version of .btnPartCam3DCopy_Click's btnPartExportCam3D_Click (its ForceUserToSave guard reversed, KNIVES only); one copy is built, .btnPartCam3DCopy_Click's
        /// <summary>
        /// Diagnostic handler: exports the selected part's Cam3D data, reloads it, then runs the
        /// bench, origin, probing and plate-nesting computations and writes each result to the
        /// console. Any exception is shown in a message box, so nothing propagates to the form.
        /// </summary>
        private void btnPartExportCam3D_Click(object sender, EventArgs e)
        {
            // Declared outside the try so they are assigned inside conditions later; each stays
            // null when its computation returns null.
            Part part = null;
            Point3D betterOrigin = null;
            string probeText = default;
            Point3D nestedOrigin = null;

            Log.WriteLogClickButton(Form.btnPartExportCam3D);

            try
            {
                // ForceUserToSave is checked first; when it returns true the handler stops, as it
                // does when no part row is selected.
                if (ForceUserToSave() ||
                    Form.dgvPart.SelectedRow.Count <= 0)
                {
                    return;
                }

                // Only the first selected row is used, even if several are selected.
                var partRow = ((PartView_Row)Form.dgvPart.SelectedRow[0].DataBoundItem).GetPartRow();
                var manager = ((Part_Base_Row)partRow).GetManager(false);

                // ALL is requested so the exported data holds every level of the Cam3D model; a
                // null result ends the handler silently.
                var cam3D = ((Cam3DRowManager)manager).GetCam3D(Cam3DUpdateLevel.ALL);

                if (cam3D == null)
                {
                    return;
                }

                var cam3DFile = new Cam3DFile(cam3D);
                // Only KNIVES objects are written to the debug file.
                cam3DFile.SaveToDebug(Path.Combine(Variables.TempDirectory, Variables.TempExportCam3DFileName), Cam3DObjectType.KNIVES, true);

                // The second temp file is deleted first because AppendAllText below would
                // otherwise add to content left by an earlier click.
                if (File.Exists(Path.Combine(
                    Variables.TempDirectory, Variables.TempExportCam3DFileName2)))
                {
                    File.Delete(Path.Combine(
                    Variables.TempDirectory, Variables.TempExportCam3DFileName2));
                }

                File.AppendAllText(Path.Combine(
                Variables.TempDirectory, Variables.TempExportCam3DFileName2), cam3DFile.ToString(Cam3DObjectType.KNIVES));



                // Round trip: the text just written is read back and parsed with the same object
                // type, which exercises LoadFromString on the exported format. The loaded object
                // is not used afterwards.
                if (File.Exists(Path.Combine(
                    Variables.TempDirectory, Variables.TempExportCam3DFileName2)))
                {
                    var fileContent = File.ReadAllText(Path.Combine(
                    Variables.TempDirectory, Variables.TempExportCam3DFileName2)) as string;

                    if (!string.IsNullOrEmpty(fileContent))
                    {
                        var loadedFile = new Cam3DFile();
                        loadedFile.LoadFromString(fileContent, Cam3DObjectType.KNIVES);
                    }
                }


                // Fixed bench geometry used for every computation below. Each of the 21 sections
                // is 2000 apart, so the sections cover 20 gaps of 2000, or 40000, from the first
                // to the last.
                var configuration = new BenchWithMagnetsConfiguration();

                configuration.MagnetWidth = 230;
                configuration.MagnetHeight = 310;
                configuration.NumberOfSection = 21;
                configuration.RailWidth = 300;
                configuration.RailHeight = 12000;
                configuration.RailsDistance = 470;
                configuration.SectionDistance = 2000;
                configuration.MagnetDistance = 150;
                configuration.MagnetOffset = 250;
                configuration.FirstRail = 0;

                var bench = new BenchWithMagnets(configuration);


                // Only the first part of the project structure is examined; with no part every
                // step below is skipped.
                if ((part = ((Cam3DList<Part>)cam3D.ProjectStructure.Parts).GetFirst()) != null)
                {

                    System.Console.WriteLine("getcontour début : ");
                    // The first contour is cloned before Polygonize so the part's own tooling is
                    // not altered by the printout.
                    var coucou1 = (Path3D)(part.GetToolings().Contours[0].Contour).Clone();
                    coucou1.Polygonize(1);
                    foreach (var curve in coucou1.Curves)
                    {
                        System.Console.Write(String.Format("({0};{1}) ",
                        curve.EndPoint.X, curve.EndPoint.Y));
                    }
                    // The first curve's end point is printed again after the loop so the printed
                    // polygon comes back to its start.
                    System.Console.Write(String.Format("({0};{1}) ",
                        coucou1.Curves[0].EndPoint.X, coucou1.Curves[0].EndPoint.Y));

                    System.Console.WriteLine("ok1");
                    // The origin is searched in the MIDDLE work area with a single stop position
                    // at 0. A null result falls back to a default Point3D, so
                    // ComputeMagnetsPositions always gets a non-null origin here.
                    if ((betterOrigin = (Point3D)part.ComputeOriginFromStopPositions(configuration, BenchWorkArea.MIDDLE, new List<double> { 0 })) != null)
                    {
                        System.Console.WriteLine("betterOrigin : ");
                        System.Console.Write(String.Format("({0};{1}) ",
                                    ((Point2D)betterOrigin).X, ((Point2D)betterOrigin).Y));
                        System.Console.WriteLine("ok1");
                    }
                    else
                    {
                        betterOrigin = new Point3D();
                    }

                    // The bench built from the configuration above is replaced by the one returned
                    // here, so only the computed rails are printed.
                    bench = (BenchWithMagnets)part.ComputeMagnetsPositions(configuration, betterOrigin);

                    System.Console.WriteLine("rails :");
                    foreach (var rail in bench.Rails)
                    {
                        // Only activated magnets are printed; a rail may show its bottom magnet,
                        // its top magnet, both or neither.
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            System.Console.WriteLine(String.Format("index {0}, la coordonnée du rail {1}, coordoonée Y du bas : {2}",
                            rail.Index, rail.X, rail.BottomMagnet.Y));
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {
                            System.Console.WriteLine(String.Format("index {0}, la coordonnée du rail {1}, coordoonée Y du haut : {2}",
                            rail.Index, rail.X, rail.TopMagnet.Y));
                        }

                    }


                    System.Console.WriteLine("haut et bas : points :");
                    foreach (var rail in bench.Rails)
                    {
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            System.Console.Write(String.Format("({0};{1}) ",
                            rail.X, rail.BottomMagnet.Y));
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {                          
                            System.Console.Write(String.Format("({0};{1}) ",
                            rail.X, rail.TopMagnet.Y));
                        }

                    }
                    System.Console.WriteLine("ok1");


                    System.Console.WriteLine("Magnets bas :");
                    foreach (var rail in bench.Rails)
                    {
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            foreach (var curve in rail.BottomMagnet.Contour.Curves)
                            {
                                System.Console.Write(String.Format("({0};{1}) ",
                                curve.EndPoint.X, curve.EndPoint.Y));
                            }
                            System.Console.Write(String.Format("({0};{1}) ",
                                rail.BottomMagnet.Contour.Curves[0].EndPoint.X,
                                rail.BottomMagnet.Contour.Curves[0].EndPoint.Y));
                            System.Console.WriteLine();
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {
                            foreach (var curve in rail.TopMagnet.Contour.Curves)
                            {
                                System.Console.Write(String.Format("({0};{1}) ",
                                curve.EndPoint.X, curve.EndPoint.Y));
                            }
                            System.Console.Write(String.Format("({0};{1}) ",
                                rail.TopMagnet.Contour.Curves[0].EndPoint.X,
                                rail.TopMagnet.Contour.Curves[0].EndPoint.Y));
                            System.Console.WriteLine();
                        }

                    }

                    // Every tooling is moved by the vector to betterOrigin. The later probing,
                    // nesting and magnet steps all work on this moved part, so this must stay
                    // before them.
                    var translation = new Translation3D(part.GetTranslationVector(betterOrigin));
                    foreach (var tooling in part.GetToolings())
                    {
                        tooling.TransformBy(translation);
                    }
                    System.Console.WriteLine("ok1");

                    System.Console.WriteLine("data path3d : ");
                    var coucou = (Path3D)(part.GetToolings().Contours[0].Contour).Clone();
                    coucou.Polygonize(1);
                    foreach (var curve in coucou.Curves)
                    {
                        System.Console.Write(String.Format("({0};{1}) ",
                        curve.EndPoint.X, curve.EndPoint.Y));
                    }
                    System.Console.Write(String.Format("({0};{1}) ",
                        coucou.Curves[0].EndPoint.X, coucou.Curves[0].EndPoint.Y));

                    System.Console.WriteLine("ok1");
                    // Relative path: probe.txt is resolved against the process working directory,
                    // and a missing file throws into the catch below, so no later step runs.
                    probeText = File.ReadAllText(@"probe.txt");
                    // OrientWithProbing may reposition the part; the contour is printed again only
                    // when it returns an origin.
                    if ((nestedOrigin = (Point3D)part.OrientWithProbing(probeText, 0)) != null)
                    {
                        System.Console.WriteLine("nestedOrigin : ");
                        System.Console.Write(String.Format("({0};{1}) ",
                                    ((Point2D)nestedOrigin).X, ((Point2D)nestedOrigin).Y));
                        System.Console.WriteLine("ok1");

                        System.Console.WriteLine("data2 path3d : ");
                        var coucou2 = (Path3D)(part.GetToolings().Contours[0].Contour).Clone();
                        coucou2.Polygonize(1);
                        foreach (var curve in coucou2.Curves)
                        {
                            System.Console.Write(String.Format("({0};{1}) ",
                            curve.EndPoint.X, curve.EndPoint.Y));
                        }
                        System.Console.Write(String.Format("({0};{1}) ",
                            coucou2.Curves[0].EndPoint.X, coucou2.Curves[0].EndPoint.Y));
                        System.Console.WriteLine("ok1");


                    }

                    // The plate outline comes from a second probe file, probe1.txt, also resolved
                    // against the working directory.
                    var tutu = BenchWithMagnetsHelper.CreatePathFromProbing(File.ReadAllText(@"probe1.txt"));
                    System.Console.WriteLine("plategridTable : ");
                    foreach (var curve in tutu.Curves)
                    {
                        System.Console.Write(String.Format("({0};{1}) ",
                        curve.EndPoint.X, curve.EndPoint.Y));
                    }
                    System.Console.Write(String.Format("({0};{1}) ",
                        tutu.Curves[0].EndPoint.X, tutu.Curves[0].EndPoint.Y));
                    System.Console.WriteLine("ok1");
                    // Only Item1 of the result, whether the part fits, is used. Later steps see
                    // the part as this call leaves it.
                    var nestingResult = part.DoPlateContourNesting(tutu, 1, 10, (Transformation3D)null);
                    System.Console.WriteLine("result : ");
                    if (nestingResult.Item1)
                    {
                        System.Console.WriteLine("the part can fit on the plate with these translations");
                    }
                    else
                    {
                        System.Console.WriteLine("the part cannot fit on the plate with these translations");
                    }

                    var coucou3 = (Path3D)(part.GetToolings().Contours[0].Contour).Clone();
                    coucou3.Polygonize(1);
                    foreach (var curve in coucou3.Curves)
                    {
                        System.Console.Write(String.Format("({0};{1}) ",
                        curve.EndPoint.X, curve.EndPoint.Y));
                    }
                    System.Console.Write(String.Format("({0};{1}) ",
                        coucou3.Curves[0].EndPoint.X, coucou3.Curves[0].EndPoint.Y));
                    System.Console.WriteLine("ok1");

                    // Magnet positions are computed again with a null origin, this time for the
                    // part after probing and nesting.
                    bench = (BenchWithMagnets)part.ComputeMagnetsPositions(configuration, (Point3D)null);

                    System.Console.WriteLine("rails :");
                    foreach (var rail in bench.Rails)
                    {
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            System.Console.WriteLine(String.Format("index {0}, la coordonnée du rail {1}, coordoonée Y du bas : {2}",
                            rail.Index, rail.X, rail.BottomMagnet.Y));
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {
                            System.Console.WriteLine(String.Format("index {0}, la coordonnée du rail {1}, coordoonée Y du haut : {2}",
                            rail.Index, rail.X, rail.TopMagnet.Y));
                        }

                    }


                    System.Console.WriteLine("haut et bas : points :");
                    foreach (var rail in bench.Rails)
                    {
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            System.Console.Write(String.Format("({0};{1}) ",
                            rail.X, rail.BottomMagnet.Y));
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {
                            System.Console.Write(String.Format("({0};{1}) ",
                            rail.X, rail.TopMagnet.Y));
                        }

                    }
                    System.Console.WriteLine("ok1");


                    System.Console.WriteLine("Magnets bas :");
                    foreach (var rail in bench.Rails)
                    {
                        if (rail.BottomMagnet.IsActivated == true)
                        {
                            foreach (var curve in rail.BottomMagnet.Contour.Curves)
                            {
                                System.Console.Write(String.Format("({0};{1}) ",
                                curve.EndPoint.X, curve.EndPoint.Y));
                            }
                            System.Console.Write(String.Format("({0};{1}) ",
                                rail.BottomMagnet.Contour.Curves[0].EndPoint.X,
                                rail.BottomMagnet.Contour.Curves[0].EndPoint.Y));
                            System.Console.WriteLine();
                        }

                        if (rail.TopMagnet.IsActivated == true)
                        {
                            foreach (var curve in rail.TopMagnet.Contour.Curves)
                            {
                                System.Console.Write(String.Format("({0};{1}) ",
                                curve.EndPoint.X, curve.EndPoint.Y));
                            }
                            System.Console.Write(String.Format("({0};{1}) ",
                                rail.TopMagnet.Contour.Curves[0].EndPoint.X,
                                rail.TopMagnet.Contour.Curves[0].EndPoint.Y));
                            System.Console.WriteLine();
                        }

                    }

                    // Multi-arcs are removed before distances to the probed outline are measured.
                    part.RemoveMultiArcs();

                    var distances = part.GetDistanceBetweenPartAndProbing(tutu, true);
                    // A null or empty result prints nothing, and SimplifyPart is called only when
                    // at least one distance exists.
                    if (distances != null)
                    {
                        if (distances.Count > 0)
                        {
                            part.SimplifyPart();
                            foreach (var key in distances.Keys)
                            {
                                System.Console.WriteLine(String.Format("key: {0}, value: {1}", key, distances[key]));
                            }
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                // This is the handler's only error path; file, cast and index errors all end here.
                ElnoRa.MessageBox.Show(e1);
            }
        }
#endif
    }
}
