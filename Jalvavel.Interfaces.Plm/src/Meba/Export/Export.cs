/*
 * Turns bar-nesting CAM data into one XML cutting-program file per nest bar, and holds the export
 * options that a dialog, get/set and (de)serialization share. Run first checks the license and
 * sets a thread culture with no number group separator. It then loads parts, nest bars, nestings
 * and a workstation list according to the type of the export parameters. Each nest bar is loaded
 * through a Cam3D table manager and handed to ExportNestBar through the threading manager,
 * together with a cutting sheet number and workstation names. ExportNestBar builds a list of Satz
 * records, merges repeated neighbours, inserts gap records between differing angles and a leading
 * origin cut, and writes the list as XML.
 */
#nullable disable
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using Licensing = VelviLor;
using ValvoNia.Cad.Cam3D.Optimizing;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Part;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Jalvavel.Interfaces.Plm.Meba.Export
{
    /// <summary>
    /// Link export object that writes one XML file per bar nesting; all state lives in the option,
    /// path and flag fields below and is reused across calls.
    /// </summary>
    [LinkObjectInfo(LinkObjectId.Export)]
    public class Export : IProjectExport
    {
        /// <summary>
        /// Feature entry for the export license; it stays null when licensing was not initialized
        /// at construction, which makes CheckLicense return false.
        /// </summary>
        private Licensing.FeatureInfo _fiInv;
        /// <summary>
        /// Current export options; ExportNestBar reads them and may change CutPlane on them, so
        /// such a change stays for later bars and for SerializeOptions.
        /// </summary>
        private ExportOptions _options;
        private string _exportFolderPath;
        private bool _readOnly;
        private bool _rotated;

        public bool HasOptions
        {
            get { return true; }
        }

        public string Name => "Txt_MebaExport";

        public List<WsType> Workstations => null;

        public bool CreateCAM
        {
            get { return true; }
        }

        public bool IsMixedWSType => false;

        /// <summary>
        /// Picks up the license feature only when the licensing manager is already initialized, and
        /// starts with default options.
        /// </summary>
        public Export()
        {
            if (Licensing.Manager.Initialized)
                _fiInv = Licensing.Manager.CompleteFeatureInfoList[Features.NonTelsazoExport];
            _options = new ExportOptions();
        }

        #region  LinkObject Interface
        /// <summary>
        /// Entry point of the export: loads the data that matches the parameter type, exports every
        /// nest bar and reports progress through exportThreading.
        /// </summary>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // Throws before any culture change or data loading when the license feature is missing
            // or invalid.
            if (!CheckLicense())
                throw new Licensing.ProtectException((string)null);

            try
            {
                // A cloned culture with an empty group separator makes numbers formatted on this
                // thread come out as 1234.5 rather than with a thousands separator; the finally
                // block restores Variables.Culture.
                var culture = (System.Globalization.CultureInfo)Variables.Culture.Clone();
                culture.NumberFormat.NumberGroupSeparator = "";
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;

                string exportName = linkData.Name;
                _exportFolderPath = exportFolderPath;

                #region WSExportAction
                if (parameters != null)
                {
                    Part_Table parts = null;
                    NestBar_Table nestBars = null;
                    Nesting_Table nestings = null;
                    DataTable wsList = null;
                    if (parameters is ProjectExportParameters)
                    {
                        ProjectExportParameters projectExportParameters = (ProjectExportParameters)parameters;
                        // The project branch needs a MefId, at least one workstation id and a
                        // threading manager; parts use only the first workstation id, while nest
                        // bars are filtered by the whole list.
                        if (projectExportParameters.MefId > -1 && (projectExportParameters.WsIdList != null && projectExportParameters.WsIdList.Count > 0) && exportThreading != null)
                        {
                            int mefId = projectExportParameters.MefId;
                            int wsId = projectExportParameters.WsIdList[0];
                            if (!string.IsNullOrEmpty(exportFolderPath) && mefId > -1 && wsId > -1)
                            {
                                parts = NormeLin.Plm.Part.Part_Factory.GetPartsFromMefAndWs(mefId, wsId);
                                nestBars = NormeLin.Plm.NestBar.NestBar_Factory.GetByMefAndBradavanWs(mefId, projectExportParameters.WsIdList, null);
                                nestings = NormeLin.Plm.Nesting.Nesting_Factory.GetByMefId(mefId);
                                wsList = NormeLin.Plm.Ws.Ws_Factory.GetWsListForBarsByMef(mefId);
                            }
                        }
                    }
                    else if (parameters is FabricationJobExportParameters)
                    {
                        FabricationJobExportParameters fabricationExportParameters = (FabricationJobExportParameters)parameters;
                        // Only the first nesting id is used for parts and nest bars, but nestings
                        // are loaded for the whole id list; wsList stays null here, so no
                        // workstation names are collected.
                        if (fabricationExportParameters.NestingIdList != null && fabricationExportParameters.NestingIdList.Count > 0 && fabricationExportParameters.NestingIdList[0] > -1 && exportThreading != null)
                        {
                            parts = NormeLin.Plm.Part.Part_Factory.GetByNesId(fabricationExportParameters.NestingIdList[0]);
                            nestBars = NormeLin.Plm.NestBar.NestBar_Factory.GetByNesId(fabricationExportParameters.NestingIdList[0]);
                            nestings = NormeLin.Plm.Nesting.Nesting_Factory.GetByNesId(fabricationExportParameters.NestingIdList);
                        }
                    }
                    else if (parameters is DefaultExportParameters)
                    {
                        DefaultExportParameters exportParameters = (DefaultExportParameters)parameters;
                        // A selection export loads only parts, so the nest bar section below is
                        // skipped for it.
                        if (exportParameters.SelectionId > -1 && exportThreading != null)
                        {
                            int slcId = exportParameters.SelectionId;
                            if (!string.IsNullOrEmpty(_exportFolderPath) && slcId > -1)
                                parts = NormeLin.Plm.Part.Part_Factory.GetBySlcId(slcId);
                        }
                    }

                    string cuttingSheet = null;
                    List<string> wsNames = null;
                    List<string> wsDescriptions = null;

                    // Nest bars are only loaded when exportThreading is non-null, so the calls on
                    // it inside this block have a manager to call.
                    if (nestBars != null && nestBars.Count > 0)
                    {
                        exportThreading.ReportProgress(0);

                        int progress = 0;
                        var barManager = new Cam3DNestBarTableManager(nestBars);
                        try
                        {
                            // The update level must be set before Load so that the manager loads
                            // both CAM geometry and data for each row.
                            barManager.Context.Level = Cam3DUpdateLevel.Cam3D | Cam3DUpdateLevel.Data;
                            barManager.Load();
                            int sortY = 0;
                            foreach (var r in barManager.Rows)
                            {
                                exportThreading.ReportProgress(progress);
                                // The cutting sheet stays null until some nesting with the bar's
                                // NES_ID has a non-blank NES_BON; when several match, the last one
                                // wins, and the search repeats for the next bar while none is
                                // found.
                                if (cuttingSheet == null) // Readout cutting sheet only for the first cutting nest
                                {
                                    foreach (Nesting_Row nestingRow in nestings)
                                    {
                                        if (((Nesting_Base_Row)nestingRow).NES_ID.ToInt32() == ((NestBar_Base_Row)r.NestBarRow).NES_ID.ToInt32())
                                        { 
                                            string bon = nestingRow.NES_BON.ToString();
                                            if (!string.IsNullOrWhiteSpace(bon))
                                                cuttingSheet = bon;
                                        }
                                    }
                                }
                                // New lists for each bar, so names of one bar never carry over to
                                // the next.
                                wsNames = new List<string>();
                                wsDescriptions = new List<string>();
                                if (wsList != null)
                                {
                                    // Picks the workstation rows for this bar by BAR_ID; for each
                                    // match its short name and fabrication status are added in row
                                    // order.
                                    DataRow[] tmpWsFilter = wsList.Select("BAR_ID = " + ((NormeLin.Plm.NestBar.NestBar_Base_Row)r.NestBarRow).BAR_ID.ToString());
                                    if (tmpWsFilter != null)
                                    {
                                        if (tmpWsFilter.Length > 0)
                                        {
                                            foreach (DataRow row in tmpWsFilter)
                                            {
                                                wsNames.Add(row["WS_SHORT_NAME"].ToString().Trim());
                                                wsDescriptions.Add(row["CONCAT_FABRICATION_STATUS"].ToString().Trim());
                                            }
                                        }
                                    }
                                }
                                // The export of one bar goes through the threading manager rather
                                // than being called directly.
                                exportThreading.InvokMethod(() => ExportNestBar(r, exportFolderPath, exportName, cuttingSheet, wsNames, wsDescriptions));

                                sortY++;
                                // Progress counts finished bars: with 3 bars it reports 33, 66 and
                                // then 100.
                                progress = (int)(((float)sortY / (float)nestBars.Count) * 100);
                                exportThreading.ReportProgress(progress);
                            }
                        }
                        finally
                        {
                            // Disposes the manager even when a bar export throws.
                            if (barManager != null)
                                ((IDisposable)barManager).Dispose();
                        }
                    }

                    if (parts != null && parts.Count > 0)
                    {
                        exportThreading.ReportProgress(0);
                        int progress2 = 0;
                        int iO = 0;
                        foreach (NormeLin.Plm.Part.Part_Row partRow in parts)
                        {
                            // Progress is computed before the counter rises, so with 4 parts it
                            // reports 0, 25, 50 and 75.
                            progress2 = (int)(((float)iO / (float)parts.Count) * 100);
                            exportThreading.ReportProgress(progress2);
                            exportThreading.InvokMethod(() => { });
                            iO++;

                            Log.WriteLine(LogEventType.Screen, "Custom Methode passt noch nicht!");
                        }
                    }
                }
                #endregion
            }
            catch (UserCanceledOperationException)
            {
                // Cancellation is passed on to the caller, while any other exception is only
                // logged, and is dropped when exportThreading is null.
                throw;
            }
            catch (Exception ex)
            {
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
            }
            finally
            {
                // Restores the shared culture on every exit path, including cancellation.
                System.Threading.Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Builds a file path from the stored export folder, a fixed base name and a txt extension
        /// via Directory.GetExportFilePath.
        /// </summary>
        private string GetExportNestBarPath()
        {
            return ValvoNia.Base.Directory.GetExportFilePath(_exportFolderPath, "Txt_MebaProduction", "txt");
        }

        /// <summary>
        /// Writes one XML cutting program for a single nest bar row; nothing is written when the
        /// row's CAM is not bar nesting or its first cutting is not a BarNesting.
        /// </summary>
        private void ExportNestBar(Cam3DNestBarRowManager barRowManager, string fullPath, string exportName, string cuttingSheet, List<string> wsNames, List<string> wsDescriptions)
        {
            if (string.IsNullOrEmpty(fullPath))
                throw new ArgumentNullException("Name");
            if (barRowManager == null)
                throw new ArgumentNullException("barRowManager");

            try
            {
                var cam = barRowManager.Cam3D;
                if (cam != null && cam.Type == ValvoNia.Cad.Cam3D.Cam3DType.BarNesting)
                {
                    ValvoNia.Cad.Cam3D.Optimizing.BarNesting barNesting = cam.Optimizing.Cuttings.GetFirst() as ValvoNia.Cad.Cam3D.Optimizing.BarNesting;
                    if (barNesting != null)
                    {
                        var profile = barNesting.GetStock().GetProfileItem().GetProfile();

                        // Rotated nestings switch the cut plane to XZ on the shared options, which
                        // selects the profile width instead of its height in the gap and origin
                        // calculations.
                        if (barNesting.Rotation)
                            _options.CutPlane = ValvoNia.Cad.Cam3D.PartPlane.XZ;

                        string cuttingSheetNo = barNesting.GetNesting().CuttingSheet.ToString("");
                        string order = barNesting.Order.ToString("");
                        double profileWidth = profile.GetWidth();
                        double profileHeight = profile.GetHeight();
                        double firstCut = barNesting.FirstCut;
                        double cutsDistance = barNesting.CutsDistance;
                        string lineType = "LS";
                        string cX = "";
                        // Cooling and unloading are written as the integer values of their enum
                        // members.
                        string cooling = ((int)_options.Cooling).ToString();
                        string cS = _options.Speed.ToString();
                        string cR = _options.ForwardSpeed.ToString();

                        // A profile-specific entry, matched by profile name, overrides the default
                        // speeds only where its value is positive: a default speed of 50 with a
                        // profile speed of 0 stays 50.
                        ProfileSpeed profileSpeed = (_options.ProfileSpeeds?.FirstOrDefault(ps => ps.Profile == profile.Name));

                        if (profileSpeed != null)
                        {
                            if (profileSpeed.Speed > 0)
                            {
                                var speed = profileSpeed.Speed;
                                cS = speed.ToString();
                            }
                            if (profileSpeed.ForwardSpeed > 0)
                            {
                                var forwardSpeed = profileSpeed.ForwardSpeed;
                                cR = forwardSpeed.ToString();
                            }
                        }

                        string option1 = "0";
                        string unloading = ((int)_options.Unloading).ToString();
                        string endLineType = "LS";
                        string option2 = "0";
                        string option3 = "0";

                        var settings = new XmlWriterSettings();
                        settings.Indent = true;
                        settings.Encoding = new UTF8Encoding(false);
                        // The folder path is joined with the file name without adding a separator,
                        // so it must already end with one: "out\" with sheet 12 and order 3 gives
                        // "out\12-3.xml".
                        string exportPath = fullPath + cuttingSheetNo + "-" + order + ".xml";
                        _rotated = barNesting.Rotation;

                        //Quadrant Correction
                        var dbNesting = barNesting.GetNesting();
                        // Quadrant and origin are set on the nesting before its quadrant is read
                        // back in the check below.
                        dbNesting.AddQuadrant(_options.Quadrant);
                        dbNesting.AddOrigin(ValvoNia.Cad.Cam3D.OriginType.GARLAVEL);

                        List<Satz> SatzListe = new List<Satz>();
                        var barNestingItems = barNesting.BarNestingItems.ToList();
                        // For left-hand quadrants the items, and the Guids inside each item, are
                        // reversed so that records run from the other end of the bar; the item
                        // list is a copy made by ToList.
                        if (dbNesting.GetQuadrant().Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.LeftTop || dbNesting.GetQuadrant().Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.LeftBottom)
                        {
                            foreach (var barNestingItem in barNestingItems)
                            {
                                barNestingItem.Guids.Reverse();
                            }
                            barNestingItems.Reverse();
                        }

                        foreach (var b in barNestingItems)
                        {
                            SatzListe.Add(new Satz(b, _options));
                        }

                        var SatzListInReiterations = new List<Satz>();
                        // The first record seeds the merge; a nesting with no items makes this
                        // index throw, and Run's catch logs it.
                        Satz prevS = SatzListe[0];
                        SatzListInReiterations.Add(prevS);
                        for (int i = 1; i < SatzListe.Count; i++)
                        {
                            // Neighbours that compare equal with == are folded into one record by
                            // adding up their reiterations: A(1), A(1), B(1) becomes A(2), B(1).
                            if (SatzListe[i] == prevS)
                            {
                                prevS.Reiterations += SatzListe[i].Reiterations;
                            }
                            else
                            {
                                prevS = SatzListe[i];
                                SatzListInReiterations.Add(prevS);
                            }
                        }
                        SatzListe = SatzListInReiterations.ToList();
                        var cuttedYAngles = new Dictionary<int, Satz>();
                        // Gap records are built only when cutsDistance is positive, and only
                        // between neighbours whose end and start angles differ; the key is the
                        // index the gap must be inserted before.
                        for (int i = 1; cutsDistance > 0 && i < SatzListe.Count; i++)
                        {
                            var width = _options.CutPlane == ValvoNia.Cad.Cam3D.PartPlane.XZ ? profileWidth : profileHeight;
                            var currAngle = SatzListe[i].StartAngle;
                            var prevAngle = SatzListe[i - 1].EndAngle;
                            // Gap lengths grow with the angle: width 100, cutsDistance 5, current
                            // angle 45 and previous angle 0 give prevGap 100 and currGap 0, so
                            // gapEnd becomes 105 and gapStart stays 5.
                            var prevGap = width * Math.Tan(Math.Abs(currAngle) * Math.PI / 180);
                            var currGap = width * Math.Tan(Math.Abs(prevAngle) * Math.PI / 180);
                            var gapStart = cutsDistance;
                            var gapEnd = cutsDistance;
                            string GL = "LS";
                            if (currAngle != prevAngle)
                            {
                                if (currAngle > 0)
                                    gapEnd += prevGap;
                                else
                                    gapStart += prevGap;

                                if (prevAngle < 0)
                                    gapEnd += currGap;
                                else
                                    gapStart += currGap;

                                // The gap record's angles are the complements of the neighbouring
                                // cut angles, 45 and 90 in the example above.
                                Satz gapLine = new Satz(1, GL, "LS", width.ToString(), gapStart, gapEnd, 0, 90 - currAngle, 90 - prevAngle, 0, SatzType.SRS, _options.CutPlane, prevAngle, currAngle);
                                cuttedYAngles.Add(i, gapLine);
                            }
                        }

                        if (cuttedYAngles != null && cuttedYAngles.Count > 0)
                        {
                            // Gaps are inserted in the order their keys were added, which is
                            // ascending; each insertion shifts later records by one, which the
                            // offset makes up for: gaps keyed 1 and 3 in S0..S3 give S0, G1, S1,
                            // S2, G3, S3.
                            int offset = 0;
                            foreach (var cuttedYAngle in cuttedYAngles)
                            {
                                SatzListe.Insert(cuttedYAngle.Key + offset, cuttedYAngle.Value);
                                offset++;
                            }
                        }

                        // Add line for correct origin
                        if (firstCut > 0)
                        {
                            // A leading SC record moves the origin by firstCut; a slanted first
                            // cut adds the angle gap to one of its ends, on the side chosen by the
                            // quadrant and the sign of the angle.
                            var width = _options.CutPlane == ValvoNia.Cad.Cam3D.PartPlane.XZ ? profileWidth : profileHeight;
                            var yAngle = SatzListe[0].StartAngle;
                            var gap = width * Math.Tan(Math.Abs(yAngle * Math.PI / 180));
                            var cLS1 = firstCut;
                            var cLSx = firstCut;
                            var fV1 = 90.0;
                            var fVx = 90.0;
                            var GLSC = cX;

                            // With width 100, firstCut 10 and angle 30 in a right-hand quadrant,
                            // gap is about 57.7, so cLS1 is about 67.7, cLSx stays 10 and fVx
                            // becomes 60.
                            if (yAngle != 0)
                            {
                                GLSC = "LS";
                                if (_options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.LeftTop || _options.Quadrant == ValvoNia.Cad.Cam3D.QuadrantType.LeftBottom)
                                {
                                    cLS1 += yAngle < 0 ? gap : 0;
                                    cLSx += yAngle > 0 ? gap : 0;
                                    fV1 = 90 - yAngle;
                                }
                                else
                                {
                                    cLS1 += yAngle > 0 ? gap : 0;
                                    cLSx += yAngle < 0 ? gap : 0;
                                    fVx = 90 - yAngle;
                                }
                            }
                            // The calculation type stays the empty cX for a straight first cut and
                            // becomes "LS" for a slanted one.
                            Satz cutLine = new Satz(1, GLSC, "LS", width.ToString(), cLS1, cLSx, 0, fV1, fVx, 0, SatzType.SC, _options.CutPlane, 0, yAngle);

                            SatzListe.Insert(0, cutLine);
                        }

                        // The document holds a header element with date and position attributes,
                        // one element per record in list order, and a cutting element that names
                        // the stock material and the profile.
                        using (var writer = XmlWriter.Create(exportPath, settings))
                        {
                            writer.WriteStartDocument();

                            // <karoli>
                            writer.WriteStartElement("karoli");

                            // <einzi>
                            writer.WriteStartElement("einzi");

                            // Local time, written as day.month.year hours:minutes:seconds.
                            writer.WriteAttributeString("Datum", $"{DateTime.Now:dd.MM.yyyy HH:mm:ss}");
                            writer.WriteAttributeString("Nordal-ArbPos.", $"{cuttingSheetNo}-{order}");
                            // Both position attributes carry the same sheet-order string that is
                            // used in the file name.
                            writer.WriteAttributeString("Nordal-ProdPos_LT", $"{cuttingSheetNo}-{order}");

                            // <Einzelne Vorgänge>
                            writer.WriteStartElement("Einzelne_Vorgänge");

                            int sortI = 1;
                            foreach (var satz in SatzListe)
                            {
                                writer.WriteStartElement("Einzel_Vorgänge");
                                // Sort numbers start at 1 and follow the final list order,
                                // including the inserted gap and origin records.
                                writer.WriteAttributeString("Sort", $"{sortI++}");
                                writer.WriteAttributeString("TG_Reiteration", $"{satz.Reiterations}");
                                writer.WriteAttributeString("HG_H", $"{satz.Height}");
                                writer.WriteAttributeString("CalcType", satz.CalculateValueTyp);
                                // Line type, cut type, cooling, speeds, options and unloading are
                                // the same for every record of the file; only reiterations,
                                // height, calculation type, graphic type, lengths and angles come
                                // from each record.
                                writer.WriteAttributeString("LineType", lineType);
                                writer.WriteAttributeString("Option3", option3);
                                writer.WriteAttributeString("CutType", cX);
                                writer.WriteAttributeString("Cooling", cooling);
                                writer.WriteAttributeString("Speed", cS);
                                writer.WriteAttributeString("ForwardSpeed", cR);
                                writer.WriteAttributeString("Option1", option1);
                                writer.WriteAttributeString("Unloading", unloading);
                                writer.WriteAttributeString("EndLineType", endLineType);
                                writer.WriteAttributeString("Option2", option2);
                                writer.WriteAttributeString("TG_Graphic", $"{satz.GraphicType}");
                                // Lengths are written with one decimal and angles with two, using
                                // the current thread culture.
                                writer.WriteAttributeString("ExportLC", satz.L1.ToString("0.0"));
                                writer.WriteAttributeString("L2", satz.L2.ToString("0.0"));
                                writer.WriteAttributeString("L3", satz.L3.ToString("0.0"));
                                writer.WriteAttributeString("W1", satz.W1.ToString("0.00"));
                                writer.WriteAttributeString("W2", satz.W2.ToString("0.00"));
                                writer.WriteAttributeString("W3", satz.W3.ToString("0.00"));
                                writer.WriteEndElement();
                            }

                            writer.WriteEndElement();

                            // </Einzelne Vorgänge>

                            writer.WriteStartElement("cutting_element");
                            writer.WriteAttributeString("id", "ExportLC");
                            writer.WriteAttributeString("material", barNesting.GetStock().GetMaterial().Name);
                            writer.WriteAttributeString("description", profile.Name);
                            writer.WriteEndElement();

                            writer.WriteEndElement(); // </einzi>
                            writer.WriteEndElement(); // </karoli>

                            writer.WriteEndDocument();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the options dialog on the current options object, so edits apply directly to it;
        /// the read-only flag comes from SetReadOnly.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            DialogResult result = DialogResult.None;
            using (FormExportOptionsManager manager = new FormExportOptionsManager(_options, _readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument keeps the current options, and options of another type are rejected with
        /// an exception.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                ExportOptions internalOptions = options as ExportOptions;
                if (internalOptions == null)
                    throw new ArgumentOutOfRangeException();
                _options = internalOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return _options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(_options);
        }

        public void DeserializeOptions(string xml)
        {
            // Falls back to default options when the XML yields null or an object that is not
            // ExportOptions.
            _options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (_options == null)
                _options = new ExportOptions();
        }

        /// <summary>
        /// Run calls this first; without an initialized license manager at construction it is
        /// always false.
        /// </summary>
        public bool CheckLicense()
        {
            return _fiInv != null && _fiInv.IsValid;
        }
        #endregion

        /// <summary>
        /// Only affects how later options dialogs are opened.
        /// </summary>
        public void SetReadOnly(bool value)
        {
            _readOnly = value;
        }
    }
}
