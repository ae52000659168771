/*
 * Builds the barcode tokens for one print session and bulk-saves them in a single call. OnRun
 * copies the arguments into fields, picks a BarcodeModuleSource from KeyFieldName, and GetBarCode
 * sends control to one or more Generate methods. Each of these queries a factory and appends rows,
 * stamped with the session guid, to the shared _reportBarcodeTable. A ListChanged handler on that
 * table reports progress against the NbTotal each generator sets. The static GetKeyBarCode helpers
 * work apart from this flow and return an encoded key string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Project;
using NormeLin.Base.OperationType;
using NormeLin.Base.ReportBarcode;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Processing_Monitor_Man;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.KeyDwg_Item;
using NormeLin.Plm.Production;
using NormeLin.Plm.Select_Part;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ws;
using Jalvavel.Edition;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Import.Objects;


namespace Jalvavel.Processes.Plm.Report
{
    /// <summary>
    /// Runs as an application process: OnRun is the entry point, and every private Generate method
    /// depends on the fields that OnRun and Init fill first.
    /// </summary>
    public class GenerateReportBarcode : ApplicationProcess<GenerateReportBarcodeArgs, GenerateReportBarcodeResult>
    {
        #region Variables

        /// <summary>
        /// Shared output of the run: every generator appends rows here, and OnRun saves the whole
        /// table once at the end if it holds any rows.
        /// </summary>
        private ReportBarcode_Table _reportBarcodeTable;
        /// <summary>
        /// Stored by OnRun before Init runs, because Init and GenerateNestingLabelDetails read
        /// their arguments through it.
        /// </summary>
        private RunParam<GenerateReportBarcodeArgs, GenerateReportBarcodeResult> _param;

        /// <summary>
        /// Passed as the first argument of every NewRow call, so all tokens of one run share it;
        /// GenerateNestingLabelDetails also uses it as its query key.
        /// </summary>
        private string _sessionGuid;
        /// <summary>
        /// Description text of a BarcodeModuleSource value; OnRun maps it to the enum, and it has
        /// effect only when Key or ObjKey is also given.
        /// </summary>
        private string _keyFieldName;
        private string _type;
        /// <summary>
        /// Parsed with ToInt32 by the keyed generators, which produce nothing (or fall back to
        /// company-wide data in GenerateCarriage) unless the parsed value is above zero.
        /// </summary>
        private string _key;
        /// <summary>
        /// Untyped on purpose: GenerateParts casts it to List&lt;(string, int)&gt; and
        /// GenerateAssemblyWeldTreatmentOperationsOperators to List&lt;Tuple&lt;int, int&gt;&gt;,
        /// and any other type makes those casts yield null.
        /// </summary>
        private object _objectKey;
        /// <summary>
        /// Set only when the ExtraParams argument is non-blank; GenerateProcessing reads it to
        /// build its barcode type filter.
        /// </summary>
        private List<ReportParam> _extraParams;

        #endregion


        #region Properties

        #endregion

        #region Public

        public override string Name
        {
            get { return "GenerateReportBarcode"; }
        }

        /// <summary>
        /// Used as the prefix of every log message written by this process.
        /// </summary>
        public override string Text
        {
            get { return "Lancer la création des codes barre"; }
        }

        #endregion
        #region Constructor

        public GenerateReportBarcode()
        {
            // Lets a caller request cancellation; the flag is only checked through CheckForCancel,
            // after the tokens are saved.
            this.CanCancel = true;
            this.TradStatus = false;
        }
        #endregion

        #region Private

        /// <summary>
        /// Returns true after logging a warning and raising OnCancelled, so the caller must stop at
        /// once to avoid also raising OnCompleted.
        /// </summary>
        private bool CheckForCancel()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Warning, Text + " - Processus annulé\r\n", "");
                OnCancelled("");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Must run after _param is set. It resets the processed count and creates a fresh, empty
        /// token table for this run.
        /// </summary>
        private void Init()
        {
            NbProcessed = 0;
            _sessionGuid = _param.Args.SessionGuid;
            _keyFieldName = _param.Args.KeyFieldName;
            _key = _param.Args.Key;
            _objectKey = _param.Args.ObjKey;
            _reportBarcodeTable = ReportBarcode_Factory.GetEmptyTable();

            // Hooked here so progress can be reported per row; OnRun unhooks it in its finally
            // block.
            _reportBarcodeTable.ListChanged += ReportBarcodeTableOnListChanged;
        }

        /// <summary>
        /// Turns each row addition into a progress message; NbProcessed is incremented only here,
        /// inside the message text.
        /// </summary>
        private void ReportBarcodeTableOnListChanged(object sender, ListChangedEventArgs e)
        {
            // Other list change kinds are ignored, so only newly added tokens count toward
            // progress.
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                var newRow = _reportBarcodeTable[e.NewIndex];
                if (newRow != null)
                {
                    // Passes -1 as the percentage so only the text changes, e.g. "Token généré : X
                    // - 3/10" once the third row is added while NbTotal is 10.
                    OnProgressChanged(-1, string.Format("Token généré : {0} - {1}/{2}", newRow.RBC_TXT, ++NbProcessed, NbTotal));
                }
            }
        }

        /// <summary>
        /// Maps the selected module source to its generators. Most sources call one generator,
        /// while Utilities chains five, each resetting NbProcessed and NbTotal, so the progress
        /// counter restarts per category.
        /// </summary>
        private void GetBarCode(BarcodeModuleSource barCode)
        {
            switch (barCode)
            {
                case BarcodeModuleSource.Packaging:
                    {
                        this.GeneratePackaging();
                    }
                    break;
                case BarcodeModuleSource.Shipping:
                    {
                        this.GenerateCarriage();
                    }
                    break;
                case BarcodeModuleSource.NestBarParts:
                    {
                        this.GenerateNestingBar();
                    }
                    break;
                case BarcodeModuleSource.PartLabel:
                    {
                        this.GenerateNestingLabel();
                    }
                    break;
                case BarcodeModuleSource.Utilities:
                    {
                        this.GenerateEmployees();
                        this.GenerateOperationTypes();
                        this.GenerateWorkShop();
                        this.GenerateProjects();
                        this.GenerateFeedbackBreaks();
                    }
                    break;
                case BarcodeModuleSource.Operation:
                    {
                        this.GenerateOperationTypes();
                    }
                    break;
                case BarcodeModuleSource.FeedbackBreak:
                    {
                        this.GenerateFeedbackBreaks();
                    }
                    break;
                case BarcodeModuleSource.ProjectManager:
                    {
                        this.GenerateSelectParts();
                    }
                    break;
                case BarcodeModuleSource.Sep:
                    {
                        this.GenerateParts();
                    }
                    break;
                case BarcodeModuleSource.NestdetLabelDetails:
                    {
                        this.GenerateNestingLabelDetails();
                    }
                    break;
                case BarcodeModuleSource.Tol:
                    {
                        this.GenerateAssemblyWeldTreatmentOperationsOperators();
                    }
                    break;
                case BarcodeModuleSource.Nesting:
                    {
                        this.GenerateNest();
                    }
                    break;
                case BarcodeModuleSource.ProcessingMonitorMan:
                    {
                        this.GenerateProcessing();
                    }
                    break;
                // Any value with no case here throws, and OnRun catches it and aborts the process.
                default:
                    {
                        throw new ArgumentOutOfRangeException("ObjectType inconnu");
                    }
            }
        }

        #region ReportBarCode
        /// <summary>
        /// One Operator token per employee of the current company that has a badge number; the
        /// badge number becomes the token text.
        /// </summary>
        private void GenerateEmployees()
        {
            //récupération des Employees
            Employee_Table employeeTable = Employee_Factory.GetByCpyId(CurrentCompany.ID);

            if (employeeTable != null && employeeTable.Count > 0)
            {
                NbProcessed = 0;
                NbTotal = employeeTable.Count;

                // Employees with a null or DBNull badge are skipped, yet NbTotal above still
                // counts the whole table.
                foreach (Employee_Row empRow in employeeTable.Where(emp => !emp.EMP_BADGE_NUM.IsNullOrDbNull()))
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Operator.GetDescription(), empRow.EMP_ID.ToInt32(0),
                                               empRow.EMP_BADGE_NUM.ToStringValue(null), 1);
                }
            }
        }

        /// <summary>
        /// One Project token per project returned for the company, keyed by COM_ID and without
        /// text.
        /// </summary>
        private void GenerateProjects()
        {
            //récupération des Projects
            Project_Table projectTable = Project_Factory.GetProjectWithoutStandard(CurrentCompany.ID);

            if (projectTable != null && projectTable.Count > 0)
            {
                NbProcessed = 0;
                NbTotal = projectTable.Count;

                foreach (Project_Row proRow in projectTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Project.GetDescription(), proRow.COM_ID.ToInt32(0), null, 1);
                }
            }
        }

        /// <summary>
        /// One Workstation token per workstation the factory reports as used for the company.
        /// </summary>
        private void GenerateWorkShop()
        {
            //récupération des postes utilisés
            Ws_Table wsTable = Ws_Factory.GetOnlyUsed(CurrentCompany.ID);

            if (wsTable != null && wsTable.Count > 0)
            {
                NbProcessed = 0;
                NbTotal = wsTable.Count;

                foreach (Ws_Row wsRow in wsTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Workstation.GetDescription(), wsRow.WS_ID.ToInt32(0), null, 1);
                }
            }
        }

        /// <summary>
        /// One OperationType token per active operation type; the id serves as both the key and the
        /// text.
        /// </summary>
        private void GenerateOperationTypes()
        {
            //récupération des types d'opération
            OperationType_Table operationTypeTable = OperationType_Factory.GetAllActive();

            if (operationTypeTable != null && operationTypeTable.Count > 0)
            {
                NbProcessed = 0;
                NbTotal = operationTypeTable.Count;

                foreach (OperationType_Row otyRow in operationTypeTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.OperationType.GetDescription(), otyRow.OTY_ID.ToInt32(0), otyRow.OTY_ID.ToStringValue(null), 1);
                }
            }
        }

        /// <summary>
        /// One FeedbackBreak token per active feedback break; as with operation types, the id is
        /// also the text.
        /// </summary>
        private void GenerateFeedbackBreaks()
        {
            //récupération des Feedback Breaks
            FeedbackBreak_Table feedBreakTable = FeedbackBreak_Factory.GetAllActive();

            if (feedBreakTable != null && feedBreakTable.Count > 0)
            {
                NbTotal = feedBreakTable.Count;
                NbProcessed = 0;

                foreach (FeedbackBreak_Row feedBreakRow in feedBreakTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.FeedbackBreak.GetDescription(), feedBreakRow.FBR_ID.ToInt32(0), feedBreakRow.FBR_ID.ToStringValue(null), 1);
                }
            }
        }

        /// <summary>
        /// Builds part tokens for the (type, id) pairs given in ObjKey; the pairs are grouped by
        /// type before being passed to two factory queries.
        /// </summary>
        private void GenerateParts()
        {
            // A null ObjKey or one of another type becomes an empty list, so the factories still
            // receive a grouping, only an empty one.
            List<(string, int)> objectKeys = _objectKey as List<(string, int)>;
            if (objectKeys == null)
            {
                objectKeys = new List<(string, int)>();
            }

            Dictionary<string, HashSet<int>> idsByType = GroupObjectKeys(objectKeys);
            DataTable partTable = Part_Factory.GetBarcodeInfo(idsByType);
            // Kept as an IEnumerable and filtered again for every part row, so its matching rows
            // are recomputed each time.
            IEnumerable<DataRow> keyItemRows = KeyDwg_Item_Factory.GetBarcodeInfoKeyItems(idsByType);

            if (partTable != null && partTable.Rows.Count > 0)
            {
                NbTotal = partTable.Rows.Count;

                foreach (DataRow partRow in partTable.Rows)
                {
                    int qty = partRow["Qty"].ToInt32(0);
                    string value = null;
                    int? subId = null;

                    // With GUID management on, a PART row expands into one token per matching key
                    // item instead of a single token.
                    if (Param.GestionGuid && partRow["BarcodeType"].ToStringValue(null) == BarcodeType.PART.GetDescription())
                    {
                        // A key item matches when its KEYDI_ID equals the row's Fourid and its
                        // KEYRI_ID equals the row's Fourel.
                        IEnumerable<DataRow> foundRows = keyItemRows.Where(foundPartRow => foundPartRow["KEYDI_ID"].ToInt32(0) == partRow["Fourid"].ToInt32(0)
                                                                                        && foundPartRow["KEYRI_ID"].ToInt32(0) == partRow["Fourel"].ToInt32(0));
                        if (foundRows.Count() > 0)
                        {
                            // The part row was already counted once, so only the extra tokens are
                            // added: 3 matches raise NbTotal by 2.
                            NbTotal = NbTotal + (foundRows.Count() - 1);

                            foreach (DataRow keyItemRow in foundRows)
                            {
                                // Five segments, each an id converted with ToBase36 and joined by
                                // dots: KEYDI, KEYRI, drawing, assembly and piece ids.
                                value = string.Format("{0}.{1}.{2}.{3}.{4}"
                                    , ConversionFunctions.ToBase36(keyItemRow["KEYDI_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keyItemRow["KEYRI_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keyItemRow["DWG_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keyItemRow["ASS_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keyItemRow["PCE_ID"].ToInt32(0)));

                                _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.PART.GetDescription(), keyItemRow["KEYDI_ID"].ToInt32(0), keyItemRow["KEYRI_ID"].ToInt32(0), value, null, 1);
                            }
                        }
                        // Skips the generic token below in every case, including when no key item
                        // matched, so such a PART row produces no token at all.
                        continue;
                    }

                    // Without a Fourel value, the token keeps a null sub id and null text and is
                    // keyed by Fourid alone.
                    if (!partRow["Fourel"].IsNullOrDbNull())
                    {
                        subId = partRow["Fourel"].ToInt32(0);
                        value = string.Format("{0}.{1}", ConversionFunctions.ToBase36(partRow["Fourid"].ToInt32(0)), ConversionFunctions.ToBase36(subId.Value));
                    }

                    // Generic case: the row's own BarcodeType and Qty are used, unlike the key
                    // item tokens, which always have quantity 1.
                    _reportBarcodeTable.NewRow(_sessionGuid, partRow["BarcodeType"].ToStringValue(null), partRow["Fourid"].ToInt32(0), subId, value, null, qty);
                }
            }
        }

        /// <summary>
        /// Groups ids by type and drops duplicates: [("A",3),("A",3),("B",5)] gives {"A": {3}, "B":
        /// {5}}. Entry order is not kept, and an empty input gives an empty dictionary.
        /// </summary>
        private Dictionary<string, HashSet<int>> GroupObjectKeys(List<(string, int)> objectKeys)
        {
            Dictionary<string, HashSet<int>> idsByType = new Dictionary<string, HashSet<int>>();

            foreach ((string type, int id) in objectKeys)
            {
                if (!idsByType.ContainsKey(type))
                {
                    idsByType[type] = new HashSet<int>();
                }
                idsByType[type].Add(id);
            }

            return idsByType;
        }
        #endregion

        /// <summary>
        /// Builds the tokens for one processing, given by Key: a header token, one token per
        /// related row, and with GUID management one PART token per Fabdet row.
        /// </summary>
        private void GenerateProcessing()
        {
            // A missing or non-numeric Key gives 0, and the whole method then produces nothing.
            int key = _key.ToInt32(0);

            if (key > 0)
            {
                List<string> allowedBarcodeTypes = null;
                // Each CheckedList parameter with a name adds that name as an allowed barcode
                // type; when none qualify the list stays null, meaning no filter.
                if (_extraParams != null && _extraParams.Count > 0)
                {
                    foreach (ReportParam param in _extraParams.Where(param => param.FilterType == "CheckedList" && !string.IsNullOrWhiteSpace(param.Name)))
                    {
                        if (allowedBarcodeTypes == null)
                        {
                            allowedBarcodeTypes = new List<string>();
                        }
                        allowedBarcodeTypes.Add(param.Name);
                    }
                }

                // On récupére les infos sur l'objet
                DataTable processingTable = Processing_Factory.GetByIdForReportBarcode(key, allowedBarcodeTypes);
                if (processingTable != null && processingTable.Rows.Count > 0)
                {
                    // The extra 1 counts the Processing header token written just below, which is
                    // only written when related rows exist.
                    NbTotal = processingTable.Rows.Count + 1;
                    // On génére le token
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Processing.GetDescription(), key, null, 1);

                    foreach (DataRow processingRow in processingTable.Rows)
                    {
                        int qty = processingRow["Qty"].ToInt32(0);
                        string value = null;
                        string barcodeType = processingRow["BarcodeType"].ToStringValue(null);

                        // Ard2 tokens are keyed by the processing id itself, with Fourid as the
                        // sub id; the value joins both, converted with ToBase36.
                        if (barcodeType == BarcodeType.Ard2.GetDescription())
                        {
                            value = string.Format("{0}.{1}", ConversionFunctions.ToBase36(key), ConversionFunctions.ToBase36(processingRow["Fourid"].ToInt32(0)));
                            _reportBarcodeTable.NewRow(_sessionGuid, barcodeType, key, processingRow["Fourid"].ToInt32(0), value, null, qty);
                        }
                        else if (barcodeType == BarcodeType.Fee.GetDescription() || barcodeType == BarcodeType.Fay.GetDescription())
                        {
                            // Fee and Fay values keep plain decimal ids: Fourid 12 and Fourel 7
                            // give "12.7", with no base conversion.
                            int fourel = processingRow["Fourel"].ToInt32(0);
                            value = string.Format("{0}.{1}", processingRow["Fourid"].ToInt32(0), fourel);
                            _reportBarcodeTable.NewRow(_sessionGuid, barcodeType, processingRow["Fourid"].ToInt32(0), fourel, value, null, qty);
                        }
                        else
                        {
                            // Any other type gets the ToBase36 value only when Fourel is present;
                            // otherwise its text stays null.
                            int? fourel = null;
                            if (!processingRow["Fourel"].IsNullOrDbNull())
                            {
                                fourel = processingRow["Fourel"].ToInt32(0);
                                value = string.Format("{0}.{1}", ConversionFunctions.ToBase36(processingRow["Fourid"].ToInt32(0)), ConversionFunctions.ToBase36(fourel.Value));
                            }
                            _reportBarcodeTable.NewRow(_sessionGuid, barcodeType, processingRow["Fourid"].ToInt32(0), fourel, value, null, qty);
                        }
                    }
                }

                // This block runs whether or not the processing query returned rows, so it can add
                // PART tokens without a header token.
                if (Param.GestionGuid)
                {
                    // A null filter admits PART tokens; otherwise the name of BarcodeType.PART
                    // must appear among the allowed names.
                    if (allowedBarcodeTypes == null || allowedBarcodeTypes.Contains(BarcodeType.PART.ToString()))
                    {
                        Fabdet_Table fabdetTable = Fabdet_Factory.GetByMefId(key);
                        // Adds Count + 1 on top of the earlier total, so 4 Fabdet rows raise
                        // NbTotal by 5.
                        NbTotal = NbTotal + (fabdetTable.Count + 1);

                        foreach (Fabdet_Row fabdetRow in fabdetTable)
                        {
                            string value = string.Format("{0}.{1}.{2}.{3}.{4}"
                                , ConversionFunctions.ToBase36(fabdetRow.KEYDI_ID.ToInt32(0))
                                , ConversionFunctions.ToBase36(fabdetRow.KEYRI_ID.ToInt32(0))
                                , ConversionFunctions.ToBase36(fabdetRow.DWG_ID.ToInt32(0))
                                , ConversionFunctions.ToBase36(fabdetRow.ASS_ID.ToInt32(0))
                                , ConversionFunctions.ToBase36(fabdetRow.PCE_ID.ToInt32(0)));

                            _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.PART.GetDescription(), fabdetRow.KEYDI_ID.ToInt32(0), fabdetRow.KEYRI_ID.ToInt32(0), value, null, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the nesting tokens for Key from two queries: the standard bar rows with a header
        /// token, then the WinCN rows.
        /// </summary>
        private void GenerateNest()
        {
            DataTable nestBarTable = null;
            int key = _key.ToInt32(0);

            if (key > 0)
            {
                // On récupére les infos sur l'objet
                nestBarTable = NestBar_Factory.GetByNesIdForReportBarcode(key);
                if (nestBarTable != null && nestBarTable.Rows.Count > 0)
                {
                    // The extra 1 counts the Nesting header token, which again is written only
                    // when bar rows exist.
                    NbTotal = nestBarTable.Rows.Count + 1;
                    // On génére le token
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Nesting.GetDescription(), key, null, 1);

                    foreach (DataRow nestBarRow in nestBarTable.Rows)
                    {
                        // In this query the Fourel column gives the token quantity rather than a
                        // sub id.
                        int qty = nestBarRow["Fourel"].ToInt32(0);
                        _reportBarcodeTable.NewRow(_sessionGuid, nestBarRow["BarcodeType"].ToStringValue(null), nestBarRow["Fourid"].ToInt32(0), null, qty);
                    }
                }

                // Cas en mode WinCN
                // On récupére les infos sur l'objet
                nestBarTable = NestBar_Factory.GetByNesIdForReportBarcodeWinCN(key);
                // Runs even when the first query was empty; its rows are then added to NbTotal as
                // the first query left it.
                if (nestBarTable != null && nestBarTable.Rows.Count > 0)
                {
                    NbTotal = NbTotal + nestBarTable.Rows.Count;
                    foreach (DataRow nestBarRow in nestBarTable.Rows)
                    {
                        // WinCN text is plain decimal "Fourid.Fourel", e.g. "5.2", and Fourel is
                        // also stored as the sub id.
                        string text = string.Format("{0}.{1}", nestBarRow["Fourid"].ToInt32(0), nestBarRow["Fourel"].ToInt32(0));
                        _reportBarcodeTable.NewRow(_sessionGuid, nestBarRow["BarcodeType"].ToStringValue(null), nestBarRow["Fourid"].ToInt32(0), nestBarRow["Fourel"].ToInt32(0), text, null, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds tokens for the part selection given by Key. PART rows expand to key items when
        /// GUID management finds matches, and otherwise fall back to the KEYDI/KEYRI lookup table.
        /// </summary>
        private void GenerateSelectParts()
        {
            DataTable selectPartInfoTable = null;
            Select_Part_Table selectPartTable = null;
            DataTable keydistriTable = null;
            int key = _key.ToInt32(0);

            if (key > 0)
            {
                // Three queries on the same key: the rows to tokenize, the selection's own rows
                // used for GUID matching, and the KEYDI/KEYRI table used as fallback.
                selectPartInfoTable = Select_Part_Factory.GetByIdForReportBarcode(key);
                selectPartTable = Select_Part_Factory.GetById(key);
                keydistriTable = Select_Part_Factory.GetInfoKeydiIdKeyriId(key);

                if (selectPartInfoTable != null && selectPartInfoTable.Rows.Count > 0)
                {
                    NbTotal = selectPartInfoTable.Rows.Count;

                    foreach (DataRow partRow in selectPartInfoTable.Rows)
                    {
                        int qty = partRow["Qty"].ToInt32(0);
                        string value = null;
                        int? fourel = null;

                        if (partRow["BarcodeType"].ToStringValue(null) == BarcodeType.PART.GetDescription())
                        {
                            IEnumerable<Select_Part_Row> foundRows = null;
                            // With GUID management off, foundRows stays null and every PART row
                            // goes to the fallback below.
                            if (Param.GestionGuid)
                            {
                                foundRows = selectPartTable.Where(selectPartRow => selectPartRow.KEYDI_ID.ToInt32(0) == partRow["Fourid"].ToInt32(0)
                                                                                && selectPartRow.KEYRI_ID.ToInt32(0) == partRow["Fourel"].ToInt32(0));
                            }

                            if (foundRows != null && foundRows.Count() > 0)
                            {
                                NbTotal = NbTotal + (foundRows.Count() - 1);

                                foreach (Select_Part_Row selectPartRow in foundRows)
                                {
                                    value = string.Format("{0}.{1}.{2}.{3}.{4}"
                                        , ConversionFunctions.ToBase36(selectPartRow.KEYDI_ID.ToInt32(0))
                                        , ConversionFunctions.ToBase36(selectPartRow.KEYRI_ID.ToInt32(0))
                                        , ConversionFunctions.ToBase36(selectPartRow.DWG_ID.ToInt32(0))
                                        , ConversionFunctions.ToBase36(selectPartRow.ASS_ID.ToInt32(0))
                                        , ConversionFunctions.ToBase36(selectPartRow.PCE_ID.ToInt32(0)));

                                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.PART.GetDescription(), selectPartRow.KEYDI_ID.ToInt32(0), selectPartRow.KEYRI_ID.ToInt32(0), value, null, 1);
                                }
                                // Matched rows leave out the single fallback token, so each match
                                // is counted once through the NbTotal increase above.
                                continue;
                            }

                            // Builds a DataTable.Select filter from the two ids, for example
                            // "KEYDI_ID = 10 AND KEYRI_ID = 4", and uses only the first match.
                            DataRow[] keydistriRows = keydistriTable.Select("KEYDI_ID = " + partRow["Fourid"].ToInt32(0).ToString() + " AND KEYRI_ID = " + partRow["Fourel"].ToInt32(0).ToString());
                            if (keydistriRows.Length != 0)
                            {
                                // The first two segments are fixed to ToBase36(0), and only the
                                // drawing, assembly and piece ids come from the lookup row.
                                value = string.Format("{0}.{1}.{2}.{3}.{4}"
                                    , ConversionFunctions.ToBase36(0)
                                    , ConversionFunctions.ToBase36(0)
                                    , ConversionFunctions.ToBase36(keydistriRows[0]["DWG_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keydistriRows[0]["ASS_ID"].ToInt32(0))
                                    , ConversionFunctions.ToBase36(keydistriRows[0]["PCE_ID"].ToInt32(0)));
                            }

                            // Written even when the lookup found nothing, in which case the text
                            // is null; PART tokens here always have quantity 1, whatever Qty
                            // holds.
                            _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.PART.GetDescription(), partRow["Fourid"].ToInt32(0), partRow["Fourel"].ToInt32(0), value, null, 1);
                        }
                        else
                        {
                            // Non-PART rows follow the same rule as in GenerateParts: ToBase36
                            // text only when Fourel is present, and the row's Qty is used.
                            if (!partRow["Fourel"].IsNullOrDbNull())
                            {
                                fourel = partRow["Fourel"].ToInt32(0);
                                value = string.Format("{0}.{1}", ConversionFunctions.ToBase36(partRow["Fourid"].ToInt32(0)), ConversionFunctions.ToBase36(fourel.Value));
                            }

                            _reportBarcodeTable.NewRow(_sessionGuid, partRow["BarcodeType"].ToStringValue(null), partRow["Fourid"].ToInt32(0), fourel, value, null, qty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// One Package token per package of the project given by Key, using the package's own
        /// quantity; a Key of 0 or less produces nothing.
        /// </summary>
        private void GeneratePackaging()
        {
            Package_Table packageTable = null;
            int key = _key.ToInt32();
            
            if (key > 0)
            {
                packageTable = Package_Factory.GetByComId(key);
            }

            if (packageTable != null && packageTable.Count > 0)
            {
                NbTotal = packageTable.Count;

                foreach (var package in packageTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Package.GetDescription(), package.PKG_ID.ToInt32(0), null, package.PKG_QTY.ToInt32(0));
                }
            }
        }

        /// <summary>
        /// Builds carriage, shipment, package and part tokens. With a positive Key it stays within
        /// that carriage; otherwise it covers the current company's carriages, unsent shipments and
        /// open packages.
        /// </summary>
        private void GenerateCarriage()
        {
            Carriage_Table carTable = null;
            int key = _key.ToInt32();

            if (key > 0)
            {
                carTable = Carriage_Factory.GetById(key, false);
            }
            else
            {
                carTable = Carriage_Factory.GetByCpyId(CurrentCompany.ID);
            }
            
            if (carTable != null && carTable.Count > 0)
            {
                NbTotal = carTable.Count;

                foreach (var car in carTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Carriage.GetDescription(), car.CAR_ID.ToInt32(0), null, 1);
                }
            }

            Shipment_Table shipmentTable = null;
            if (key > 0)
            {
                shipmentTable = Shipment_Factory.GetByCarId(key, false, false);
                // Shows only shipments whose SHP_LOAD is false, and the shipment count and loop
                // below depend on this view.
                shipmentTable.Filter = "SHP_LOAD=false";
            }
            else
            {
                shipmentTable = Shipment_Factory.GetIdNotSent(CurrentCompany.ID);
            }
            if (shipmentTable != null && shipmentTable.Count > 0)
            {
                NbTotal = NbTotal + shipmentTable.Count;
                foreach (var shp in shipmentTable)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Shipment.GetDescription(), shp.SHP_ID.ToInt32(0), null, 1);
                }
            }

            if (Param.PackageManagement)
            {
                Package_Table packageTable = null;
                // Packages are fetched by shipment ids only for a given carriage that has
                // shipments; otherwise, even with a positive Key, the company-wide query is used.
                if (key > 0 && shipmentTable != null && shipmentTable.Count > 0)
                {
                    packageTable = Package_Factory.GetByShpIds(shipmentTable.Select(s => s.SHP_ID.ToInt32(0)).ToList());
                }
                else
                {
                    packageTable = Package_Factory.GetIdShipmentNotSentOrNotInShipment(CurrentCompany.ID);
                }
                
                if (packageTable != null && packageTable.Count > 0)
                {
                    NbTotal = NbTotal + packageTable.Count;
                    foreach (var package in packageTable)
                    {
                        _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Package.GetDescription(), package.PKG_ID.ToInt32(0), null, package["PKG_QTY"].ToInt32(0));
                    }
                }
            }

            // Called with the raw key even when it is 0, unlike the carriage, shipment and package
            // queries, which branch on it.
            DataTable partCarTable = Carriage_Factory.GetParts(key);

            if (partCarTable != null && partCarTable.Rows.Count > 0)
            {
                NbTotal = NbTotal + partCarTable.Rows.Count;
                foreach (DataRow partRow in partCarTable.Rows)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Part.GetDescription(), partRow["PCE_ID"].ToInt32(0), null, 1);
                }
            }
        }

        /// <summary>
        /// One Part token per piece id returned for the CNC processing given by Key.
        /// </summary>
        private void GenerateNestingBar()
        {
            DataTable fabsTable = null;
            int key = _key.ToInt32();
            if (key > 0)
            {
                fabsTable = Processing_Cnc_Factory.GetPceIdsForReportBarcode(key);
            }

            if (fabsTable != null && fabsTable.Rows.Count > 0)
            {
                NbTotal = fabsTable.Rows.Count;
                foreach (DataRow fabRow in fabsTable.Rows)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Part.GetDescription(), fabRow["PCE_ID"].ToInt32(0), null, 1);
                }
            }
        }

        /// <summary>
        /// Prints one label per piece copy, with PNO_ID read as the number of copies of each piece.
        /// </summary>
        private void GenerateNestingLabel()
        {
            DataTable nesTable = null;
            int key = _key.ToInt32();
            if (key > 0)
            {
                nesTable = NestBar_Factory.GetPceIdsForReportBarcode(key);
            }

            if (nesTable != null && nesTable.Rows.Count > 0)
            {
                // NbTotal is the sum of copies, e.g. rows with PNO_ID 2 and 3 give 5 expected
                // tokens.
                NbTotal = nesTable.Rows.Cast<DataRow>().Sum(dr => dr["PNO_ID"].ToInt32(0));

                foreach (DataRow nesRow in nesTable.Rows)
                {
                    // A PNO_ID of zero or less makes no tokens for that row.
                    for(int no = 0; no < nesRow["PNO_ID"].ToInt32(); no++)
                    {
                        _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Part.GetDescription(), nesRow["PCE_ID"].ToInt32(0), null, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the label tokens for the current session: Part tokens from the session's label
        /// details, plus five-part PART tokens when ManageGuid is true.
        /// </summary>
        private void GenerateNestingLabelDetails()
        {
            DataTable fabsTable = Nestdet_Factory.GetPceIdsForReportBarcodeFromNestdetLabelDetails(_sessionGuid);
            DataTable keydistriTable = null;

            #region Label Gestion Guid
            if (_param.Args.ManageGuid == true)
            {
                HashSet<Tuple<int, int>> keyDiKriSet = null;
                // Without label results the set stays null and is passed on as null, so the lookup
                // is not narrowed to specific KEYDI/KEYRI pairs.
                if (_param.Args.LabelResults != null && _param.Args.LabelResults.Count > 0)
                {
                    keyDiKriSet = new HashSet<Tuple<int, int>>();
                    foreach (LabelResult labelResult in _param.Args.LabelResults)
                    {
                        keyDiKriSet.Add(Tuple.Create(labelResult.ProcessingPartLabel.KeydiId, labelResult.ProcessingPartLabel.KeyriId));
                    }
                }

                keydistriTable = Nestdet_Factory.GetKeydiIdKeyriIdForReportBarcodeFromNestdetLabelDetails(_sessionGuid, keyDiKriSet);
            }
            #endregion

            int fabNdsCount = 0; 
            int keydistriNdsCount = 0;

            if (fabsTable != null && fabsTable.Rows.Count > 0)
            {
                fabNdsCount = fabsTable.Rows.Count;
            }

            if (keydistriTable != null && keydistriTable.Rows.Count > 0)
            {
                keydistriNdsCount = keydistriTable.Rows.Count;
            }

            // Both sources are counted before any row is written, so progress runs over the
            // combined total.
            NbTotal = fabNdsCount + keydistriNdsCount;

            if (fabNdsCount > 0)
            {
                foreach (DataRow fabRow in fabsTable.Rows)
                {
                    _reportBarcodeTable.NewRow(_sessionGuid, BarcodeType.Part.GetDescription(), fabRow["PCE_ID"].ToInt32(0), null, 1);
                }
            }

            if (keydistriNdsCount > 0)
            {
                foreach (DataRow keydistriRow in keydistriTable.Rows)
                {
                    string value = null;
                    string indiceText = keydistriRow["KeyIt_Indice_Text"].ToTrim();
                    string revision_letter = keydistriRow["KEYRI_REVISION_LETTER"].ToTrim();
                    int keydiid = keydistriRow["KEYDI_ID"].ToInt32();

                    // Non-empty index text is parsed as an integer (non-numeric text gives 0) and
                    // converted with ToBase36; empty text stays empty.
                    if (indiceText.Length > 0)
                    {
                        indiceText = ConversionFunctions.ToBase36(indiceText.ToInt32(0));
                    }

                    if (revision_letter.Length > 0)
                    {
                        revision_letter = ConversionFunctions.ToBase36(revision_letter.ToInt32(0));
                    }

                    // Empty index and revision leave blank segments, so the value then has the
                    // shape "a.b...c".
                    value = string.Format("{0}.{1}.{2}.{3}.{4}"
                        , ConversionFunctions.ToBase36(keydiid)
                        , ConversionFunctions.ToBase36(keydistriRow["KEYRI_ID"].ToInt32(0))
                        , indiceText
                        , revision_letter
                        , ConversionFunctions.ToBase36(keydistriRow["PCE_ID"].ToInt32(0)));

                    _reportBarcodeTable.NewRow(_sessionGuid
                        , BarcodeType.PART.GetDescription()
                        , keydistriRow["KEYDI_ID"].ToInt32(0), keydistriRow["KEYRI_ID"].ToInt32(0), value, null, 1);
                }
            }
        }

        /// <summary>
        /// Builds monitoring label tokens from ObjKey pairs, where Item1 is a processing id used in
        /// the query and Item2 is how many copies to print for that processing.
        /// </summary>
        private void GenerateAssemblyWeldTreatmentOperationsOperators()
        {
            List<Tuple<int,int>> ids = _objectKey as List<Tuple<int, int>>;

            if (ids != null && ids.Count > 0)
            {
                DataTable treadBarcodeTable = Processing_Monitor_Man_Factory.GetForRemantLabels(ids.Select(tpl => tpl.Item1).ToList());
                if (treadBarcodeTable != null && treadBarcodeTable.Rows.Count > 0)
                {
                    NbTotal = treadBarcodeTable.Rows.Count;
                    foreach (DataRow token in treadBarcodeTable.Rows)
                    {
                        Processing_Monitor_Man_Row monitorManRow = new Processing_Monitor_Man_Row(token);
                        // Rows with a null or DBNull PMM_CST produce no token.
                        if (!monitorManRow.PMM_CST.IsNullOrDbNull())
                        {
                            // The copy count comes from the first pair whose Item1 equals the
                            // row's PCS_ID; without a match one copy is printed.
                            Tuple<int, int> tpl = ids.Find(t => t.Item1 == monitorManRow.PCS_ID.ToInt32(0));
                            int repeat = 1;
                            int pfmId = monitorManRow.PMM_ID.ToInt32(0);

                            if (tpl != null)
                            {
                                repeat = tpl.Item2;
                            }
                            // The text is "PL" followed by PMM_CST, and the sixth NewRow argument,
                            // null in the other generators, carries the Prn type description here.
                            string barcodeValue = string.Format("PL{0}", monitorManRow.PMM_CST);
                            // A pair (8, 3) gives three identical tokens for each qualifying row
                            // of processing 8, while NbTotal counts each row only once.
                            for (int i = 0; i < repeat; i++)
                            {
                                _reportBarcodeTable.NewRow(_sessionGuid
                                                          , BarcodeType.ProcessingMonitorMan.GetDescription()
                                                          , pfmId
                                                          , null
                                                          , barcodeValue
                                                          , BarcodeType.Prn.GetDescription()
                                                          , 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: store the arguments, parse ExtraParams, run Init, choose the source,
        /// generate, save, then check for cancellation and report completion.
        /// </summary>
        protected override void OnRun(RunParam<GenerateReportBarcodeArgs, GenerateReportBarcodeResult> param)
        {
            Stopwatch stopWatch = null;
            OnLog(LogEventType.Information, Text + " - Démarrage du processus\r\n", "");
            OnStarted(Traduction.TradWord("Création des codes barre"));
            try
            {
                OnInitializing(Traduction.TradWord("Initialisation"));
                _param = param;
                if (!string.IsNullOrWhiteSpace(_param.Args.ExtraParams))
                {
                    // Must run before any generator, since GenerateProcessing reads the parsed
                    // list to filter barcode types.
                    _extraParams = ReportParam.ParseXML(_param.Args.ExtraParams);
                }

                Init();

                // Utilities is used unless KeyFieldName is set and either Key or ObjKey is
                // supplied.
                BarcodeModuleSource barCodeTypeSource = BarcodeModuleSource.Utilities;
                if (!string.IsNullOrWhiteSpace(_keyFieldName))
                {
                    if (!string.IsNullOrWhiteSpace(_key) || _objectKey != null)
                    {
                        // Maps the description text to the enum value, so KeyFieldName must match
                        // a BarcodeModuleSource description.
                        barCodeTypeSource = _keyFieldName.GetEnumValueFromDescription<BarcodeModuleSource>();
                    }
                }

                GetBarCode(barCodeTypeSource);

                // An empty table skips the save entirely, so no database call is made when no
                // token was generated.
                if (_reportBarcodeTable.Count > 0)
                {
                    stopWatch = new Stopwatch();
                    stopWatch.Start();
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, Text + " - Sauvegarde des tokens...\r\n", "", "");
                    // A save failure is logged and swallowed, so the run still ends as completed.
                    try
                    {
                        ConnexionManager.PlmMain.SaveBulk(_reportBarcodeTable, _reportBarcodeTable.TableName, false);
                    }
                    catch (Exception exp)
                    {
                        ValvoNia.Base.Log.WriteLog(exp, "", "", false);
                    }
                    stopWatch.Stop();
                    ValvoNia.Base.Log.WriteLog(LogEventType.Information, this.Text + string.Format("- GestionBarcodeOnCampus : {0}", stopWatch.ElapsedMilliseconds), "", "");
                }

                // Checked only here, after generating and saving, so a cancel request keeps the
                // saved tokens and only skips the completion events.
                if (CheckForCancel()) return;
                OnProgressChanged(100, "");
                OnLog(LogEventType.Information, this.Text + " -> Processus terminé\r\n", "");
                OnCompleted(Traduction.TradWord("Création des codes barre effectuée"));
            }
            catch (Exception ex)
            {
                // Any exception from argument parsing, source mapping or a generator ends the run
                // as aborted.
                OnLog(ex, "Execution du process " + Text + " : Exception");
                OnAborted(ex);
                return;
            }

            finally
            {
                // The null check covers a failure before Init created the table; unhooking stops
                // the table from keeping a reference to this process.
                if (_reportBarcodeTable != null)
                {
                    _reportBarcodeTable.ListChanged -= ReportBarcodeTableOnListChanged;
                }
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Single-value form: uses "_" as the separator, which only matters when several values are
        /// joined.
        /// </summary>
        public static string GetKeyBarCode(BarcodeType barCodeType, string value, bool encode128 = true)
        {
            return GetKeyBarCode(barCodeType, "_", new[] { value }, encode128);
        }

        /// <summary>
        /// Converts each value with ToInt32(0), so non-numeric text counts as 0, then with
        /// ToBase36, and joins the results with the separator; a null sequence returns null.
        /// </summary>
        public static string GetKeyBarCode(BarcodeType barCodeType, string separator, IEnumerable<string> values, bool encode128 = true)
        {
            if (values == null)
            {
                return null;
            }

            var valuesB36 = values.Select(p => ConversionFunctions.ToBase36(p.ToInt32(0)));
            string encodedString = string.Join(separator, valuesB36);

            // Wraps the joined ids as "_" + type description + ids + "_", so with values {"x"} the
            // ToBase36 form of 0 sits between the description and the closing underscore.
            encodedString = "_" + barCodeType.GetDescription() + encodedString + "_";

            // With encode128 false the plain wrapped text is returned; otherwise it is passed
            // through StringFunctions.ToCode128.
            if (encode128)
            {
                encodedString = StringFunctions.ToCode128(encodedString);
            }

            return encodedString;
        }

        #endregion
    }

}
