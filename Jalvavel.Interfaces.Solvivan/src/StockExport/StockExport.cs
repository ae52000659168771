/*
 * Produces an export for the first fabrication job in the Dorrevik export parameters and delivers
 * it according to the options' CommType, either as an HTTP POST to a configured entry point or as
 * a saved file. Run stores the export folder and then calls ExportPniOfMef, which runs a
 * PniJobExporter into that folder and reads the written file back. ExportPniOfMef depends on Run
 * having set strFolder first. The StockImportOptions held in a field are replaced through
 * DeserializeOptions or SetOptions, and edited through the options dialog, which requires a valid
 * license feature. Errors during Run are shown in message boxes rather than passed to the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;

using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using VelviLor;
using Jalvavel.Pni;
using Jalvavel.Pni.Base;
using Jalvavel.Pni.Serialization;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using Jalvavel.Interfaces.Solvivan.StockImport;
using Jalvavel.Interfaces.Solvivan.StockCommon;

namespace Jalvavel.Interfaces.Solvivan.StockExport
{
    public class StockExport : INestDorrevikExport
    {
        #region Variables

        /// <summary>
        /// License feature looked up in the constructor; it stays null when the Manager is not
        /// initialized, and then CheckLicense returns false.
        /// </summary>
        private FeatureInfo softProtect;
        /// <summary>
        /// Passed to the options dialog; it changes only through SetReadOnly.
        /// </summary>
        private bool readOnly;

        /// <summary>
        /// Non-null after construction, after DeserializeOptions, and after SetOptions, because a
        /// null argument to SetOptions keeps the current value.
        /// </summary>
        StockImportOptions options;
        /// <summary>
        /// Folder from the most recent Run call; ExportPniOfMef uses the temp folder when it is
        /// null or empty.
        /// </summary>
        string strFolder;
        #endregion

        #region Properties
        public bool HasOptions { get { return true; } }

        public string Name { get { return PniLang.DescName; } }

        #endregion

        #region Functions

        public bool CheckLicense()
        {
            return (this.softProtect != null) && (this.softProtect.IsValid);
        }

        #endregion

        #region Constructor

        public StockExport()
        {
            if (Manager.Initialized)
                this.softProtect = Manager.CompleteFeatureInfoList[Features.PNIImport];
            // Default options give Run and GetOptions a value before any options are deserialized
            // or set.
            this.options = new StockImportOptions();
        }
        #endregion

        #region Methods
        public void Run(ILinkData linkData, IExportThreadingManager exportThreading, string exportFolderPath, ILinkExportParameters parameters)
        {
            // The wait cursor is reset in finally. Any exception reaching the outer catch is
            // shown to the user and not passed on.
            Application.UseWaitCursor = true;
            // Stored before the export because ExportPniOfMef reads the field rather than taking
            // the folder as an argument.
            strFolder = exportFolderPath;
            try
            {
                // Parameters of any other type are ignored, so nothing is exported and no message
                // appears.
                NestDorrevikExportParameters dorrevik_params = parameters as NestDorrevikExportParameters;
                if (dorrevik_params != null)
                {
                    var fabJobs = dorrevik_params.FabJobTable;
                    if (fabJobs != null && fabJobs.Count > 0)
                    {
                        // Only the first row's MEF_ID is used, even when the table holds several
                        // jobs.
                        int mef_id = fabJobs[0].MEF_ID.ToInt32(0);
                        // A null result ends Run with no message. This happens when an old output
                        // file cannot be deleted, the exporter writes no file, or the file does
                        // not read back as valid.
                        var pni = ExportPniOfMef(mef_id);
                        if (pni != null)
                        {
                            if (this.options.CommType == CommunicationType.Web)
                            {
                                try
                                {
                                    // The serialized text becomes the request body; a null result
                                    // skips the post without a message.
                                    string obj = new WaDataSerializer<ProductionNestingIntegration>().Serialize(pni);
                                    if (obj != null)
                                    {
                                        string strBody = null;

                                        // The helper returns the URL to call and gives strBody
                                        // through the out parameter; strBody then selects which
                                        // post variant runs below.
                                        string url = WaBaseDataHelper.CheckIfNeedUrlEncoder(this.options.EntryPointOut, out strBody);

                                        var baseData = new WaBaseData(this.options.PcName, this.options.PcPort, url);

                                        // With Bearer, the token fetched from the validation URL
                                        // is carried in UserName. With Basic, user and password
                                        // are set directly. Any other method leaves both unset.
                                        if (this.options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Bearer)
                                        {
                                            // estraggo il bearer by password => restituisce stringa bearer token
                                            // imposto bearer token prendendolo da campo usr/auth token

                                            baseData.UserName = WaBaseDataHelper.GetBearerToken(this.options.VldUrl, this.options.VldUsr, this.options.VldPwd, this.options.VldCallType, this.options.VldBearerType);
                                        }
                                        else if (this.options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Basic)
                                        { 
                                            // imposto credenziali managed service account per autenticazione
                                            baseData.UserName = this.options.VldUsr;
                                            baseData.Password = this.options.VldPwd;
                                        }

                                        // crea object entrypointcaller e esegue richiesta con authmethod
                                        using (WaEntryPointCaller ws = new WaEntryPointCaller(baseData, aMethod: this.options.VldAuthMethod))
                                        {
                                            // A non-empty strBody selects the URL-encoded post.
                                            // Otherwise the serialized PNI is posted plainly to
                                            // the entry point (this tree's caller takes no action name).
                                            if (!string.IsNullOrEmpty(strBody))
                                                ws.HttpPostURLEncoded(strBody, obj);
                                            else
                                                ws.HttpPost(strBody: obj);

                                            // Only status 200 counts as success. Otherwise the
                                            // caller's LastException text is shown when present,
                                            // and the status code only when it is not.
                                            if (ws.LastStatusCode == 200)
                                                MessageBox.Show(PniLang.MsgInstSuccess);
                                            else if (!string.IsNullOrEmpty(ws.LastException))
                                                MessageBox.Show(ws.LastException);
                                            else
                                                MessageBox.Show(PniLang.MsgErrorStatusCode + ws.LastStatusCode.ToString());
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Because of this inner catch, failures in the Web path are
                                    // shown here and never reach the outer catch.
                                    ElnoRa.MessageBox.Show(ex);
                                }
                            }
                            else if (this.options.CommType == CommunicationType.File)
                            {
                                DateTime actualDate = DateTime.Now;
                                // Formatting with the invariant culture keeps the timestamp in the
                                // file name independent of the user's locale.
                                string actualDateString = actualDate.ToString(PniLang.DateFormat, System.Globalization.CultureInfo.InvariantCulture);

                                string filename;
                                if (!this.options.UsePrjNameInFileName)
                                {
                                    filename = string.Format(PniLang.NameFileExported, this.options.FilePath, actualDateString);
                                }
                                else
                                {
                                    // The set keeps each distinct project name once, so repeated
                                    // projects across order parts appear only once in the file
                                    // name.
                                    HashSet<string> listPmfId = new HashSet<string>();
                                    foreach (OrderPart op in pni.OrderParts)
                                        listPmfId.Add(op.Project);

                                    // With no order parts there are no project names, so the
                                    // standard timestamped name is used instead.
                                    if (listPmfId.Count > 0)
                                    {
                                        string filtered = null;
                                        filename = string.Format(PniLang.NameExiledFile, this.options.FilePath);
                                        foreach (string s in listPmfId)
                                        {
                                            filtered = s.ToUpper().Trim();

                                            int i = 0;
                                            string filteredOut = string.Empty;
                                            string temp = filtered;
                                            char ch;
                                            // Every character that is not a letter or digit
                                            // becomes an underscore, e.g. project " ab 1/2 " is
                                            // trimmed and uppercased to "AB 1/2" and becomes
                                            // "AB_1_2".
                                            while (i < temp.Length)
                                            {
                                                ch = temp[i];
                                                if (char.IsLetterOrDigit(ch))
                                                    filteredOut += ch.ToString();
                                                else
                                                    filteredOut += "_";
                                                i++;
                                            }

                                            // Each name is followed by a hyphen, so projects P1
                                            // and P2 give the prefix, then "P1-P2-", then the
                                            // timestamp and ".csv", in the set's enumeration
                                            // order.
                                            filename += filteredOut;
                                            filename += "-";
                                        }

                                        filename += string.Format("{0}.csv", actualDateString);
                                    }
                                    else
                                        filename = string.Format(PniLang.NameFileExported, this.options.FilePath, actualDateString);

                                }
                                try
                                {
                                    // Saves the data read back from the exporter's file; save
                                    // errors are shown here and not passed on.
                                    PniSerializer.Save(pni, filename);
                                }
                                catch (Exception ex)
                                {
                                    ElnoRa.MessageBox.Show(ex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Reset before the message box so the wait cursor is not shown while the error is
                // on screen.
                Application.UseWaitCursor = false;
                ElnoRa.MessageBox.Show(ex);
            }
            finally
            {
                Application.UseWaitCursor = false;
            }
        }

        public void DeserializeOptions(string xml)
        {
            // Any result that is not a StockImportOptions, including null, falls back to default
            // options instead of failing.
            object obj = LinkDllLoader.Deserialize(xml, typeof(Jalvavel.Interfaces.Solvivan.StockImport.StockImportOptions));

            options = obj as StockImportOptions;
            if (options == null)
                options = new StockImportOptions();
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize( this.options);
        }

        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                // Non-null options of another type are rejected with ArgumentOutOfRangeException,
                // while null is ignored.
                StockImportOptions myopt = options as StockImportOptions;
                if (myopt == null)
                    throw new ArgumentOutOfRangeException();

                this.options = myopt;
            }
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        public DialogResult ShowDialogOptions()
        {
            // Without a valid license feature, a ProtectException with a null message is thrown
            // and the dialog never opens.
            if (!CheckLicense())
                throw new ProtectException((string)null);

            DialogResult res = DialogResult.None;

            // Load runs before ShowDialog, and the dialog result is returned after the form is
            // disposed.
            using (FormStockExportOptionsManager m = new FormStockExportOptionsManager(this.options, this.readOnly))
            {
                m.Load();
                res = m.ShowDialog();
            }

            return res;
        }

        /// <summary>
        /// Both form hooks are empty, so this export opens no import or export form of its own.
        /// </summary>
        public void ShowFormImport(ILinkData linkData, ILinkImportParameters inParams)
        {
        }
        public void ShowFormExport(ILinkData linkData, ILinkExportParameters exParams)
        {
        }

        /// <summary>
        /// Nothing is held to release; the exporter and the web caller are disposed in their own
        /// using blocks.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        #region Privates

        ProductionNestingIntegration ExportPniOfMef(int mefId)
        {
            PniJobExporterArgs args = new PniJobExporterArgs();
            using (var exporter = new PniJobExporter())
            {
                args.MefId = mefId;
                // Without a folder, a fixed .pni name in the temp path is used. With a folder, a
                // .csv name carries the machine name with spaces turned into hyphens, e.g. machine
                // "PC 01" gives "PniDorrevikExp_PC-01.csv".
                if (string.IsNullOrEmpty(this.strFolder))
                {
                    args.ExportFolderPath = Path.GetTempPath();
                    args.ExportFilename = "PniDorrevikExp.pni";
                }
                else
                {
                    args.ExportFolderPath = this.strFolder;
                    args.ExportFilename = "PniDorrevikExp_" + Environment.MachineName.Replace(' ', '-') + ".csv";
                }
                args.PartExportFormat = PartExportFormat.None;
                args.WithPreview = false;
                args.ExportTooling = false;

                string path = Path.Combine(args.ExportFolderPath, args.ExportFilename);

                // An earlier file is deleted first so the existence check after the export sees
                // only this run's output. If deletion fails, null is returned and the exporter
                // never runs.
                try
                {
                    if (File.Exists(path))
                        File.Delete(path);
                }
                catch
                {
                    return null;
                }

                exporter.Run(args);

                // Either a missing output file or an invalid parse yields null.
                if (File.Exists(path))
                {
                    bool valid = false;
                    // Open reports through the ref flag whether the file was read correctly; the
                    // returned object is used only when that flag is true.
                    var pni = PniSerializer.Open(path, ref valid);
                    if (valid)
                        return pni;
                    else
                        return null;
                }
            }
            return null;
        }

        #endregion

    }
}
