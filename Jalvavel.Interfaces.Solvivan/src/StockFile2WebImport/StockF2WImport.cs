/*
 * Imports stock files handed over by a file search into the backend services. Run checks each
 * path, lets StockFileData.AutoAssignPriority give it a priority from the current options, and
 * drops missing or unprioritised files. It then sorts them by GetSortKey and parses each one as
 * JSON or XML according to options.FormatType. Orders (priority 1), deliveries (2) or stock inputs
 * (3) are sent one file per call, writing the first returned DTO to a result file or the failure
 * text to an error file. Files flagged as sent are finally moved to their archived name.
 */
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms;
using Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN;
using ZalneBex.Exceptions;
using ZalneBex.Stock;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.BackendApi;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Directory = System.IO.Directory;
using Model = ZalneBex;

namespace Jalvavel.Interfaces.Solvivan.StockFile2WebImport
{
    /// <summary>
    /// The search-option members ask the caller for several files gathered from every subdirectory;
    /// the feedback-import members supply the run, option handling and license entry points.
    /// </summary>
    class StockF2WImport : Processes.Base.Link.IFeedbackDataImport, Processes.Base.Link.ILinkFileSearchOptions
    {
        /// <summary>
        /// Handed to the options form when it opens; changed only through SetReadOnly.
        /// </summary>
        bool readOnly = false;

        /// <summary>
        /// Not null after construction or DeserializeOptions, and SetOptions ignores null, so
        /// loading, sending and GetFileFilter can read FormatType without a check.
        /// </summary>
        StockF2WImportOptions options;

        /// <summary>
        /// Always reports true; assignments are discarded.
        /// </summary>
        public bool UseThread { get => true; set { } }

        ILinkData linkData;
        public ILinkData LinkData { get => linkData; set => linkData = value; }

        Exception lastException;
        public Exception LastException { get => lastException; private set => lastException = value; }

        public event EventHandler Completed;

        public bool HasOptions => true;

        public string Name => "stock2web SOLVIVAN";

        public bool SingleFile => false;

        public bool LookInSubFolders => true;

        public System.IO.SearchOption Level => SearchOption.AllDirectories;



        public StockF2WImport()
        {
            options = new StockF2WImportOptions();
        }

        /// <summary>
        /// filePath may be null or empty: the directory loop guards against that, but LoadFiles
        /// reads filePath.Length inside the try, so a null array is caught and logged below rather
        /// than thrown to the caller.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            if (filePath != null)
                if (filePath.Length > 0)
                    foreach (var item in filePath)
                    {
                        string folder = Path.GetDirectoryName(item);
                        // The folder of the results and archived files (".doneFiles", inside the
                        // file's directory); one is created per distinct source directory before
                        // any file is read.
                        var folder2 = Path.Combine(folder, ".doneFiles");
#pragma warning disable CA1416,CA1514 // Overload `System.IO.Directory.Exists(string)` is unsupported on: 'maccatalyst'
                        if (!Directory.Exists(folder2))
                            Directory.CreateDirectory(folder2);
#pragma warning restore CA1416,CA1514 // Overload `System.IO.Directory.Exists(string)` is unsupported on: 'maccatalyst'
                    }

