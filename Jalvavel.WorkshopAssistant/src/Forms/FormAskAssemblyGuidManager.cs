/*
 * Drives a dialog that has the user pick GUID values for each assembly instance of one feedback
 * row, one instance per OK click, until the row's INPUT_QTY is reached. The constructor regroups
 * the row's stored GUIDs by sorted index and removes GUIDs already used by other parts from the
 * assembly choices. It also sets _partIndex one below the first instance still to enter. Load
 * builds one tab per assembly, and LoadGuid then advances _partIndex and restores any stored
 * choices. Switching tabs rebuilds the tree of part-instance nodes, whose combos stay in sync both
 * ways with their part instances, and OK is enabled only while the shown assembly validates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Forms;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Metro;
using Jalvavel.WorkshopAssistant.Modules;
// ElnoRa's combo box, which derives from ValvoNia.UI's.
using SpComboBox = ElnoRa.SpComboBox;
using Traduction = ValvoNia.Base.Traduction;
using Log = ValvoNia.UI.Log;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormAskAssemblyGuidManager : FormDialogManager<FormAskAssemblyGuid>
    {
        #region FIELDS

        /// <summary>
        /// The feedback row being edited; its GuidList is replaced only when the last instance is
        /// confirmed with OK.
        /// </summary>
        private View_Feedback_Man_Row _rowMaster;
        private Context _context;

        /// <summary>
        /// Zero-based index of the instance being entered; it starts one below the target because
        /// LoadGuid increments it before use.
        /// </summary>
        private int _partIndex = -1;
        /// <summary>
        /// Assembly currently shown in the tree, and the only one whose SelectedGuidChanged is
        /// subscribed; null when nothing is shown.
        /// </summary>
        private GuidAssembly _selectedAssembly;
        /// <summary>
        /// Read from WS_IS_SUBASSEMBLY; when true, master-part combos stay enabled and LoadGuid
        /// does no automatic preselection.
        /// </summary>
        private bool _isTransformedAssembly;

        /// <summary>
        /// Result built across instances: stored GUIDs carried over when resuming, plus each Save
        /// result; set to null on cancel.
        /// </summary>
        private List<IGuidInfo> _guidList = new List<IGuidInfo>();

        /// <summary>
        /// Header labels put ahead of the assembly tabs; they are not SuperTabItems, so tab lookups
        /// by Tag skip them.
        /// </summary>
        private LabelItem itemTabInfo;
        private LabelItem itemTabCounter;

        /// <summary>
        /// Stored GUIDs re-tagged with Ord equal to their sorted-group position; LoadGuid reads
        /// them back per instance index.
        /// </summary>
        private List<IGuidInfo> _rawGuidList;

        #endregion

        public FormAskAssemblyGuidManager(Context context, View_Feedback_Man_Row rowMaster) : base(context)
        {
            // A positive quantity and at least one assembly are required, since instances are
            // counted against INPUT_QTY and tabs come from GuidAssemblies.
            if (context == null) throw new ArgumentNullException(@"context");
            if (rowMaster == null) throw new ArgumentNullException(@"rowMaster");
            if (rowMaster.GuidAssemblies.Count == 0) throw new ArgumentException(@"rowMaster");
            if (rowMaster.INPUT_QTY.ToInt32() <= 0) throw new ArgumentOutOfRangeException(@"rowMaster");

            // フィールドに格納
            _rowMaster = rowMaster;
            _context = context;

            #region 現在のIndexを設定する

            _rawGuidList = new List<IGuidInfo>();
            // Ends as the number of stored groups; for example, stored GUIDs in two sort groups
            // give curIdx 2, meaning instances 0 and 1 are done.
            int curIdx = 0;

            // 必要な情報があったら
            if (_rowMaster.GuidList != null)
            {
                // PartのSortedIndexを取得
                int sortedIdx = -1;

                SortedDictionary<int, List<IGuidInfo>> guidBySortIndex = GuidInfo.GetBySortedIndex(_rowMaster.GuidList);
                // curIdx counts every group, including groups skipped below for exceeding
                // INPUT_QTY.
                curIdx = guidBySortIndex.Count;

                foreach (var pair in guidBySortIndex)
                {
                    // sortedIdx is the group's position in ascending key order, not its key, so
                    // keys 3 and 7 become Ord 0 and 1.
                    sortedIdx++;

                    // 何かしらの理由で余計に入力してしまっている場合をスルー
                    if (sortedIdx >= _rowMaster.INPUT_QTY.ToInt32()) continue;

                    foreach (var guid in pair.Value)
                    {
                        // A new GuidInfo built from the stored one carries the renumbered Ord into
                        // _rawGuidList.
                        var sortedGuid = new GuidInfo(guid);
                        sortedGuid.Ord = sortedIdx;

                        _rawGuidList.Add(sortedGuid);
                    }
                }
            }

            // Gathers GUIDs from every other row in the same table, where another row means its
            // KEYDI or KEYRI id differs from this row's.
            var alreadyUsedGuidList = new List<IGuidInfo>();

            // 別のPartで使用済みのGUIDを列挙する
            foreach (View_Feedback_Man_Row currentRow in (System.Collections.IEnumerable)_rowMaster.Table)
            {
                // The second if is the body of the first, so a row contributes only when it is a
                // different part and its GuidList is non-empty.
                if (_rowMaster.PART_KEYDI_ID.ToInt32() != currentRow.PART_KEYDI_ID.ToInt32()
                    || _rowMaster.PART_KEYRI_ID.ToInt32() != currentRow.PART_KEYRI_ID.ToInt32())
                if (currentRow.GuidList != null && currentRow.GuidList.Any())
                    foreach (var guid in currentRow.GuidList)
                    {
                        alreadyUsedGuidList.Add(guid);
                    }
            }

            //Special Choice Auto
            if (alreadyUsedGuidList.Any())
            {
                // Changes the row's assemblies in place: a part's GUID value is dropped when a
                // used GUID matches it on value, KeyRiId, KeyDiId and SubAssId, so the combos
                // built later do not offer it.
                foreach (GuidAssembly assembly in _rowMaster.GuidAssemblies)
                {
                    foreach (var currentAssemblyPart in assembly)
                    {
                        if (currentAssemblyPart.GuidList == null || !currentAssemblyPart.GuidList.Any()) continue;
                        List<int> indexToRemove = new List<int>();
                        // Scanning from the end collects indexes in descending order, so the
                        // RemoveAt loop below does not shift indexes it has yet to use.
                        for (int i = currentAssemblyPart.GuidList.Count - 1; i >= 0; --i)
                        {
                            var guidPartValue = currentAssemblyPart.GuidList[i];
                            if(alreadyUsedGuidList.Where(g => g.GuidInt == guidPartValue.Value && g.KeyRiId == guidPartValue.KeyRiId
                                && g.KeyDiId == guidPartValue.KeyDiId && g.SubAssId == guidPartValue.SubAssId).Any())
                                indexToRemove.Add(currentAssemblyPart.GuidList.IndexOf(guidPartValue));

                        }
                        foreach (int index in indexToRemove)
                        {
                            currentAssemblyPart.GuidList.RemoveAt(index);
                        }
                    }
                }
            }

            #region Count Index
            // Example: INPUT_QTY 3 and curIdx 1 copy the stored entries into _guidList and set
            // _partIndex 0, so LoadGuid starts on the second instance. If curIdx is at least
            // INPUT_QTY, _partIndex stays -1 and _guidList stays empty, and entry restarts at
            // instance 0 with the stored values reloaded.
            if (curIdx < _rowMaster.INPUT_QTY.ToInt32())
            {
                // すでに情報を持っていたら展開する
                if (curIdx > 0)
                {
                    foreach (var exGuid in _rawGuidList)
                    {
                        // 表示する情報がある場合は一時的に展開しておく
                        _guidList.Add(exGuid);
                    }
                }

                // 現在値はそのままIndexになる
                _partIndex = curIdx - 1;
            }
            #endregion

            #endregion

            // コントロール用意
            _isTransformedAssembly = _rowMaster.WS_IS_SUBASSEMBLY.ToBoolean();

            // The labels are created here but only added to the tab strip in InitForm.
            itemTabInfo = new LabelItem();
            itemTabInfo.Name = @"LabelX1";
            if (_isTransformedAssembly)
                itemTabInfo.Text = Traduction.TradWord(@"ASSEMBLAGE SOUS-PIÈCE");
            else
                itemTabInfo.Text = Traduction.TradWord(@"ASSEMBLAGE TÔLERIE / PROFILÉ");

            itemTabCounter = new LabelItem();
            itemTabCounter.Name = @"itemTabCounter";
        }

        #region BASE METHODS

        public override void Load()
        {
            // Base loading runs first because InitForm works on Form's controls.
            base.Load();

            InitForm();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.superTabStrip1.SelectedTabChanged += Form_SelectedTabChanged;
            Form.BtnOk.Click += BtnOk_Click;
            Form.BtnCancel.Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.BtnOk.Click -= BtnOk_Click;
            Form.BtnCancel.Click -= BtnCancel_Click;
            Form.superTabStrip1.SelectedTabChanged -= Form_SelectedTabChanged;
        }

        /// <summary>
        /// The base handler gets the first chance. Barcode types other than TALRERIX_LABEL return
        /// false so they can be routed elsewhere.
        /// </summary>
        public override bool ProcessBarCode(string barCode)
        {
            if (base.ProcessBarCode(barCode)) return true;

            BarcodeType type = Helper.GetBarcodeType(barCode);

            switch (type)
            {
                case BarcodeType.TALRERIX_LABEL:
                    if (barCode.Contains(@"") && barCode.Contains(@""))
                    {
                        // When the label's inner value is non-blank, the dialog closes with OK
                        // without saving the shown assembly or assigning the row's GuidList.
                        // Otherwise an unavailable-item alert shows on the main form.
                        string val = barCode.InnerCastValue();
                        if (!string.IsNullOrEmpty(val) && !string.IsNullOrWhiteSpace(val))
                        {
                            Close(DialogResult.OK);
                        }
                        else
                        {
                            Helper.AlertUnavailableItem(type, Context.FormMainManager.Form);
                        }
                    }
                    else
                    {
                        Helper.AlertUnavailableItem(type, Context.FormMainManager.Form);
                    }

                    break;
                default:
                    return false;
            }

            return true;
        }

        protected override void OnClosing(ClosingEventArgs e)
        {
            // Loading null unloads every node and unsubscribes from the shown assembly, whatever
            // the dialog result.
            FormLoadAssembly(null);
        }

        // アセンブリタブを列挙する
        private void InitForm()
        {
            // The tabs are rebuilt as the two labels followed by one tab per assembly. Each
            // assembly tab holds its GuidAssembly in Tag, which FormGetCurrentAssembly reads back,
            // and the first assembly tab is selected.
            Form.superTabStrip1.Tabs.Clear();

            #region 専用タブを表示する
            Form.superTabStrip1.Tabs.Add(itemTabInfo);
            Form.superTabStrip1.Tabs.Add(itemTabCounter);
            #endregion

            SuperTabItem selectedTab = null;
            foreach (GuidAssembly assembly in _rowMaster.GuidAssemblies)
            {
                // タブを用意する
                SuperTabItem item = new SuperTabItem();
                item.Text = assembly.Name;
                item.ImageIndex = 1;
                item.Tag = assembly;

                Form.superTabStrip1.Tabs.Add(item);

                if (selectedTab == null) selectedTab = item;
            }

            if (selectedTab != null) Form.superTabStrip1.SelectedTab = selectedTab;

            // FormRefreshGui builds the tree for the selected tab directly, and it must run before
            // LoadGuid, whose preselection walks the tree's nodes.
            FormRefreshGui();
            LoadGuid();
        }

        /// <summary>
        /// 現在の部品アセンブリを元に、現在のTabにある情報を読み込む
        /// </summary>
        private void LoadGuid()
        {
            // On the first call this moves from curIdx-1 to the first instance without data; each
            // later call from BtnOk moves to the next instance.
            ++_partIndex;

            _rowMaster.GuidAssemblies.Reset();

            // 読み込まれているアセンブリを取得
            List<IGuidInfo> guidToLoad = GuidInfo.GetGuidInfoForIndex(_rawGuidList, _partIndex);

            #region 対象となるアセンブリディテールをロードする

            // あったらロードしておく
            if (guidToLoad.Count > 0)
            {
                try
                {
                    // The assembly is found by the first stored GUID's AssId, then loaded and
                    // brought to front. Any exception here is caught and ignored, so the dialog
                    // continues with the tab as it was.
                    GuidAssembly assemblyDetail = _rowMaster.GuidAssemblies[guidToLoad[0].AssId];
                    assemblyDetail.Load(guidToLoad);
                    FormSelectTabAssembly(assemblyDetail);
                }
                catch
                {
                }
            }

            #endregion

            #region 適合する情報をコンボにセットする

            // わざわざ対象となる部品の子情報を折りたたむのは手間かかるので
            // さっさと表示している部品の中から適合する子情報を読み込むようにしておく
            if (guidToLoad.Count == 0 && !_isTransformedAssembly)
                foreach (PartInstanceNode currentNode in Form.advTree1.Nodes)
                {
                    // Runs only when nothing was restored and the row is not a subassembly. In
                    // each master-part node, the combo gets a value whose KeyDiId and KeyRiId
                    // equal the row's part ids; if several match, the last one is left selected.
                    if (!currentNode.PartInstance.Part.MasterPart) continue;
                    foreach (GuidPartValue g in currentNode.Combo.Items)
                    {
                        if (g.KeyDiId != _rowMaster.PART_KEYDI_ID.ToInt32())
                            continue;
                            
                        if (g.KeyRiId != _rowMaster.PART_KEYRI_ID.ToInt32())
                            continue;
                            
                        // Assigning SelectedItem raises the node's SelectedIndexChanged, which
                        // copies the value into the part instance; this matters because master
                        // combos are disabled for the user.
                        currentNode.Combo.SelectedItem = g;
                    }
                }

            #endregion
            // The position shown is one-based: _partIndex 1 with INPUT_QTY 3 gives "Saisie
            // assemblage 2 / 3", and the string is formatted before it is translated.
            itemTabCounter.Text = Traduction.TradWord(string.Format("Saisie assemblage {0} / {1}", _partIndex + 1, _rowMaster.INPUT_QTY.ToInt32()));
        }

        private GuidAssembly FormGetCurrentAssembly()
        {
            if (Form.superTabStrip1.SelectedTab == null) return null;
            // Returns null when no tab is selected or the selected item's Tag is not a
            // GuidAssembly.
            return Form.superTabStrip1.SelectedTab.Tag as GuidAssembly;
        }

        private void FormSelectTabAssembly(GuidAssembly ga)
        {
            foreach (BaseItem baseItem in Form.superTabStrip1.Tabs)
            {
                SuperTabItem stp = baseItem as SuperTabItem;
                if (stp != null)
                {
                    // Matching is by reference on Tag; selecting the tab raises
                    // SelectedTabChanged, which rebuilds the tree.
                    if (stp.Tag == ga)
                    {
                        Form.superTabStrip1.SelectedTab = stp;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Appends the shown assembly's saved values for _partIndex, then either loads the next
        /// instance or finishes. For example, with INPUT_QTY 2, _partIndex 0 loads instance 1, and
        /// at 1 the test 2 &lt; 2 fails, so the row is written and the dialog closes. An exception
        /// is shown in a message box and the dialog stays open.
        /// </summary>
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnOk);

            try
            {
                // アセンブリを取得
                GuidAssembly assembly = FormGetCurrentAssembly();
                if (assembly != null)
                {
                    _guidList.AddRange(assembly.Save(_partIndex));
                }

                // ２個めを展開するかどうか
                if (_partIndex + 1 < _rowMaster.INPUT_QTY.ToInt32())
                {
                    // 次のインデックスを読み込む
                    LoadGuid();
                }
                else
                {
                    // 終了する
                    _rowMaster.GuidList = _guidList;
                    Close(DialogResult.OK);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnCancel);

            try
            {
                // The row's GuidList is untouched, since only a completed OK sequence assigns it.
                _guidList = null;
                Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void Form_SelectedTabChanged(object sender, SuperTabStripSelectedTabChangedEventArgs e)
        {
            FormRefreshGui();
        }

        private void FormRefreshGui()
        {
            GuidAssembly ga = FormGetCurrentAssembly();
            FormLoadAssembly(ga);
        }

        private void FormLoadAssembly(GuidAssembly ga)
        {
            // The tree is rebuilt only when the assembly changes. The old subscription is removed
            // and nodes are unloaded, which removes and disposes their hosted combos, before the
            // node list is cleared.
            if (_selectedAssembly != ga)
            {
                Form.advTree1.BeginUpdate();

                if (_selectedAssembly != null) _selectedAssembly.SelectedGuidChanged -= _assembly_SelectedGuidChanged;
                foreach (Node node in Form.advTree1.Nodes)
                {
                    if (node is PartInstanceNode) ((PartInstanceNode)node).Unload();
                }
                Form.advTree1.Nodes.Clear();

                if (ga != null)
                {
                    foreach (GuidPart guidpart in ga)
                    {
                        foreach (GuidPartInstance guidpartinstance in guidpart)
                        {
                            PartInstanceNode be = new PartInstanceNode(guidpartinstance);

                            Form.advTree1.Nodes.Add(be);
                            // Load uses the node's TreeControl to host the combo, so the node is
                            // added to the tree first.
                            be.Load();

                            // For non-subassemblies, master-part combos are disabled, so their
                            // values come only from restored data or LoadGuid's preselection.
                            if (_isTransformedAssembly) continue;
                            if (!guidpart.MasterPart) continue;

                            be.Combo.Enabled = false;
                        }
                    }
                }

                Form.advTree1.EndUpdate();

                _selectedAssembly = ga;
                if (_selectedAssembly != null) _selectedAssembly.SelectedGuidChanged += _assembly_SelectedGuidChanged;

                // This re-evaluates OK for the new assembly; with no assembly shown, OK is
                // disabled.
                GuidChanged();
            }
        }

        void _assembly_SelectedGuidChanged(object sender, EventArgs e)
        {
            GuidChanged();
        }

        void GuidChanged()
        {
            // Called after every rebuild and every SelectedGuidChanged of the shown assembly, so
            // OK follows the current Validate result.
            Form.BtnOk.Enabled = (_selectedAssembly != null && _selectedAssembly.Validate());
        }

        #endregion

        #region EMBEDDED CLASS
        /// <summary>
        /// One tree row per part instance, with profile, material, length and width cells and a
        /// hosted combo of the part's GUID values. The combo and the instance's SelectedGuid are
        /// kept in sync in both directions until Unload.
        /// </summary>
        private class PartInstanceNode : Node
        {
            public int Id { get; protected set; }
            public SpComboBox Combo
            {
                get { return _comboGuid; }
            }
            public GuidPartInstance PartInstance
            {
                get { return _partInstance; }
            }

            public PartInstanceNode(GuidPartInstance partInstance)
            {
                Id = -1;

                if (partInstance == null)
                    throw new ArgumentNullException("assemblyDetail");

                _partInstance = partInstance;

                // This subscription is removed in Unload, which the manager calls before clearing
                // the tree.
                _partInstance.SelectedGuidChanged += this.PartInstance_SelectedGuidChanged;

                _uc = new UnitConverter();
                _uc.SP_Type = MeasurementType.Dimension;
                _uc.SP_Unite = _partInstance.Part.Unit;
                // The instance number is appended only when the part's quantity exceeds one:
                // Quantity 3 and Index 0 give "Name 1".
                Text = _partInstance.Part.Quantity > 1 ? string.Format(@"{0} {1}", _partInstance.Part.Name, _partInstance.Index + 1) : _partInstance.Part.Name;
                // Traced: a master part maps to 1, which is not 0, so ImageIndex is 0; any other
                // part maps to 0, so ImageIndex is -1 and no image shows.
                ImageIndex = (_partInstance.Part.MasterPart ? 1 : 0) == 0 ? -1 : 0;

                _comboGuid = new SpComboBox();
                _comboGuid.Size = new Size(121, 20);
                _comboGuid.DropDownStyle = ComboBoxStyle.DropDownList;
                _comboGuid.DrawMode = DrawMode.OwnerDrawFixed;
                _comboGuid.ForeColor = Color.Black;
                _comboGuid.ItemHeight = 14;
                _comboGuid.Style = eDotNetBarStyle.OfficeMobile2014;
                _comboGuid.FormattingEnabled = true;
                _comboGuid.TabStop = true;

                _comboGuid.Items.AddRange(_partInstance.Part.GuidList.ToArray());
                // The stored selection is set before SelectedIndexChanged is attached, so this
                // initial assignment is not written back to the instance.
                if (_partInstance.SelectedGuid != null)
                    _comboGuid.SelectedItem = _partInstance.SelectedGuid;

                _comboGuid.SelectedIndexChanged += this._comboGuid_SelectedIndexChanged;

                _cellProfileName = new Cell();
                _cellProfileName.Text = _partInstance.Part.ProfileName;
                Cells.Add(_cellProfileName);

                _cellMaterial = new Cell();
                _cellMaterial.Text = _partInstance.Part.MaterialName;
                Cells.Add(_cellMaterial);

                _cellLength = new Cell();
                // Length and width are formatted by the UnitConverter in the part's unit; a width
                // of 0 leaves its cell blank.
                _cellLength.Text = _uc.SetVal(_partInstance.Part.Length);
                Cells.Add(_cellLength);

                _cellStrokeThickness = new Cell();
                _cellStrokeThickness.Text = _partInstance.Part.Width == 0 ? string.Empty : _uc.SetVal(_partInstance.Part.Width);
                Cells.Add(_cellStrokeThickness);

                _cellGuid = new Cell();
                // The cell hosts the combo, but the combo also has to be added to the tree's
                // controls, which Load does.
                _cellGuid.HostedControl = _comboGuid;
                _cellGuid.StyleMouseOver = null;
                Cells.Add(_cellGuid);
            }

            public void Load()
            {
                this.TreeControl.Controls.Add(_comboGuid);

                // Index is the node's position among its siblings, so the third node gets TabIndex
                // 4.
                _comboGuid.TabIndex = Index * 2;

                Invalidate();
            }

            /// <summary>
            /// After Unload the node holds neither the combo nor the instance, and neither event
            /// reaches it.
            /// </summary>
            public void Unload()
            {
                if (_comboGuid != null)
                {
                    _comboGuid.SelectedIndexChanged -= this._comboGuid_SelectedIndexChanged;

                    this.TreeControl.Controls.Remove(_comboGuid);
                    _comboGuid.Dispose();
                    _comboGuid = null;
                }

                if (_partInstance != null)
                {
                    _partInstance.SelectedGuidChanged -= this.PartInstance_SelectedGuidChanged;
                    _partInstance = null;
                }
            }

            private void _comboGuid_SelectedIndexChanged(object sender, EventArgs e)
            {
                // Any selection that is not a GuidPartValue, such as no selection, clears the
                // instance's SelectedGuid.
                if (_comboGuid.SelectedItem is GuidPartValue)
                {
                    _partInstance.SelectedGuid = (GuidPartValue)_comboGuid.SelectedItem;
                }
                else
                {
                    _partInstance.SelectedGuid = null;
                }
            }

            private void PartInstance_SelectedGuidChanged(object sender, EventArgs e)
            {
                // Mirrors instance-side changes, such as values restored by assembly loading, back
                // into the combo.
                _comboGuid.SelectedItem = _partInstance.SelectedGuid;
            }

            #region PRIVATE FIELDS
            SpComboBox _comboGuid;
            GuidPartInstance _partInstance;

            Cell _cellMaterial;
            Cell _cellLength;
            Cell _cellProfileName;
            Cell _cellStrokeThickness;

            UnitConverter _uc;
            Cell _cellGuid;
            #endregion
        }
        #endregion
    }
}
