/*
 * Writes a CSV CAM export for a production job. After a license check, it loads the stock-bar rows
 * and their detail rows for the job id taken from the parameters. It then appends one CamBar text
 * block per bar to a temporary file that already exists, and copies that file into the export
 * folder under the CAM name. Detail rows are grouped per bar by the pair ND_MAIREF and ND_NAME, so
 * repeated pieces become one CamItem whose quantity is the sum of theirs. The options members only
 * swap, serialize or restore the ExportOptions held in a field. The thread culture is changed
 * while writing and set back to Variables.Culture in a finally block.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Attributes;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nestdet;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using VelviLor;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Jalvavel.Interfaces.Plm.Jalnevia.Exp2.Export
{
    /// <summary>
    /// JALNEVIA csv export classe
    /// </summary>
    [LinkObjectInfo(0)]
    public class Export : IProjectExport
    {
        /// <summary>
        /// SoftProtect
        /// </summary>
        private FeatureInfo softProtect;

        /// <summary>
        /// ExportOptions
        /// </summary>
        private ExportOptions options;

        /// <summary>
        /// Init the license protection and the options
        /// </summary>
        public Export()
        {
            // The feature is looked up only if the license manager is already initialized;
            // otherwise softProtect stays null, CheckLicense returns false for the life of this
            // object, and Run and ShowDialogOptions throw ProtectException.
            if (VelviLor.Manager.Initialized)
            {
                softProtect = VelviLor.Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            // Starting with a non-null options object lets GetOptions and SerializeOptions work
            // before any SetOptions or DeserializeOptions call.
            options = new ExportOptions();
        }

        #region ILinkObject Members

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get { return "JALNEVIA csv file export"; } }

        #endregion ILinkObject Members

        #region ILinkExport Members

        /// <summary>
        /// HasOptions
        /// </summary>
        public bool HasOptions { get { return false; } }

        #region Error

        /// <summary>
        /// <see cref="ILinkExport"/>
        /// </summary>
        /// <exception cref="FileNotFoundException">temporary export file</exception>
        /// <exception cref="UserCanceledOperationException">operation canceled by the user</exception>
        /// <exception cref="Exception">others</exception>
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            DataTable dtStockInfo = null;
            DataTable dtStockDetail = null;
            string camName = null;
            // When parameters is null or not a ProjectExportParameters, the folder path is empty,
            // or MefId is negative, both tables and camName stay null: nothing is appended, and
            // the copy below still runs with a null camName.
            if (parameters != null)
            {
                if (parameters is ProjectExportParameters)
                {
                    ProjectExportParameters ep = (ProjectExportParameters)parameters;

                    if (!string.IsNullOrEmpty(exportFolderPath) && ep.MefId > -1)
                    {
                        dtStockInfo = NormeLin.Plm.Neststk.Neststk_Factory.GetForJalneviaCamExport(ep.MefId);
                        dtStockDetail = NormeLin.Plm.Nestdet.Nestdet_Factory.GetForJalneviaCamExport(ep.MefId);

                        // camName comes from the NS_CAM column of the first stock row only; when
                        // the job has no stock rows, the job's MEF_NAM is used instead.
                        if (dtStockInfo != null && dtStockInfo.Rows.Count > 0)
                        {
                            camName = dtStockInfo.Rows[0]["NS_CAM"].ToString().Trim();
                        }
                        else
                        {
                            camName = NormeLin.Plm.Fabjob.Fabjob_Factory.GetById(ep.MefId).GetFirst().MEF_NAM.ToString();
                        }
                    }
                }
            }

            // This method never creates the temporary file; it only appends to it, so a missing
            // file stops the export here, outside the try, and the FileNotFoundException reaches
            // the caller.
            string tmpFilePath = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            if (!File.Exists(tmpFilePath))
            {
                throw new FileNotFoundException();
            }

            try
            {
                // The table is null only when the job lookup was skipped; an empty table still
                // enters this block and writes nothing.
                if (dtStockInfo != null)
                {
                    // The clone keeps the shared Variables.Culture unchanged while its group
                    // separator is cleared, so culture-sensitive number formatting writes digits
                    // without grouping.
                    CultureInfo localCulture = (CultureInfo)Variables.Culture.Clone();
                    localCulture.NumberFormat.NumberGroupSeparator = "";
                    Thread.CurrentThread.CurrentCulture = localCulture;

                    // AppendText keeps whatever the temporary file already holds and adds the bar
                    // blocks after it.
                    using (StreamWriter wr = File.AppendText(tmpFilePath))
                    {
                        DataSet dSet = new DataSet();

                        dSet.Tables.Add(dtStockInfo);
                        dSet.Tables.Add(dtStockDetail);

                        // The relation lets GetChildRows return, for each stock row, only the
                        // detail rows with the same NS_FABID. Adding it also creates a unique
                        // constraint on the parent column, so duplicate NS_FABID values in
                        // dtStockInfo raise an exception, which the general catch below logs.
                        dSet.Relations.Add("RInfoToDetail", dtStockInfo.Columns["NS_FABID"], dtStockDetail.Columns["NS_FABID"]);

                        foreach (DataRow dRow in dtStockInfo.Rows)
                        {
                            CamBar camInfo = new CamBar();
                            camInfo.Encoder = new ExportEncoder();

                            camInfo.BarBon = dRow["NS_BONLEN"].ToString().Trim();
                            // The two bar codes are joined with one space only when NS_BARCOD2 has
                            // non-blank text; for example, "A12" and "B7" give "A12 B7", while
                            // "A12" with an empty second code stays "A12".
                            camInfo.BarCod = ConversionFunctions.EmptySiNull(dRow["NS_BARCOD"]).Trim();

                            string supBarCod = ConversionFunctions.EmptySiNull(dRow["NS_BARCOD2"]).Trim();

                            if (!string.IsNullOrWhiteSpace(supBarCod))
                            {
                                camInfo.BarCod = camInfo.BarCod + " " + supBarCod;
                            }

                            camInfo.BarLen = dRow["NS_SUPLEN"].ToDouble(0);
                            camInfo.BarChu = dRow["NS_UTILEN"].ToDouble(0);
                            camInfo.BarMat = ConversionFunctions.EmptySiNull(dRow["NS_GROUP"]).Trim();
                            camInfo.BarTol = dRow["NS_TOLLEN"].ToDouble(0);
                            camInfo.BarRmk = dRow["NS_REMARK"].ToTrimmedString();

                            int i;

                            // linked holds the (ND_MAIREF, ND_NAME) pairs that already have a
                            // CamItem on this bar. It is rebuilt for each bar, so identical pieces
                            // on different bars are never merged.
                            List<Tuple<string, string>> linked = new List<Tuple<string, string>>();

                            DataRow[] dtDetailRows = dRow.GetChildRows("RInfoToDetail");

                            for (i = 0; i < dtDetailRows.Length; i++)
                            {
                                DataRow barItemRow = dtDetailRows[i];

                                Tuple<string, string> match = linked.Find(delegate (Tuple<string, string> mt)
                                {
                                    return (mt.Item1 == barItemRow["ND_MAIREF"].ToTrimmedString()) && (mt.Item2 == barItemRow["ND_NAME"].ToTrimmedString());
                                });

                                // The first row for a pair creates the item with that row's length
                                // and quantity; later rows only add their quantity. For example,
                                // rows for R1/P with quantities 2 and 3 give one item with
                                // Quantity 5, and the length comes from the first row.
                                if (match == null)
                                {
                                    CamItem item1 = new CamItem();

                                    item1.ComNam = barItemRow["ND_MAIREF"].ToTrimmedString();
                                    item1.PceNam = barItemRow["ND_NAME"].ToTrimmedString();
                                    item1.PceLen = barItemRow["ND_PMLEN"].ToDouble(0);
                                    item1.Quantity = barItemRow["ND_EXTQTY"].ToInt32(0);

                                    item1.RetState = PartRetState.Number;

                                    item1.Encoder = new ExportEncoder();

                                    camInfo.Item.Add(item1);

                                    linked.Add(Tuple.Create(item1.ComNam, item1.PceNam));
                                }
                                else
                                {
                                    // Items store the trimmed values, the same form used to build
                                    // the key, so this comparison finds the item created for the
                                    // match.
                                    foreach (CamItem item in camInfo.Item)
                                    {
                                        if (item.ComNam == match.Item1 && item.PceNam == match.Item2)
                                        {
                                            item.Quantity += barItemRow["ND_EXTQTY"].ToInt32(0);
                                        }
                                    }
                                }
                            }

                            // Bars are written in stock-row order, and each bar's items appear in
                            // the order their pair was first seen.
                            wr.Write(camInfo.ToString());
                        }
                    }
                }

                string fileName = string.Format("{0}.csv", camName, DateTime.Now);

                // File.Copy overwrites, so a second export with the same name replaces the
                // earlier file.
                File.Copy(tmpFilePath, Path.Combine(exportFolderPath, fileName), true);

                exportThreading.ReportProgress(100);
            }
            catch (UserCanceledOperationException)
            {
                throw;
            }
            catch (Exception error)
            {
                if (exportThreading != null)
                {
                    exportThreading.AddLogMessage(error);
                }
            }
            finally
            {
                // This runs even when writing fails or was skipped, so the thread always ends with
                // the shared culture rather than the modified clone.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;
            }
        }

        /// <summary>
        /// Show this object options
        /// </summary>
        /// <exception cref="ProtectException">This is the object SP Link license protection</exception>
        public DialogResult ShowDialogOptions()
        {
            if (!CheckLicense())
            {
                throw new ProtectException();
            }

            // The message box's result is never stored here, so the method returns
            // DialogResult.None whatever the user clicks.
            int dialogResult = (int)DialogResult.None;

            ElnoRa.MessageBox.Show(Traduction.TradWord("plm-exp.JALNEVIA.jalneviaExportOptions"), Traduction.TradWord("plm-exp.JALNEVIA.jalneviaExportOptionsTitle"), SP_Message_Image.Info);

            return (DialogResult)dialogResult;
        }

        /// <summary>
        /// Set a option object
        /// </summary>
        /// <exception cref="ArgumentOutOfRangeException">Not my options object</exception>
        public void SetOptions(LinkOptions options)
        {
            // A null argument is ignored and the current options stay in place; a non-null object
            // of another LinkOptions type throws instead of replacing them.
            if (options != null)
            {
                ExportOptions o = options as ExportOptions;

                if (o == null)
                {
                    throw new ArgumentOutOfRangeException();
                }

                this.options = o;
            }
        }

        /// <summary>
        /// Get the options object
        /// </summary>
        public LinkOptions GetOptions()
        {
            return this.options;
        }

        /// <summary>
        /// Serialize this object options
        /// </summary>
        /// <exception cref="Exception">Serialize fail</exception>
        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// Deserialize a xml string
        /// </summary>
        /// <exception cref="Exception">Deserialize fail</exception>
        /// <exception cref="FormatException">Invalid xml</exception>
        public void DeserializeOptions(string xml)
        {
            // A result that is not an ExportOptions becomes null through the as cast and is
            // replaced by default options, so this method never leaves the field null.
            this.options = LinkDllLoader.Deserialize(xml, typeof(ExportOptions)) as ExportOptions;

            if (this.options == null)
            {
                this.options = new ExportOptions();
            }
        }

        #endregion ILinkExport Members

        #endregion

        /// <summary>
        /// Check the license of this object
        /// </summary>
        public bool CheckLicense()
        {
            // Both a feature entry captured at construction and its IsValid flag are required;
            // without the entry the result is false.
            return softProtect != null && softProtect.IsValid;
        }

        public List<ValvoNia.Base.WorkstationType.WsType> Workstations
        {
            get { return null; }
        }

        public bool CreateCAM
        {
            get { return true; }
        }

        public bool IsMixedWSType
        {
            get { return false; }
        }
    }
}
