/*
 * Fetches stock inventory from a web service, keeps it in a per-user XML cache file and shows it
 * in a browse dialog, acting as a link import with its own options. Run checks the license. It
 * then either loads the existing cache into a freshly built DataSet, or builds the DataSet and
 * fills it through CallInfinityStock, which posts a request, merges the returned items and writes
 * the cache. The dialog asks for a refresh by returning Yes, which deletes the cache and fetches
 * again. The options object supplies the cache folder, and NullImportResult is handed back as the
 * import result.
 */
namespace Jalvavel.Interfaces.Cymerel.StockBrowse
{
    #region Using Directives

    using NormeLin;
    using Jalvavel.Forms;
    using Jalvavel.Interfaces.Cymerel.ExportData;
    using Jalvavel.Interfaces.Cymerel.Properties;
    using Jalvavel.Interfaces.Cymerel.Utilities;
    using Jalvavel.Pni;
    using Jalvavel.Processes.Api.Link;
    using Jalvavel.Processes.Api.Model.Link;
    using Jalvavel.Processes.Plm.WebApiTools.BaseData;
    using ValvoNia.Base;
    using ValvoNia.Base.Extensions;
    using NormeLin;
    using VelviLor;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    
    #endregion

    /// <summary>
    /// Produces no imported data: GetResult hands back the same NullImportResult every time, and
    /// Run's work is done inside the browse dialog.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506", Justification = "...")]
    internal class StockBrowseAsImport : IProjectImport
    {
        #region Static and Constant Fields

        /// <summary>
        /// Created once in the constructor and returned unchanged by each GetResult call.
        /// </summary>
        private readonly NullImportResult linkImportResult;

        /// <summary>
        /// Fixed at construction, so the cache name follows the user who was current when this
        /// object was created.
        /// </summary>
        private readonly string strExtensionCacheFile;
        #endregion

        #region Fields

        /// <summary>
        /// Set by SetReadOnly and only passed to the options form; Run does not read it.
        /// </summary>
        private bool readOnly;
        /// <summary>
        /// Stays null when Manager was not initialized at construction, which makes CheckLicense
        /// return false.
        /// </summary>
        private FeatureInfo softProtect;

        /// <summary>
        /// Not null after construction or DeserializeOptions; SetOptions with null leaves it
        /// unchanged.
        /// </summary>
        private StockBrowseImportOptions options;
        /// <summary>
        /// Cache path and in-memory tables shared by Run, BuildDataSet and CallInfinityStock;
        /// BuildDataSet replaces dataSetCache and leaves it null if building fails.
        /// </summary>
        private string strFileCache = null;
        private DataSet dataSetCache = null;

        /// <summary>
        /// Written into the release column of the single info row of each DataSet that BuildDataSet
        /// creates.
        /// </summary>
        private int currentCacheRelease = 1;

        #endregion

        #region Constructors and Destructors

        public StockBrowseAsImport()
        {
            if (Manager.Initialized)
            {
                this.softProtect = Manager.CompleteFeatureInfoList[Features.CustomInterface];
            }

            this.options = new StockBrowseImportOptions();

            this.linkImportResult = new NullImportResult();

            this.strExtensionCacheFile = CymerelStrings.ConfigFileName + CurrentUser.ID;
        }

        #endregion

        #region Interface Implementations

        #region IProjectImport

        /// <summary>
        /// These fixed answers tell the import host that an options dialog exists, a single file is
        /// expected, subfolders are not searched and restitution is off.
        /// </summary>
        public bool HasOptions
        {
            get
            {
                return true;
            }
        }

        public string Name
        {
            get
            {
                return CymerelStrings.StockBrowseAs_Name;
            }
        }

        public bool SingleFile
        {
            get
            {
                return true;
            }
        }

        public bool LookInSubFolders
        {
            get
            {
                return false;
            }
        }

        public bool Restitution
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Set only when CallInfinityStock catches an exception, and never cleared afterwards.
        /// </summary>
        public Exception LastException { get; private set; }

        public ILinkData LinkData { get; set; }

