/*
 * Runs one configured link import: it locates the interface DLL named by the link data, picks the
 * import object that DLL's loader exposes for the link type and order, and drives it through
 * option loading, file choice, the run, the hand-off of results to Import and an optional second
 * phase. When no loader is found, an injected DllFileInitializer handles the import instead and
 * works on the options as an XML document. The link data passed to the constructor is shared with
 * LinkManagerBase, is read throughout and may be written back and saved at the end.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using VelviLor;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Processes.Api.Link
{
    public class LinkImportManager : LinkManagerBase
    {
        /// <summary>
        /// Factory for the fallback handler, used only when LinkDllLoader returns no loader; it
        /// receives the full DLL path under the interface folder.
        /// </summary>
        public delegate IDllFile DllFileInitializer(string dllPath);

        /// <summary>
        /// Factory for the file-selection form, called only on the non-automatic file path when the
        /// caller passed no files; it receives the import object.
        /// </summary>
        public delegate IFormImportManager FormImportInitializer(ILinkImport linkImport);

        /// <summary>
        /// Assigned only when the selection dialog is shown; no other path resets it, so otherwise
        /// it keeps any earlier value.
        /// </summary>
        public DialogResult? ImportDialogResult { get; set; }

        public LinkImportManager(ILinkData linkData) : base(linkData) { }

        /// <summary>
        /// Returns the import object only when a file-based or filter-less import reaches its run
        /// step; every other path, including a cancelled dialog or an empty file list, ends at the
        /// final return null. A null parameters object counts as allowing file selection, and a
        /// non-empty selectedFiles skips both directory scanning and the dialog.
        /// </summary>
        public ILinkImport RunImport(ILinkImportParameters parameters = null,
            string[] selectedFiles = null,
            FormImportInitializer formImportInitializer = null,
            DllFileInitializer dllFileInitializer = null)
        {
            // Without link data there is nothing to locate or save, so nothing runs.
            if (linkData == null)
                return null;

        #region Old
            // File.Delete does not throw when the file is absent, so this runs on every call
            // whether or not the file exists.
            File.Delete(Path.Combine(Variables.TempDirectory, @"GEdataHandling.dll"));

            var linkType = linkData.LinkType;
            var dllFullPath = Path.Combine(Variables.InterfaceFolder, linkData.DllName);
            // A null loader selects the fallback branch below; otherwise the loader's collection
            // supplies the import object.
            var dllLoader = LinkDllLoader.GetDllLoader(dllFullPath);

            if (dllLoader == null)
            {
                if (dllFileInitializer != null)
                {
                    var dllFileManager = dllFileInitializer(Path.Combine(Variables.InterfaceFolder, linkData.DllName));

                    if (dllFileManager != null)
                    {
                        // The stored options are parsed into an XML document that the handler
                        // receives; the document is stored back below whether or not the run
                        // succeeds.
                        var xmlDocument = XmlHelper.GetXmlDocument(linkData.Options.ToString());

                        // IsAutomatic is converted to bool for the handler's signature; a true
                        // result makes the Import hook run with no result.
                        if (dllFileManager.RunImport(xmlDocument, this.linkData.LinkDirectory, Convert.ToBoolean(this.linkData.IsAutomatic), this.linkData.Name, this.linkData.CpyId))
                        {
                            Log.WriteLog(LogEventType.DebugInformation, "dllFileManager.RunImport(...) ok, import(null)", "", "");
                            this.Import(null);
                        }

                        this.linkData.Options = XmlHelper.SetXmlDocument(xmlDocument);
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Client, "dllLoader==null, nothing to do", "", "");
                }
            }
            else
            {
                Log.WriteLog(LogEventType.DebugInformation, "dllLoader=" + dllFullPath, "", "");
                ILinkDataImport linkImport = null;
                // Items are filtered by link type and the link's DLL order; only the first match
                // is used, and no match or an instance that is not an ILinkDataImport means
                // nothing runs.
                LinkTypeObject[] items = dllLoader.LinkObjectCollection.GetItems(linkType, linkData.DllOrder);

                if (items != null && items.Length != 0)
                {
                    linkImport = items[0].GetInstance() as ILinkDataImport;
                    if (linkImport != null)
                    {
                        try
                        {
                            // Set before any run, so LinkImport stays set after the method returns
                            // or throws.
                            this.LinkImport = linkImport;

                            linkImport.LinkData = linkData;
                            // A failed license check aborts with ProtectException before any
                            // option loading or run; the finally block still runs.
                            if (!linkImport.CheckLicense())
                                throw new ProtectException((string)null);
                            // Form-based imports take the else branch even if they also implement
                            // ILinkImport; only non-form ILinkImport objects go through file
                            // handling here.
                            if (!(linkImport is ILinkObjectForm) && linkImport is ILinkImport)
                            {
                                var iimport = (linkImport as ILinkImport);
                                // File handling applies only when the import declares a file
                                // filter and parameters are either absent or ask for file
                                // selection; e.g. null parameters with a filter present take this
                                // branch.
                                if (iimport.GetFileFilter() != null && (parameters == null || parameters.UseFileSelection))
                                {
                                    if (selectedFiles == null || selectedFiles.Length == 0)
                                    {
                                        #region AUTOMATIC
                                        // Automatic links never show the dialog; files come from
                                        // the link directory, and a missing directory leaves
                                        // selectedFiles empty so nothing is run.
                                        if (linkData.IsAutomatic)
                                        {
                                            if (System.IO.Directory.Exists(linkData.LinkDirectory))
                                            {
                                                if (!linkData.Options.NullOrDbNull())
                                                    iimport.DeserializeOptions(linkData.Options.ToString());

                                                // The subfolders of the link directory are scanned
                                                // when the link looks in them, as the dialog does.
                                                var filesinfo = ValvoNia.Base.Directory.GetFilesInfo(linkData.LinkDirectory, iimport.GetFileFilter(), iimport.LookInSubFolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly);
                                                var listFIles = new List<string>();

                                                // Each file matching the filter is added by its full
                                                // path; no matches yield an empty array, which the
                                                // length check below treats as nothing to run.
                                                for (int i = 0; i < filesinfo.Length; i++)
                                                {
                                                    var fileinfo = filesinfo[i];

                                                    listFIles.Add(fileinfo.FullName);
                                                }

                                                selectedFiles = listFIles.ToArray();
                                            }
                                        }
                                        #endregion
                                        #region FILE SELECTION
                                        else
                                        {
                                            if (formImportInitializer != null)
                                            {
                                                var formImportManager = formImportInitializer(iimport);

                                                if (formImportManager != null)
                                                {
                                                    // The form's initial selection is taken first, and
                                                    // it is replaced when the dialog returns OK and
                                                    // cleared otherwise, so nothing is imported on
                                                    // cancel.
                                                    selectedFiles = formImportManager.SelectedFiles;

                                                    // The using block disposes the form once the dialog
                                                    // closes, whatever the result.
                                                    using (var formImportManagerInstance = formImportManager)
                                                    {
                                                        formImportManagerInstance.Load();
                                                        // The dialog result is kept on the manager so it can
                                                        // be read after the method returns.
                                                        this.ImportDialogResult = formImportManagerInstance.ShowDialog();
                                                        if (this.ImportDialogResult == DialogResult.OK)
                                                        {
                                                            selectedFiles = formImportManagerInstance.SelectedFiles;
                                                        }
                                                        else
                                                        {
                                                            selectedFiles = null;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        #endregion
                                    }
                                    else
                                    {
                                        // Files passed in by the caller bypass scanning and the
                                        // dialog, so only the stored options are loaded here.
                                        if (!linkData.Options.NullOrDbNull())
                                            iimport.DeserializeOptions(linkData.Options.ToString());
                                    }

                                    // A null or empty selection, e.g. after a cancelled dialog or
                                    // from an empty directory, skips the run and falls through to
                                    // the final save and return null.
                                    if (selectedFiles != null && selectedFiles.Length != 0)
                                    {
                                        iimport.Run(selectedFiles, parameters);
                                        // A run whose LastException is
                                        // UserCanceledOperationException skips import, second
                                        // phase and option saving, yet the import object is still
                                        // returned.
                                        if (!(iimport.LastException is UserCanceledOperationException))
                                        {
                                            #region IMPORT
                                            // With LinkType.None the import runs but nothing is
                                            // handed to Import.
                                            if (linkType != LinkType.None)
                                            {
                                                ILinkImportResult result = null;
                                                bool restitution = false;
                                                // Only an IProjectImport supplies a result and a
                                                // restitution flag; for other imports the result
                                                // stays null and restitution false.
                                                var iqimport = (iimport as IProjectImport);

                                                if (iqimport != null)
                                                {
                                                    result = iqimport.GetResult();
                                                    restitution = iqimport.Restitution;
                                                }

                                                // A null result is still passed to Import; a
                                                // non-null result is imported only when HasCam3D is
                                                // true or GedDescription has entries, e.g. HasCam3D
                                                // false with two descriptions is imported, with none
                                                // it is not.
                                                if (result == null)
                                                    this.Import(result, restitution);
                                                else
                                                {
                                                    if (result.HasCam3D || (result.GedDescription != null && result.GedDescription.Count > 0))
                                                        this.Import(result, restitution);
                                                }

                                                var iqimport2 = (iimport as ILinkImportWithCallback);

                                                if (iqimport2 != null)
                                                {
                                                    // The import is run a second time without files when
                                                    // SetSecondPhaseStatus accepts the status and import
                                                    // id, which default to false and -1 in
                                                    // LinkManagerBase.
                                                    if (iqimport2.SetSecondPhaseStatus(this.GetStatus(), this.GetImportId()))
                                                        iimport.Run(null, parameters);
                                                }
                                            }
                                            #endregion
                                            if (iimport.GetOptions() != null)
                                            {
                                                // Options are serialised back and the table saved
                                                // only when the import's options ask for it.
                                                if (iimport.GetOptions().SaveAfterRun)
                                                {
                                                    linkData.Options = iimport.SerializeOptions();
                                                    linkData.SaveTable(false);
                                                }
                                            }
                                        }

                                        // Returning here skips the save of pending link-data
                                        // changes at the end of the method; the finally block runs
                                        // first.
                                        return iimport;
                                    }
                                }
                                else
                                {
                                    // Without a filter the import runs once with no files and its
                                    // result may be imported; with a filter but file selection
                                    // turned off, or with LinkType.None, the else branch runs it
                                    // with no import step.
                                    if (iimport.GetFileFilter() == null && linkType != LinkType.None)
                                    {
                                        #region IMPORT
                                        if (!linkData.Options.NullOrDbNull())
                                            iimport.DeserializeOptions(linkData.Options.ToString());

                                        iimport.Run(null, parameters);
                                        if (!(iimport.LastException is UserCanceledOperationException))
                                        {
                                            ILinkImportResult result = null;
                                            var restitution = false;
                                            var iqimport = iimport as IProjectImport;

                                            if (iqimport != null)
                                            {
                                                result = iqimport.GetResult();
                                                restitution = iqimport.Restitution;
                                            }

                                            // GedDescription is not considered on this path: a
                                            // non-null result is imported only when HasCam3D is
                                            // true.
                                            if (result == null)
                                                this.Import(result, restitution);
                                            else
                                            {
                                                if (result.HasCam3D)
                                                    this.Import(result, restitution);
                                            }


                                            var iqimport2 = (iimport as ILinkImportWithCallback);

                                            if (iqimport2 != null)
                                            {
                                                // The second phase is tried only when the first
                                                // result was handed to Import, that is when it is
                                                // null or HasCam3D is true.
                                                if (result == null || result.HasCam3D)
                                                {
                                                    if (iqimport2.SetSecondPhaseStatus(this.GetStatus(), this.GetImportId()))
                                                        iimport.Run(null, parameters);
                                                }
                                            }

                                            if (iimport.GetOptions() != null)
                                            {
                                                if (iimport.GetOptions().SaveAfterRun)
                                                {
                                                    linkData.Options = iimport.SerializeOptions();
                                                    linkData.SaveTable(false);
                                                }
                                            }
                                        }

                                        return iimport;
                                        #endregion
                                    }
                                    else
                                    {
                                        if (!linkData.Options.NullOrDbNull())
                                            iimport.DeserializeOptions(linkData.Options.ToString());
                                        // No result is collected here, and the method continues to
                                        // the final save and return null.
                                        iimport.Run(null, parameters);
                                    }
                                }
                            }
                            else
                            {
                                // Form imports run their own dialog through ShowFormImport; their
                                // result is not passed to Import.
                                if (linkImport is ILinkObjectForm)
                                {
                                    var limport = linkImport as ILinkObjectForm;

                                    // Options are deserialised only when stored, as on the other
                                    // paths.
                                    if (!linkData.Options.NullOrDbNull())
                                        linkImport.DeserializeOptions(linkData.Options.ToString());
                                    limport.ShowFormImport(linkData, parameters);
                                    limport.Dispose();
                                }
                                else
                                {
                                    // Stock imports take only the parameters, no file list; an
                                    // import of any other kind does nothing here.
                                    if (linkImport is ILinkStockImport)
                                    {
                                        if (!linkData.Options.NullOrDbNull())
                                            (linkImport as ILinkStockImport).DeserializeOptions(linkData.Options.ToString());
                                        (linkImport as ILinkStockImport).Run(parameters);
                                    }
                                }
                            }
                        }
                        finally
                        {
                            // Runs on every exit from the try block, including the license
                            // exception, and disposes the import when it implements IDisposable.
                            if (linkImport is IDisposable)
                            {
                                (linkImport as IDisposable).Dispose();
                                linkImport = null;
                            }
                        }
                    }
                }
            }
                #endregion
            
            // Reached on every path except the two returns inside the try block; the link row is
            // saved only when it has pending changes.
            if (linkData.State != System.Data.DataRowState.Unchanged)
                linkData.SaveTable(true);

            return null;
        }

        /// <summary>
        /// Does nothing here; a derived class can override it to use the result, which is null when
        /// the handler or import supplies none.
        /// </summary>
        protected virtual void Import(ILinkImportResult result, bool restitution = false) { }

    }
}
