/*
 * Exports a fabrication job's linear nesting results as files. Run checks the licence, takes the
 * job id and nesting ids from the parameters and loads the rows from the PLM factory. It then
 * walks the rows in order: it starts a new ExportFile whenever the nest result id changes, starts
 * a new BarInfo whenever the bar id changes, and adds one BarCut for each row. Grouping compares
 * each row only with the row before it, so rows must arrive sorted by nest result and bar. Each
 * file is saved with the Separator of the current options. The same options object is shared by
 * the dialog, SetOptions/GetOptions and serialization.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.LinearNesting.Result;
using Jalvavel.Forms;
using Jalvavel.Interfaces.VelleTor.Base;
using Jalvavel.Interfaces.VelleTor.Base.ExportFile;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.VelleTor.FabjobExport
{
    public class Export : IFabricationJobExport
    {
        #region Variables

        /// <summary>
        /// Passed to the options form manager in ShowDialogOptions, so it only affects dialogs
        /// opened after SetReadOnly.
        /// </summary>
        private bool readOnly = false;
        /// <summary>
        /// Stays null when Manager is not initialized at construction; CheckLicense then returns
        /// false, and Run and ShowDialogOptions throw ProtectException.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Replaced by SetOptions and DeserializeOptions. The options dialog edits it in place. Its
        /// Separator is read each time a file is saved.
        /// </summary>
        ExportOptions options;

        #endregion Variables

        #region Accesseurs

        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get { return ResourceStrings.LookupString(11768); }
        }

        #endregion Accesseurs

        #region Constructors

        /// <summary>
        /// The licence feature is read only here, so a Manager initialized after construction is
        /// not picked up.
        /// </summary>
        public Export()
        {
            if (Manager.Initialized)
            {
                softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }
            options = new ExportOptions();
        }

        #endregion Constructors

        #region Methodes publics

        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            // Stays -1 when parameters is null or of another type, which sends the call to the
            // early return below.
            int mef_Id = -1;
            List<int> nestingIdList = null;
            if (parameters is FabricationJobExportParameters)
            {
                FabricationJobExportParameters inputParameters = (FabricationJobExportParameters)parameters;
                mef_Id = inputParameters.MefId;
                // May be null; it is passed to the factory as is.
                nestingIdList = inputParameters.NestingIdList;
            }
            // A zero or negative job id only logs and returns, without writing any file.
            if (mef_Id <= 0) {
                Log.WriteLog(LogEventType.INFO, "Requête incorrect !");
                return;
            }
            DataTable dtResults = Fabjob_Factory.GetForVelleTorExport(mef_Id, nestingIdList);
            if (dtResults == null || dtResults.Rows.Count <= 0)
            {
                Log.WriteLog(LogEventType.INFO, "Pas de données issues de la base données PLM");
                return;
            }

            // cuttingSheetNumber and barIndex start at -1, so the first row opens a new file and a
            // new bar unless its ids are -1.
            int done = 0;
            int cuttingSheetNumber = -1;
            int barIndex = -1;
            ExportFile exportFile = null;
            CuttingSheetInfo cuttingSheetInfo = null;
            BarInfo barInfo = null;

            foreach (DataRow rowChamp in dtResults.Rows)
            {
                //Ajout permet la possibilité d'annuler l'export BoR en cours
                if (exportThreading != null)
                {
                    // Checked before each row. Files already saved stay on disk, but the sheet
                    // being built is not written.
                    if (exportThreading.CancellationPending)
                    {
                        throw new UserCanceledOperationException();
                    }
                }

                int linearNestResult_Id = rowChamp[ResourceStrings.LookupString(12193)].ToInt32();
                int bar_Id = rowChamp[ResourceStrings.LookupString(12201)].ToInt32();

                // A new nest result id closes the previous file by saving it. The new file takes
                // its header from this first row and holds a single CuttingSheetInfo.
                if (linearNestResult_Id != cuttingSheetNumber)
                {
                    if (exportFile != null)
                    {
                        exportFile.SaveTo(exportFolderPath, false, options.Separator);
                    }
                    exportFile = new ExportFile();
                    cuttingSheetInfo = new CuttingSheetInfo();
                    exportFile.Header.CustomerCode = rowChamp[ResourceStrings.LookupString(12242)].ToTrim();
                    exportFile.Header.ProjectName = rowChamp[ResourceStrings.LookupString(12250)].ToTrim();
                    exportFile.Header.CuttingSheetNumber = linearNestResult_Id;
                    exportFile.CuttingSheetInfoList.Add(cuttingSheetInfo);
                }

                // A bar id that differs from the previous row's adds a new BarInfo to the current
                // cutting sheet; the bar's main data comes from this first row of the bar.
                if (barIndex != bar_Id)
                {
                    barInfo = new BarInfo();
                    barInfo.BarMain.Quantity = rowChamp[ResourceStrings.LookupString(12226)].ToInt32();
                    barInfo.BarMain.ItemCode = rowChamp[ResourceStrings.LookupString(12234)].ToTrim();
                    // This column holds XML; GetRemnantLength turns it into a remnant length, or 0
                    // when the XML is blank or cannot be read.
                    barInfo.BarMain.RemnantLength = GetRemnantLength(rowChamp[ResourceStrings.LookupString(12274)].ToStringValue());
                    barInfo.BarMain.BarIndex = rowChamp[ResourceStrings.LookupString(12282)].ToInt32();
                    cuttingSheetInfo.BarInfoList.Add(barInfo);
                }

                System.Console.WriteLine(rowChamp[ResourceStrings.LookupString(12104)].ToTrim());

                BarCut barCut = new BarCut();
                // Uses the bar index read into BarMain, not the bar_Id used for grouping.
                barCut.BarIndex = barInfo.BarMain.BarIndex;
                // PartIndex counts the parts on the bar, starting at one more than its initial value.
                barCut.PartIndex += barInfo.BarCutList.Count + 1;
                barCut.Quantity = rowChamp[ResourceStrings.LookupString(12136)].ToInt32();
                // CutCount adds up this column over every row of the bar.
                barInfo.BarMain.CutCount += rowChamp[ResourceStrings.LookupString(12128)].ToInt32();
                barCut.PartLength = rowChamp[ResourceStrings.LookupString(12144)].ToDouble();
                double startAngle;
                double endAngle;
                // The CAM data is stored as bytes, turned into text and parsed by Lire. Angles and
                // cut type are set only when break data is present; otherwise the BarCut keeps its
                // defaults.
                var camAsString = CamHelper.GetCamString(rowChamp[ResourceStrings.LookupString(12152)] as byte[]);
                var cam = new CCam();
                cam.Lire(camAsString);
                if (cam.Break.Count() > 0)
                {
                    // When both flange values are zero the web pair is used; otherwise each side
                    // takes its flange value, or zero. For example, flange front 45 and back 0 give
                    // a start angle of 45 and an end angle of 0.
                    if (cam.Break.GetValue(CutLevel.Flange, Side.Front) == 0 && cam.Break.GetValue(CutLevel.Flange, Side.Back) == 0)
                    {
                        startAngle = cam.Break.GetValue(CutLevel.Web, Side.Front);
                        endAngle = cam.Break.GetValue(CutLevel.Web, Side.Back);
                    }
                    else
                    {
                        if (cam.Break.GetValue(CutLevel.Flange, Side.Front) != 0)
                        {
                            startAngle = cam.Break.GetValue(CutLevel.Flange, Side.Front);
                        }
                        else
                        {
                            startAngle = 0;
                        }
                        if (cam.Break.GetValue(CutLevel.Flange, Side.Back) != 0)
                        {
                            endAngle = cam.Break.GetValue(CutLevel.Flange, Side.Back);
                        }
                        else
                        {
                            endAngle = 0;
                        }
                    }
                    barCut.StartAngle = startAngle;
                    barCut.EndAngle = endAngle;
                    // The cut type is worked out from all four raw break values, not from the
                    // start and end angles chosen above.
                    barCut.CutType = Helper.GetCutType(
                        cam.Break.GetValue(CutLevel.Web, Side.Front)
                        , cam.Break.GetValue(CutLevel.Web, Side.Back)
                        , cam.Break.GetValue(CutLevel.Flange, Side.Front)
                        , cam.Break.GetValue(CutLevel.Flange, Side.Back));
                }

                barInfo.BarCutList.Add(barCut);

                // Saved only after the row is handled, so the next row is compared with this one.
                barIndex = bar_Id;
                cuttingSheetNumber = linearNestResult_Id;

                if (exportThreading != null)
                {
                    // Integer percentage of rows done; for example the 3rd of 8 rows gives 300 / 8
                    // = 37.
                    exportThreading.ReportProgress(++done * 100 / dtResults.Rows.Count);
                }
            }

            // Inside the loop a file is saved only when the next sheet begins, so the last sheet
            // is written here.
            if (exportFile != null)
            {
                exportFile.SaveTo(exportFolderPath, false, options.Separator);
            }
        }

        /// <summary>
        /// Returns the Remnant of the deserialized BeamResult, or 0 when the XML is blank or
        /// deserializes to null.
        /// </summary>
        private double GetRemnantLength(string xml)
        {
            double result = 0;
            BeamResult beamResult = null;
            if (!string.IsNullOrWhiteSpace(xml))
            {
                beamResult = BeamResult.Deserialize(xml);
                if (beamResult != null)
                {
                    result = beamResult.Remnant;
                }
            }
            return result;
        }

        /// <summary>
        /// Needs a valid licence. The form's binding writes the Separator into this same options
        /// object as the text changes.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }
            DialogResult result = DialogResult.None;
            using (var manager = new FormExportOptionsManager(options, readOnly))
            {
                manager.Load();
                result = manager.ShowDialog();
            }
            return result;
        }

        /// <summary>
        /// A null argument is ignored and the current options are kept; any LinkOptions that is not
        /// an ExportOptions throws ArgumentOutOfRangeException.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                var myOptions = options as ExportOptions;
                if (myOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.options = myOptions;
            }
        }

        public LinkOptions GetOptions()
        {
            return options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>
        /// Falls back to fresh default options when deserialization gives null or an object of
        /// another type, because the cast with as then yields null.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        /// <summary>
        /// False when no licence feature was found at construction or the feature is not valid.
        /// </summary>
        public bool CheckLicense()
        {
            return softProtect != null && softProtect.IsValid;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        #endregion
    }

    #region Options

    /// <summary>
    /// Serializable so that SerializeOptions and DeserializeOptions can round-trip it through
    /// LinkDllLoader.
    /// </summary>
    [Serializable]
    public class ExportOptions : LinkOptions
    {
        #region Variables

        string separator;

        #endregion

        #region Accesseurs

        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The default separator comes from the resource table, so new and failed-to-load options
        /// share the same value.
        /// </summary>
        public ExportOptions()
        {
            Separator = ResourceStrings.LookupString(11720);
        }

        #endregion
    }

    #endregion
}