            // An exception that escapes loading, sorting, sending or moving is logged here and
            // skips the steps after it; failures of a single send are caught inside SendFiles, so
            // one bad file does not stop the others.
            try
            {
                // Load the files from the file path
                var fileData = LoadFiles(filePath);
                // An empty list means every path was missing or got priority 0, so nothing is sent
                // or moved.
                if (fileData.Count <= 0)
                {
                    Log.WriteLog(LogEventType.Error, "No files to import", "", "");
                    return;
                }

                // Sort the files by their priority so we send the information
                // in the correct order
                fileData.Sort((a, b) => a.GetSortKey().CompareTo(b.GetSortKey()));

                // Load the content of the files
                LoadFilesData(fileData);

                // Send the files for import
                SendFiles(fileData);

                // Move the processed files to the archive folder
                MoveFiles(fileData);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "", false);
            }
        }

        /// <summary>
        /// Only files flagged FileSent are archived; the rest stay in place. An existing file with
        /// the archived name is deleted first because File.Move throws when the destination exists.
        /// A failing move propagates to Run's catch and leaves the remaining files unmoved.
        /// </summary>
        private void MoveFiles(List<StockFileData> fileData)
        {
            foreach (var item in fileData)
            {
                if (!item.FileSent)
                    continue;

                var destFile = item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Archived);
#pragma warning disable CA1416,CA1514 // Overload `System.IO.File.Exists(string)` is unsupported on: 'maccatalyst'
                if (File.Exists(destFile))
                    File.Delete(destFile);
#pragma warning restore CA1416,CA1514 // Overload `System.IO.File.Exists(string)` is unsupported on: 'maccatalyst'

                File.Move(item.FileName, destFile);
            }
        }

        /// <summary>
        /// Builds one service context and one backend caller for the whole batch, then posts each
        /// file's payload as a one-element list. Every failure of a single file is caught here and
        /// written to that file's error name, so the loop carries on with the next file.
        /// </summary>
        private void SendFiles(List<StockFileData> fileData)
        {
            var lc = new Processes.Api.Model.ContextBase();
            // The context receives the service user information before the caller is built from
            // it.
            WebApiHelper.UpdateServiceUserInfo(lc);

            var stockCaller = new BackendApiCallerImportData(lc, ContributorRole.Service);
            if (stockCaller == null)
            {
                Log.WriteLog(LogEventType.Fatal, "Could not open backend services", "", "");
                return;
            }

            List<Model.Stock.IOrderDto> r_Orders = null;
            List<Model.Stock.IDeliveryDto> r_Deliveries = null;
            List<Model.Stock.IStockMovementDto> r_StockIO = null;

            foreach (var item in fileData)
            {
                // A file skipped here is never flagged FileSent, so MoveFiles leaves it where it
                // is and no result or error file is written for it.
                if (!item.HasWebData())
                {
                    Log.WriteLog(LogEventType.Error, "no data in the file: " + item.FileName, "", "");
                    continue;
                }

                try
                {
                    // A priority other than 1, 2 or 3 matches no case, so nothing is sent,
                    // FileSent stays false and no result or error file appears.
                    switch (item.Priority)
                    {
                        case 1:
                            var orders = new List<Jalvavel.Logic.Objects.Stock.ExportDataPNI.OrderMaterialEnquiry>();
                            orders.Add(item.OrderData);
                            r_Orders = stockCaller.ImportStockOrders(orders);
                            // FileSent is set as soon as the call returns and before the result
                            // check. A reply with no entries therefore still gets the file
                            // archived, with an error file holding "No results to save" written
                            // next to it.
                            item.FileSent = true;

                            if (r_Orders == null || r_Orders.Count <= 0)
                                throw new Exception("No results to save");

                            // Only the first returned DTO is saved. The as cast gives null when
                            // that element is another IOrderDto implementation, and the result
                            // file then contains JSON null.
                            SaveAsJSon(item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Result), r_Orders[0] as Model.Stock.OrderDto);
                            break;

                        case 2:
                            var deliveries = new List<Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN.DeliveryStockMaterial>();
                            deliveries.Add(item.DeliveryData);
                            r_Deliveries = stockCaller.ImportStockDeliveries(deliveries, true);
                            item.FileSent = true;

                            if (r_Deliveries == null || r_Deliveries.Count <= 0)
                                throw new Exception("No results to save");

                            // Same pattern as orders: the reply's first delivery, cast to
                            // DeliveryDto, goes to the result name.
                            SaveAsJSon(item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Result), r_Deliveries[0] as Model.Stock.DeliveryDto);
                            break;

                        case 3:
                            var inputs = new List<Jalvavel.Logic.Objects.Stock.ExportDataPNI.InputStockMaterial>();
                            inputs.Add(item.InputData);
                            r_StockIO = stockCaller.ImportStockInputs(inputs);
                            item.FileSent = true;

                            if (r_StockIO == null || r_StockIO.Count <= 0)
                                throw new Exception("No results to save");

                            // Same pattern again for stock movements, cast to StockMovementDto.
                            SaveAsJSon(item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Result), r_StockIO[0] as Model.Stock.StockMovementDto);
                            break;
                    }
                }
                catch (ApiException<ErrorResponse> ex)
                {
                    // The error text is built from the exception message, then the raw response
                    // body if there is one, then the result's Message and DetailedMessage when
                    // either is set; each part ends with a newline.
                    var newMessage = ex.Message + Environment.NewLine;

                    if (!string.IsNullOrEmpty(ex.Response))
                    {
                        newMessage += ex.Response.ToString();
                        newMessage += Environment.NewLine;
                    }

                    if (!string.IsNullOrEmpty(ex.Result.DetailedMessage) ||
                        !string.IsNullOrEmpty(ex.Result.Message))
                    {
                        newMessage += ex.Result.Message;
                        newMessage += Environment.NewLine;
                        newMessage += ex.Result.DetailedMessage;
                        newMessage += Environment.NewLine;
                    }

                    // The error file is written next to the source under its Error name,
                    // overwriting any earlier one.
                    File.WriteAllText(item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Error), newMessage);
                }
                catch (Exception ex) { File.WriteAllText(item.GetModifiedFileName(StockFileData.DorrevikFileNameType.Error), ex.Message); }
            }
        }

        /// <summary>
        /// Paths are taken in array order. Nonexistent ones are dropped silently, while files still
        /// at priority 0 after AutoAssignPriority are logged and dropped. Only FileName, Priority
        /// and CreationTime are filled in here; the payload is read later by LoadFilesData.
        /// </summary>
        private List<StockFileData> LoadFiles(string[] filePath)
        {
            var r = new List<StockFileData>();

            for (int i = 0; i < filePath.Length; i++)
            {
                var file = filePath[i];

                if (!File.Exists(file))
                    continue;

                var fi = new FileInfo(file);

                var data = new StockFileData();

                // FileName must be set before AutoAssignPriority runs, which happens on the next
                // call.
                data.FileName = file;

                // Auto-assign the dorrevik file priority before we start loading it
                // also it will stop loading the file if the priority is not set
                data.AutoAssignPriority(options);

                if (data.Priority == 0)//no priority has been set
                {
                    Log.WriteLog(LogEventType.Error, "No priority set to file " + file, "", "");
                    continue;
                }

                data.CreationTime = fi.CreationTime;

                r.Add(data);
            }

            return r;
        }

        /// <summary>
        /// The payload property and its type follow from Priority, and the parser from
        /// options.FormatType. If the format is neither Json nor Xml, or the priority has no case,
        /// the payload stays unset and the file is later handled by the HasWebData check in
        /// SendFiles.
        /// </summary>
        private void LoadFilesData(List<StockFileData> fileData)
        {
            foreach (var item in fileData)
            {
                switch (item.Priority)
                {
                    case 1:
                        if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Json)
                            item.OrderData = LoadAsJSon<Jalvavel.Logic.Objects.Stock.ExportDataPNI.OrderMaterialEnquiry>(item.FileName);
                        else if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Xml)
                            item.OrderData = LoadAsXml<Jalvavel.Logic.Objects.Stock.ExportDataPNI.OrderMaterialEnquiry>(item.FileName);
                        break;
                    case 2:
                        if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Json)
                            item.DeliveryData = LoadAsJSon<Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN.DeliveryStockMaterial>(item.FileName);
                        else if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Xml)
                            item.DeliveryData = LoadAsXml<Jalvavel.Logic.Objects.Stock.ExportDataSOLVIVAN.DeliveryStockMaterial>(item.FileName);
                        break;

                    case 3: //input - movement
                        if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Json)
                            item.InputData = LoadAsJSon<Jalvavel.Logic.Objects.Stock.ExportDataPNI.InputStockMaterial>(item.FileName);
                        else if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Xml)
                            item.InputData = LoadAsXml<Jalvavel.Logic.Objects.Stock.ExportDataPNI.InputStockMaterial>(item.FileName);
                        break;
                }
            }
        }

        /// <summary>
        /// Any read or parse failure, including a missing or locked file, returns default (null for
        /// these classes) instead of throwing. A file holding only the JSON literal null also gives
        /// null.
        /// </summary>
        private TData LoadAsJSon<TData>(string fName)
        {
            try
            {
                string s = File.ReadAllText(fName);
                return JsonConvert.DeserializeObject<TData>(s);
            }
            catch { return default(TData); }
        }

        /// <summary>
        /// Opens the existing file with FileMode.Open and disposes the stream before returning. As
        /// with LoadAsJSon, every exception is swallowed and default is returned.
        /// </summary>
        private TData LoadAsXml<TData>(string fName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(TData));

                using (var reader = new FileStream(fName, FileMode.Open))
                    return (TData)serializer.Deserialize(reader);
            }
            catch
            {
                return default(TData);
            }
        }

        /// <summary>
        /// Indented output is requested both in the settings and through the Formatting argument,
        /// and the two agree. Any existing file at fName is overwritten.
        /// </summary>
        private void SaveAsJSon<TData>(string fName, TData objToSave)
        {
            JsonSerializerSettings jsonSettings = new JsonSerializerSettings();
            jsonSettings.Formatting = Newtonsoft.Json.Formatting.Indented;

            var str = JsonConvert.SerializeObject(objToSave, Newtonsoft.Json.Formatting.Indented, jsonSettings);
            File.WriteAllText(fName, str);
        }

        /// <summary>
        /// The serializer is built from the runtime type of objToSave, so a null argument throws at
        /// GetType.
        /// </summary>
        private void SaveAsXml<TData>(string fName, TData objToSave)
        {
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings()
            {
                Indent = true,
                Encoding = System.Text.Encoding.UTF8
            };

            var serializer = new XmlSerializer(objToSave.GetType());

            using (var ms = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(ms, xmlWriterSettings))
                {
                    serializer.Serialize(writer, objToSave);
                    // The writer buffers its output, so it must be flushed before the bytes are
                    // read from ms; reading earlier could give a truncated document.
                    writer.Flush();

                    var str = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                    File.WriteAllText(fName, str);
                }
            }
        }



        /// <summary>
        /// Passes the current options instance and the readOnly flag to the form, shows it modally,
        /// disposes it and returns its dialog result.
        /// </summary>
        public DialogResult ShowDialogOptions()
        {
            var r = DialogResult.None;
            using (var frm = new FormStockF2WImportOptionsManager(options, readOnly))
            {
                frm.Load();
                r = frm.ShowDialog();
            }

            return r;
        }

        /// <summary>
        /// Null is ignored and keeps the current options. A LinkOptions of any type other than
        /// StockF2WImportOptions throws ArgumentOutOfRangeException, and a match is stored by
        /// reference.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options != null)
            {
                if (!(options is StockF2WImportOptions test))
                    throw new ArgumentOutOfRangeException();

                this.options = test;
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
        /// When the string does not come back as StockF2WImportOptions, the options are reset to
        /// defaults rather than left null.
        /// </summary>
        public void DeserializeOptions(string xml)
        {
            options = LinkDllLoader.Deserialize(xml, typeof(StockF2WImportOptions)) as StockF2WImportOptions;
            if (options == null)
                options = new StockF2WImportOptions();
        }

        public bool CheckLicense()
        {
            return true;
        }

        public void SetReadOnly(bool value)
        {
            readOnly = value;
        }

        /// <summary>
        /// Returns a Windows Forms filter pair for the current format. Any format other than Json
        /// gets the XML filter, and the trailing '|' is part of both strings.
        /// </summary>
        public string GetFileFilter()
        {
            if (options.FormatType == Jalvavel.Interfaces.Solvivan.StockCommon.FormatType.Json)
                return "JSon files (*.json)|*.json|";

            return "XML files (*.xml)|*.xml|";
        }
    }
}
