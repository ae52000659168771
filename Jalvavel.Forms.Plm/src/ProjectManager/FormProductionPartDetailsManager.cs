/*
 * Builds a tree of production details for one part on a background worker and shows it in the
 * form's tree view. The rows come from Fabdet_Factory.GetFabdetForPart and are kept only if they
 * match the optional drawing and assembly ids. Each distinct MEF id becomes one top-level node,
 * each kept row becomes a node under it, and the row's related child rows are added beneath that
 * node recursively. Every tree change goes through MultiThreading.InvokeMethod, between
 * BeginLoading and EndLoading. Non-sub-assembly nodes sum their children's quantities and re-sum
 * when a child's quantity changes, so totals move upward.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Keyboard;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin.Plm.Fabdet;
using Jalvavel.Forms.Base;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Log = ValvoNia.UI.Log;
using SpMessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormProductionPartDetailsManager : FormBaseDialogManager<FormProductionPartDetails>
    {
        /// <summary>
        /// Bound to tvData in the constructor; it runs the tree edits from the worker thread.
        /// </summary>
        private MultiThreading multiThreading;
        /// <summary>
        /// A null id here means rows are not filtered on that level; the constructor always
        /// replaces the initial -1.
        /// </summary>
        private int? drawingId = -1;
        private int? assemblyId = -1;
        private int partId = -1;

        /// <summary>
        /// Keyed by MEF id so that rows sharing an id reuse one top-level node; only LoadNodes adds
        /// to it.
        /// </summary>
        private MefNodeCollection mefNodes = new MefNodeCollection();

        //====================================Constructeurs
        public FormProductionPartDetailsManager(int? dwgId, int? assId, int pceId) {
            // The part id must be positive, while the drawing and assembly ids may be null but
            // must be positive when given.
            if (pceId <= 0) {
                throw new ArgumentOutOfRangeException(aps.aicm(300471));
            }

            if (dwgId.HasValue && (dwgId.Value <= 0)) {
                throw new ArgumentOutOfRangeException(aps.aicm(300421));
            }

            if (assId.HasValue && (assId.Value <= 0)) {
                throw new ArgumentOutOfRangeException(aps.aicm(300427));
            };

            drawingId = dwgId;
            assemblyId = assId;
            partId = pceId;

            // Created before Load starts the worker, so every InvokeMethod call in LoadNodes has a
            // target control.
            multiThreading = new MultiThreading(Form.tvData);
            Form.tvData.Nodes.Clear();
        }

        protected override void Trad() {
            base.Trad();

            Form.Text = Form.Text.TradWord();
        }

        public override void Load() {
            base.Load();

            // LoadNodes only runs if BgwLoading_DoWork has already been subscribed to DoWork by
            // HandleEvents.
            Form.bgwLoading.RunWorkerAsync();
        }

        //====================================Abonnement aux évènements
        protected override void HandleEvents() {
            base.HandleEvents();

            Form.KeyDown += Form_KeyDown;
            Form.bgwLoading.DoWork += BgwLoading_DoWork;
            Form.btnClose.Click += BtnClose_Click;
        }

        /// <summary>
        /// Removes exactly the handlers added in HandleEvents so they are not attached twice.
        /// </summary>
        protected override void UnhandleEvents() {
            base.UnhandleEvents();

            Form.KeyDown -= Form_KeyDown;
            Form.bgwLoading.DoWork -= BgwLoading_DoWork;
            Form.btnClose.Click -= BtnClose_Click;
        }

        //====================================Gestionnaires d'évènements
        private void BtnClose_Click(object sender, EventArgs e) {
            Log.WriteLogClickButton(Form.btnClose);
            try {
                // Setting DialogResult closes a form shown modally.
                Form.DialogResult = DialogResult.OK;
            } catch (Exception ex) {
                SpMessageBox.Show(ex);
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Escape) {
                // Escape goes through the close button's click, so the click is logged in the same
                // way as a mouse click.
                Form.btnClose.RaiseClick();
            }
        }

        /// <summary>
        /// Runs on the worker thread, which is why LoadNodes only touches the tree through
        /// multiThreading.
        /// </summary>
        private void BgwLoading_DoWork(object sender, DoWorkEventArgs e) {
            LoadNodes();
        }

        //====================================Méthodes privées
        private void LoadNodes() {
            // The tree is cleared and frozen before any node is added.
            multiThreading.InvokeMethod(BeginLoading);

            DataRow[] rows = Fabdet_Factory.GetFabdetForPart(drawingId, assemblyId, partId, true).Select(aps.aicm(300445));
            for (int index = 0; index < rows.Length; index++) {
                DataRow row = rows[index];
                int mefId = row[aps.aicm(300239)].ToInt32();
                int nestdetId = row[aps.aicm(300177)].ToInt32();
                int rowDrawingId = row[aps.aicm(299813)].ToInt32();
                int rowAssemblyId = row[aps.aicm(300229)].ToInt32();
                Unite unit = row[aps.aicm(300279)].ToEnumType<Unite>();

                // A row is kept when each given id matches its column. For example, if drawingId
                // is null and assemblyId is 5, rows from any drawing whose assembly column is 5
                // are kept.
                if ((!drawingId.HasValue || (drawingId.Value == rowDrawingId)) && (!assemblyId.HasValue || (assemblyId.Value == rowAssemblyId))) {
                    MefNode mefNode = null;
                    // The first row for a MEF id creates the node and adds it to the tree; later
                    // rows with that id attach to the same node.
                    if (mefNodes.Contains(mefId)) {
                        mefNode = mefNodes[mefId];
                    } else {
                        mefNode = new MefNode(mefId, row[aps.aicm(299835)].ToString());
                        mefNodes.Add(mefNode);
                        // mefNode is declared inside the loop, so each lambda captures its own
                        // node even if the call runs after the next iteration has started.
                        multiThreading.InvokeMethod(() => { Form.tvData.Nodes.Add(mefNode); });
                    }

                    // Top-level detail node: it is not a sub-assembly and is marked main, so it
                    // gets a quantity child and is not auto-expanded when children are added.
                    NestdetNode nestdetNode = new NestdetNode(
                        nestdetId,
                        row[aps.aicm(299786)].ToString(),
                        row[aps.aicm(299875)].ToString(string.Empty),
                        row[aps.aicm(299900)].ToString(string.Empty),
                        row[aps.aicm(299852)].ToString(),
                        row[aps.aicm(299870)].ToInt32(),
                        row[aps.aicm(299962)].ToDouble(),
                        false,
                        unit,
                        true
                    );

                    multiThreading.InvokeMethod(() => { mefNode.Nodes.Add(nestdetNode); });
                    AddChildNodes(nestdetNode, row, unit);
                }
            }

            // Unfreezes the tree and stops the wait animation after all rows and their descendants
            // have been added.
            multiThreading.InvokeMethod(EndLoading);
        }

        /// <summary>
        /// Walks the child rows of the given relation depth-first. Children get null drawing and
        /// assembly names, so those cells are omitted, and they are not main nodes. Every level
        /// inherits the unit of the top row.
        /// </summary>
        private void AddChildNodes(NestdetNode parentNode, DataRow parentRow, Unite unit) {
            DataRow[] childRows = parentRow.GetChildRows(aps.aicm(299564));

            for (int index = 0; index < childRows.Length; index++) {
                DataRow childRow = childRows[index];

                NestdetNode nestdetChildNode = new NestdetNode(
                    childRow[aps.aicm(299564)].ToInt32(),
                    childRow[aps.aicm(299532)].ToString(),
                    null,
                    null,
                    childRow[aps.aicm(299540)].ToString(),
                    childRow[aps.aicm(299548)].ToInt32(),
                    childRow[aps.aicm(299620)].ToDouble(),
                    childRow[aps.aicm(299628)].ToBoolean(),
                    unit,
                    false
                );
                // Added through AddNestdetNode rather than Nodes.Add so the parent updates its
                // icon, its expander and its quantity subscription.
                multiThreading.InvokeMethod(() => { parentNode.AddNestdetNode(nestdetChildNode); });

                AddChildNodes(nestdetChildNode, childRow, unit);
            }
        }

        /// <summary>
        /// BeginUpdate suppresses redrawing until the matching EndUpdate in EndLoading.
        /// </summary>
        private void BeginLoading() {
            Form.tvData.EnableWaitAnim = true;
            Form.tvData.Nodes.Clear();
            Form.tvData.BeginUpdate();
        }

        private void EndLoading() {
            Form.tvData.EndUpdate();
            Form.tvData.EnableWaitAnim = false;
        }

        //====================================Sous-classes
        private class MefNodeCollection : KeyedCollection<int, MefNode>
        {
            /// <summary>
            /// Using Id as the key makes Contains and the indexer in LoadNodes work by MEF id.
            /// </summary>
            protected override int GetKeyForItem(MefNode item) {
                return item.Id;
            }
        }

        private class MefNode : Node
        {
            public const string MefPrefix = "MEF";

            public int Id {
                get => id;
                private set => id = value;
            }

            private int id = -1;

            public MefNode(int id, string name) {
                ImageIndex = 0;
                Id = id;
                // Name carries a prefix from aps.aicm plus the untrimmed name, while Text shows
                // the trimmed name.
                Name = aps.aicm(299380) + name;
                Text = name.Trim();
                Expand();
            }
        }

        /// <summary>
        /// Shared by quantity leaves and detail nodes so that UpdateQuantity can sum both kinds of
        /// child.
        /// </summary>
        private interface NedNode
        {
            int Quantity {
                get;
            }
        }

        /// <summary>
        /// Leaf row holding a quantity and its length converted to the given unit, padded with two
        /// empty cells.
        /// </summary>
        private class QuantityNode : Node, NedNode
        {
            private UnitConverter unitConverter = new UnitConverter();

            public int Quantity => nodeQuantity;

            private int nodeQuantity;

            private double? nodeLength = 0;

            public QuantityNode(int quantity, double? length, Unite unit) {
                nodeLength = length;

                nodeQuantity = quantity;

                Cells.Add(new Cell(nodeQuantity.ToString()));

                unitConverter.SP_Unite = unit;
                unitConverter.SP_Type = MeasurementType.Length;
                ImageIndex = 3;

                // A null length leaves the length cell blank instead of converting it.
                Cells.Add(new Cell(nodeLength.HasValue ? unitConverter.SetVal(nodeLength.Value) : string.Empty));
                for (int i = 0; i < 2; i++) {
                    Cells.Add(new Cell());
                }
            }
        }

        private class NestdetNode : Node, NedNode
        {
            public const string MefPrefix = "NED";

            private bool isMainNode;
            private bool isSubAssembly;

            private int quantity;
            private double? length = 0;

            private Cell quantityCell;
            private Cell lengthCell;
            private Cell drawingCell;
            private Cell assemblyCell;
            private Cell partCell;

            private UnitConverter unitConverter = new UnitConverter();

            /// <summary>
            /// The setter acts only on a change: it rewrites the cell, hides the node at zero and
            /// raises QuantityChanged so a subscribed parent re-sums. For example, if a child drops
            /// from 3 to 0, it is hidden and the parent total falls by 3.
            /// </summary>
            public int Quantity {
                get => quantity;
                private set {
                    if (quantity != value) {
                        quantity = value;

                        quantityCell.Text = quantity.ToString();
                        Visible = quantity > 0;
                        OnQuantityChanged();
                    }
                }
            }

            private int id = -1;

            public int Id {
                get => id;
                private set => id = value;
            }

            public event EventHandler QuantityChanged;

            /// <summary>
            /// Builds the row cells first, then attaches the quantity child, and sets the quantity
            /// last, because the total depends on that child.
            /// </summary>
            public NestdetNode(int id, string projectName, string drawingName, string assemblyName, string partName, int qty, double? length, bool isSubAss, Unite unit, bool isMain = false) {
                isMainNode = isMain;

                unitConverter.SP_Type = MeasurementType.Length;
                unitConverter.SP_Unite = unit;
                this.length = length;
                isSubAssembly = isSubAss;
                ExpandVisibility = eNodeExpandVisibility.Hidden;

                ImageIndex = isSubAss ? 2 : 3;

                Name = string.Format(aps.aicm(299354), aps.aicm(299442), id);
                Id = id;

                quantityCell = new Cell();
                lengthCell = new Cell();
                // Reuses the node's existing first cell for the part name instead of adding a new
                // one.
                partCell = Cells[0];

                // The field is still 0 at this point; the real value is set through the Quantity
                // property at the end of the constructor.
                quantityCell.Text = quantity.ToString();
                lengthCell.Text = this.length.HasValue ? unitConverter.SetVal(this.length.Value) : string.Empty;
                partCell.Text = partName.Trim();

                Cells.Add(quantityCell);
                Cells.Add(lengthCell);

                if (drawingName != null) {
                    drawingCell = new Cell();
                    drawingCell.Text = drawingName.Trim();
                    Cells.Add(drawingCell);
                }

                if (assemblyName != null) {
                    assemblyCell = new Cell();
                    assemblyCell.Text = assemblyName.Trim();
                    Cells.Add(assemblyCell);
                }

                // Non-sub-assemblies store qty in a QuantityNode child, which is then counted by
                // UpdateQuantity. For example, with qty 4 and no children yet, the total is 4.
                if (!isSubAss) {
                    QuantityNode quantityNode = new QuantityNode(qty, length, unit);
                    quantityNode.Visible = qty > 0;
                    quantityNode.Text = aps.aicm(299415);

                    Nodes.Add(quantityNode);
                }

                if (isSubAssembly) {
                    // If qty is 0 the setter does nothing, because the field is already 0.
                    Quantity = qty;
                } else {
                    UpdateQuantity();
                }
            }

            private void OnQuantityChanged() {
                if (QuantityChanged != null) {
                    QuantityChanged(this, new EventArgs());
                }
            }

            /// <summary>
            /// Hidden children are still counted, but a hidden child has quantity 0, so it adds
            /// nothing.
            /// </summary>
            private void UpdateQuantity() {
                int total = 0;
                foreach (Node node in Nodes) {
                    if (node is NedNode) {
                        total += ((NedNode)node).Quantity;
                    }
                }

                Quantity = total;
            }

            private void ChildNode_QuantityChanged(object sender, EventArgs e) {
                UpdateQuantity();
            }

            /// <summary>
            /// Switches the icon and shows the expander for the new child. Main nodes stay
            /// collapsed. For example, for a non-sub-assembly with a quantity leaf of 4, adding a
            /// child whose quantity is 2 gives 6. The parent then subscribes to the child so later
            /// changes are re-summed.
            /// </summary>
            public void AddNestdetNode(NestdetNode childNode) {
                ImageIndex = isSubAssembly ? 2 : 1;
                ExpandVisibility = eNodeExpandVisibility.Visible;

                if (!isMainNode) {
                    Expand();
                }

                Nodes.Add(childNode);

                if (!isSubAssembly) {
                    UpdateQuantity();
                    childNode.QuantityChanged += ChildNode_QuantityChanged;
                }
            }
        }
    }
}
