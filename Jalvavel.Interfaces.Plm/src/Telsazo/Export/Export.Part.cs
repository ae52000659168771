/*
 * Turns a cloned part and a probing JSON payload into probing output files, a placement
 * transformation and finally an exported part program, choosing each action from the current
 * RensarenStep and whether the run uses ten programs. The probing step writes a cross-shaped
 * G-code file and orients the part. Later steps first try to load a saved matrix. When that fails,
 * they nest the part contour inside the probed path. They can also save the matrix, check
 * clearance or tolerance distances against the probe and raise HMI toast messages. The part is
 * exported only when a transformation exists or the step comes before the probing-dependent steps.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad.Extensions.BenchWithMagnetsExtensions;
using Jalvavel.Fnc;
using Jalvavel.Hmi;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.RensarenEvent;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Transformation = ValvoNia.Cad.Geometry.Geometry3D.Transformation3D;
namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    public partial class Export : IProjectExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
    {
        private sealed partial class gi
        {
            #region Part
            /// <summary>
            /// Sets fncFilePath through dyu.dym.ExportPart on success, or shows a NestingFail toast
            /// when a probing-dependent step ends without a transformation.
            /// </summary>
            internal void dyv()
            {
                // Stays null unless a saved matrix is read or nesting returns one, and that null
                // decides whether the part is exported at the end.
                Transformation probingTransfo = null;
                // Works on a clone of the Cam3D so that orienting and transforming the toolings
                // leave partRow untouched.
                Part newPart = ((partRow.Cam3D.Clone() as ValvoNia.Cad.Cam3D.Cam3D).ProjectStructure.Parts).GetFirst();
                RensarenStep rensarenStep = dyu.dym.rensarenStep;
                bool isTenPrograms = dyu.IsTenPrograms;

                // Steps at or before PROBING (ten programs) or NONE (otherwise) skip all probing
                // work and fall through to the export check.
                if ((rensarenStep > RensarenStep.PROBING && isTenPrograms) || (rensarenStep > RensarenStep.NONE && !isTenPrograms))
                {
                    try
                    {
                        string probingData = (dyu.parameters as RensarenMessageParams).ProbingData;
                        // For example, project "Proj", part "A" and step POSITIONING give "Proj,
                        // A, POSITIONING" plus extensionPositioning, and later file names are
                        // derived from this string.
                        string filename = Path.Combine(dyu.exportFolderPath, newPart.GetProject().Name + ", " + newPart.Name + ", " + rensarenStep.ToString() + extensionPositioning);

                        // The probing step itself only orients the part and writes the probe
                        // preview, so it never produces probingTransfo.
                        if ((rensarenStep == RensarenStep.PROBING_RACK && isTenPrograms) || (rensarenStep == RensarenStep.PROBING && !isTenPrograms))
                        {
                            newPart.OrientWithProbing(probingData);

                            // The existing file is overwritten because append is false, and the
                            // finally block closes it even if parsing throws.
                            StreamWriter write = new InvariantStreamWriter(filename + extensionFitWarrantiedProbing, false);
                            try
                            {
                                // Deserialized as dynamic so each item's CL4 list and its x, y and
                                // z members resolve at run time, and a null result writes an empty
                                // file.
                                dynamic probingItems = JsonConvert.DeserializeObject<List<object>>(probingData);
                                if (probingItems != null)
                                {
                                    foreach (var item in probingItems)
                                    {
                                        double diameter = 100;

                                        // Each CL4 point gets a cross 100 wide: x=10, y=20 gives
                                        // G01 X10 Y20 Z100, G00 X-40 Y20, G01 X60 Y20, G00 X10
                                        // Y-30, G01 X10 Y70.
                                        foreach (var item2 in item.CL4)
                                        {
                                            // The argument order puts the diameter in Z and the
                                            // point in X and Y.
                                            write.WriteLine("G01 X{1} Y{2} Z{0}", diameter, item2.x, item2.y);
                                            write.WriteLine("G00 X{0} Y{1}", item2.x - diameter / 2, item2.y);
                                            write.WriteLine("G01 X{0} Y{1}", item2.x + diameter / 2, item2.y);
                                            write.WriteLine("G00 X{0} Y{1}", item2.x, item2.y - diameter / 2);
                                            write.WriteLine("G01 X{0} Y{1}", item2.x, item2.y + diameter / 2);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                write.Close();
                            }
                        }
                        else
                        {
                            // The same probing data, turned into a Path3D, is the contour used for
                            // nesting and for the distance checks below.
                            Path3D probingPath = ValvoNia.Services.Cad.Plate.BenchWithMagnetsHelper.CreatePathFromProbing(probingData);

                            StreamWriter write = new InvariantStreamWriter(filename + extensionFitWarrantiedProbing, false);
                            try
                            {
                                dynamic probingItems = JsonConvert.DeserializeObject<List<object>>(probingData);
                                if (probingItems != null)
                                {
                                    foreach (var item in probingItems)
                                    {
                                        // Within each item the first CL4 point is a rapid G00 move
                                        // and the following points are G01 moves, so separate
                                        // items are not joined by feed moves.
                                        bool begin = true;
                                        foreach (var item2 in item.CL4)
                                        {
                                            write.WriteLine("{0} X{1} Y{2} Z{3}", begin ? "G00" : "G01", item2.x, item2.y, item2.z);
                                            begin = false;
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                write.Close();
                            }

                            // Only the steps strictly between these bounds reuse a matrix saved by
                            // an earlier step, and those steps skip nesting when the read
                            // succeeds.
                            if ((isTenPrograms && rensarenStep > RensarenStep.POSITIONING && rensarenStep < RensarenStep.TOLERANCE_CONTROL) || (!isTenPrograms && rensarenStep > RensarenStep.PROBING_RACK && rensarenStep < RensarenStep.UNWARRANTIED_POSITIONING))
                            {
                                try
                                {
                                    var serializer = new XmlSerializer(typeof(Matrix));

                                    // Replacing the step and extension suffix turns "Proj, A,
                                    // ANGLES"+extensionPositioning into "Proj, A,
                                    // "+extensionHolesAfterProbing (or extensionProbing), keeping
                                    // the trailing comma and space.
                                    using (XmlReader read = new XmlTextReader(new StreamReader(filename.Replace(rensarenStep.ToString() + extensionPositioning, isTenPrograms ? extensionHolesAfterProbing : extensionProbing), System.Text.Encoding.UTF8)) { DtdProcessing = DtdProcessing.Prohibit })
                                    {
                                        // A missing or invalid file is swallowed by the empty
                                        // catch, which leaves probingTransfo null so nesting runs
                                        // instead.
                                        probingTransfo = new Transformation((Matrix)serializer.Deserialize(read));
                                    }

                                }
                                catch { }
                            }

                            // These steps replace the orientation with the probing JSON saved next
                            // to the export, named without the step, such as "Proj,
                            // A"+extension_json_holes.
                            if ((isTenPrograms && rensarenStep >= RensarenStep.ANGLES && rensarenStep <= RensarenStep.TOLERANCE_CONTROL) || (!isTenPrograms && rensarenStep >= RensarenStep.PROBING && rensarenStep <= RensarenStep.UNWARRANTIED_POSITIONING))
                            {
                                try
                                {
                                    StreamReader read2 = new StreamReader(Path.Combine(dyu.exportFolderPath, newPart.GetProject().Name + ", " + newPart.Name + (isTenPrograms ? extension_json_holes : extension_json)));
                                    probingData = read2.ReadToEnd();

                                    read2.Close();

                                    newPart.OrientWithProbing(probingData);
                                }
                                catch { }
                            }

                            // A loaded matrix is applied directly to every tooling, and the
                            // orientation above is not redone through nesting.
                            if (probingTransfo != null)
                            {
                                foreach (PartTooling tooling in newPart.GetToolings())
                                {
                                    tooling.TransformBy(probingTransfo);
                                }
                            }
                            else
                            {
                                #region speed
                                //Speed of the algorithm
                                #region start time
                                var start = DateTime.Now;
                                #endregion start time

                                // Nests the part in the probed contour with 5 and 10 as arguments,
                                // and the returned transformation, possibly null, replaces
                                // probingTransfo.
                                bool fitted;
                                (fitted, probingTransfo) = newPart.DoPlateContourNesting(probingPath, 5d, 10d, null);
                                #region end time
                                var end = DateTime.Now;
                                #endregion end time

                                #region Elapsed time
                                var resultTime = end.Subtract(start);
                                #endregion Elapsed time


                                // Only the elapsed nesting time is written to the console; the
                                // result is not used further.
                                Console.WriteLine(resultTime.ToString());


                                if (fitted)
                                {
                                    // On the listed steps a fitted part is also checked against
                                    // the probe for clearance, using a clone so that
                                    // RemoveMultiArcs does not change newPart.
                                    if ((isTenPrograms && (rensarenStep == RensarenStep.ANGLES || rensarenStep == RensarenStep.POSITIONING || rensarenStep == RensarenStep.TOLERANCE_CONTROL)) || (!isTenPrograms && (rensarenStep == RensarenStep.PROBING || rensarenStep == RensarenStep.UNWARRANTIED_POSITIONING)))
                                    {
                                        bool tooClose = false;
                                        Part part = newPart.ClonePart(false);
                                        RemoveMultiArcs(part);
                                        // The distances are kept on dyu.dym, so they outlive this
                                        // method for later use.
                                        dyu.dym.clearanceDistances = part.GetDistanceBetweenPartAndProbing(probingPath);
                                        for (int i = 0; i < dyu.dym.clearanceDistances.Count; i++)
                                        {
                                            // Any single distance under 3 sets the flag, and later
                                            // values cannot clear it.
                                            if (dyu.dym.clearanceDistances[i] < 3)
                                            {
                                                tooClose = true;
                                            }
                                        }
                                        if (tooClose)
                                        {
                                            using (HmiHelper hmiHelper = new HmiHelper(dyu.wsTable.GetFirst().WS_IP_ADDRESS.ToString()))
                                            {
                                                using (HmiHelper toastHelper = new HmiHelper(dyu.wsTable.GetFirst().WS_IP_ADDRESS.ToString()))
                                                {
                                                    // The warning is only a toast, so a fit that is too
                                                    // close still keeps probingTransfo and the part is
                                                    // still exported.
                                                    toastHelper.PutToastMessage("NestingFail", new Dictionary<string, string> { { "PIECE_Key", "#needToAddTranslation#" } }, true, 2);
                                                }
                                            }
                                        }
                                    }
                                }

                                #endregion speed
                            }

                            if (probingTransfo != null)
                            {
                                // Only the step that first produces the transformation saves it,
                                // so the later steps above can read it back.
                                if ((isTenPrograms && rensarenStep == RensarenStep.POSITIONING) || (!isTenPrograms && rensarenStep == RensarenStep.PROBING_RACK))
                                {
                                    var serializer = new XmlSerializer(typeof(Matrix));
                                    StringBuilder sb = new StringBuilder();
                                    XmlWriter tw = XmlWriter.Create(sb);
                                    // The matrix is serialized into a StringBuilder and then
                                    // reloaded as an XmlDocument, which is what is saved to the
                                    // UTF-8 stream.
                                    serializer.Serialize(tw, probingTransfo.Matrix);
                                    // Path.ChangeExtension replaces only the text after the last
                                    // dot of filename, so the step name stays in the matrix file
                                    // name.
                                    write = new StreamWriter(
(Path.ChangeExtension(filename, extension_matrix)), false, System.Text.Encoding.UTF8);
                                    try
                                    {
                                        XmlDocument doc = new XmlDocument();
                                        doc.LoadXml(sb.ToString());
                                        doc.Save(write);
                                    }
                                    finally
                                    {
                                        write.Close();
                                    }
                                }
                            }
                            if (probingTransfo != null)
                            {
                                // The final tolerance step records signed distances in toleranceDistances; a
                                // failure here is logged and does not stop program output.
                                if ((isTenPrograms && rensarenStep == RensarenStep.TOLERANCE_CONTROL) || (!isTenPrograms && rensarenStep == RensarenStep.UNWARRANTIED_POSITIONING))
                                {
                                    try
                                    {
                                        // Like the clearance check, this measures a clone with
                                        // multi-arcs removed and stores the result on dyu.dym.
                                        Part part = newPart.ClonePart(false);
                                        RemoveMultiArcs(part);
                                        dyu.dym.toleranceDistances =
                                            part.GetDistanceBetweenPartAndProbing(probingPath, true);
                                    }
                                    catch (Exception exc)
                                    {
                                        Log.WriteLog(exc, "", "", false);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any exception in the probing work is logged and swallowed, so control
                        // always reaches the export check with whatever probingTransfo holds.
                        Log.WriteLog(exc, "", "", false);
                    }
                }
                // Early steps export without a transformation; for example, in ten-program mode
                // any step before ANGLES exports the part unmodified.
                if (probingTransfo != null || (isTenPrograms && rensarenStep < RensarenStep.ANGLES) || (!isTenPrograms && rensarenStep < RensarenStep.PROBING_RACK))
                {
                    fncFilePath = dyu.dym.ExportPart(newPart, dyu.exportFolderPath, dyu.rensaren);
                    return;
                }

                // Reached when a probing-dependent step ends without a transformation, and the
                // part is then left unexported.
                using (HmiHelper hmiHelper = new HmiHelper(dyu.wsTable.GetFirst().WS_IP_ADDRESS.ToString()))
                {
                    hmiHelper.PutToastMessage("NestingFail", new Dictionary<string, string> { { "PIECE_Key", "#needToAddTranslation#" } }, true, 0);
                }
            }
            #endregion part
        }
    }
}
