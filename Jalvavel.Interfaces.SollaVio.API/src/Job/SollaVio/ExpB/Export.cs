/*
 * Exports the nesting results of a fabrication job as XML work order result files. Run checks the
 * license, loads the job's rows through Fabjob_Factory and walks them in order. It builds a work
 * order whenever MEF_DES changes, a nest result whenever BAR_ID changes, and a part entry per
 * PCE_ID within a nest, which relies on the table keeping rows of each work order and nest
 * contiguous. Each finished work order is saved when the next begins and once more after the loop.
 * Nest images come from NestingCaptureManager, whose invoke requests go through the threading
 * manager that Run stores, and remnant lengths come from Fetch_ManufacturingLineRemnants.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using VelviLor;
using Jalvavel.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using Jalvavel.Processes;
using Jalvavel.Processes.Api;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Capture;
using NormeLin;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.LinearNesting;
using Jalvavel.Interfaces.SollaVio.API.Requ;
using Jalvavel.Interfaces.SollaVio.API.Resp;

namespace Jalvavel.Interfaces.Job.SollaVio.ExpB
{
    public class Export : IFabricationJobExport
    {
        #region constructors and destructors

        /// <summary>Constructor.</summary>
        public Export()
        {
            // licenseInfo is only filled when the Manager is initialized; otherwise it stays null,
            // CheckLicense returns false and both Run and ShowDialogOptions throw
            // ProtectException.
            if (Manager.Initialized)
            {
                licenseInfo = Manager.CompleteFeatureInfoList[Features.SOLLAVIOInterface];
            }

            // Starts with default options so GetOptions, SerializeOptions and the options form
            // never see null before SetOptions or DeserializeOptions is called.
            options = new ExportOptions();
        }

        #endregion

        #region private property declarations

        /// <summary>Reference to exportThreadingManager.</summary>
        private IExportThreadingManager exportThreadingManager;

        #region private (license) property declarations

        /// <summary>License feature information.</summary>
        private FeatureInfo licenseInfo;

        #endregion

        #region private (ILinkExportOptions) property declarations

        /// <summary>Reference to options.</summary>
        private ExportOptions options;

        /// <summary>Read only flag.</summary>
        private bool readOnly;

        #endregion

        #endregion

        #region public (ILink) property implementations

        public string Name
        {
            // Fixed identifier of this export link, independent of the options or license.
            get { return "Sp.Interfaces.Job.SollaVio.ExpB"; }
        }

        #endregion

        #region public (ILinkExportDialog) property implementations

        public bool HasOptions
        {
            // Always false, so this link reports that it has no options.
            get { return false; }
        }

        #endregion

        #region public (ILinkExport) method implementations

        /// <summary>Exports the nesting results of the job as work order result files.</summary>
        /// <param name="linkData">linkData</param>
        /// <param name="exportThreading">exportThreading</param>
        /// <param name="exportFolderPath">Path to export folder</param>
        /// <param name="parameters">parameters</param>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The license is checked before any data is read, so an unlicensed call writes
            // nothing.
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // Throws InvalidCastException if the caller passes any other parameter type; MefId and
            // NestingIdList select the rows to export.
            FabricationJobExportParameters exportParameters = (FabricationJobExportParameters)parameters;

            SP_DataTable dataTable = Fabjob_Factory.GetForSollaVioExport(exportParameters.MefId, exportParameters.NestingIdList);
            // No rows means no files are written and the threading manager is not stored.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return;
            }

            // Stored before the loop because the per-row catch, ReadNestingImages and the capture
            // event handler all log or invoke through it.
            this.exportThreadingManager = exportThreading;

            // The project name is read from the first row only and is used in every file name
            // written by this call.
            string projectId = dataTable.Rows[0]["MEF_NAM"].ToTrimmedString();
            fsSollaVioWorkOrderResult sollaVioWorkOrder = null;
            fsNestResult nestResult = null;

            Dictionary<int, byte[]> nestingImages = null;
            // -1 acts as "no nest yet" so the first row always opens a nest result, as long as no
            // BAR_ID is -1.
            int lastNesting = -1;

            for (int i = 0; i < dataTable.Rows.Count; i++)
            {
                // Each row has its own try, so a failing row is logged and skipped while the loop
                // goes on with the objects built so far.
                try
                {
                    int barId = dataTable.Rows[i]["BAR_ID"].ToInt32(0);
                    string workOrderId = Convert.ToString(dataTable.Rows[i]["MEF_DES"].ToString()).Trim();
                    string nesId = Convert.ToString(dataTable.Rows[i]["NES_ID"].ToString());

                    // A change of MEF_DES closes the current work order; the previous one is
                    // written out before being replaced.
                    if (sollaVioWorkOrder == null || sollaVioWorkOrder.WorkOrderID != workOrderId)
                    {
                        if (sollaVioWorkOrder != null)
                        {
                            this.Save_SollaVioWorkOrder(sollaVioWorkOrder, exportFolderPath, projectId);
                        }

                        sollaVioWorkOrder = new fsSollaVioWorkOrderResult();
                        sollaVioWorkOrder.WorkOrderID = workOrderId;
                        sollaVioWorkOrder.WorkOrderDescription = Convert.ToString(dataTable.Rows[i]["NES_BON"]);
                        // Images are captured once per work order, using the NES_ID of its first
                        // row, and later looked up by BAR_ID; the result may be null if capture
                        // failed.
                        nestingImages = this.ReadNestingImages(nesId.ToInt32(0));
                    }

                    // Only the first row of each nest creates its nest result, stock usage and
                    // remnant; later rows of the same BAR_ID only add parts.
                    if (lastNesting != barId)
                    {
                        nestResult = new fsNestResult();
                        nestResult.NestID = Convert.ToString(dataTable.Rows[i]["BAR_IDT"]);
                        nestResult.NestName = string.Empty;

                        if (nestingImages != null)
                        {
                            // A nest without a captured image is exported without a NestImage
                            // element.
                            if (nestingImages.ContainsKey(barId))
                            {
                                nestResult.NestImage = new fsNestResultNestImage();
                                nestResult.NestImage.Format = fsImageFormat.png;
                                // The captured PNG bytes are embedded as Base64 text.
                                nestResult.NestImage.Value = Convert.ToBase64String(nestingImages[barId]);
                            }
                        }

                        sollaVioWorkOrder.NestResult.Add(nestResult);

                        fsInventoryUsed invUsed = new fsInventoryUsed();
                        invUsed.ItemID = Convert.ToString(dataTable.Rows[i]["NST_ID"]);
                        invUsed.Grade = dataTable.Rows[i]["MAT_NAM"].ToTrimmedString();
                        invUsed.Name = dataTable.Rows[i]["PRF_NAM"].ToTrimmedString();

                        string shape = null;
                        string dims = null;
                        // Shape and dimensions come from NST_CMT2 when it splits cleanly,
                        // otherwise from the profile name.
                        this.Parse_DimensionsShape(invUsed.Name, Convert.ToString(dataTable.Rows[i]["NST_CMT2"]), out shape, out dims);

                        invUsed.Length.UOM = fsUOM.mm;
                        // Convert.ToDecimal throws on a DBNull value, which drops the rest of this
                        // row through the catch.
                        invUsed.Length.Value = Convert.ToDecimal(dataTable.Rows[i]["NST_LEN"]);
                        invUsed.Quantity = Convert.ToString(dataTable.Rows[i]["BAR_QTY"]);
                        invUsed.Shape = shape;
                        invUsed.Dimensions = new fsInventoryDimensions() { Metric = true, Value = dims };

                        string grade = Convert.ToString(dataTable.Rows[i]["PRF_CAT"]);
                        // Only the plate category (S) sets thickness, width and area; other
                        // profiles leave these as fsInventoryUsed initializes them.
                        if (grade == Profile_Category.S.ToString())
                        {
                            #region plate

                            invUsed.PlateThickness = new fsInventoryPlateThickness();
                            invUsed.PlateThickness.UOM = fsUOM.mm;
                            invUsed.PlateThickness.Value = Convert.ToDecimal(dataTable.Rows[i]["PRF_A"]);

                            invUsed.Width = new fsInventoryWidth();
                            invUsed.Width.UOM = fsUOM.mm;
                            invUsed.Width.Value = Convert.ToDecimal(dataTable.Rows[i]["NST_WDT"]);

                            invUsed.Area = new fsInventoryArea();
                            invUsed.Area.UOM = fsUOM.sqmm;
                            invUsed.Area.Value = Convert.ToDecimal(dataTable.Rows[i]["PRF_SRF"]);

                            #endregion
                        }

                        nestResult.InventoryUsed.Add(invUsed);

                        // write inventory created if any 
                        double length = 0;
                        double remnant = 0;
                        this.Fetch_ManufacturingLineRemnants(dataTable, dataTable.Rows[i], out length, out remnant);
                        // A remnant is written only when the non-scrap leftover length is
                        // positive; manufacturing-line parts always give 0 here.
                        if (length > 0)
                        {
                            fsInventoryCreated invCreated = new fsInventoryCreated();
                            invCreated.Type = "Remnant";
                            invCreated.Name = invUsed.Name;
                            invCreated.Shape = invUsed.Shape;
                            invCreated.Dimensions = invUsed.Dimensions;
                            invCreated.Grade = invUsed.Grade;
                            invCreated.Length.UOM = fsUOM.mm;
                            invCreated.Length.Value = Convert.ToDecimal(length);
                            // Width and thickness are taken over from the used stock, so for
                            // non-plates they are whatever fsInventoryUsed holds.
                            invCreated.Width = invUsed.Width;
                            invCreated.PlateThickness = invUsed.PlateThickness;

                            if (invCreated.Width != null)
                            {
                                // Area is computed only for a positive width, e.g. a remnant of
                                // 1200 mm on a 250 mm wide plate gives 300000 sqmm.
                                if (invCreated.Width.Value > 0)
                                {
                                    invCreated.Area = new fsInventoryArea();
                                    invCreated.Area.UOM = fsUOM.sqmm;
                                    invCreated.Area.Value = invCreated.Length.Value * invCreated.Width.Value;
                                }
                            }

                            // The remnant count equals the bar count, one remnant per bar.
                            invCreated.Quantity = Convert.ToString(dataTable.Rows[i]["BAR_QTY"]);
                            nestResult.InventoryCreated.Add(invCreated);
                        }

                        // Remembered so following rows of the same nest skip the nest header
                        // block.
                        lastNesting = barId;
                    }

                    #region nested parts
                   
                    string pceId = Convert.ToString(dataTable.Rows[i]["PCE_ID"]);
                    // Parts are matched by PCE_ID within the current nest only, so the same piece
                    // in another nest gets its own entry.
                    fsNestPart nestPart = nestResult.NestedParts.FirstOrDefault(np => np.PartID == pceId);
                    if (nestPart == null)
                    {
                        nestPart = new fsNestPart();
                        nestPart.PartID = pceId;
                        nestPart.PieceMark = dataTable.Rows[i]["PCE_NAM"].ToTrimmedString();
                        nestPart.MainMark = dataTable.Rows[i]["ASS_NAM"].ToTrimmedString();
                        nestPart.JobNumber = dataTable.Rows[i]["COM_NAM"].ToTrimmedString();
                        nestPart.Quantity = dataTable.Rows[i]["ITM_QTY"].ToTrimmedString();
                        nestResult.NestedParts.Add(nestPart);
                    }
                    else
                    {
                        // Repeated rows for one part add up, e.g. ITM_QTY 2 then 3 gives "5";
                        // non-numeric quantities count as 0.
                        nestPart.Quantity = (nestPart.Quantity.ToInt32(0) + dataTable.Rows[i]["ITM_QTY"].ToInt32(0)).ToString(); 
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    this.exportThreadingManager.AddLogMessage(ex);
                }
            }

            // Writes the last work order; if no row got as far as creating one,
            // Save_SollaVioWorkOrder receives null and does nothing.
            this.Save_SollaVioWorkOrder(sollaVioWorkOrder, exportFolderPath, projectId);
        }

        public bool IsScrap(double remainLengthValue, double maximumScrapValue)
        {
            // Delegates to the linear nesting scrap rule so the remnant split here matches the
            // nesting engine.
            return LinearNestingManager<ILinearNestingItem>.IsScrapLength(remainLengthValue, maximumScrapValue);
        }

        /// <summary>show the Options form.</summary>
        /// <returns>the dialog result.</returns>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DialogResult dialogResult = DialogResult.None;

            // The form gets the current options and the read-only flag and is disposed once the
            // dialog closes.
            using (FormExportOptionsManager optionsForm = new FormExportOptionsManager(options, readOnly))
            {
                optionsForm.Load();

                dialogResult = optionsForm.ShowDialog();
            }

            return dialogResult;
        }

        #endregion

        #region public (ILinkOptions) method implementations

        /// <summary>Accessor.</summary>
        /// <param name="options"></param>
        public void SetOptions(LinkOptions options)
        {
            // Null is ignored and keeps the current options; any LinkOptions that is not
            // ExportOptions throws ArgumentOutOfRangeException.
            if (options != null)
            {
                ExportOptions expOptions = options as ExportOptions;
                if (expOptions == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = expOptions;
            }
        }

        /// <summary>Accessor.</summary>
        public LinkOptions GetOptions()
        {
            return options;
        }

        /// <summary>Serialize options.</summary>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(options);
        }

        /// <summary>Deserialize options.</summary>
        /// <param name="xml">xml</param>
        public void DeserializeOptions(string xml)
        {
            // A failed or mismatched deserialization falls back to fresh defaults, so options
            // never becomes null here.
            options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;
            if (options == null)
            {
                options = new ExportOptions();
            }
        }

        #endregion

        #region private property implementations

        public bool CheckLicense()
        {
            // Valid only when the feature entry was found at construction and reports itself
            // valid.
            return licenseInfo != null && licenseInfo.IsValid;
        }

        #endregion

        #region ILinkObject

        /// <summary>Sets readonly flag.</summary>
        /// <param name="value">true to set as readonly.</param>
        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }
        
        #endregion

        #region private helper functions 

        private void Save_SollaVioWorkOrder(fsSollaVioWorkOrderResult sollaVioWorkOrder, string exportFolderPath, string projectId)
        {
            if (sollaVioWorkOrder != null)
            {
                // The file name combines the project and the work order description with invalid
                // file name characters replaced, in the form
                // WorkOrderResults_<project>_<description>.XML.
                string xmlFullPath = System.IO.Path.Combine(
                    exportFolderPath,
                    string.Format(
                        "WorkOrderResults_{0}_{1}.XML",
                        StringFunctions.ReplaceInvalidFileChars(projectId),
                        StringFunctions.ReplaceInvalidFileChars(sollaVioWorkOrder.WorkOrderDescription)));

                sollaVioWorkOrder.SaveToFile(xmlFullPath);
            }
        }

        private Dictionary<int, byte[]> ReadNestingImages(int nestingId)
        {
            Dictionary<int, byte[]> nestingImages = null;
            try
            {
                // The manager is disposed right after the capture; its ByteResult is keyed the
                // same way as BAR_ID in Run.
                using (NestingCaptureManager da = new NestingCaptureManager(nestingId))
                {
                    // The handler is attached before Run so that capture work needing another
                    // thread is routed through the threading manager.
                    da.InvokeMethod += new InvokeMethodEventHandler(to_da_InvokeMethod);
                    da.ImageFormat = System.Drawing.Imaging.ImageFormat.Png;
                    da.Run();

                    nestingImages = da.ByteResult;
                }
            }
            catch (Exception ex)
            {
                // Capture failures are logged and yield null, so the export continues without
                // images.
                this.exportThreadingManager.AddLogMessage(ex);
            }

            return nestingImages;
        }

        private void to_da_InvokeMethod(object sender, InvokeMethodEventArgs e)
        {
            // Wraps the requested invoker so the threading manager decides on which thread it
            // runs.
            this.exportThreadingManager.InvokMethod(new System.Windows.Forms.MethodInvoker(() => e.MethodInvoker.Invoke()));
        }

        private void Parse_DimensionsShape(string profileName, string comment2, out string shape, out string dims)
        {
            shape = null;
            dims = null;

            // NST_CMT2 is used only when the separator splits it into exactly two non-empty
            // pieces; one or three pieces fall through to the profile name.
            if (comment2.Contains("??"))
            {
                string[] parts = comment2.Split(new string[] { "??" }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2)
                {
                    shape = parts[0].ToTrimmedString();
                    dims = parts[1].ToTrimmedString();
                }
            }

            // Fallback splits the profile name at its first digit, e.g. "HEA200" gives shape "HEA"
            // and dimensions "200"; a name without digits leaves both null.
            if (string.IsNullOrWhiteSpace(shape) || string.IsNullOrWhiteSpace(dims))
            {
                for (int i = 0; i < profileName.Length; i++)
                {
                    if (char.IsDigit(profileName[i]))
                    {
                        shape = profileName.SP_Substring(0, i).ToTrimmedString();
                        dims = profileName.SP_Substring(i).ToTrimmedString();
                        break;
                    }
                }
            }
        }

        private void Fetch_ManufacturingLineRemnants(SP_DataTable dataTable, DataRow dataRow, out double length, out double remnant)
        {
            // This starting value is always replaced before use, since tec is read only inside the
            // branch.
            LinearNestingTec tec = LinearNestingTec.PincherScrap;
            double scanRange = 0;
            double lengthValue = 0;
            length = 0.0;
            remnant = 0.0;

            // Manufacturing-line parts report no usable remnant, leaving length at 0.
            if (!this.Is_ManufacturingLinePart(dataTable, dataRow))
            {
                double remainLengthValue = dataRow["BAR_CHU"].ToDouble(0);
                double maximumScrapValue = dataRow["BAR_RIB_MAX"].ToDouble(0);

                // An unreadable BAR_TEC defaults to LeadingEdgeScrap; any technique other than PincherScrap or
                // LeadingEdgeScrap throws, which the caller logs for that row.
                tec = (LinearNestingTec)(dataRow["BAR_TEC"].ToEnumType(typeof(LinearNestingTec), LinearNestingTec.LeadingEdgeScrap));
                if (tec == LinearNestingTec.PincherScrap)
                {
                    // The second length piece depends on the technique: BAR_SC for pincher scrap,
                    // BAR_SP for leading-edge scrap.
                    scanRange = dataRow["BAR_SC"].ToDouble(0);
                }
                else if (tec == LinearNestingTec.LeadingEdgeScrap)
                {
                    scanRange = dataRow["BAR_SP"].ToDouble(0);
                }
                else
                {
                    throw new InvalidOperationException();
                }

                // Each piece goes to length when it is not scrap and to remnant when it is, e.g.
                // if BAR_CHU 800 is not scrap and a scan range of 50 is, length is 800 and remnant
                // 50.
                if (!this.IsScrap(remainLengthValue, maximumScrapValue))
                {
                    lengthValue += remainLengthValue;
                }
                else
                {
                    remnant += remainLengthValue;
                }

                if (!this.IsScrap(scanRange, maximumScrapValue))
                {
                    lengthValue += scanRange;
                }
                else
                {
                    remnant += scanRange;
                }
            }

            // Only the non-scrap sum is returned as length; remnant stays a separate output.
            length = lengthValue;
        }

        /// <summary>
        /// A row counts as a manufacturing-line part if its stock is flagged NST_CTL, or if it or
        /// any following row with the same BAR_ID has PCE_DORREVIK set. Only later rows are scanned, so
        /// this relies on rows of a nest being contiguous and on being called for the nest's first
        /// row.
        /// </summary>
        private bool Is_ManufacturingLinePart(SP_DataTable dataTable, DataRow dataRow)
        {
            if (dataRow["NST_CTL"].ToInt32(0) == 1)
            {
                return true;
            }

            if (dataRow["PCE_DORREVIK"].ToInt32(0) == 1)
            {
                return true;
            }

            // IndexOf searches the row collection linearly, so each call scans the table up to
            // this row before the forward check.
            if (dataTable.Rows.IndexOf(dataRow) + 1 < dataTable.Rows.Count)
            {
                int nestingId = dataRow["BAR_ID"].ToInt32(0);

                for (int i = dataTable.Rows.IndexOf(dataRow) + 1; i < dataTable.Rows.Count; i++)
                {
                    // The scan stops at the first row of another nest, so later rows with the same
                    // BAR_ID after a gap are not checked.
                    if (dataTable.Rows[i]["BAR_ID"].ToInt32(0) != nestingId)
                    {
                        break;
                    }
                    if (dataTable.Rows[i]["PCE_DORREVIK"].ToInt32(0) == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        #endregion
    }
}
