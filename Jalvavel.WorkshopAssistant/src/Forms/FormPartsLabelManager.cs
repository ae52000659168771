/*
 * Lets the user pick how many labels to print for each processed part, then turns those choices
 * into a result list. The constructor keeps the input records and empties the tree. When the form
 * is shown, LoadData builds one tagged NestitemNode per record. The No, One and All buttons push a
 * LabelMode to every top-level node. OK runs ApplyForm, which reads each node's label quantity and
 * builds LabelResult entries that the caller reads through ResultList.
 */
using Jalvavel.Processes.Plm;
using System;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar.Controls;

using NormeLin.Plm.Feedback;
using Jalvavel.Edition;

using ElnoRa;
using Jalvavel.Forms.Base;
using Jalvavel.Processes.Plm.Report;
using ValvoNia.UI;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.WorkshopAssistant.Modules;

using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.WorkshopAssistant.Forms
{
    public class FormPartsLabelManager : FormPrintLabelManager<FormPartsLabel>
    {
        /// <summary>
        /// Input records, read only by LoadData; each element becomes one tree node, in array
        /// order.
        /// </summary>
        private ProcessingPartLabel[] m_arrayLabelParts;
        /// <summary>
        /// Starts empty and is replaced by a fresh list each time ApplyForm runs.
        /// </summary>
        private LabelResultList m_resultList;

        /// <summary>
        /// Holds whatever the last ApplyForm run built, and stays empty if OK was never pressed.
        /// </summary>
        public LabelResultList ResultList
        {
            get { return m_resultList; }
        }

        public FormPartsLabelManager(Context context, ProcessingPartLabel[] processingPartLabelList)
            : base(context)
        {
            // The array is stored as given and must not be null, because LoadData reads its
            // Length.
            m_arrayLabelParts = processingPartLabelList;

            m_resultList = new LabelResultList();

            // The tree is only filled later, by LoadData when the form is shown.
            this.Form.tvPartList.Nodes.Clear();

            this.Form.ButtonOptionsVisible = true;
        }
        #region Overrides
        /// <summary>
        /// UnhandleEvents removes these same handlers; removing through a new delegate works
        /// because delegates compare equal by target and method.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            this.Form.btnOneLabel.Click += new EventHandler(btnOneLabel_Click);
            this.Form.BtnOk.Click += new EventHandler(BtnOk_Click);

            this.Form.btnNoLabel.Click += new EventHandler(btnNoLabel_Click);
            this.Form.BtnCancel.Click += new EventHandler(BtnCancel_Click);
            this.Form.btnAllLabel.Click += new EventHandler(BtnAllLabel_Click);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            this.Form.btnNoLabel.Click -= new EventHandler(btnNoLabel_Click);
            this.Form.btnOneLabel.Click -= new EventHandler(btnOneLabel_Click);
            this.Form.BtnOk.Click -= new EventHandler(BtnOk_Click);
            this.Form.BtnCancel.Click -= new EventHandler(BtnCancel_Click);
            this.Form.btnAllLabel.Click -= new EventHandler(BtnAllLabel_Click);
        }

        protected override void OnShown()
        {
            // The tree is filled before the base shown logic runs.
            LoadData();

            base.OnShown();
        }
        #endregion
        #region Events handlers
        private void BtnOk_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnOk);

            try
            {
                // If building the results throws, the dialog stays open and shows the error;
                // a later OK rebuilds the results from scratch.
                ApplyForm();

                this.Close(DialogResult.OK);
            }
            catch (Exception ex)
            {
                MessageBox.Show((Exception)ex);
            }
        }
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.BtnCancel);

            try
            {
                Close(DialogResult.Cancel);
            }
            catch (Exception ex)
            {
                MessageBox.Show((Exception)ex);
            }
        }
        private void btnNoLabel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnNoLabel);

            try
            {
                SetNodMode(LabelMode.No);
            }
            catch (Exception ex)
            {
                MessageBox.Show((Exception)ex);
            }
        }
        private void btnOneLabel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnOneLabel);

            try
            {
                SetNodMode(LabelMode.One);
            }
            catch (Exception ex)
            {
                MessageBox.Show((Exception)ex);
            }
        }
        private void BtnAllLabel_Click(object sender, EventArgs e)
        {
            Log.WriteLogClickButton(this.Form.btnAllLabel);

            try
            {
                SetNodMode(LabelMode.All);
            }
            catch (Exception ex)
            {
                MessageBox.Show((Exception)ex);
            }
        }

        /// <summary>
        /// Only top-level nodes are visited, and any node that is not a NestitemNode is skipped;
        /// how a mode changes a node's label quantity is decided inside NestitemNode.SetMode.
        /// </summary>
        private void SetNodMode(LabelMode mode)
        {
            foreach (Node node in this.Form.tvPartList.Nodes)
            {
                if (!(node is NestitemNode))
                    continue;

                ((NestitemNode)node).SetMode(mode);
            }
        }
        #endregion
        #region Load
        private void LoadData()
        {
            // BeginUpdate and EndUpdate stop redraws while the whole tree is rebuilt.
            this.Form.tvPartList.BeginUpdate();
            // Each existing node is unloaded before Clear, and the collection is not changed while
            // it is being enumerated.
            foreach (Node node in this.Form.tvPartList.Nodes)
            {
                if (!(node is NestitemNode))
                    continue;

                ((NestitemNode)node).Unload();
            }
            this.Form.tvPartList.Nodes.Clear();

            int index = 0;

            ProcessingPartLabel[] nl = m_arrayLabelParts;

            while (index < nl.Length)
            {
                ProcessingPartLabel nr = nl[index];

                NestitemNode nestitemNode = new NestitemNode(
                    nr.NedId,
                    nr.Quantity,
                    nr.ComName,
                    nr.DwgName,
                    nr.AssName,
                    nr.PceName,
                    nr.PceLength,
                    nr.KeydiId,
                    nr.KeyriId,
                    nr.DwgId,
                    nr.AssId,
                    nr.PceId
                    );

                this.Form.tvPartList.Nodes.Add(nestitemNode);

                // Tag holds the source record so that ApplyForm can read it back from the node.
                nestitemNode.Load();

                nestitemNode.Tag = nr;

                index++;
            }
            this.Form.tvPartList.EndUpdate();
        }
        #endregion

        private void ApplyForm()
        {
            // The counter starts at -1 and is raised before each use, so entity numbers run
            // through all parts without restarting; for example, part A with 2 labels gets 0 and
            // 1, and part B with 3 labels gets 2, 3 and 4.
            int index = -1;

            m_resultList = new LabelResultList();

            foreach (Node node in this.Form.tvPartList.Nodes)
            {
                NestitemNode nestitemNode = node as NestitemNode;
                if (nestitemNode == null)
                    continue;

                // A node whose label quantity is zero or negative adds no LabelResult at all, and
                // its entities take no numbers.
                if (nestitemNode.Tag is ProcessingPartLabel && nestitemNode.LabelQuantity > 0)
                {
                    ProcessingPartLabel nestitemLabel = (ProcessingPartLabel)node.Tag;

                    LabelEntityList entityList = null;

                    int i = 0;
                    while (i < nestitemNode.LabelQuantity)
                    {
                        // The loop body only runs when the quantity is above zero, so entityList
                        // is always created here before the first Add.
                        if (i == 0)
                        {
                            entityList = new LabelEntityList();
                        }

                        index++;

                        LabelEntity labelEntity = new LabelEntity(index, nestitemNode.Id);

                        // Key strings are added only when KeydiId is set. With KeyriId there are
                        // five (Keydi, Keyri, Dwg, Ass and Pce), and without it there are four.
                        // When KeydiId is DBNull the list stays empty.
                        if (nestitemNode.KeydiId != DBNull.Value)
                        {
                            labelEntity.KeydiId = nestitemNode.KeydiId;
                            if (nestitemNode.KeyriId != DBNull.Value)
                            {
                                labelEntity.KeyriId = nestitemNode.KeyriId;

                                labelEntity.BradavanCle.Add(labelEntity.KeydiId.ToString());
                                labelEntity.BradavanCle.Add(labelEntity.KeyriId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.DwgId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.AssId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.PceId.ToString());
                            }
                            else
                            {
                                labelEntity.BradavanCle.Add(labelEntity.KeydiId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.DwgId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.AssId.ToString());
                                labelEntity.BradavanCle.Add(nestitemNode.PceId.ToString());
                            }
                        }

                        entityList.Add(labelEntity);

                        i++;
                    }
                    LabelResult labelResult = new LabelResult(nestitemLabel, entityList);

                    // When MefNam is blank or whitespace, the result takes the record's own
                    // Quantity; otherwise it keeps whatever quantity its constructor set.
                    if (string.IsNullOrWhiteSpace(nestitemLabel.MefNam))
                        labelResult.UpdateQuantity(nestitemLabel.Quantity);

                    m_resultList.Add(labelResult);
                }
            }
        }
    }
}
