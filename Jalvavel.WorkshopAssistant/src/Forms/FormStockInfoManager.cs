/*
 * Steps a dialog through a list of stock-info entries one at a time and collects the user's choice
 * for each one. The constructor indexes the process rows by their PCS_ID. Showing the form and
 * each OK click call OnNextPcsStockInfo. That method first records the checked node for the
 * current entry, then moves to the next entry that has a matching row and fills the tree with it.
 * After the last entry it closes the dialog with OK. The CheckedValueChanged handlers keep at most
 * one node checked at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm;
using Jalvavel.Forms.Base.WA;
using Jalvavel.Processes.Api.Model;
using Jalvavel.WorkshopAssistant.Modules;
using Data = NormeLin;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormStockInfoManager : FormDialogManager<FormStockInfo>
    {
        /// <summary>
        /// Returns the same list instance that OK clicks append to, so a caller can read it after
        /// either OK or Cancel.
        /// </summary>
        public PcsStockInfoList ResultList { get => _resultList; }

        private PcsStockInfo[] _pcsStockInfos;
        private PcsStockInfo _pcsStockInfo;
        private bool _OkClicked;
        private Dictionary<int, Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row> _pcsDict;
        /// <summary>
        /// Index into _pcsStockInfos. It starts at -1, so the first advance, made from OnShown,
        /// lands on entry 0.
        /// </summary>
        private int iPcsInfo;
        private PcsStockInfoList _resultList;

        public FormStockInfoManager(Modules.Context context, 
            Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row[] barProcessList,
            PcsStockInfoList stockInfoList) : base(context)
        {
            this.iPcsInfo = -1;
            this._resultList = new PcsStockInfoList();

            this._pcsDict = new Dictionary<int, Data.Plm.Feedback.View_Feedback_Man.View_Feedback_Man_Row>();

            foreach (var item in barProcessList)
            {
                // Rows whose converted PCS_ID repeats are dropped, and the first one seen is kept.
                if (!_pcsDict.ContainsKey(item.PCS_ID.ToInt32(0)))
                {
                    _pcsDict.Add(item.PCS_ID.ToInt32(0), item);
                }
            }

            _pcsStockInfos = stockInfoList.ToArray();
            Form.tvStockInfoList.Nodes.Clear();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();

            ((Control)Form.BtnOk).Click += BtnOk_Click;
            ((Control)Form.BtnCancel).Click += BtnCancel_Click;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            ((Control)Form.BtnOk).Click -= BtnOk_Click;
            ((Control)Form.BtnCancel).Click -= BtnCancel_Click;
        }

        protected override void OnShown()
        {
            // _pcsStockInfo is still null here, so this call records nothing and only loads the
            // first entry.
            OnNextPcsStockInfo();

            base.OnShown();
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnOk);
            try
            {
                // The flag tells OnNextPcsStockInfo to record the current selection before it
                // advances.
                this._OkClicked = true;
                OnNextPcsStockInfo();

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
                this._OkClicked = false;
                // Entries already recorded by earlier OK clicks stay in _resultList.
                Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void OnNextPcsStockInfo()
        {
            if (this._pcsStockInfo != null)
            {
                if (this._OkClicked)
                {
                    StockInfo stockInfo = null;
                    // Only the first checked node is taken.
                    foreach (var item in Form.tvStockInfoList.Nodes)
                    {
                        if (item is InfoStockNode inode && inode.CheckedValue)
                        {
                            stockInfo = inode.StockInfo;
                            break;
                        }
                    }

                    var stockRes = new PcsStockInfo();

                    stockRes.StockInfos = new List<StockInfo>() { stockInfo };
                    stockRes.PcsId = this._pcsStockInfo.PcsId;

                    _resultList.Add(stockRes);
                }
            }

            // With an empty list, Length - 1 is -1, so the dialog closes with OK as soon as it is
            // shown.
            if (this.iPcsInfo < this._pcsStockInfos.Length - 1)
            {
                iPcsInfo++;
                this._pcsStockInfo = this._pcsStockInfos[iPcsInfo];
                // The flag is reset before filling, so the recursive call below cannot record an
                // entry that was skipped.
                _OkClicked = false;
                if (fillPcsInfo(this._pcsStockInfo))
                {
                    return;
                }

                // The entry has no matching process row, so it is skipped. For example, with three
                // entries where the second has no row, OK on the first records it and then lands
                // on the second. This call then moves straight to the third, and nothing is
                // recorded for the second.
                OnNextPcsStockInfo();
            }
            else
            {
                Close(DialogResult.OK);
            }
        }

        private bool fillPcsInfo(PcsStockInfo pcsStockInfo)
        {
            if (this._pcsDict.ContainsKey(pcsStockInfo.PcsId))
            {
                var barProcess = this._pcsDict[pcsStockInfo.PcsId];

                Form.tbMef.Text = barProcess.MEF_NAM.ToString();
                Form.tbNesBon.Text = barProcess.NESTING_NES_BON.ToString();
                Form.tbBarIdt.Text = barProcess.NESTING_BAR_IDT.ToString();

                Form.tvStockInfoList.BeginUpdate();

                // The old nodes are unhooked and unloaded before Clear, so removed nodes can no
                // longer call onCheckedValueChanged.
                foreach (var node in Form.tvStockInfoList.Nodes)
                {
                    if (node is InfoStockNode oldNode)
                    {
                        oldNode.CheckedValueChanged -= onCheckedValueChanged;
                        oldNode.Unload();
                    }
                }

                Form.tvStockInfoList.Nodes.Clear();

                InfoStockNode defNode = null;
                // Sorting descending on a bool puts the default entries first. If several entries
                // are defaults, the last of them becomes defNode.
                foreach (var stockInfo in pcsStockInfo.StockInfos.OrderByDescending(x => x.IsDefault))
                {
                    var stockInfoNode = new InfoStockNode(stockInfo);
                    stockInfoNode.CheckedValueChanged += onCheckedValueChanged;
                    Form.tvStockInfoList.Nodes.Add(stockInfoNode);
                    stockInfoNode.Load();

                    if (stockInfo.IsDefault)
                    {
                        defNode = stockInfoNode;
                    }
                }

                Form.tvStockInfoList.EndUpdate();

                // The default is checked after EndUpdate, once every node is in the tree and
                // loaded.
                if (defNode != null)
                {
                    defNode.CheckedValue = true;
                }

                return true;


            }
            return false;
        }


        /// <summary>
        /// The node currently treated as the only checked one. Clearing the tree does not reset it.
        /// </summary>
        InfoStockNode checkedNode;
        /// <summary>
        /// Re-entrancy guard, because SetCheckedNode changes CheckedValue on nodes while a change
        /// event is being handled.
        /// </summary>
        bool onCheckedChanged = false;

        private void SetCheckedNode(InfoStockNode value)
        {
            if (checkedNode != value)
            {
                if (checkedNode != null)
                {
                    // The previous node is unchecked first, so at most one node stays checked.
                    checkedNode.CheckedValue = false;
                }
                checkedNode = value;
                if (checkedNode != null)
                {
                    checkedNode.CheckedValue = true;
                }
            }
        }

        private void onCheckedValueChanged(object inode, CheckedValueChangedEventArgs e)
        {
            if (!onCheckedChanged)
            {
                onCheckedChanged = true;
                try
                {
                    // The node that raised the event becomes the checked node, whatever value it
                    // changed to.
                    SetCheckedNode((InfoStockNode)inode);
                }
                finally
                {
                    onCheckedChanged = false;
                }
            }
        }
    }
}
