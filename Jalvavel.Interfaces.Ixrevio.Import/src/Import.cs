/*
 * Adds bevel chamfers, read from a header block in the DXF file, to the cut contour of each part
 * after the base import work step has run. BgwImportDoWork drives the flow. For each part it reads
 * the three bevel tool codes from the file's header block with GetHeaderToolCodes, groups the four
 * curves of the first cut contour by bounding-box corners with GetChamferCurveId, and turns each
 * code into a PartChamfer through GetPartChamfer and the Compute methods. The options field is
 * shared state: it names the header block and the header table entries to read, supplies the
 * chamfer angles, and is replaced through SetOptions or DeserializeOptions. ShowDialogOptions
 * checks the license before it shows the options form.
 */
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Import;
using Jalvavel.Forms;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using Jalvavel.Processes.Api.Model.Link;
using LinkOptions = Jalvavel.Processes.Api.Model.Link.LinkOptions;

namespace Jalvavel.Interfaces.Ixrevio.Import
{
    /// <summary>
    /// Builds on the base Autocad2D import and adds the chamfer step, the IXREVIO options handling
    /// and a license check before the options dialog.
    /// </summary>
    public class Import : Plm.Autocad2D.Import.Import
    {
        /// <summary>
        /// Shared keys for the header tool codes and the contour curve groups, so a code read for
        /// one side is applied to the curves found on that same side.
        /// </summary>
        private enum BevelSide { BVT1, BVT2, BVT3 }

        public override string Name => "IXREVIO";

        private bool readOnly;
        /// <summary>
        /// Feature entry looked up once in the constructor from VelviLor.Manager's complete feature
        /// list under the CustomInterface feature.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Current options: GetHeaderToolCodes and IsHeaderBlock read the header settings from it
        /// and the Compute methods read the tool angles, so replacing it changes the next import
        /// run.
        /// </summary>
        private IxrevioImportOptions options;

        /// <summary>
        /// Starts with default options, so the header lookup and the Compute methods have options
        /// to read before SetOptions or DeserializeOptions is called.
        /// </summary>
        public Import()
        {
            softProtect = VelviLor.Manager.CompleteFeatureInfoList[ValvoNia.Base.Features.CustomInterface];
            this.options = new IxrevioImportOptions();
        }

