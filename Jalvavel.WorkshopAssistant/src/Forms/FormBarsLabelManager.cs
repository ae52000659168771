/*
 * Collects how many labels to print for a set of processed bars and returns them as label results
 * in ResultList. In bar-list mode every bar is shown at once in one tree, and a single OK writes
 * each node's label quantity back to its bar and builds one result per bar that has labels. In
 * bar-with-parts mode the bars are walked one at a time through the field i: each OK records a
 * result for the parts of the current bar together with its stock information, then loads the next
 * bar. Bars whose piece is missing from the validated stock list are skipped. The isValidated flag
 * decides whether a tree update collects results or only fills the tree, and both modes close with
 * OK once nothing is left.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Jalvavel.WorkshopAssistant.Forms;
using Jalvavel.WorkshopAssistant.Modules;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.NestItem;
using DevComponents.AdvTree;
using Jalvavel.WorkshopAssistant.Labels;
using ElnoRa;
using ValvoNia.UI;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using Jalvavel.Edition;
using DevComponents.DotNetBar.Controls;
using Jalvavel.Processes.Api.Model;
using MessageBox = ElnoRa.MessageBox;
using Data = NormeLin;
using Core = ValvoNia;
using Log = ValvoNia.UI.Log;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.WorkshopAssistant.Forms
{
    /// <summary>   Manages the bars label forms. </summary>

    public class FormBarsLabelManager : FormPrintLabelManager<FormBarsLabel>
    {
        /// <summary>   The processing list. </summary>
        Data.Plm.Feedback.ProcessingBarLabel[] processingList = null;
        /// <summary>   List of results. </summary>
        Processes.Plm.LabelResultList resultList = null;
        /// <summary>   Gets the result list. </summary>
        ///
        /// <value> The result list. </value>

        public Processes.Plm.LabelResultList ResultList { get { return this.resultList; } }
        /// <summary>   The current bar. </summary>
        Data.Plm.Feedback.ProcessingBarLabel currentBar = null;
        /// <summary>   Information about the current stock. </summary>
        PcsStockInfo currentStockInfo = null;
        /// <summary>   true when the labels have been validated. </summary>
        private bool isValidated = false;
        /// <summary>   The unit converter. </summary>
        private UnitConverter unitConverter;
        /// <summary>   The bars label mode. </summary>
        private BarsLabelMode mode;
        /// <summary>   Index of the current bar in the processing list. </summary>
        private int i;
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="context">      Modules.Context. </param>
        /// <param name="processingList">  ProcessingBarLabel[] </param>
        /// <param name="barsLabelMode">     (Optional) Mode. </param>

        public FormBarsLabelManager(Modules.Context context, Data.Plm.Feedback.ProcessingBarLabel[] processingList, BarsLabelMode barsLabelMode = BarsLabelMode.BarWithParts) : base(context)
        {
            // Starts before the first index, so the first advance in UpdateTree_Part lands on bar
            // 0; with an empty list the check -1 < -1 fails and the form closes with OK at once.
            this.i = -1;

            mode = barsLabelMode;

            this.processingList = processingList;

            this.resultList = new Processes.Plm.LabelResultList();

            this.Form.tvPartList.Nodes.Clear();

            this.Form.ButtonOptionsVisible = true;

            // Lengths are shown in metric when the production feedback unit setting is 0 and in
            // imperial for any other value; the same converter formats the bar length, the remnant
            // length and the remnant box in LoadBar.
            unitConverter = new UnitConverter
            {
                SP_Type = Core.Base.Enums.MeasurementType.Length,
                SP_Unite = (Variables.LocalSettings.ProductionFeedbackOptions.Unit == 0) ? Core.Base.Enums.Unite.Metrique : Core.Base.Enums.Unite.Imperial,
            };

            // Bar-list mode selects the bars tab, hides the info panel used for the current bar,
            // and sets its own title on the list label.
            if (this.mode == BarsLabelMode.BarListOnly)
            {
                this.Form.tsGeneral.SelectedTab = this.Form.tiBars;
                this.Form.pnlInfos.Visible = false;
                this.Form.lblList.Text = DrawingNestTradKeysV1.FRMMANBARLABEL_TITLE_LEFTLIST_001.Tkn();
            }
            else
            {
                this.Form.tsGeneral.SelectedTab = this.Form.tiParts;
            }

            // The tab strip is hidden and both trees are moved onto its location, so whichever
            // tree the mode uses takes its place on screen.
            this.Form.tsGeneral.Visible = false;

            this.Form.tvPartList.Location = this.Form.tsGeneral.Location;
            this.Form.tvBarList.Location = this.Form.tsGeneral.Location;
        }

        /// <summary>
        /// Each handler added here is removed again in UnhandleEvents; the two lists must stay
        /// paired, or a handler could run twice or stay attached.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            this.Form.BtnOk.Click += OK;
            this.Form.btnNoLabel.Click += ChangeNo;
            this.Form.btnAllLabel.Click += ChangeAll;
            this.Form.BtnCancel.Click += Cancel;
            this.Form.btnOneLabel.Click += ChangeOne;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.Form.btnNoLabel.Click -= ChangeNo;
            this.Form.BtnCancel.Click -= Cancel;
            this.Form.btnOneLabel.Click -= ChangeOne;
            this.Form.btnAllLabel.Click -= ChangeAll;
            this.Form.BtnOk.Click -= OK;
        }

        /// <summary>
        /// Fills the tree before the base class shows the form: the whole bar list in bar-list
        /// mode, or the first bar and its parts in bar-with-parts mode.
        /// </summary>
        protected override void OnShown()
        {
            UpdateTree();
            base.OnShown();
        }
        /// <summary>   Gets the tree used by the current mode. </summary>

        private DevComponents.AdvTree.AdvTree GetTreeUsed()
        {
            // ChangeLabelMode and UpdateTree_Bar read their nodes from this tree, so it must match
            // the tree that the constructor made visible for the mode.
            if (this.mode == BarsLabelMode.BarListOnly)
            {
                return this.Form.tvBarList;
            }
            else
            {
                return this.Form.tvPartList;
            }
        }
        /// <summary>   Updates the tree. </summary>

        private void UpdateTree()
        {
            // The mode is fixed in the constructor; for any value other than these two, nothing is
            // loaded or collected.
            if (this.mode == BarsLabelMode.BarWithParts)
            {
                UpdateTree_Part();
            }
            else if (this.mode == BarsLabelMode.BarListOnly)
            {
                UpdateTree_Bar();
            }
        }
        /// <summary>   Event handler. Called by BtnOk for click events. </summary>
        ///
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>

        private void OK(object sender, EventArgs e)
        {
            ValvoNia.UI.Log.WriteLogClickButton(this.Form.BtnOk);
            try
            {
                // The flag must be set before UpdateTree, because the update methods only collect
                // label results when it is true; otherwise they would just refill the tree.
                this.isValidated = true;
                UpdateTree();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>   Event handler. Called by BtnCancel for click events. </summary>
        ///
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>

        private void Cancel(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnCancel);

            try
            {
                // Results already added for earlier bars in bar-with-parts mode stay in
                // resultList; only the dialog result tells the caller that the user cancelled.
                this.isValidated = false;

                this.Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>   Event handler. Called by btnNoLabel for click events. </summary>
        ///
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>

        private void ChangeNo(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnNoLabel);

            try
            {
                // Sets the label quantity mode on every node of the tree in use; ChangeOne and
                // ChangeAll below do the same with their own modes.
                this.ChangeLabelMode(LabelMode.No);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>   Event handler. Called by btnOneLabel for click events. </summary>
        ///
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>

        private void ChangeOne(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOneLabel);

            try
            {
                this.ChangeLabelMode(LabelMode.One);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>   Event handler. Called by btnAllLabel for click events. </summary>
        ///
        /// <param name="sender"> Source of the event. </param>
        /// <param name="e">      Event information. </param>

        private void ChangeAll(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnAllLabel);

            try
            {
                this.ChangeLabelMode(LabelMode.All);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        /// <summary>   Change label mode. </summary>
        ///
        /// <param name="labelMode">    The label mode. </param>

        private void ChangeLabelMode(LabelMode labelMode)
        {
            DevComponents.AdvTree.AdvTree tree = this.GetTreeUsed();
            // Only the top-level nodes are visited, and nodes that are not a BaseLabelNode are
            // skipped.
            foreach (DevComponents.AdvTree.Node node in tree.Nodes)
            {
                if (node is BaseLabelNode)
                {
                    ((BaseLabelNode)node).SetMode(labelMode);
                }
            }
        }
        /// <summary>   Updates the bar tree. </summary>

        private void UpdateTree_Bar()
        {
            if (this.isValidated == true)
            {
                // One counter runs across all bars, so label entity numbers are unique over the
                // whole result; for example, two bars with 2 and 3 labels get entities 0-1 and
                // 2-4.
                int counter = -1;
                foreach (DevComponents.AdvTree.Node node in this.GetTreeUsed().Nodes)
                {
                    LabelEntityList labelEntities = new LabelEntityList();
                    BaseLabelNode labelNodeCurrent = node as BaseLabelNode;

                    if (labelNodeCurrent != null)
                    {
                        Data.Plm.Feedback.ProcessingBarLabel barCurrent = labelNodeCurrent.Tag as Data.Plm.Feedback.ProcessingBarLabel;
                        if (barCurrent != null)
                        {
                            // The chosen label quantity is written back to the bar object itself
                            // before its label entities are built.
                            barCurrent.SetQuantity(labelNodeCurrent.LabelQuantity);
                        }

                        // This loop variable is local and hides the field i only inside the loop.
                        for (int i = 0; i < labelNodeCurrent.LabelQuantity; i++)
                        {
                            counter++;
                            LabelEntity labelEntity = new Edition.LabelEntity(counter, labelNodeCurrent.Id);
                            labelEntities.Add(labelEntity);
                        }
                    }

                    // A bar whose node asks for zero labels adds no result; labelNodeCurrent
                    // cannot be null here, because a null node leaves the list empty.
                    if (labelEntities.Count > 0)
                    {
                        this.resultList.Add(new Processes.Plm.LabelResult((Data.Plm.Feedback.ProcessingBarLabel)labelNodeCurrent.Tag, null, labelEntities, true));
                    }
                }

                // Bar-list mode validates everything in one step, so the form closes as soon as
                // the results are built.
                this.Close(DialogResult.OK);
                return;
            }

            if (this.processingList != null)
            {
                if (this.processingList.Length > 0)
                {
                    // BeginUpdate and EndUpdate wrap the bulk insert so the tree repaints only
                    // once.
                    this.Form.tvBarList.BeginUpdate();

                    for (int i = 0; i < this.processingList.Length; i++)
                    {
                        Data.Plm.Feedback.ProcessingBarLabel bar = this.processingList[i];

                        string sLenString = null;
                        string sChuString = null;

                        // A bar's label count defaults to its bar quantity, except for remnant
                        // scrap bars, which get -1 instead.
                        int entityCount = bar.BarQty;
                        double? sLen = bar.BarLength;
                        if (sLen.HasValue)
                        {
                            // The length text is the converted value, a separator and the
                            // translated unit name; when the bar has no length the string stays
                            // null.
                            sLenString = unitConverter.SetVal(sLen.Value).ToString() + StringKey.SEPARSTRING_START_ + Core.Base.Traduction.TradWord(unitConverter.sLibUnit());
                        }

                        double? sChu = bar.BarChu;
                        if (sChu.HasValue)
                        {
                            sChuString = unitConverter.SetVal(sChu.Value).ToString() + StringKey.SEPARSTRING_START_ + Core.Base.Traduction.TradWord(unitConverter.sLibUnit());
                        }

                        if (bar.IsBarRemnantScrap() == true)
                        {
                            entityCount = -1;
                        }

                        // The bar itself is stored in the node's Tag, which is how UpdateTree_Bar
                        // finds the bar again after validation.
                        NestbarNode newBarNode = new NestbarNode(bar.BarId, entityCount, ((ProcessingEntityLabel)bar).MefNam, string.Format(DrawingNestTradKeysV1.FORMNEST_CASE_B_1, bar.NesBon, bar.BarIdt), ((ProcessingEntityLabel)bar).ProfileName, sLenString, sChuString);
                        newBarNode.Tag = bar;
                        this.Form.tvBarList.Nodes.Add(newBarNode);

                        newBarNode.Load();

                    }

                    this.Form.tvBarList.EndUpdate();
                }
            }
        }
        /// <summary>   Updates the part tree. </summary>

        private void UpdateTree_Part()
        {
            // On the first call currentBar is still null, so nothing is recorded and the method
            // only advances to bar 0.
            if (this.currentBar != null)
            {
                if (this.isValidated == true)
                {
                    LabelEntityList labelEntities = new LabelEntityList();
                    // Unlike bar-list mode, the counter restarts at -1 for each bar, so entity
                    // numbers start at 0 within every bar's result.
                    int counter = -1;
                    foreach (DevComponents.AdvTree.Node node in this.Form.tvPartList.Nodes)
                    {
                        NestitemNode nestItemNodeCurrent = node as Forms.NestitemNode;

                        if (nestItemNodeCurrent != null)
                        {
                            for (int i = 0; i < nestItemNodeCurrent.LabelQuantity; i++)
                            {
                                counter++;
                                LabelEntity labelEntity = new Edition.LabelEntity(counter, nestItemNodeCurrent.Id);
                                labelEntities.Add(labelEntity);
                            }
                        }
                    }

                    // The result pairs the bar with the stock information found when it was
                    // loaded, which can be null.
                    this.resultList.Add(new Processes.Plm.LabelResult(currentBar, this.currentStockInfo, labelEntities, true));

                }
            }
            // Advances to the next bar while one remains; after the last bar has been recorded,
            // the form closes with OK.
            if (this.i < this.processingList.Length - 1)
            {
                this.i++;
                // This i is the field, not the loop variable above, so currentBar follows the
                // position in processingList.
                this.currentBar = this.processingList[i];
                // Clears the flag so that a recursive call for a skipped bar records nothing for
                // it.
                isValidated = false;
                this.LoadBar(currentBar);
                PcsStockInfoList stockInfoList = null;
                // A bar without a data row skips stock validation; stockInfoList stays null, and
                // the bar is kept with no stock information.
                if (this.currentBar.Row != null)
                {
                    stockInfoList = FormFeedbackManager.ValidateBar(this.Context as Modules.Context, new[] { this.currentBar.Row });
                }

                // When the validated list lacks this bar's piece id (0 if the id does not
                // convert), the method calls itself to move on to the following bar; if it was the
                // last bar, that call closes the form.
                if (stockInfoList != null && stockInfoList.Contains(currentBar.PcsId.ToInt32(0)) == false)
                {
                    this.UpdateTree_Part();
                    return;
                }

                if (stockInfoList != null)
                {
                    this.currentStockInfo = stockInfoList[currentBar.PcsId.ToInt32(0)];
                }
                else
                {
                    this.currentStockInfo = null;
                }
            }
            else
            {
                this.Close(DialogResult.OK);
            }
        }
        /// <summary>   Loads a bar. </summary>
        ///
        /// <param name="bar">  The bar. </param>

        private void LoadBar(Data.Plm.Feedback.ProcessingBarLabel bar)
        {
            // Fills the info panel for the bar being labelled; the remnant box is left empty when
            // the bar has no remnant length.
            this.Form.tbMef.Text = ((ProcessingEntityLabel)bar).MefNam;
            this.Form.tbBarProfile.Text = ((ProcessingEntityLabel)bar).ProfileName;

            double? sChu = bar.BarChu;
            if (sChu.HasValue)
            {
                this.Form.tbBarRemnant.Text = unitConverter.SetVal(sChu.Value).ToString() + StringKey.SEPARSTRING_START_ + Core.Base.Traduction.TradWord(unitConverter.sLibUnit());
            }
            else
            {
                this.Form.tbBarRemnant.Text = string.Empty;
            }

            this.Form.tbBarName.Text = string.Format(DrawingNestTradKeysV1.FORMNEST_CASE_D_3, bar.NesBon, bar.BarIdt);

            // Loads the bar's items and sub-items as rows; the bar id becomes 0 when it does not
            // convert to an integer.
            DataTable table = NestItem_Factory.GetItemsAndSubItemForBar(bar.BarId.ToInt32(0));
            this.Form.tvPartList.BeginUpdate();
            // The old part nodes are unloaded before the tree is cleared, so nodes from the
            // previous bar do not stay loaded.
            foreach (DevComponents.AdvTree.Node node in this.Form.tvPartList.Nodes)
            {
                NestitemNode nestitemNode = node as NestitemNode;
                if (nestitemNode != null)
                {
                    nestitemNode.Unload();
                }

            }
            this.Form.tvPartList.Nodes.Clear();

            // Rows are grouped by machine plan sequence number; posCurrent holds the group being
            // built, and the other locals hold its values until the group is closed.
            int posCurrent = -1;
            int posCurrentTmp = 0;

            int iLabelQuantity = 0;
            string sPcsCod = string.Empty;
            string sIdt = string.Empty;
            string sMatPar = string.Empty;
            string sPcsLib = string.Empty;
            double dLonPcs = 0;
            object oLonChu = DBNull.Value;
            object oPcsChu = DBNull.Value;
            int iLabelPos = -1;
            int iPartDone = -1;
            int iZoneId = -1;
            // Sorting by sequence number with no filter puts rows of the same sequence next to
            // each other, which the grouping below needs.
            DataRow[] rows = table.Select(string.Empty, EDIConstantsListv2.PropMachinePlanSequenceNumber);
            NestitemNode nestItemListPcsAndProf = null;
            foreach (DataRow row in rows)
            {
                posCurrentTmp = row[EDIConstantsListv2.PropMachinePlanSequenceNumber].ToInt32(0);

                // A new sequence number closes the previous group into a node; for example, rows
                // (1, qty 2), (1, qty 3), (2, qty 1) give node 1 with 5 labels and node 2 with 1.
                if (posCurrentTmp != posCurrent)
                {
                    // A group whose sequence number is 0 or below, including a value that does not
                    // convert, never becomes a node.
                    if (posCurrent > 0)
                    {
                        nestItemListPcsAndProf = new NestitemNode(posCurrent, iLabelQuantity, sPcsCod, sIdt, sMatPar, sPcsLib, dLonPcs, oLonChu, oPcsChu, iLabelPos, iPartDone, iZoneId);
                        this.Form.tvPartList.Nodes.Add(nestItemListPcsAndProf);
                        nestItemListPcsAndProf.Load();
                    }

                    posCurrent = posCurrentTmp;
                    // Every field except the quantity comes from the first row of the group.
                    iLabelQuantity = row[EDIConstantsListv2.PropPiePiePieQua].ToInt32(0);
                    sPcsCod = row[EDIConstantsListv2.PropPcsPcsCod].ToString();
                    sIdt = row[EDIConstantsListv2.PropPiePieIdt].ToString();
                    sMatPar = row[EDIConstantsListv2.PropWorParLibMat].ToString();
                    sPcsLib = row[EDIConstantsListv2.PropPcsPcsLib].ToString();
                    dLonPcs = row[EDIConstantsListv2.PropPcsPcsLon].ToDouble(0d);
                    oLonChu = row[EDIConstantsListv2.PropPcsPcsLonChu];
                    oPcsChu = row[EDIConstantsListv2.PropChuChuPcsPcs];
                    iLabelPos = row[EDIConstantsListv2.PropLabFdnLabPo1].ToInt32(0);
                    iPartDone = row[EDIConstantsListv2.PropPcsPcsDone].ToInt32(0);
                    iZoneId = row[EDIConstantsListv2.PropZonZonId].ToInt32(0);
                }
                else
                {
                    // Rows that repeat the sequence number only add their quantity to the group's
                    // label count.
                    iLabelQuantity += row[EDIConstantsListv2.PropPiePiePieQua].ToInt32(0);
                }
            }

            // The last group has no following row to close it, so it is added here under the same
            // positive-sequence rule.
            if (posCurrent > 0)
            {
                nestItemListPcsAndProf = new NestitemNode(posCurrent, iLabelQuantity, sPcsCod, sIdt, sMatPar, sPcsLib, dLonPcs, oLonChu, oPcsChu, iLabelPos, iPartDone, iZoneId);
                this.Form.tvPartList.Nodes.Add(nestItemListPcsAndProf);
                nestItemListPcsAndProf.Load();
            }

            this.Form.tvPartList.EndUpdate();
        }

    }
}
