/*
 * Lets the user pick rows from a processing table and hands them back through
 * SelectedProcessingCnc once the dialog closes with OK. OnShown fetches the table from
 * Processing_Cnc_Factory using Context.WsId and 5. It then detaches and unloads any existing
 * ProcessingBarNode entries and builds one node per row, keeping the row in its Tag. Each change
 * to a node's checked state re-evaluates the OK button, so OK is enabled only while at least one
 * node is checked. The OK handler reads the checked nodes' Tag rows back into the selection array.
 */
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Plm.Production;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormPrintExportedLabelManager : FormPrintLabelManager<FormPrintExportedLabel>
    {
        Processing_Cnc_Table processingCncTable;
        /// <summary>
        /// Stays null until OK is clicked and is never reset, so after Cancel it holds null or an
        /// earlier selection.
        /// </summary>
        Processing_Cnc_Row[] selectedProcessingCnc;
        public Processing_Cnc_Row[] SelectedProcessingCnc => selectedProcessingCnc;
        public FormPrintExportedLabelManager(Context context)
        : base(context)
        {
            // Empties the tree so nothing is listed before OnShown fills it.
            Form.tvProcessingBarList.Nodes.Clear();
            Form.btnCheckAll.RecalcLayout();
            Form.btnUncheckAll.RecalcLayout();
            Form.ButtonOptionsVisible = true;
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            Form.BtnCancel.Click += btnCancel_Click;
            Form.btnCheckAll.Click += btnCheckAll_Click;
            Form.btnUncheckAll.Click += btnUncheckAll_Click;
            Form.BtnOk.Click += btnOk_Click;
        }

        /// <summary>
        /// Removes the same four handlers that HandleEvents attached, so the form's buttons stop
        /// calling this manager.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            Form.BtnCancel.Click -= btnCancel_Click;
            Form.BtnOk.Click -= btnOk_Click;
            Form.btnUncheckAll.Click -= btnUncheckAll_Click;
            Form.btnCheckAll.Click -= btnCheckAll_Click;
        }

        protected override void OnShown()
        {
            base.OnShown();
            processingCncTable = Processing_Cnc_Factory.GetLastExportedBarProcessing(Context.WsId, 5);
            // BeginUpdate and EndUpdate suppress redrawing while the whole node list is rebuilt.
            Form.tvProcessingBarList.BeginUpdate();
            foreach (var item in Form.tvProcessingBarList.Nodes)
            {
                // Detaching the handler before unloading means discarded nodes no longer call back
                // into CheckEnabledBtnOk.
                if (item is ProcessingBarNode)
                {
                    ((ProcessingBarNode)item).CheckedValueChanged -= ProcessingBarNode_CheckedValueChanged;
                    ((ProcessingBarNode)item).Unload();
                }
            }
            Form.tvProcessingBarList.Nodes.Clear();
            foreach (var item in processingCncTable)
            {
                var tn = new ProcessingBarNode(item[Processing_Cnc_Row.FLD_IDPRODUCTIONORDERPROCESSINGBAR].ToInt32(),
                    item[Processing_Cnc_Row.FLD_CODE].ToString(),
                    item[Processing_Cnc_Row.FLD_PRODUCTIONORDERCODE].ToString(),
                    item[Processing_Cnc_Row.FLD_BARCODE].ToString(),
                    item.DATC.ToDateTime());
                tn.CheckedValueChanged += ProcessingBarNode_CheckedValueChanged;
                // Keeping the row in Tag lets btnOk_Click cast it back without looking it up
                // again.
                tn.Tag = item;
                Form.tvProcessingBarList.Nodes.Add(tn);
                tn.Load();
            }
            Form.tvProcessingBarList.EndUpdate();
            // Also covers an empty table, where no node raises an event and OK ends up disabled.
            CheckEnabledBtnOk();
        }

        private void ProcessingBarNode_CheckedValueChanged(object sender, EventArgs e)
        {
            CheckEnabledBtnOk();
        }

        /// <summary>
        /// Stops at the first checked node; with no nodes or none checked, OK is disabled.
        /// </summary>
        private void CheckEnabledBtnOk()
        {
            bool enable = false;
            foreach (var item in Form.tvProcessingBarList.Nodes)
            {
                if (item is ProcessingBarNode)
                {
                    if (((ProcessingBarNode)item).CheckedValue)
                    {
                        enable = true;
                        break;
                    }
                }
            }
            Form.BtnOk.Enabled = enable;
        }


        void btnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnOk);
            try
            {
                var pcRows = new List<Processing_Cnc_Row>();
                // Collects rows in tree order and skips any item that is not a ProcessingBarNode.
                foreach (var item in Form.tvProcessingBarList.Nodes)
                {
                    if (item is ProcessingBarNode)
                    {
                        if (((ProcessingBarNode)item).CheckedValue)
                        {
                            pcRows.Add((Processing_Cnc_Row)((ProcessingBarNode)item).Tag);
                        }
                    }
                }
                // Stored before Close so the caller can read SelectedProcessingCnc once the dialog
                // returns OK.
                selectedProcessingCnc = pcRows.ToArray();
                Close(DialogResult.OK);
            }
            catch (Exception ex)
            {
                // A failure is reported to the user and the dialog stays open with the previous
                // selection untouched.
                MessageBox.Show(ex);
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.BtnCancel);
            try
            {
                Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }
        void btnCheckAll_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnCheckAll);
            try
            {
                // Sets every ProcessingBarNode, ignoring other node types.
                foreach (var item in Form.tvProcessingBarList.Nodes)
                {
                    if (item is ProcessingBarNode)
                    {
                        ((ProcessingBarNode)item).CheckedValue = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

        void btnUncheckAll_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(Form.btnUncheckAll);
            try
            {
                // Clears every ProcessingBarNode; other node types are left as they are.
                foreach (var item in Form.tvProcessingBarList.Nodes)
                {
                    if (item is ProcessingBarNode)
                    {
                        ((ProcessingBarNode)item).CheckedValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
        }

    }
}
