/*
 * Builds two tree views from an optimised cutting table and launches the external palletizing run.
 * The first tree lists workstations, their bars and each bar's items. Each item gets a shared
 * style chosen from the values in its configured priority criteria columns, and that style's name
 * is written into the item's row. A second tree totals item count and weight per style name.
 * GenerateView locks both trees and starts the background worker; DoWork passes _FillTable to
 * threading.InvokeMethod, and RunWorkerCompleted unlocks the trees. The palletization button
 * writes CSV files, runs the palletizing application once per workstation, renames each resulting
 * job file with the workstation id, then quits the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Constants;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Palletizing.Interface;
using static Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Node = DevComponents.AdvTree.Node;
using Jalvavel.Processes.Plm.Palletizing;
using System.IO;
using Directory = System.IO.Directory;
using Jalvavel.Solrozo.Base.Interfaces.Palletizing;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Palletizing
{
    public class FormPalletizingOrderingManager : FormStandardManager<FormPalletizingOrdering>
    {
        /// <summary>
        /// Index of the item cell that is overwritten with the group style name; GetBarNode,
        /// FillItemNodes and tvGroupes_SelectionChanged all read or write this same cell.
        /// </summary>
        private const int MARRAW_INDEX = 1;
        private readonly OptimizeCuttingViewTable _OptimizeTable;
        private readonly Production_Entity_Table _ProductionEntityTable;
        private Processing_Table _ProcessingTable;
        private Processing_Src_Table _ProcessingSrcTable;
        private Ws_Table _WsTable;
        private readonly int _MefId;
        /// <summary>
        /// Priority levels mapped to their criteria. It is null when deserialization of the device
        /// config returns null, and it is replaced from the control on every ItemPriorityChanged.
        /// </summary>
        private Dictionary<ItemPriorityLevelName, List<ItemPriorityCriteria>> itemPriorityAndOrderList;
        private readonly UnitConverter converterToUserUnite;
        /// <summary>
        /// Maps each criterion to the display index of its column; GetBarStyle uses that number as
        /// a cell index on item nodes.
        /// </summary>
        private Dictionary<ItemPriorityCriteria, int> colFilterIndex;
        /// <summary>
        /// Concatenated criteria text mapped to its style. The count of entries drives both the
        /// colour cycle and the numbered style name, so clearing it restarts both.
        /// </summary>
        private Dictionary<string, ElementStyle> _groupStyleList;
        private List<Color> _groupcolorList;
        /// <summary>
        /// Count and weight totals keyed by style name, filled by FillWsBarLoad and shown by
        /// FillGroupTree.
        /// </summary>
        private Dictionary<string, WsLoadBarInfo> dicWsLoadBar;
        private readonly string _device = string.Empty;
        /// <summary>
        /// Paths of job files already renamed during a click. An empty string is added when a
        /// workstation produced no new file.
        /// </summary>
        public List<string> JobFileNameList = new List<string>();
        public FormPalletizingOrderingManager(string config, OptimizeCuttingViewTable optimizetable, Production_Entity_Table productionEntityTable, int mefId)
        {
            _device = config;
            _OptimizeTable = optimizetable;
            _ProductionEntityTable = productionEntityTable;
            _MefId = mefId;
            converterToUserUnite = new UnitConverter
            {
                SP_Unite = ValvoNia.Base.Param.Unite,
                SP_Type = MeasurementType.Length
            };

            // Reading DetectedVersion can throw PalletizingNotFoundException; the button is then
            // disabled with the message as tooltip. Any other exception is only shown, and the
            // button keeps its designer state.
            try
            {
                Form.btnPalletization.Enabled = PalletizingManager.DetectedVersion != SortwareVersion.SortwareUnknown;
            }
            catch (PalletizingNotFoundException ex)
            {
                Form.btnPalletization.Enabled = false;
                Form.btnPalletization.Tooltip = ex.Message;
            }

            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        protected override void Initialize()
        {
            // LoadConfigInfo runs before the ItemPriorityChanged subscription, so anything raised
            // while the control is initialised does not reach the handler. InitColFilterIndex
            // needs the form's columns to exist.
            base.Initialize();
            LoadConfigInfo();
            _groupcolorList = new List<Color>() { Colors.Gray.Light, Colors.Gray.Normal, Colors.Gray.Dark };

            _ProcessingSrcTable = Processing_Src_Factory.GetByMefId(_MefId);

            Form.itemPriorityAndOrder.ItemPriorityChanged += ItemPriorityAndOrder_ItemPriorityChanged;
            InitColFilterIndex();

            // Processing rows for the same mef id back the next-workstation lookup in
            // GetPacketWorkstation, together with the source rows loaded above.
            _ProcessingTable = Processing_Factory.GetByMefIdWithQtyPart(_MefId, false, false);
            dicWsLoadBar = new Dictionary<string, WsLoadBarInfo>();
            _groupStyleList = new Dictionary<string, ElementStyle>();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.tvGroupes.SelectionChanged += tvGroupes_SelectionChanged;
            Form.btnPalletization.Click += btnPalletization_Click;
            Form.bgwLoad.RunWorkerCompleted += bgwLoaded_RunWorkerCompleted;
            // DoWork is attached after RunWorkerCompleted; UnhandleEvents detaches the same four
            // handlers.
            Form.bgwLoad.DoWork += bgwLoading_DoWork;
        }




        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.bgwLoad.RunWorkerCompleted -= bgwLoaded_RunWorkerCompleted;
            Form.btnPalletization.Click -= btnPalletization_Click;
            Form.tvGroupes.SelectionChanged -= tvGroupes_SelectionChanged;
            Form.bgwLoad.DoWork -= bgwLoading_DoWork;
        }

        protected  override  void FormVisible()
        { 
            base.FormVisible(); 
            // The trees are first filled when the form becomes visible, not in Initialize.
            GenerateView();
        }
        public string GetConfigFileInfo()
        {
            // Serializes the current list, which may still be null when the config held none and
            // the user changed nothing.
            string configFileInfo = PriorityTypeCollection.Serialize(itemPriorityAndOrderList);

            return configFileInfo;
        }




        private void LoadConfigInfo()
        {
            // When this returns null the control is initialised with the default palletising
            // order, but this field is not set here in that case. GetBarStyle then assigns no
            // style until the user changes priorities.
            itemPriorityAndOrderList = Jalvavel.Forms.Plm.Palletizing.Interface.PriorityTypeCollection.Deserialize(_device);

            if (itemPriorityAndOrderList == null)
            {
                Form.itemPriorityAndOrder.Init(PriorityTypeCollection.GetForPalletisingOrder());
            }
            else
            {
                Form.itemPriorityAndOrder.Init(itemPriorityAndOrderList);
            }
        }

        private void ItemPriorityAndOrder_ItemPriorityChanged()
        {
            // Takes the edited list from the control and rebuilds both trees so styles and group
            // totals follow the new criteria.
            itemPriorityAndOrderList = Form.itemPriorityAndOrder.GetItemPriorityList();
            GenerateView();
        }

        private void GenerateView()
        {
            // The BeginUpdate calls are balanced by EndUpdate in bgwLoaded_RunWorkerCompleted.
            // BackgroundWorker.RunWorkerAsync throws if the worker is still busy from a previous
            // call.
            Form.tvPalletisation.EnableWaitAnim = true;
            Form.tvPalletisation.BeginUpdate();
            Form.tvGroupes.EnableWaitAnim = true;
            Form.tvGroupes.BeginUpdate();
            Form.bgwLoad.RunWorkerAsync();
        }

        private void btnPalletization_Click(object sender, EventArgs e)
        {
            string rootPath = Jalvavel.Solrozo.Base.Helpers.Palletizing.GetPalletResulPath(_MefId);
            // One distinct file name per bar, taken from the bar GUID without extension. This
            // feeds the first file creation, which covers every bar.
            List<string> product_code_n_list = _OptimizeTable.OptimizeCuttingList.Select(oc => Path.GetFileNameWithoutExtension(oc.NestBarRow.BAR_GUID.ToString()))
                .Distinct()
                .ToList();

            // The tree's leaf tags and group names are passed to the creator, so the palletizing
            // files carry the group assigned on screen.
            using (var fileCreator = new PalletizingFileCreator(_MefId, product_code_n_list, GetOptimizeCuttingTreeView()))
            {
                fileCreator?.Run();
            }

            Jalvavel.Solrozo.Base.Helpers.Palletizing.SortwareConfigure(rootPath);

            // Bars are grouped by workstation id, each with its distinct bar file names, so the
            // application is run once per workstation below.
            var grpBaseOnWs = _OptimizeTable.OptimizeCuttingList
                .GroupBy(oc => oc.NestBarRow.WS_ID.ToInt32())
                .ToDictionary(
                    x => x.Key,
                    x => x.Select(oc => Path.GetFileNameWithoutExtension(oc.NestBarRow.BAR_GUID.ToString()))
                        .Distinct().ToList());

            // The workstation table is loaded once, on the first click, from the ids present at
            // that time; later clicks reuse it.
            if (_WsTable == null)
                _WsTable = Ws_Factory.GetByIds(grpBaseOnWs.Keys.ToHashSet());

            // The pattern has no wildcard, so only a file with exactly this name is matched. It is
            // removed so the search after each run finds only files that run produced.
            string[] files = Directory.GetFiles(rootPath, "PLP Dcy.csv");
            for (int i = 0; i < files.Length; i++)
            {
                File.Delete(files[i]);

            }

            foreach (var keyValue in grpBaseOnWs)
            {
                // on recuperer le nom de la worksation attérance
                string fileResultName = GetMachineNameForJobFile(keyValue.Key.ToInt32());

                // A second creator is run for just this workstation's bars before the application
                // is launched on them.
                using (PalletizingFileCreator fileCreator = new PalletizingFileCreator(_MefId, keyValue.Value, GetOptimizeCuttingTreeView()))
                {
                    fileCreator.Run();
                }

                List<string> fileListPath = new List<string>();
                keyValue.Value.ForEach(item =>
           {
               fileListPath.Add(
                   Path.Combine(rootPath, item + ".csv")
                       .SurroundWith("\""));
           });
                // Example: machine name X with bars a and b gives ,"/M=X, followed by
                // "root\a.csv","root\b.csv" (each path quoted, joined by commas). Without a name,
                // only the quoted list is passed.
                var paramPaletisation = string.Empty;
                if (!string.IsNullOrEmpty(fileResultName))
                    paramPaletisation = ",\"/M=" + Path.GetFileName(fileResultName) + ",";

                paramPaletisation += string.Join(",", fileListPath);
                // The value returned by RunPalletizing is wrapped in a proxy and disposed at once.
                new PalletizingApplicationProxy(PalletizingManager.RunPalletizing(paramPaletisation, -1, true)).Dispose();

                var files2 = Directory.GetFiles(rootPath, "PLP Dcy.csv");
                // Previously renamed paths are excluded, so only a job file from this run can be
                // picked.
                files2 = files2.Except(JobFileNameList).ToArray();
                var newFile = string.Empty;

                if (files2.Length > 0)
                {
                    var dwJobFileName = files2.Last();
                    // Example: for workstation 7, root\PLP Dcy.csv becomes root\PLP_Dcy_7.csv. An
                    // older file of that name is deleted first so File.Move does not fail.
                    newFile = dwJobFileName.Replace("PLP Dcy", $"PLP_Dcy_{keyValue.Key}");

                    if (File.Exists(newFile))
                        File.Delete(newFile);
                    File.Move(dwJobFileName, newFile);
                }

                JobFileNameList.Add(newFile);
            }
            Action_Quit();
        }

        /// <summary>
        /// Collects every leaf node of the palletisation tree as tag mapped to group style name.
        /// Item leaves carry the tag "NED_GUID;NED_ID". Leaves without a tag, such as a bar with no
        /// items, are skipped, and on a duplicate tag the first one found wins.
        /// </summary>
        private Dictionary<string, string> GetOptimizeCuttingTreeView()
        {
            Dictionary<string, string> optimizetable = new Dictionary<string, string>();

            if (Form.tvPalletisation.Nodes != null && Form.tvPalletisation.Nodes.Count > 0)
            {
                foreach (SpNode node in Form.tvPalletisation.Nodes)
                {
                    GetBarNode(node, optimizetable);
                }
            }
            return optimizetable;
        }
        private void GetBarNode(SpNode node, Dictionary<string, string> list)
        {
            if (node == null) return;
            // Only leaf nodes contribute, so workstation and bar nodes add nothing themselves.
            if (node.Nodes.Count > 0)
            {
                foreach (SpNode item in node.Nodes)
                    GetBarNode(item, list);
            }
            else
            {
                string barguid = $"{node.Tag}";
                if (!string.IsNullOrEmpty(barguid) && !list.ContainsKey(barguid))
                    list.Add(barguid, $"{node.Cells[MARRAW_INDEX].Text}");
            }
        }

        private void bgwLoading_DoWork(object sender, DoWorkEventArgs e)
        {
            // The fill touches form controls, so it is handed to threading.InvokeMethod instead of
            // running directly on the worker thread.
            threading.InvokeMethod(new System.Windows.Forms.MethodInvoker(this._FillTable));
        }
        /// <summary>
        /// Ends the update begun in GenerateView; this runs whether or not the fill threw.
        /// </summary>
        private void bgwLoaded_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Form.tvPalletisation.EnableWaitAnim = false;
            Form.tvGroupes.EnableWaitAnim = false;

            Form.tvPalletisation.EndUpdate();
            Form.tvGroupes.EndUpdate();
        }

        private void FillTree()
        {
            // Starting at 0, a first row whose WS_ID is 0 is skipped by the check below.
            int wsId = 0;
            foreach (OptimizeCuttingViewRow row in _OptimizeTable)
            {
                // Only rows with BAR_STAGE of at least 1 open a workstation node. The bars added
                // under it by FillBarNodes are not filtered by stage.
                if (row.BAR_STAGE.ToInt32() < 1)
                    continue;
                // A node is created once per run of consecutive rows sharing WS_ID. Only when a
                // workstation's rows are adjacent does it get a single node; otherwise it gets
                // another node and its bars are listed again.
                if (wsId == row.WS_ID.ToInt32())
                    continue;

                wsId = row.WS_ID.ToInt32();

                SpNode wsNode = new SpNode();
                wsNode.Style = Form.styleWsLine;
                wsNode.Text = _OptimizeTable.WsTable.FindPrimaryKey(row.WS_ID).WS_NAM.ToString().Trim();
                // Twelve cells give the workstation row the same number of added cells as bar and
                // item rows.
                for (int i = 0; i < 12; i++)
                    wsNode.Cells.Add(new Cell());
                wsNode.Expanded = true;
                Form.tvPalletisation.Nodes.Add(wsNode);

                FillBarNodes(wsId, wsNode);
            }
        }

        private void FillBarNodes(int wsId, SpNode wsNode)
        {
            // Bars come from the full cutting list filtered by workstation id. Each bar's cells
            // follow the same column order as its items, with blanks where a column has no bar
            // value.
            foreach (OptimizeCutting bar in _OptimizeTable.OptimizeCuttingList.Where(oc => oc.WS_ID.ToInt32() == wsId))
            {
                SpNode barNode = new SpNode()
                {
                    Style = Form.styleBarLine,
                    Text = bar.BAR_GUID.ToString()
                };
                barNode.Cells.Add(new Cell());
                barNode.Cells.Add(new Cell(bar.BAR_IDT.ToString()));
                barNode.Cells.Add(GetCellObject(_OptimizeTable.ProfileTable, bar.PRF_ID, "PRF_NAM"));
                barNode.Cells.Add(GetCellObject(_OptimizeTable.MaterialTable, bar.MAT_ID, "MAT_NAM"));
                barNode.Cells.Add(new Cell(bar.BAR_QTY.ToString()));
                barNode.Cells.Add(new Cell());
                // The converter's unit is set from each bar's BAR_UNI, with Metrique when the
                // value does not map to Unite. The length, width and waste cells below are shown
                // in that unit.
                converterToUserUnite.SP_Unite = (Unite)bar.BAR_UNI.ToEnumType(typeof(Unite), Unite.Metrique);
                barNode.Cells.Add(new Cell(converterToUserUnite.SetVal(bar.NST_LEN.ToDouble())));
                barNode.Cells.Add(new Cell(converterToUserUnite.SetVal(bar.NST_WDT.ToDouble())));
                barNode.Cells.Add(new Cell(converterToUserUnite.SetVal(bar.BAR_TOTAL_WASTE.ToDouble())));
                barNode.Cells.Add(new Cell());
                barNode.Cells.Add(new Cell());
                barNode.Cells.Add(new Cell());
                barNode.Expanded = true;
                wsNode.Nodes.Add(barNode);

                FillItemNodes(bar, barNode);
            }
        }

        /// <summary>
        /// Builds one item node per child row of the bar. Its cells carry order, profile, material,
        /// quantity, treatment, length, width, order name, customer and next workstations, in the
        /// column order used by bars.
        /// </summary>
        private void FillItemNodes(OptimizeCutting bar, SpNode barNode)
        {
            converterToUserUnite.SP_Unite = (Unite)bar.BAR_UNI.ToEnumType(typeof(Unite), Unite.Metrique);

            foreach (OptimizeCuttingItem item in bar.ChildRows)
            {
                string[] rvalue = new[]
                {
                    item.NestDetRow.NED_GUID.ToString(),
                    item.NestDetRow.NED_ID.ToString()
                };

                SpNode itemNode = new SpNode()
                {
                    Text = item.PCE_NAM.ToString(),
                    Tag = string.Join(";", rvalue)
                };

                itemNode.Cells.Add(new Cell());
                itemNode.Cells.Add(new Cell(item.ITM_ORD.ToString()));
                itemNode.Cells.Add(new Cell(item.NestDetRow.PRF_NAM.ToString()));
                itemNode.Cells.Add(new Cell(item.NestDetRow.MAT_NAM.ToString()));
                itemNode.Cells.Add(new Cell(item.BAR_QTY.ToString()));
                itemNode.Cells.Add(GetCellObject(_OptimizeTable.TreatmentTable, item.TRT_ID, "TRT_NAM"));
                itemNode.Cells.Add(new Cell(converterToUserUnite.SetVal(item.NST_LEN.ToDouble())));
                itemNode.Cells.Add(new Cell(converterToUserUnite.SetVal(item.NST_WDT.ToDouble())));
                itemNode.Cells.Add(new Cell());
                itemNode.Cells.Add(new Cell(item.COM_NAM.ToString()));
                itemNode.Cells.Add(new Cell(item.NestDetRow.CLI_NAM.ToString()));
                itemNode.Cells.Add(new Cell(GetPacketWorkstation(bar.NestBarRow.BAR_ID.ToInt32(), item)));
                // The node is added and its cells filled before the style is computed, because
                // GetBarStyle reads the cell texts.
                barNode.Nodes.Add(itemNode);

                itemNode.Style = GetBarStyle(itemNode);
                if (itemNode.Style != null)
                {
                    // The style name replaces the cell at MARRAW_INDEX, which becomes the group
                    // key. The item's quantity and PCE_PDS are added to that group's totals.
                    itemNode.Cells[MARRAW_INDEX].Text = itemNode.Style.Name;
                    FillWsBarLoad(itemNode.Style.Name, item.BAR_QTY.ToInt32(), item.NestDetRow.PCE_PDS.ToDouble());
                }
            }
        }

        /// <summary>
        /// Finds the workstations that take the part after this bar. It takes the bar's processing
        /// rows, the source links whose source is one of them, and the part's processing rows that
        /// are targets of those links. The result is their distinct workstation names, joined by ",
        /// ", or empty when the entity table is null or either entity is missing.
        /// </summary>
        private string GetPacketWorkstation(int barId, OptimizeCuttingItem item)
        {
            Production_Entity_Row productionRowBarre = _ProductionEntityTable?.GetProductionEntityRow(ProductionEntityType.Bar, barId);
            Production_Entity_Row productionRow = _ProductionEntityTable?.GetProductionEntityRow(ProductionEntityType.Part, item.NED_ID.ToInt32());

            if (productionRowBarre == null || productionRow == null)
                return string.Empty;

            List<Processing_Row> processingRowsBarre = _ProcessingTable
                .Where(pcs => pcs.PDE_ID.ToInt32() == productionRowBarre.PDE_ID.ToInt32())
                .ToList();
            List<string> workstations = new List<string>();

            List<Processing_Src_Row> processingSrcRowsBarre = _ProcessingSrcTable
                .Where(src => processingRowsBarre.Any(pcs => pcs.PCS_ID.ToInt32() == src.PCS_ID_SRC.ToInt32()))
                .ToList();
            List<Processing_Row> processingRows = _ProcessingTable
                .Where(pcs => pcs.PDE_ID.ToInt32() == productionRow.PDE_ID.ToInt32())
                .ToList();

            List<Processing_Row> nextProcessingRows = processingRows
                .Where(pcs => processingSrcRowsBarre.Any(src => src.PCS_ID.ToInt32() == pcs.PCS_ID.ToInt32()))
                .ToList();

            foreach (int wsId in nextProcessingRows.GroupBy(pcs => pcs.WS_ID.ToInt32()).Select(pcs => pcs.Key))
            {
                workstations.Add(_OptimizeTable.WsTable.FindPrimaryKey(wsId).WS_NAM.ToString());
            }

            return string.Join(", ", workstations);
        }

        /// <summary>
        /// Looks up a name column by primary key. It returns a blank cell when the key is DBNull or
        /// the table's BradavanColumns does not list the column.
        /// </summary>
        private Cell GetCellObject<T>(NormeLin.Table<T> table, object pk, string columnName) where T : NormeLin.Row
        {
            if (pk != DBNull.Value && table.BradavanColumns?.Contains(columnName) == true)
            {
                NormeLin.Row row = table.FindPrimaryKey(pk);
                return new Cell(row[columnName].ToTrim());
            }

            return new Cell();
        }
        /// <summary>
        /// For each priority level except NonUtilise, the cell texts of its criteria columns are
        /// joined with spaces into a key, for example customer C1 and project P1 give "C1 P1".
        /// Every level's key registers a style, but only the last level enumerated decides the
        /// returned style. The result is null when the priority list is null.
        /// </summary>
        private ElementStyle GetBarStyle(SpNode node)
        {
            ElementStyle elementStyle = null;

            if (itemPriorityAndOrderList != null)
            {
                foreach (ItemPriorityLevelName key in itemPriorityAndOrderList.Keys)
                {
                    if (key == ItemPriorityLevelName.NonUtilise) continue;

                    if (!itemPriorityAndOrderList.TryGetValue(key, out List<ItemPriorityCriteria> criteriaList)) continue;

                    List<string> keysToBeConcatenated = new List<string>();

                    foreach (ItemPriorityCriteria criteria in criteriaList)
                    {
                        if (!colFilterIndex.TryGetValue(criteria, out int colDisplayIndex)) continue;
                        // Criteria whose column is not found, or whose index is outside the tree's
                        // columns, add nothing to the key.
                        if (colDisplayIndex < 0) continue;
                        if (colDisplayIndex >= Form.tvPalletisation.Columns.Count) continue;

                        keysToBeConcatenated.Add(node.Cells[colDisplayIndex].Text); //On ajoute le texte de la cell
                    }
                    elementStyle = GetElementStyle(string.Join(" ", keysToBeConcatenated));

                }
            }
            return elementStyle;
        }

        /// <summary>
        /// Returns the existing style for a known key. Otherwise it creates a copy of styleNormal
        /// whose back colour cycles Light, Normal, Dark by the count of styles already made, so the
        /// fourth key is Light again. Styles are named SumeeStyle1, SumeeStyle2 and so on, and the
        /// name, not the colour, tells groups apart.
        /// </summary>
        private ElementStyle GetElementStyle(string key)
        {
            ElementStyle elementStyle = Form.styleNormal;

            if (_groupStyleList.ContainsKey(key))
            {
                elementStyle = _groupStyleList[key];
            }
            else
            {
                elementStyle = Form.styleNormal.Copy();
                int _groupcolorist = _groupStyleList.Count % _groupcolorList.Count;
                elementStyle.BackColor = _groupcolorList[_groupcolorist];
                // Backgrounds with brightness below 0.55 get white text, lighter ones black.
                elementStyle.TextColor = elementStyle.BackColor.GetBrightness() < 0.55 ? Color.White : Color.Black;
                elementStyle.Name = $"SumeeStyle{_groupStyleList.Count + 1}";

                _groupStyleList.Add(key, elementStyle);
            }

            return elementStyle;
        }

        /// <summary>
        /// Display indexes are captured once, at Initialize. Thickness is read from the profile
        /// column and Grade from the material column.
        /// </summary>
        private void InitColFilterIndex()
        {
            colFilterIndex = new Dictionary<ItemPriorityCriteria, int>();
            colFilterIndex.Add(ItemPriorityCriteria.Customer, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colCustomer));
            colFilterIndex.Add(ItemPriorityCriteria.Grade, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colMaterial));
            colFilterIndex.Add(ItemPriorityCriteria.Project, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colProject));
            colFilterIndex.Add(ItemPriorityCriteria.NextWorksation, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colNextWs));
            colFilterIndex.Add(ItemPriorityCriteria.Thickness, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colProfile));
            colFilterIndex.Add(ItemPriorityCriteria.Treatment, Form.tvPalletisation.Columns.GetDisplayIndex(Form.colTreatment));
        }

        /// <summary>
        /// Requires _WsTable to be loaded, as btnPalletization_Click does before its loop. An empty
        /// WS_PALLET_OPT or the translated "Aucune optimisation" gives an empty result, so no /M
        /// option is passed.
        /// </summary>
        private string GetMachineNameForJobFile(int wsId)
        {
            var wsRow = _WsTable.FindById(wsId);
            string result = wsRow?.WS_PALLET_OPT?.ToString() ?? string.Empty;
            if (!string.IsNullOrEmpty(result) && result.Equals(Traduction.TradWord("Aucune optimisation")))
                result = string.Empty;
            return result;
        }

        private void FillWsBarLoad(string styleName, int barQty, double length)
        {
            // WsLoadBarInfo is a struct, so the value read here is a copy and must be stored back.
            // Example: three parts with PCE_PDS 2.5 add 3 to NbParts and 7.5 to TotalWeight.
            if (dicWsLoadBar.TryGetValue(styleName, out WsLoadBarInfo barProperty))
            {
                barProperty.NbParts += barQty;
                barProperty.TotalWeight += (double)(barQty * length);
                dicWsLoadBar[styleName] = barProperty;
            }
            else
            {
                var newProperty = new WsLoadBarInfo();
                newProperty.NbParts = barQty;
                newProperty.TotalWeight = (double)(barQty * length);
                dicWsLoadBar.Add(styleName, newProperty);
            }
            

        }

        /// <summary>
        /// Adds a "Charge stations" node and then one node per style name with its part count and
        /// converted weight, all at the top level. The weight is converted with whatever unit
        /// FillBarNodes or FillItemNodes set last.
        /// </summary>
        private void FillGroupTree()
        {
            if (dicWsLoadBar == null) { return; }

            if (dicWsLoadBar.Count > 0)
            {

                SpNode sp = new SpNode() { Text = Traduction.TradWord("Charge stations") };
                Form.tvGroupes.SelectedNode = sp;
                Form.tvGroupes.Nodes.Add(sp);

                foreach (var item in dicWsLoadBar)
                {
                    sp = new SpNode() { Style = Form.styleWsLine, Text = item.Key };
                    sp.Cells.Add(new Cell(item.Value.NbParts.ToString()));
                    sp.Cells.Add(new Cell(converterToUserUnite.SetVal(item.Value.TotalWeight)));
                    Form.tvGroupes.Nodes.Add(sp);
                }
            }

        }

        /// <summary>
        /// Selects every item node, three levels down, whose group cell equals the text of the
        /// chosen group node, then gives focus to the palletisation tree. The "Charge stations"
        /// node matches no item unless a style has that name.
        /// </summary>
        private void tvGroupes_SelectionChanged(object sender, EventArgs e)
        {
            Form.tvPalletisation.SelectedNodes.Clear();
            if (Form.tvGroupes.SelectedNode != null)
            {
                string selectedText = Form.tvGroupes.SelectedNode.Text;
                foreach (SpNode wsNode in Form.tvPalletisation.Nodes)
                {
                    foreach (SpNode barNode in wsNode.Nodes)
                    {
                        foreach (SpNode itemNode in barNode.Nodes)
                        {
                            if (itemNode.Cells[MARRAW_INDEX].Text != selectedText) continue;

                            Form.tvPalletisation.SelectedNodes.Add(itemNode);
                        }
                    }
                }
            }

            Form.ActiveControl = Form.tvPalletisation;
        }




        private void _FillTable()
        {
            Form.tvPalletisation.Nodes.Clear();
            Form.tvGroupes.Nodes.Clear();

            // Clearing the styles restarts names and colours, so the same data gives the same
            // numbering on each rebuild.
            _groupStyleList?.Clear();

            // Totals are cleared before FillTree, because FillItemNodes accumulates into them.
            // FillGroupTree must therefore run after FillTree.
            dicWsLoadBar.Clear();

            FillTree();

            FillGroupTree();
        }

        /// <summary>
        /// Per-group totals, keyed by style name in dicWsLoadBar. TotalWeight is the sum of
        /// quantity times PCE_PDS.
        /// </summary>
        private struct WsLoadBarInfo
        {
            public int NbParts;
            public double TotalWeight;
        }
    }
}