        /// <summary>
        /// Runs on the background worker. The base work runs first, then importResult is replaced,
        /// so afterwards it holds only the parts that pass the error check here. Parts with an
        /// Error level problem are neither reported nor added.
        /// </summary>
        protected override void BgwImportDoWork(object sender, DoWorkEventArgs e)
        {
            base.BgwImportDoWork(sender, e);

          
            importResult = new ImportResult();

            // This total covers all parts in all files. The percentage below divides the count
            // of parts reached so far by it.
            int numberParts = dxfFileCollection.Files.SelectMany(f => f.Parts).Count();
            // Counts every part, including those skipped for errors, so the percentage reaches 100
            // only when the last part passes the check.
            int indexPartTotal = 0;

            for (int indexLine = 0; indexLine < dxfFileCollection.Files.Count; indexLine++)
            {
                for(int indexPart = 0; indexPart < dxfFileCollection.Files[indexLine].Parts.Count; indexPart++)
                {
                    indexPartTotal++;

                    // Read per part from that part's file. A file without a header block, or a
                    // header lacking the bevel attributes, gives an empty dictionary, so the bevel
                    // loop below adds nothing.
                    Dictionary<BevelSide, string> headerToolCodes = this.GetHeaderToolCodes(dxfFileCollection.Files[indexLine] as DxfFile);

                    if (!dxfFileCollection.Files[indexLine].Parts[indexPart].HasError(CadImportErrorLevel.Error))
                    {
                        string partNomenclature = dxfFileCollection.Files[indexLine].Parts[indexPart].Nomenclature.Part;

                        // Example: with 8 parts in all, the third part reached reports (int)(3 *
                        // 100 / 8.0) = 37 percent.
                        bgwImport.ReportProgress((int) ((double) indexPartTotal * 100 / numberParts), partNomenclature);

                        // Only the first Cam3D part is processed. An empty structure skips the
                        // chamfers, but the part is still added to the result below.
                        Part part = dxfFileCollection.Files[indexLine].Parts[indexPart].Cam3D.ProjectStructure.Parts.FirstOrDefault();

                        if (part != null)
                        {
                            Profile profile = part.GetProfile();

                            // Profiles of type ProfileBar4Sides are left without chamfers.
                            if (!(profile is ProfileBar4Sides))
                            {
                                // recupérer le contour
                                PartContour partContour = part.GetToolings()?.Contours?.FirstOrDefault(c => c.Type == PartContourType.Cut);

                                // Only the first contour of type Cut is used. A part without
                                // toolings or without such a contour is added unchanged.
                                if (partContour != null)
                                {
                                    // The corner matching in GetChamferCurveId needs exactly four
                                    // curves. Any other count, or a missing path, skips this
                                    // part's chamfers.
                                    if (partContour.Path3D?.Curves?.Count == 4)
                                    {
                                        // recupérer les faces du contour
                                        Dictionary<BevelSide, List<int>> contourCurveId = this.GetChamferCurveId(partContour);

                                        // Iterates only the sides that have a header code, so a
                                        // side found in the contour but missing from the header
                                        // gets no chamfer.
                                        foreach (BevelSide bevel in headerToolCodes.Keys)
                                        {
                                            if (contourCurveId.ContainsKey(bevel))
                                            {
                                                if (contourCurveId[bevel] != null && contourCurveId[bevel].Count > 0)
                                                {
                                                    // Pour les faces conserver. on crée le chanfrein correspondant via le code tool id du header
                                                    foreach (int curveId in contourCurveId[bevel])
                                                    {
                                                        // A new chamfer is built for each curve, so two
                                                        // curves on one side get separate tooling objects
                                                        // with the same settings. An unknown or malformed
                                                        // code returns null, and that curve is skipped.
                                                        PartChamfer chamfer = this.GetPartChamfer(part.GetProfile(), headerToolCodes[bevel]);

                                                        if (chamfer != null)
                                                        {
                                                            // Ties the chamfer to the contour by its id and to
                                                            // one curve by its index in Path3D.Curves, which is
                                                            // the index GetChamferCurveId stored.
                                                            chamfer.ContourId = partContour.Id;
                                                            chamfer.CurvesId.Add(curveId);

                                                            part.AddTooling(chamfer);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                              }
                        }

                        // Added whether or not any chamfer was created, as long as the part passed
                        // the error check.
                        importResult.Add(dxfFileCollection.Files[indexLine].Parts[indexPart].Cam3D);
                    }
                }
            }
        }

        /// <summary>
        /// Throws ProtectException when CheckLicense fails, before any form is built. The form is
        /// loaded, set read-only as the field says, shown through ShowDialog, and disposed by the
        /// using block; its dialog result is returned.
        /// </summary>
        public override DialogResult ShowDialogOptions()
        {
            if (!this.CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult result = DialogResult.None;

            using (FormImportOptionsManager form = new FormImportOptionsManager(options, readOnly, false, false))
            {
                form.Load();
                form.SetReadOnly(readOnly);
                result = form.ShowDialog();
            }

            return result;
        }

        /// <summary>
        /// A null argument keeps the current options. Any other type than IxrevioImportOptions is
        /// rejected, so the base import never gets foreign options.
        /// </summary>
        public override void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var option = options as IxrevioImportOptions;

                if (option == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = option;
                // The base import receives only the embedded base options, which also carry the
                // header block name and the header table used by this class.
                base.SetOptions(this.options.BaseImportOptions);
            }
        }

        /// <summary>
        /// Returns the held object itself, so changes the caller makes to it reach the next import.
        /// </summary>
        public override LinkOptions GetOptions()
        {
            return options;
        }

        public override string SerializeOptions()
        {
            // Serialized through LinkDllLoader; DeserializeOptions reads it back by requesting the
            // IxrevioImportOptions type.
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// If the XML does not give IxrevioImportOptions, defaults are used, so options is never null
        /// after this call.
        /// </summary>
        public override void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(IxrevioImportOptions)) as IxrevioImportOptions;

            if (options == null)
            {
                options = new IxrevioImportOptions();
            }
        }

        #region ChamferPreparation

        /// <summary>
        /// Groups the contour's curves by the pair of bounding-box corners they join. A corner
        /// counts as nearest to an end point only when it is strictly closer than the other three.
        /// Both directions map to the same side: P0–P1 gives BVT2, P2–P3 gives BVT1, and P1–P2 and
        /// P0–P3 give BVT3. A curve joining diagonal corners (P0–P2 or P1–P3), or one with a tie,
        /// is left out. A side appears as a key only when at least one curve falls on it.
        /// </summary>
        private Dictionary<BevelSide, List<int>> GetChamferCurveId(PartContour partContour)
        {
            if (partContour == null)
            {
                throw new ArgumentNullException("partContour is null");
            }



            Dictionary<BevelSide, List<int>> result = new Dictionary<BevelSide, List<int>>();

            // Repeats the caller's checks, so a contour of another type or curve count gives an
            // empty dictionary rather than a partial grouping.
            if (partContour.Type == PartContourType.Cut && partContour.Path3D.Curves.Count == 4)
            {
                BoundingBox3D boundingBox3D = partContour.Path3D.BoundingBox;

                for (int indexCurve = 0; indexCurve < partContour.Path3D.Curves.Count; indexCurve++)
                {
                    Point3D start = partContour.Path3D.Curves[indexCurve].StartPoint;
                    Point3D end = partContour.Path3D.Curves[indexCurve].EndPoint;

                    // Example: a curve starting nearest P0 and ending nearest P1 goes under BVT2,
                    // while one starting nearest P0 and ending nearest P2 matches neither inner
                    // branch and is dropped.
                    if (start.DistanceTo(boundingBox3D.P0) < start.DistanceTo(boundingBox3D.P1)
                        && start.DistanceTo(boundingBox3D.P0) < start.DistanceTo(boundingBox3D.P2)
                        && start.DistanceTo(boundingBox3D.P0) < start.DistanceTo(boundingBox3D.P3))
                    {
                        if (end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P0)
                            && end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P2)
                            && end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P3))
                        {
                            // Lists are created on first use, so every key present holds at least
                            // one curve index, and each curve lands in at most one list because
                            // the branches exclude each other.
                            if (!result.ContainsKey(BevelSide.BVT2))
                            {
                                result.Add(BevelSide.BVT2, new List<int>());
                            }

                            result[BevelSide.BVT2].Add(indexCurve);
                        }
                        else if (end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P0)
                                 && end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P1)
                                 && end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P2))
                        {
                            if (!result.ContainsKey(BevelSide.BVT3))
                            {
                                result.Add(BevelSide.BVT3, new List<int>());
                            }

                            result[BevelSide.BVT3].Add(indexCurve);
                        }
                    }
                    else if (start.DistanceTo(boundingBox3D.P1) < start.DistanceTo(boundingBox3D.P0)
                             && start.DistanceTo(boundingBox3D.P1) < start.DistanceTo(boundingBox3D.P2)
                             && start.DistanceTo(boundingBox3D.P1) < start.DistanceTo(boundingBox3D.P3))
                    {
                        if (end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P1)
                            && end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P2)
                            && end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P3))
                        {
                            if (!result.ContainsKey(BevelSide.BVT2))
                            {
                                result.Add(BevelSide.BVT2, new List<int>());
                            }

                            result[BevelSide.BVT2].Add(indexCurve);
                        }
                        else if (end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P0)
                                 && end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P1)
                                 && end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P3))
                        {
                            if (!result.ContainsKey(BevelSide.BVT3))
                            {
                                result.Add(BevelSide.BVT3, new List<int>());
                            }

                            result[BevelSide.BVT3].Add(indexCurve);
                        }
                    }
                    else if (start.DistanceTo(boundingBox3D.P2) < start.DistanceTo(boundingBox3D.P0)
                             && start.DistanceTo(boundingBox3D.P2) < start.DistanceTo(boundingBox3D.P1)
                             && start.DistanceTo(boundingBox3D.P2) < start.DistanceTo(boundingBox3D.P3))
                    {
                        if (end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P0)
                            && end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P2)
                            && end.DistanceTo(boundingBox3D.P1) < end.DistanceTo(boundingBox3D.P3))
                        {
                            if (!result.ContainsKey(BevelSide.BVT3))
                            {
                                result.Add(BevelSide.BVT3, new List<int>());
                            }

                            result[BevelSide.BVT3].Add(indexCurve);

                        }
                        else if (end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P0)
                                 && end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P1)
                                 && end.DistanceTo(boundingBox3D.P3) < end.DistanceTo(boundingBox3D.P2))
                        {
                            if (!result.ContainsKey(BevelSide.BVT1))
                            {
                                result.Add(BevelSide.BVT1, new List<int>());
                            }

                            result[BevelSide.BVT1].Add(indexCurve);
                        }
                    }
                    else if (start.DistanceTo(boundingBox3D.P3) < start.DistanceTo(boundingBox3D.P0)
                             && start.DistanceTo(boundingBox3D.P3) < start.DistanceTo(boundingBox3D.P1)
                             && start.DistanceTo(boundingBox3D.P3) < start.DistanceTo(boundingBox3D.P2))
                    {
                        if (end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P0)
                            && end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P1)
                            && end.DistanceTo(boundingBox3D.P2) < end.DistanceTo(boundingBox3D.P3))
                        {
                            if (!result.ContainsKey(BevelSide.BVT1))
                            {
                                result.Add(BevelSide.BVT1, new List<int>());
                            }

                            result[BevelSide.BVT1].Add(indexCurve);
                        }
                        else if (end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P1)
                                 && end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P2)
                                 && end.DistanceTo(boundingBox3D.P0) < end.DistanceTo(boundingBox3D.P3))
                        {
                            if (!result.ContainsKey(BevelSide.BVT3))
                            {
                                result.Add(BevelSide.BVT3, new List<int>());
                            }

                            result[BevelSide.BVT3].Add(indexCurve);
                        }
                    }



                }
            }

            return result;
        }

        /// <summary>
        /// Takes the first entity that IsHeaderBlock accepts; with none, DefaultIfEmpty makes
        /// blockHeader null and the result is empty. The attribute names come from the header table
        /// entries with ids 17, 18 and 19, which fill BVT1, BVT2 and BVT3. A missing attribute
        /// leaves that side out, and each value found is stored as its ToString text.
        /// </summary>
        private Dictionary<BevelSide, string> GetHeaderToolCodes(DxfFile file)
        {
            Dictionary<BevelSide, string> result = new Dictionary<BevelSide, string>();

            IEnumerable<DxfEntity> entities = file.Entities.Where(e => this.IsHeaderBlock(e));
            BlockReference blockHeader = entities.Select(e => e.EyeShotEntity as BlockReference).DefaultIfEmpty().First();

            if (blockHeader != null)
            {
                devDept.Eyeshot.AttributeReference attributeReference;

                if (blockHeader.Attributes.TryGetValue(options.BaseImportOptions.HeaderTable.GetById(17).Value, out attributeReference)) { result.Add(BevelSide.BVT1, attributeReference.ToString()); }
                if (blockHeader.Attributes.TryGetValue(options.BaseImportOptions.HeaderTable.GetById(18).Value, out attributeReference)) { result.Add(BevelSide.BVT2, attributeReference.ToString()); }
                if (blockHeader.Attributes.TryGetValue(options.BaseImportOptions.HeaderTable.GetById(19).Value, out attributeReference)) { result.Add(BevelSide.BVT3, attributeReference.ToString()); }
            }

            return result;
        }

        /// <summary>
        /// Dispatches on the code's prefix, tested in this order: B without BT anywhere, B with BT,
        /// C, LM, R. The BT test looks at the whole string, so B10BT5 goes to ComputeBTChamfer.
        /// Null, empty or any other prefix returns null, which the caller treats as no chamfer. The
        /// tests are case-sensitive.
        /// </summary>
        private PartChamfer GetPartChamfer(Profile profile, string tool)
        {
            if (profile == null)
            {
                throw new ArgumentNullException("profile is null");
            }

            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool))
            {
                if (tool.StartsWith("B") && !(tool.Contains("BT")))
                {
                    result = this.ComputeBChamfer(profile, tool);
                }
                else if ((tool.StartsWith("B") && tool.Contains("BT")))
                {
                    result = this.ComputeBTChamfer(profile, tool);
                }
                else if (tool.StartsWith("C"))
                {
                    result = this.ComputeCChamfer(profile, tool);
                }
                else if (tool.StartsWith("LM"))
                {
                    result = this.ComputeLMChamfer(profile, tool);
                }
                else if (tool.StartsWith("R"))
                {
                    result = this.ComputeRChamfer(profile, tool);
                }
            }

            return result;
        }

        /// <summary>
        /// Every B is removed, not only the prefix, and the rest must be digits only, so a decimal
        /// point or a sign makes the method return null. Example: B12 on a web thickness of 20
        /// gives a symmetric chamfer on the first side with angle ToolB and heel height 20 − 12 =
        /// 8.
        /// </summary>
        private PartChamfer ComputeBChamfer(Profile profile, string tool)
        {
            bool flagDigit = true;
            int indexDigit = 0;
            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool))
            {
                if (tool.StartsWith("B") && !(tool.Contains("BT")))
                {
                    tool = tool.Replace("B", "");

                    // Stops at the first non-digit and leaves flagDigit false, which skips the
                    // chamfer.
                    while (flagDigit && indexDigit < tool.Length)
                    {
                        flagDigit = char.IsDigit(tool[indexDigit]);
                        indexDigit++;
                    }

                    if (flagDigit)
                    {
                        double distanceFromStartPoint = ConversionFunctions.StringToDouble(tool);

                        result = new PartChamfer(PartChamferType.Symmetric, PartChamferSide.FirstSide);
                        result.Angle = this.options.ToolB;

                        // The heel is measured back from the web thickness, unlike the LM and R
                        // codes, whose number is the heel height itself.
                        result.HeelHeight = profile.GetWebThickness(false) - distanceFromStartPoint;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Splits the code at the first BT: the digits before it give the distance and the digits
        /// after it give the reduction height, and both parts must be digits only. Example: B10BT5
        /// gives 10 and 5. On a web thickness of 20, the scarf chamfer gets heel height 20 − 10 − 5
        /// = 5 and reduction height 5, with angle ToolB and reduction angle ToolBT.
        /// </summary>
        private PartChamfer ComputeBTChamfer(Profile profile, string tool)
        {
            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool) && tool[0] == 'B' && tool.Contains("BT"))
            {
                int indexSeparator = tool.IndexOf("BT");
                int indexDigitSide1 = 0;
                int indexDigitSide2 = 0;
                bool flagDigit1 = true;
                bool flagDigit2 = true;

                string side1 = tool.Substring(indexSeparator, tool.Length - indexSeparator);

                // Removes every occurrence of the BT tail and then every B, which leaves only the
                // distance digits in tool.
                tool = tool.Replace(side1, "");
                tool = tool.Replace("B", "");
                side1 = side1.Replace("BT", "");

                while (flagDigit1 && indexDigitSide1 < tool.Length)
                {
                    flagDigit1 = char.IsDigit(tool[indexDigitSide1]);
                    indexDigitSide1++;
                }

                indexDigitSide2 = 0;

                while (flagDigit2 && indexDigitSide2 < side1.Length)
                {
                    flagDigit2 = char.IsDigit(side1[indexDigitSide2]);
                    indexDigitSide2++;
                }

                if (flagDigit1 && flagDigit2)
                {
                    double distanceFromStartPoint = ConversionFunctions.StringToDouble(tool);
                    double reduct1Height = ConversionFunctions.StringToDouble(side1);

                    result = new PartChamfer(PartChamferType.Scarf, PartChamferSide.Plain);
                    result.Angle = this.options.ToolB;
                    result.ReducAngle1 = this.options.ToolBT;

                    result.HeelHeight = profile.GetWebThickness(false) - distanceFromStartPoint - reduct1Height;
                    result.ReducHeight1 = reduct1Height;
                }
            }

            return result;
        }

        /// <summary>
        /// Example: C8 gives a plain scarf chamfer with reduction angle ToolC and reduction height
        /// 8. No heel height or main angle is set here, and every C in the code is removed before
        /// the digit check.
        /// </summary>
        private PartChamfer ComputeCChamfer(Profile profile, string tool)
        {
            bool flagDigit = true;
            int indexDigit = 0;

            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool) && tool[0] == 'C')
            {
                tool = tool.Replace("C", "");

                while (flagDigit && indexDigit < tool.Length)
                {
                    flagDigit = char.IsDigit(tool[indexDigit]);
                    indexDigit++;
                }

                if (flagDigit)
                {
                    double distanceFromStartPoint = ConversionFunctions.StringToDouble(tool);

                    result = new PartChamfer(PartChamferType.Scarf, PartChamferSide.Plain);
                    result.ReducAngle1 = this.options.ToolC;

                    result.ReducHeight1 = distanceFromStartPoint;
                }
            }

            return result;
        }

        /// <summary>
        /// Example: LM6 gives a symmetric first-side chamfer with angle ToolLM and heel height 6.
        /// Replace removes every LM, so LM6LM2 reads as 62.
        /// </summary>
        private PartChamfer ComputeLMChamfer(Profile profile, string tool)
        {
            bool flagDigit = true;
            int indexDigit = 0;

            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool) && tool.StartsWith("LM"))
            {
                tool = tool.Replace("LM", "");

                while (flagDigit && indexDigit < tool.Length)
                {
                    flagDigit = char.IsDigit(tool[indexDigit]);
                    indexDigit++;
                }

                if (flagDigit)
                {
                    double distanceFromStartPoint = ConversionFunctions.StringToDouble(tool);

                    result = new PartChamfer(PartChamferType.Symmetric, PartChamferSide.FirstSide);
                    result.Angle = this.options.ToolLM;

                    result.HeelHeight = distanceFromStartPoint;
                }
            }

            return result;
        }

        /// <summary>
        /// Example: R4 gives a symmetric first-side chamfer with angle ToolR and heel height 4.
        /// Every R in the code is removed before the digit check.
        /// </summary>
        private PartChamfer ComputeRChamfer(Profile profile, string tool)
        {
            bool flagDigit = true;
            int indexDigit = 0;

            PartChamfer result = null;

            if (!string.IsNullOrEmpty(tool) && tool.StartsWith("R"))
            {
                tool = tool.Replace("R", "");

                while (flagDigit && indexDigit < tool.Length)
                {
                    flagDigit = char.IsDigit(tool[indexDigit]);
                    indexDigit++;
                }

                if (flagDigit)
                {
                    double distanceFromStartPoint = ConversionFunctions.StringToDouble(tool);

                    result = new PartChamfer(PartChamferType.Symmetric, PartChamferSide.FirstSide);
                    result.Angle = this.options.ToolR;

                    result.HeelHeight = distanceFromStartPoint;
                }
            }

            return result;
        }

        #endregion
        #region Predicate
        /// <summary>
        /// Applies ToUpper to both block names, so the match ignores letter case. Entities that are
        /// not block references never match.
        /// </summary>
        private bool IsHeaderBlock(DxfEntity entity) => entity.EyeShotEntity is BlockReference && ((BlockReference)entity.EyeShotEntity).BlockName.ToUpper() == this.options.BaseImportOptions.HeaderBlocName.ToUpper();
        #endregion
    }
}