        /// <summary>
        /// filePath and parameters are not read; the cache location comes only from the options
        /// object.
        /// </summary>
        public void Run(string[] filePath, ILinkImportParameters parameters)
        {
            // Without a valid feature entry nothing is loaded, fetched or shown beyond the error
            // box.
            if (!this.CheckLicense())
            {
                MessageBox.Show(CymerelStrings.UnregisteredVersion, CymerelStrings.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // il path è preso dai parametri che sono impostati dalle opzioni di importazione
            if (this.options != null)
            {
                // The cache name is ConfigFileName followed by strExtensionCacheFile, and that
                // field already starts with ConfigFileName. The file is therefore ConfigFileName
                // twice plus the user ID, which gives each user their own cache in the configured
                // folder, or in the temp folder when none is set.
                this.strFileCache = Path.Combine(this.options.FilePath ?? Path.GetTempPath(), CymerelStrings.ConfigFileName + this.strExtensionCacheFile);

                if (!File.Exists(this.strFileCache))
                {
                    this.BuildDataSet();

                    // The return value is ignored, so after a failed fetch the dialog still opens,
                    // with empty inventory and plates tables.
                    this.CallInfinityStock();
                }
                else
                {
                    this.BuildDataSet();
                    // BuildDataSet has just added an info row stamped with the current time;
                    // clearing it lets the row stored in the file take its place instead of
                    // sitting beside it.
                    this.dataSetCache.Tables[CymerelStrings.ConfigTableInfo].Rows.Clear();
                    // IgnoreSchema loads only data whose table and column names match the tables
                    // built above, into their existing typed columns.
                    this.dataSetCache.ReadXml(this.strFileCache, XmlReadMode.IgnoreSchema);
                }
            }

            // Each pass shows the dialog on the current dataSetCache; a refresh rebuilds the
            // tables and loops to show them again.
            while (true)
            {
                var res = DialogResult.OK;

                using (var frmm = new FormBrowseManager(this.dataSetCache))
                {
                    frmm.Load();

                    res = frmm.ShowDialog();
                }

                // Only Yes means refresh; OK, Cancel or any other result ends Run.
                if (res != DialogResult.Yes)
                {
                    break;
                }

                // The cache is deleted before refetching, so a failed fetch leaves no file and the
                // next Run starts with a fetch too.
                if (File.Exists(this.strFileCache))
                {
                    File.Delete(this.strFileCache);
                }

                this.dataSetCache.Dispose();

                this.dataSetCache = null;

                this.BuildDataSet();

                this.CallInfinityStock();
            }
        }

        #endregion
        #endregion

        /// <summary>
        /// Replaces dataSetCache with a new DataSet holding an info table with one row (release and
        /// creation time as dd/MM/yyyy HH:mm:ss), plus empty inventory and plates tables. The two
        /// share a column layout except that plates adds Depth after Length. The inventory column
        /// order must match the object array that CallInfinityStock adds for each row.
        /// </summary>
        private void BuildDataSet()
        {
            DataTable dtb = null;

            this.dataSetCache = new DataSet(CymerelStrings.ConfigTableRoot);

            try
            {
                // TableInfo
                {
                    DataTable dtInfo = new DataTable(CymerelStrings.ConfigTableInfo);
                    this.dataSetCache.Tables.Add(dtInfo);
                    dtInfo.Columns.Add(CymerelStrings.ConfigTableInfoRelease, typeof(int));
                    dtInfo.Columns.Add(CymerelStrings.ConfigTableInfoCreationDate, typeof(string));
                    dtInfo.Rows.Add(new object[] { this.currentCacheRelease, DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") });
                }

                {
                    // TableInventaire
                    {
                        // table origin
                        dtb = new DataTable(CymerelStrings.Table_InventaireName);
                        this.dataSetCache.Tables.Add(dtb);

                        dtb.Columns.Add(CymerelStrings.Table_InventaireProfile, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireMarket, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireLength, typeof(double));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireQuantity, typeof(int));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireSurface, typeof(double));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireCabinet, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireSlot, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireHeat, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireSteelMill, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireDistributor, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireMillNo, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireInspectionNo, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireOriginal, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_InventaireId, typeof(string));
                    }

                    // TablePlates
                    {
                        // table origin
                        dtb = new DataTable(CymerelStrings.Table_PlatesName);
                        this.dataSetCache.Tables.Add(dtb);

                        dtb.Columns.Add(CymerelStrings.Table_PlatesProfile, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesMarket, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesLength, typeof(double));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesDepth, typeof(double));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesQuantity, typeof(int));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesSurface, typeof(double));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesCabinet, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesSlot, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesHeat, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesSteelMill, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesDistributor, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesMillNo, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesInspectionNo, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesOriginal, typeof(string));
                        dtb.Columns.Add(CymerelStrings.Table_PlatesId, typeof(string));
                    }
                }
            }
            catch
            {
                {
                    // On any failure the half-built DataSet is disposed and dataSetCache ends up
                    // null, which CallInfinityStock checks before doing anything.
                    DataSet ds = this.dataSetCache;

                    if (ds.IsNotNull() == true)
                    {
                        ds.Dispose();
                    }
                }

                this.dataSetCache = null;
            }
        }

        // METODO PER CONSUMARE LE REST
        private bool CallInfinityStock()
        {
            // Returns true only when the service answers 200 and the body deserializes to a
            // non-null object; with no DataSet or no inventory table it sends nothing and returns
            // false.
            bool res = false;
            string finalUrl = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                if (this.dataSetCache != null)
                {
                    if (this.dataSetCache.Tables.Contains(CymerelStrings.Table_InventaireName))
                    {
                        string itemsForNestingPath = @"sample/api/inventory/itemsForNesting";

                        // When this sets finalUrl to a non-empty value, the post below goes to
                        // that URL through HttpPostURLEncoded; otherwise HttpPost sends to the
                        // base address with a text/xml body.
                        var baseUrl = WaBaseDataHelper.CheckIfNeedUrlEncoder(itemsForNestingPath, out finalUrl);

                        // The bearer code from CymerelHelperClass is placed in UserName and used
                        // as the Bearer credential for the request.
                        var entryPoint = new WaEntryPointCaller(new WaBaseData("", 0, baseUrl, false, null, null) { UserName = CymerelHelperClass.GetBearerCode(false) }, false, WaEntryPointCaller.AuthMethod.Bearer);

                        try
                        {
                            string response = null;

                            // The request body comes from FillXData and does not depend on the
                            // DataSet or the options.
                            string data = this.FillXData();

                            if (string.IsNullOrEmpty(finalUrl))
                            {
                                response = entryPoint.HttpPost(null, data, "text/xml");
                            }
                            else
                            {
                                response = entryPoint.HttpPostURLEncoded(finalUrl, data, null);
                            }

                            // Any status other than 200 goes to the message branch below; a 200
                            // with a null deserialization leaves res false but still reaches
                            // WriteXml.
                            if (entryPoint.LastStatusCode == 200)
                            {
                                ProductionNestingIntegration inventoryItems = new WaDataSerializer<ProductionNestingIntegration>().Deserialize(response);
                                
                                if (inventoryItems.IsNotNull())
                                {
                                    // Items are merged by profile, grade, length and Comment1 as a
                                    // number (both rounded to 2 decimals) and Comment2. Example:
                                    // two items with profile P, grade G, lengths 6000.004 and
                                    // 6000.001, equal comments and quantities 3 and 2 share key
                                    // P_G_6000_…, giving one row with quantity 5.
                                    Dictionary<string, InventoryItem> dicItem = new Dictionary<string, InventoryItem>();
                                    foreach (var item in inventoryItems.InventoryItems)
                                    {
                                        var key = string.Format("{0}_{1}_{2}_{3}_{4}", item.Profile, item.Grade, Math.Round(item.Length.Value, 2), Math.Round((item.Comment1).ToDouble(0), 2), item.Comment2 );
                                        
                                        if (dicItem.ContainsKey(key))
                                        {
                                            // The first item seen for a key is kept and its
                                            // Quantity is increased in place; warehouse, location,
                                            // heat and the other fields of later duplicates are
                                            // dropped.
                                            dicItem[key].Quantity += item.Quantity;
                                        }
                                        else
                                        {
                                            dicItem.Add(key, item);
                                        }
                                    }

                                    // Only the inventory table is filled; the plates table stays
                                    // empty.
                                    DataTable table = this.dataSetCache.Tables[CymerelStrings.Table_InventaireName];

                                    foreach (var item in dicItem.Values)
                                    {
                                        table.Rows.Add(new object[]
                                        {
                                            item.Profile,
                                            item.Grade, // market
                                            item.Length.Value, // length
                                            item.Quantity, // quantity
                                            item.Weight.Value, // surface
                                            item.Warehouse, // cabinet
                                            item.Location, // slot
                                            item.HeatNumber, // heat
                                            item.Certificate, // steelmill
                                            item.Supplier, // distributor
                                            item.Comment1, //millno
                                            item.Comment2, //inspect
                                            item.Comment3, //Original
                                            item.ItemCode //Id
                                        });
                                    }

                                    res = true;
                                }
                            }
                            else
                            {
                                // The message is the caller's exception text when it has one,
                                // otherwise the bare status code.
                                if (!string.IsNullOrEmpty(entryPoint.LastException))
                                {
                                    MessageBox.Show(entryPoint.LastException);
                                }
                                else
                                {
                                    MessageBox.Show("Status Code: " + entryPoint.LastStatusCode);
                                }

                                // Returning here skips WriteXml, so no cache file is created; both
                                // finally blocks still run, disposing entryPoint and restoring the
                                // cursor.
                                return false;
                            }
                        }
                        finally
                        {
                            entryPoint.IsNotNull().IfTrue(() => entryPoint.Dispose());
                        }
                        // Writes the whole DataSet (info, inventory and plates tables) to the
                        // per-user cache that Run reads back on the next start.
                        this.dataSetCache.WriteXml(this.strFileCache);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one thrown by WriteXml or by a null Length or Weight
                // value, is kept in LastException, shown to the user, and ends in false. The outer
                // finally still restores the cursor.
                this.LastException = ex;
                MessageBox.Show(ex.Message, CymerelStrings.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // Runs on every exit path, including both early returns.
                Cursor.Current = Cursors.Default;
            }

            return res;
        }

        // Temporary fake request data.
        private string FillXData()
        {
            // Builds a fixed XML document from constant text, with a ProductionOrder element
            // inside the ProductionNestingIntegration root namespace.
            StringBuilder strDtaOut = new StringBuilder();
            strDtaOut.AppendLine(@"<?xml version='1.0' encoding='utf-8'?>");
            strDtaOut.AppendLine(@"<ProductionNestingIntegration xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xmlns:xsd='http://www.w3.org/2001/XMLSchema' xmlns='http://integration.example/ProductionNesting/Integration/'>");
            strDtaOut.AppendLine(@"<ProductionOrder>");
            strDtaOut.AppendLine(@"<ActualStart>2023-11-20T08:40:00Z</ActualStart>");
            strDtaOut.AppendLine(@"<ProductionLine>WS1</ProductionLine>");
            strDtaOut.AppendLine(@"<Number>PO1234</Number>");
            strDtaOut.AppendLine(@"<Stage>Fabrication</Stage>");
            strDtaOut.AppendLine(@"<Status>Started</Status>");
            strDtaOut.AppendLine(@"</ProductionOrder>");
            strDtaOut.AppendLine(@"</ProductionNestingIntegration>");

            return strDtaOut.ToString();
        }

        public bool CheckLicense()
        {
            // True only when the feature entry was found at construction and reports itself valid.
            return this.softProtect != null && this.softProtect.IsValid;
        }

        #region LinkImport_ILinkObject

        public void DeserializeOptions(string xml)
        {
            // A result that is not a StockBrowseImportOptions becomes null through the as cast and
            // falls back to new default options below.
            this.options = LinkDllLoader.Deserialize(xml, typeof(StockBrowseImportOptions)) as StockBrowseImportOptions;

            if (this.options.IsNull() == true)
            {
                this.options = new StockBrowseImportOptions();
            }
        }

        public string GetFileFilter()
        {
            return null;
        }

        public LinkOptions GetOptions()
        {
            return this.options;
        }

        public ILinkImportResult GetResult()
        {
            return this.linkImportResult;
        }

        public string SerializeOptions()
        {
            return LinkDllLoader.Serialize(this.options);
        }

        /// <summary>
        /// null keeps the current options; any other type than StockBrowseImportOptions is rejected
        /// with an exception.
        /// </summary>
        public void SetOptions(LinkOptions options)
        {
            if (options.IsNull() == false)
            {
                if (options is StockBrowseImportOptions o)
                {
                    this.options = o;
                }
                else
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }

        public void SetReadOnly(bool value)
        {
            this.readOnly = value;
        }

        public DialogResult ShowDialogOptions()
        {
            // The form edits the shared options object in read-only or editable mode, and it is
            // disposed as soon as the dialog closes.
            using (FormBrowseOptionsManager form = new FormBrowseOptionsManager(this.options, this.readOnly))
            {
                form.Load();
                return form.ShowDialog();
            }
        }

        #endregion
    }

    #region NullImportResult

    /// <summary>
    /// Fixed empty result: no document descriptions, no CAM data or debug output, and an undefined
    /// unit mode.
    /// </summary>
    public class NullImportResult : ILinkImportResult
    {
        #region Public Properties

        public List<GedImportDescription> GedDescription
        {
            get
            {
                return null;
            }
        }

        public bool HasCam3D
        {
            get
            {
                return false;
            }
        }

        public bool WriteDebugCam
        {
            get
            {
                return false;
            }
        }

        public LinkImportUnitMode UnitMode
        {
            get
            {
                return LinkImportUnitMode.Undefined;
            }
        }

        #endregion
    }

    #endregion

    #region ImportOptions

    /// <summary>
    /// Serializable so LinkDllLoader can store and restore it through SerializeOptions and
    /// DeserializeOptions.
    /// </summary>
    [Serializable]
    public class StockBrowseImportOptions : LinkOptions
    {
        #region Fields

        private string filePath;

        #endregion

        #region Public Acces Method(s)

        /// <summary>
        /// Folder that holds the cache file; when null, Run falls back to the user's temp folder.
        /// </summary>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        #endregion
    }

    #endregion
}
