/*
 * Builds a side-by-side comparison of two revisions of a project and can export the differences as
 * a text change log. The manager starts a BackgroundWorker that reads one result set from
 * Project_Factory.GetCompareProjectRevision. From each row it grows a project, drawing, assembly
 * and part hierarchy of SpCompareNode objects in the left tree, holding the nodes the code calls
 * max, and in the right tree, holding the nodes it calls min. Each node is paired with its
 * counterpart through NodeAttached and given an Add, Delete or Update state. When the worker
 * completes, ExploreNode gives every unpaired node an empty counterpart and the log button is
 * enabled. GetChangeLog then walks the left tree and fills the nested ChangeLogList, ChangeLog and
 * ChangeLogAction classes, whose ToString output is what gets written to the file.
 */
using DevComponents.AdvTree;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Enums;
using ValvoNia.UI;
using NormeLin.Base.Project;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part_Rev;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Plan.TaskEditor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Data.Common;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Plan;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Manages the revision comparison
    /// </summary>
    public class FormCompareRevisionManager : FormCompareGraphicsManager<FormCompareRevision>
    {
        private int m_ProjectId;
        /// <summary>
        /// Both revision bounds start at -1 until a caller sets RevNumMin and RevNumMax; they go
        /// unchanged into the query, the tree headers and the default log file name.
        /// </summary>
        private int m_RevisionNumberMin = -1;
        private int m_RevisionNumberMax = -1;
        /// <summary>
        /// Every change the worker thread makes to either tree goes through InvokeMethod on this
        /// object, which is built around the left tree control.
        /// </summary>
        private MultiThreading m_MultiThreadingCall = null;

        /// <summary>
        /// Maximum revision number
        /// </summary>
        public int RevNumMax
        {
            get { return m_RevisionNumberMax; }
            set { m_RevisionNumberMax = value; }
        }

        /// <summary>
        /// Minimum revision number
        /// </summary>
        public int RevNumMin
        {
            get { return m_RevisionNumberMin; }
            set { m_RevisionNumberMin = value; }
        }

        /// <summary>
        /// Id of the compared project
        /// </summary>
        public int ComId
        {
            get { return m_ProjectId; }
            set { m_ProjectId = value; }
        }

        /// <summary>
        /// Only this class and its assembly can set the name; btnLog_Click uses it as the first
        /// part of the suggested file name.
        /// </summary>
        private string m_ProjectName = null;
        /// <summary>
        /// Name of the compared project
        /// </summary>
        public string ComNam
        {
            get { return m_ProjectName; }
            internal set { m_ProjectName = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FormCompareRevisionManager() : base()
        {
            // The fields already default to -1, so these two assignments leave the bounds
            // unchanged unless a property initializer has changed them.
            m_RevisionNumberMax = -1;
            m_RevisionNumberMin = -1;
            
            // This relies on the base constructor having already created Form and its
            // compareControl1, because the left tree is read here.
            m_MultiThreadingCall = new MultiThreading(Form.compareControl1.AdvTreeLeft);
        }

        /// <summary>
        /// Operations to do after an open or a new
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            // The base work runs first, so the form is ready before the headers are written and
            // the worker starts.
            base.AfterOpenAndNew();

            // The log button stays disabled while the trees are being filled;
            // bgwAdd_RunWorkerCompleted enables it again, so a log can't be built from half-built
            // trees.
            Form.btnLog.Enabled = false;
            // The left header carries the maximum revision number and the right header the minimum
            // one, matching the trees the worker fills with max and min nodes.
            Form.compareControl1.HeaderTextLeft = Traduction.TradWord(KeyWord.RevisionComparison) + "  " + m_RevisionNumberMax.ToString();
            Form.compareControl1.HeaderTextRight = Traduction.TradWord(KeyWord.RevisionComparison) + "  " + m_RevisionNumberMin.ToString();
            // Filling runs in bgwAdd_DoWork on a worker thread, so HandleEvents must already have
            // attached the handlers when this is called.
            Form.bgwBase.RunWorkerAsync();
        }

        /// <summary>
        /// Handles events : it initializes event handling
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();

            // DoWork builds the nodes and RunWorkerCompleted finishes them on the UI thread;
            // together they form the whole loading path started in AfterOpenAndNew.
            Form.bgwBase.DoWork += new DoWorkEventHandler(bgwAdd_DoWork);
            Form.bgwBase.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwAdd_RunWorkerCompleted);

            Form.btnLog.Click += new EventHandler(btnLog_Click);
        }

        /// <summary>
        /// Handles events : it uninitializes event handling
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            // Removing with new delegate instances works because delegates compare equal when they
            // share the same target and method.
            Form.bgwBase.DoWork -= new DoWorkEventHandler(bgwAdd_DoWork);
            Form.bgwBase.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(bgwAdd_RunWorkerCompleted);

            Form.btnLog.Click -= new EventHandler(btnLog_Click);
        }

        /// <summary>
        /// Updates the graphics for the nodeselected
        /// </summary>
        /// <param name="nodeselected"></param>
        protected override void UpdateGraphics(SpCompareNode nodeselected)
        {
            // Only part nodes get graphics; a null selection or a project, drawing or assembly
            // node leaves every Graphics property untouched.
            if (nodeselected != null)
            {
                if (nodeselected.Level == Level.Part)
                {
                    // The selected node's ID is looked up as a current part, and its first row
                    // supplies the graphics for the selected node.
                    Part_Table part = Part_Factory.GetById(nodeselected.ID, false);
                    if (part != null
                        && part.Count > 0)
                    {
                        // If the part table is empty or has no first row, neither side gets new
                        // graphics.
                        Part_Row partRow = part.GetFirst();
                        if (partRow != null)
                        {
                            // update graphic for max node
                            nodeselected.Graphics = (partRow.GetManager() as Cam3DRowManager).Graphics;

                            if (nodeselected.NodeAttached != null
                                && nodeselected.NodeAttached.Level == Level.Part)
                            {
                                // When both sides point at the same revision, the counterpart
                                // shares the very same Graphics object instead of doing a second
                                // lookup.
                                if (nodeselected.NodeAttached.Revision == nodeselected.Revision)
                                {
                                    nodeselected.NodeAttached.Graphics = (partRow.GetManager() as Cam3DRowManager).Graphics;
                                }
                                else
                                {
                                    // update graphic for min node

                                    Part_Rev_Table partrev = Part_Rev_Factory.GetPartRevForPceId(nodeselected.NodeAttached.ID);
                                    // Otherwise the part's revision rows are loaded using the
                                    // counterpart's ID, so that node can show the geometry of its
                                    // own revision.
                                    if (partrev != null
                                        && partrev.Count > 0)
                                    {
                                        Part_Rev_Row prow = null;
                                        // The first row whose PCE_REV_DEB equals the counterpart's
                                        // revision wins; for example, if the counterpart is at
                                        // revision 3, the first row with PCE_REV_DEB of 3 is
                                        // chosen.
                                        foreach (Part_Rev_Row row in partrev)
                                        {
                                            if (Convert.ToInt32(row.PCE_REV_DEB) == nodeselected.NodeAttached.Revision)
                                            {
                                                prow = row;
                                                break;
                                            }
                                        }
                                        // If no revision row matches, the counterpart keeps
                                        // whatever graphics it already had.
                                        if (prow != null)
                                        {
                                            nodeselected.NodeAttached.Graphics = (prow.GetManager() as Cam3DRowManager).Graphics;
                                        }
                                    }
                                }
                            }
                        }

                        
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread and builds both trees in one pass over the reader, where each
        /// row holds one line of the project, drawing, assembly and part hierarchy for both sides,
        /// with DBNull where a side has no entity. A new node is created only when an ID differs
        /// from the current node's ID at that level, so rows for one drawing or assembly must
        /// arrive next to each other, or that entity appears more than once.
        /// </summary>
        private void bgwAdd_DoWork(object sender, DoWorkEventArgs e)
        {
            // These hold the current node at each level on each side. Each new node is added under
            // the current node one level up, and creating a drawing or assembly clears the current
            // nodes below it.
            SpCompareNode nodeprojectmax = null;
            SpCompareNode nodeprojectmin = null;
            SpCompareNode nodedrawingmax = null;
            SpCompareNode nodedrawingmin = null;
            SpCompareNode nodeassemblymax = null;
            SpCompareNode nodeassemblymin = null;
            SpCompareNode nodepartmax = null;
            SpCompareNode nodepartmin = null;

            // These track a drawing or assembly that exists on only one side. When a one-sided
            // object is alive on each side at the same time, UpdateSameNode pairs the two nodes as
            // one entity shown as deleted on one side and added on the other.
            CompareRevisionObject removedrawingmax = null;
            CompareRevisionObject removedrawingmin = null;
            CompareRevisionObject removeassemblymax = null;
            CompareRevisionObject removeassemblymin = null;

            // A flag is set whenever a node is created on that side in the current row. Each
            // CopyNode call consumes it and resets it, so a lower level sees it as true only if a
            // node was created at that level in the same row.
            bool addnodemax = false;
            bool addnodemin = false;

            // The converter is shared by all part nodes; its unit is overwritten from each part
            // row before the converted cells are built.
            UnitConverter uconver = new UnitConverter(2, DecimalSeparator.Dot, Unite.Mm, MeasurementType.Distance);

            // BeginUpdate on both trees is paired with EndUpdate in bgwAdd_RunWorkerCompleted, so
            // the trees stay frozen with the wait animation running until loading ends.
            m_MultiThreadingCall.InvokeMethod(delegate
            {
                Form.compareControl1.AdvTreeLeft.EnableWaitAnim = true;
            });
            m_MultiThreadingCall.InvokeMethod(delegate
            {
                Form.compareControl1.AdvTreeLeft.BeginUpdate();
            });
            m_MultiThreadingCall.InvokeMethod(delegate
            {
                Form.compareControl1.AdvTreeRight.EnableWaitAnim = true;
            });
            m_MultiThreadingCall.InvokeMethod(delegate
            {
                Form.compareControl1.AdvTreeRight.BeginUpdate();
            });

            // The project ID, the minimum and the maximum revision numbers are passed to the
            // query; RevNumMax returns the same field as m_RevisionNumberMax.
            using (DbDataReader dbdata = Project_Factory.GetCompareProjectRevision(m_ProjectId, m_RevisionNumberMin, RevNumMax))
            {
                try
                {
                    string text = String.Empty;
                    // The text buffer is reused for every node label and is overwritten before
                    // each use.
                    while (dbdata.Read())
                    {
                        #region project presentation

                        // The project nodes are created only once, from the first row whose
                        // project ID is not null; on the max side this reads the PRJ_*_DEB
                        // columns.
                        if (nodeprojectmax == null)
                        {
                            if (dbdata["PRJ_ID_DEB"] != DBNull.Value)
                            {
                                text = dbdata["PRJ_NUM_DEB"].ToString().Trim();
                                if (dbdata["PRJ_INDICE_DEB"] != DBNull.Value)
                                {
                                    // A label is the number, or the name for assemblies and parts,
                                    // followed by the index wrapped in Param.Separator4 and
                                    // Param.Separator6 when the index column is not null.
                                    text += Param.Separator4 + dbdata["PRJ_INDICE_DEB"].ToString().Trim() + Param.Separator6;
                                }

                                nodeprojectmax = new SpCompareNode(text, Convert.ToInt32(dbdata["PRJ_ID_DEB"]), Level.Project, false);
                                addnodemax = true;

                                m_MultiThreadingCall.InvokeMethod(delegate
                                {
                                    Form.compareControl1.AdvTreeLeft.Nodes.Add(nodeprojectmax);
                                });
                            }
                        }
                        // The min project node is built from the PRJ_*_FIN columns and becomes the
                        // root of the right tree.
                        if (nodeprojectmin == null)
                        {
                            if (dbdata["PRJ_ID_FIN"] != DBNull.Value)
                            {
                                text = dbdata["PRJ_NUM_FIN"].ToString().Trim();
                                if (dbdata["PRJ_INDICE_FIN"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["PRJ_INDICE_FIN"].ToString().Trim() + Param.Separator6;
                                }

                                nodeprojectmin = new SpCompareNode(text, Convert.ToInt32(dbdata["PRJ_ID_FIN"]), Level.Project, false);
                                addnodemin = true;

                                m_MultiThreadingCall.InvokeMethod(delegate
                                {
                                    Form.compareControl1.AdvTreeRight.Nodes.Add(nodeprojectmin);
                                });
                            }
                        }

                        // The two roots are paired once, as soon as both exist, so ExploreNode can
                        // later start from the left root.
                        if (nodeprojectmax != null
                            && nodeprojectmin != null)
                        {
                            if (nodeprojectmax.NodeAttached == null)
                            {
                                nodeprojectmax.NodeAttached = nodeprojectmin;
                                nodeprojectmin.NodeAttached = nodeprojectmax;
                            }
                        }

                        #endregion

                        #region drawing presentation
                        // A pending min-side one-sided drawing is kept only while this row's FIN
                        // drawing ID equals its ID or is null; any other drawing ID ends the
                        // chance of pairing it.
                        if (removedrawingmin != null && dbdata["ID_PLN_FIN"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dbdata["ID_PLN_FIN"]) != removedrawingmin.ID)
                            {
                                removedrawingmin = null;
                            }
                        }
                        // Max drawing nodes are built from the *_FIN columns and are added under
                        // the max project node.
                        if (dbdata["ID_PLN_FIN"] != DBNull.Value)
                        {
                            if (nodedrawingmax == null
                                || Convert.ToInt32(dbdata["ID_PLN_FIN"]) != nodedrawingmax.ID)
                            {
                                text = dbdata["PLN_NUM_FIN"].ToString().Trim();
                                if (dbdata["PLN_INDICE_FIN"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["PLN_INDICE_FIN"].ToString().Trim() + Param.Separator6;
                                }

                                nodedrawingmax = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_PLN_FIN"]), Level.Drawing, false);

                                // A null DEB drawing means the drawing exists only on this side,
                                // so it is marked Add and recorded for a possible pairing with a
                                // deleted drawing on the other side.
                                if (dbdata["ID_PLN_DEB"] == DBNull.Value)
                                {
                                    nodedrawingmax.StateNode = StateNode.Add;
                                    removedrawingmax = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_PLN_FIN"]), Convert.ToInt32(dbdata["PLN_ID_REV_FIN"]), -1, -1, -1, Convert.ToInt32(dbdata["PLN_QTE_FIN"]));
                                }
                                else
                                {
                                    // When a one-sided min drawing is already pending, this
                                    // drawing is recorded too, which lets UpdateSameNode pair and
                                    // compare the two further down in this row.
                                    if (removedrawingmin != null)
                                    {
                                        removedrawingmax = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_PLN_FIN"]), Convert.ToInt32(dbdata["PLN_ID_REV_FIN"]), -1, -1, -1, Convert.ToInt32(dbdata["PLN_QTE_FIN"]));
                                    }

                                    // Different revision IDs mark the drawing as updated; equal
                                    // IDs leave it in its default state.
                                    if (Convert.ToInt32(dbdata["PLN_ID_REV_FIN"]) != Convert.ToInt32(dbdata["PLN_ID_REV_DEB"]))
                                    {
                                        nodedrawingmax.StateNode = StateNode.Update;
                                    }
                                }

                                // The quantity cell exists only when Param.bQuantitePlan is set,
                                // which is why GetChangeLog and UpdateSameNode check for cell 1
                                // before using it.
                                if (Param.bQuantitePlan)
                                {
                                    nodedrawingmax.CreateStringCell(dbdata, "PLN_QTE_FIN", "PLN_QTE_DEB");
                                }
                                addnodemax = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                    {
                                        nodeprojectmax.Nodes.Add(nodedrawingmax);
                                    });
                                // A new drawing starts a new branch, so the assembly and part of
                                // the previous drawing can no longer receive children.
                                nodeassemblymax = null;
                                nodepartmax = null;
                            }
                        }
                        // This is the mirror of the check above: a pending max-side one-sided
                        // drawing survives only while the DEB drawing ID matches it or is null.
                        if (removedrawingmax != null && dbdata["ID_PLN_DEB"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dbdata["ID_PLN_DEB"]) != removedrawingmax.ID)
                            {
                                removedrawingmax = null;
                            }
                        }
                        // Min drawing nodes are built from the *_DEB columns and are added under
                        // the min project node; a null FIN ID marks them Delete.
                        if (dbdata["ID_PLN_DEB"] != DBNull.Value)
                        {
                            if (nodedrawingmin == null
                                || Convert.ToInt32(dbdata["ID_PLN_DEB"]) != nodedrawingmin.ID)
                            {
                                text = dbdata["PLN_NUM_DEB"].ToString().Trim();
                                if (dbdata["PLN_INDICE_DEB"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["PLN_INDICE_DEB"].ToString().Trim() + Param.Separator6;
                                }

                                nodedrawingmin = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_PLN_DEB"]), Level.Drawing, false);
                                if (dbdata["ID_PLN_FIN"] == DBNull.Value)
                                {
                                    nodedrawingmin.StateNode = StateNode.Delete;
                                    removedrawingmin = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_PLN_DEB"]), Convert.ToInt32(dbdata["PLN_ID_REV_DEB"]), -1, -1, -1, Convert.ToInt32(dbdata["PLN_QTE_DEB"]));
                                }
                                else
                                {
                                    if (removedrawingmax != null)
                                    {
                                        removedrawingmin = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_PLN_DEB"]), Convert.ToInt32(dbdata["PLN_ID_REV_DEB"]), -1, -1, -1, Convert.ToInt32(dbdata["PLN_QTE_DEB"]));
                                    }

                                    if (Convert.ToInt32(dbdata["PLN_ID_REV_FIN"]) != Convert.ToInt32(dbdata["PLN_ID_REV_DEB"]))
                                    {
                                        nodedrawingmin.StateNode = StateNode.Update;
                                    }
                                }

                                if (Param.bQuantitePlan)
                                {
                                    nodedrawingmin.CreateStringCell(dbdata, "PLN_QTE_DEB", "PLN_QTE_FIN");
                                }
                                addnodemin = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                    {
                                        nodeprojectmin.Nodes.Add(nodedrawingmin);
                                    });
                                nodeassemblymin = null;
                                nodepartmin = null;
                            }
                        }
                        // These calls pair the current drawings when one was created in this row
                        // and the other side has a drawing ID, or unpair when it is null. For
                        // example, if row 1 has DEB drawing 7 and no FIN drawing, the min node 7
                        // is marked Delete. If row 2 then has FIN drawing 7 and no DEB drawing, a
                        // max node 7 is marked Add, and UpdateSameNode links the two nodes because
                        // both one-sided objects are alive.
                        CopyNode(nodedrawingmax, nodedrawingmin, dbdata["ID_PLN_DEB"], ref addnodemax);
                        CopyNode(nodedrawingmin, nodedrawingmax, dbdata["ID_PLN_FIN"], ref addnodemin);
                        // This runs after both CopyNode calls, so when both sides hold one-sided
                        // objects its pairing replaces whatever CopyNode set.
                        UpdateSameNode(removedrawingmin, removedrawingmax, nodedrawingmax, nodedrawingmin);

                        #endregion

                        #region assembly presentation

                        // Assemblies follow the same pairing scheme as drawings, with the LEVEL
                        // column carried in the one-sided records as well.
                        if (removeassemblymin != null && dbdata["ID_ASS_FIN"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dbdata["ID_ASS_FIN"]) != removeassemblymin.ID)
                            {
                                removeassemblymin = null;
                            }
                        }
                        if (dbdata["ID_ASS_FIN"] != DBNull.Value)
                        {
                            if (nodeassemblymax == null
                                || Convert.ToInt32(dbdata["ID_ASS_FIN"]) != nodeassemblymax.ID)
                            {
                                text = dbdata["ASS_NOM_FIN"].ToString().Trim();
                                if (dbdata["ASS_INDICE_FIN"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["ASS_INDICE_FIN"].ToString().Trim() + Param.Separator6;
                                }

                                nodeassemblymax = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_ASS_FIN"]), Level.Assembly, false);

                                // A null DEB assembly ID means the assembly was added, and it is
                                // recorded for pairing with a deleted assembly on the other side.
                                if (dbdata["ID_ASS_DEB"] == DBNull.Value)
                                {
                                    nodeassemblymax.StateNode = StateNode.Add;
                                    removeassemblymax = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_ASS_FIN"]), Convert.ToInt32(dbdata["ASS_ID_REV_FIN"]), Convert.ToInt32(dbdata["LEVEL_FIN"]), -1, -1, Convert.ToInt32(dbdata["ASS_QTE_FIN"]));
                                }
                                else
                                {
                                    if (removeassemblymin != null)
                                    {
                                        removeassemblymax = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_ASS_FIN"]), Convert.ToInt32(dbdata["ASS_ID_REV_FIN"]), Convert.ToInt32(dbdata["LEVEL_FIN"]), -1, -1, Convert.ToInt32(dbdata["ASS_QTE_FIN"]));
                                    }

                                    // A change in either the revision ID or the LEVEL column marks
                                    // the assembly as updated.
                                    bool differentrevision = (Convert.ToInt32(dbdata["ASS_ID_REV_FIN"]) != Convert.ToInt32(dbdata["ASS_ID_REV_DEB"]));
                                    bool differentlevel = (Convert.ToInt32(dbdata["LEVEL_FIN"]) != Convert.ToInt32(dbdata["LEVEL_DEB"]));
                                    if (differentrevision || differentlevel)
                                    {
                                        nodeassemblymax.StateNode = StateNode.Update;
                                    }
                                    
                                    if (differentrevision == false && differentlevel == true)
                                    {
                                        if (nodeassemblymin != null)
                                        {
                                            nodeassemblymin.OnlyQuantityChanged = true;
                                        }
                                    }
                                }

                                // Assemblies always get a quantity cell, unlike drawings, so
                                // GetChangeLog reads cell 1 of an assembly without checking
                                // Param.bQuantitePlan.
                                nodeassemblymax.CreateStringCell(dbdata, "ASS_QTE_FIN", "ASS_QTE_DEB");
                                addnodemax = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                    {
                                        nodedrawingmax.Nodes.Add(nodeassemblymax);
                                    });
                                // Only the part level is cleared here, since the drawing above
                                // stays the same.
                                nodepartmax = null;
                            }
                        }
                        if (removeassemblymax != null && dbdata["ID_ASS_DEB"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(dbdata["ID_ASS_DEB"]) != removeassemblymax.ID)
                            {
                                removeassemblymax = null;
                            }
                        }
                        if (dbdata["ID_ASS_DEB"] != DBNull.Value)
                        {
                            if (nodeassemblymin == null
                                || Convert.ToInt32(dbdata["ID_ASS_DEB"]) != nodeassemblymin.ID)
                            {
                                text = dbdata["ASS_NOM_DEB"].ToString().Trim();
                                if (dbdata["ASS_INDICE_DEB"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["ASS_INDICE_DEB"].ToString().Trim() + Param.Separator6;
                                }

                                nodeassemblymin = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_ASS_DEB"]), Level.Assembly, false);
                                // A null FIN assembly ID means the assembly exists only in the
                                // minimum revision, so it is marked Delete.
                                if (dbdata["ID_ASS_FIN"] == DBNull.Value)
                                {
                                    nodeassemblymin.StateNode = StateNode.Delete;
                                    removeassemblymin = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_ASS_DEB"]), Convert.ToInt32(dbdata["ASS_ID_REV_DEB"]), Convert.ToInt32(dbdata["LEVEL_DEB"]), -1, -1, Convert.ToInt32(dbdata["ASS_QTE_DEB"]));
                                }
                                else
                                {
                                    if (removeassemblymax != null)
                                    {
                                        removeassemblymin = new CompareRevisionObject(Convert.ToInt32(dbdata["ID_ASS_DEB"]), Convert.ToInt32(dbdata["ASS_ID_REV_DEB"]), Convert.ToInt32(dbdata["LEVEL_DEB"]), -1, -1, Convert.ToInt32(dbdata["ASS_QTE_DEB"]));
                                    }

                                    bool differentrevision = (Convert.ToInt32(dbdata["ASS_ID_REV_FIN"]) != Convert.ToInt32(dbdata["ASS_ID_REV_DEB"]));
                                    bool differentlevel = (Convert.ToInt32(dbdata["LEVEL_FIN"]) != Convert.ToInt32(dbdata["LEVEL_DEB"]));
                                    if (differentrevision || differentlevel)
                                    {
                                        nodeassemblymin.StateNode = StateNode.Update;
                                    }
                                    
                                    // When only the LEVEL columns differ, the min assembly is
                                    // flagged OnlyQuantityChanged, which stops GetChangeLog from
                                    // logging the assembly as changed by itself.
                                    if (differentrevision == false && differentlevel == true)
                                    {
                                        nodeassemblymin.OnlyQuantityChanged = true;
                                    }
                                }

                                // The second column name is the counterpart's value, which
                                // CreateStringCell receives along with this side's value.
                                nodeassemblymin.CreateStringCell(dbdata, "ASS_QTE_DEB", "ASS_QTE_FIN");
                                addnodemin = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                    {
                                        nodedrawingmin.Nodes.Add(nodeassemblymin);
                                    });
                                nodepartmin = null;
                            }
                        }
                        // Assemblies are paired in the same way as drawings: first by the IDs
                        // present in the row, then as a one-sided pair.
                        CopyNode(nodeassemblymax, nodeassemblymin, dbdata["ID_ASS_DEB"], ref addnodemax);
                        CopyNode(nodeassemblymin, nodeassemblymax, dbdata["ID_ASS_FIN"], ref addnodemin);
                        UpdateSameNode(removeassemblymin, removeassemblymax, nodeassemblymax, nodeassemblymin);

                        #endregion

                        #region part presentation
                        // Part nodes also carry their revision ID, which UpdateGraphics compares
                        // between the two sides.
                        if (dbdata["ID_PCE_FIN"] != DBNull.Value)
                        {
                            if (nodepartmax == null
                                || Convert.ToInt32(dbdata["ID_PCE_FIN"]) != nodepartmax.ID)
                            {
                                text = dbdata["PCE_NOM_FIN"].ToString().Trim();
                                if (dbdata["PCE_INDICE_FIN"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["PCE_INDICE_FIN"].ToString().Trim() + Param.Separator6;
                                }

                                nodepartmax = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_PCE_FIN"]), Level.Part, Convert.ToInt32(dbdata["PCE_ID_REV_FIN"]), false);

                                // The unit for converted cells comes from each part's own row; for
                                // example, a row whose UNIT_FIN holds the value of Unite.Mm gives
                                // the width and alpha cells that unit.
                                uconver.SP_Unite = (Unite)Convert.ToInt32(dbdata["UNIT_FIN"]);

                                if (dbdata["ID_PCE_DEB"] == DBNull.Value)
                                {
                                    nodepartmax.StateNode = StateNode.Add;
                                }
                                else
                                {
                                    // A part counts as updated when its revision, quantity, length
                                    // or width differs; length and width are compared through the
                                    // PCE_LG_REP and PCE_WIDTH_REP columns.
                                    bool revisionMax = Convert.ToInt32(dbdata["PCE_ID_REV_FIN"]) != Convert.ToInt32(dbdata["PCE_ID_REV_DEB"]);
                                    bool quantityMax = Convert.ToInt32(dbdata["PCE_QTE_FIN"]) != Convert.ToInt32(dbdata["PCE_QTE_DEB"]);
                                    bool revisionLength = Convert.ToInt32(dbdata["PCE_LG_FIN"]) != Convert.ToInt32(dbdata["PCE_LG_REP"]);
                                    bool revisionWidth = Convert.ToInt32(dbdata["PCE_WIDTH_FIN"]) != Convert.ToInt32(dbdata["PCE_WIDTH_REP"]);
                                    if (revisionMax || quantityMax || revisionLength || revisionWidth)
                                    {
                                        nodepartmax.StateNode = StateNode.Update;
                                    }

                                    // OnlyQuantityChanged is set only when the quantity differs
                                    // while the revision, length and width are all equal;
                                    // GetChangeLog then records the quantity change alone.
                                    if (revisionMax == false && quantityMax == true)
                                    {
                                        if (revisionLength == false && revisionWidth == false)
                                        {
                                            if (nodepartmax != null)
                                            {
                                                nodepartmax.OnlyQuantityChanged = true;
                                            }
                                        }
                                    }
                                }

                                // The order of these eight cell calls fixes the cell indices 1 to
                                // 8 that the switch in GetChangeLog maps to property names, so
                                // both sides and the switch must be changed together.
                                nodepartmax.CreateStringCell(dbdata, "PCE_QTE_FIN", "PCE_QTE_DEB");
                                nodepartmax.CreateStringCell(dbdata, "PCE_LG_FIN", "PCE_LG_DEB");
                                nodepartmax.CreateStringCellConvert(dbdata, "PCE_WIDTH_FIN", "PCE_WIDTH_REP", uconver);

                                nodepartmax.CreateStringCellConvert(dbdata, "PCE_SPECIFIC_ALPHA_FIN", "PCE_SPECIFIC_ALPHA_DEB", uconver);
                                nodepartmax.CreateStringCell(dbdata, "PCE_MASS_FIN", "PCE_MASS_DEB");
                                nodepartmax.CreateStringCell(dbdata, "PCE_V1_FIN", "PCE_V1");

                                nodepartmax.CreateStringCell(dbdata, "PCE_SLIT_FIN", "PCE_SLIT");
                                nodepartmax.CreateStringCell(dbdata, "PCE_NID_FIN", "PCE_NID");

                                addnodemax = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                {
                                    nodeassemblymax.Nodes.Add(nodepartmax);
                                });
                            }
                        }
                        // Min part nodes mirror the max ones, with the same tests and the same
                        // cell order, but with each column pair swapped.
                        if (dbdata["ID_PCE_DEB"] != DBNull.Value)
                        {
                            if (nodepartmin == null
                                || Convert.ToInt32(dbdata["ID_PCE_DEB"]) != nodepartmin.ID)
                            {
                                text = dbdata["PCE_NOM_DEB"].ToString().Trim();
                                if (dbdata["PCE_INDICE_DEB"] != DBNull.Value)
                                {
                                    text += Param.Separator4 + dbdata["PCE_INDICE_DEB"].ToString().Trim() + Param.Separator6;
                                }

                                nodepartmin = new SpCompareNode(text, Convert.ToInt32(dbdata["ID_PCE_DEB"]), Level.Part, Convert.ToInt32(dbdata["PCE_ID_REV_DEB"]), false);
                                // The DEB unit is set again here, so the min part's converted
                                // cells are built with its own unit rather than the max part's.
                                uconver.SP_Unite = (Unite)Convert.ToInt32(dbdata["UNIT_DEB"]);

                                if (dbdata["ID_PCE_FIN"] == DBNull.Value)
                                {
                                    nodepartmin.StateNode = StateNode.Delete;
                                }
                                else
                                {
                                    bool revisionMax = Convert.ToInt32(dbdata["PCE_ID_REV_FIN"]) != Convert.ToInt32(dbdata["PCE_ID_REV_DEB"]);
                                    bool quantityMax = Convert.ToInt32(dbdata["PCE_QTE_FIN"]) != Convert.ToInt32(dbdata["PCE_QTE_DEB"]);
                                    bool revisionLength = Convert.ToInt32(dbdata["PCE_LG_FIN"]) != Convert.ToInt32(dbdata["PCE_LG_REP"]);
                                    bool revisionWidth = Convert.ToInt32(dbdata["PCE_WIDTH_FIN"]) != Convert.ToInt32(dbdata["PCE_WIDTH_REP"]);
                                    if (revisionMax || quantityMax || revisionLength || revisionWidth)
                                    {
                                        nodepartmin.StateNode = StateNode.Update;
                                    }

                                    if (revisionMax == false && quantityMax == true)
                                    {
                                        if (revisionLength == false && revisionWidth == false)
                                        {
                                            nodepartmin.OnlyQuantityChanged = true;
                                        }
                                    }
                                }

                                nodepartmin.CreateStringCell(dbdata, "PCE_QTE_DEB", "PCE_QTE_FIN");
                                nodepartmin.CreateStringCell(dbdata, "PCE_LG_DEB", "PCE_LG_FIN");
                                nodepartmin.CreateStringCellConvert(dbdata, "PCE_WIDTH_REP", "PCE_WIDTH_FIN", uconver);

                                nodepartmin.CreateStringCellConvert(dbdata, "PCE_SPECIFIC_ALPHA_DEB", "PCE_SPECIFIC_ALPHA_FIN", uconver);
                                nodepartmin.CreateStringCell(dbdata, "PCE_MASS_DEB", "PCE_MASS_FIN");
                                nodepartmin.CreateStringCell(dbdata, "PCE_V1", "PCE_V1_FIN");
                                nodepartmin.CreateStringCell(dbdata, "PCE_SLIT", "PCE_SLIT_FIN");
                                nodepartmin.CreateStringCell(dbdata, "PCE_NID", "PCE_NID_FIN");

                                addnodemin = true;
                                m_MultiThreadingCall.InvokeMethod(delegate
                                {
                                    nodeassemblymin.Nodes.Add(nodepartmin);
                                });
                            }
                        }
                        // Parts have no one-sided records, so an added part and a deleted one with
                        // the same name stay two separate entries, each paired with an empty node
                        // later.
                        CopyNode(nodepartmax, nodepartmin, dbdata["ID_PCE_DEB"], ref addnodemax);
                        CopyNode(nodepartmin, nodepartmax, dbdata["ID_PCE_FIN"], ref addnodemin);
                        #endregion
                    }
                }
                finally
                {
                    // Whether reading succeeds or throws, the reader is closed and
                    // Project_Factory.DropTempoForRevisionComparaison is called, so each
                    // comparison ends with that call.
                    dbdata.Close();
                    dbdata.Dispose();
                    Project_Factory.DropTempoForRevisionComparaison();
                }
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the UI thread, so the trees are changed here directly.
        /// It also runs when DoWork threw, and it reads Nodes[0], so it expects each tree to have a
        /// root project node.
        /// </summary>
        private void bgwAdd_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // ExploreNode must run before the trees are unfrozen and before the log is enabled,
            // because GetChangeLog reads NodeAttached on every node without a null check.
            ExploreNode(Form.compareControl1.AdvTreeLeft.Nodes[0] as SpCompareNode);
            ExploreNode(Form.compareControl1.AdvTreeRight.Nodes[0] as SpCompareNode);

            Form.compareControl1.AdvTreeRight.Nodes[0].Expand();
            Form.compareControl1.AdvTreeLeft.Nodes[0].Expand();

            // These calls undo the wait animation and the BeginUpdate calls queued at the start of
            // DoWork.
            Form.compareControl1.AdvTreeLeft.EnableWaitAnim = false;
            Form.compareControl1.AdvTreeLeft.EndUpdate();
            Form.compareControl1.AdvTreeRight.EnableWaitAnim = false;
            Form.compareControl1.AdvTreeRight.EndUpdate();
            Form.compareControl1.AdvTreeLeft.Focus();

            // From here on a log can be exported from the completed trees.
            Form.btnLog.Enabled = true;
        }

        /// <summary>
        /// Shows a save dialog and writes the text change log built from the left tree; any
        /// exception on the way is shown in a message box instead of being raised.
        /// </summary>
        private void btnLog_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog dialog = new SaveFileDialog();
                // The suggested name has no extension; for example, a ComNam of P1 with revisions
                // 3 and 5 gives P1_3_5.
                dialog.FileName = string.Format("{0}_{1}_{2}", ComNam, m_RevisionNumberMin, RevNumMax);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    ChangeLogList changeLog = GetChangeLog();
                    if (changeLog != null)
                    {
                        // StreamWriter created from a path replaces any file that already exists
                        // there.
                        using (StreamWriter writer = new StreamWriter(dialog.FileName))
                        {
                            writer.Write(changeLog.ToString());
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                ElnoRa.MessageBox.Show(exc);
            }
        }

        /// <summary>
        /// Builds the list of the changes shown in the trees
        /// </summary>
        private ChangeLogList GetChangeLog()
        {
            // Walks the left tree from project to drawing to assembly to part and records each
            // change against its parent entity. Deletions are found through the counterpart node,
            // because a deleted entity exists only in the right tree.
            ChangeLogList changeLog = new ChangeLogList();

            // The walk covers only the left tree's roots; changes that exist only in the right
            // tree are reached through NodeAttached.
            foreach (Node projectItem in Form.compareControl1.AdvTreeLeft.Nodes)
            {
                SpCompareNode nodeproject = projectItem as SpCompareNode;
                if (nodeproject == null)
                {
                    continue;
                }

                // Roots with a blank label are skipped together with everything below them.
                string projectName = nodeproject.Text;
                if (string.IsNullOrWhiteSpace(projectName))
                {
                    continue;
                }

                foreach (Node drawingItem in nodeproject.Nodes)
                {
                    SpCompareNode nodedrawing = drawingItem as SpCompareNode;
                    if (nodedrawing == null)
                    {
                        continue;
                    }

                    // A drawing deleted from the minimum side shows up as an empty counterpart in
                    // the left tree, so its old quantity is read from the right-hand node.
                    if (nodedrawing.NodeAttached.StateNode == StateNode.Delete)
                    {
                        // Without per-drawing quantities, a drawing counts as one, so an add or
                        // delete is logged as a change between 0 and 1.
                        int oldQuantity = 1;
                        if (Param.bQuantitePlan)
                        {
                            oldQuantity = Convert.ToInt32(nodedrawing.NodeAttached.Cells[1].Text);
                        }
                        changeLog.Add(ChangeLogEntityType.Project, projectName, new QuantityChangeAction(nodedrawing.NodeAttached.Text, oldQuantity, 0));
                    }
                    if (nodedrawing.StateNode == StateNode.Add)
                    {
                        int newQuantity = 1;
                        if (Param.bQuantitePlan)
                        {
                            newQuantity = Convert.ToInt32(nodedrawing.Cells[1].Text);
                        }
                        changeLog.Add(ChangeLogEntityType.Project, projectName, new QuantityChangeAction(nodedrawing.Text, 0, newQuantity));
                    }
                    // An updated drawing is always registered under the Drawing type with no
                    // action, so it prints with a bare dash line unless other actions join it.
                    if (nodedrawing.StateNode == StateNode.Update)
                    {
                        int oldQuantity = 1;
                        int newQuantity = 1;
                        if (Param.bQuantitePlan)
                        {
                            oldQuantity = Convert.ToInt32(nodedrawing.NodeAttached.Cells[1].Text);
                            newQuantity = Convert.ToInt32(nodedrawing.Cells[1].Text);
                        }
                        // A null action only creates the entity entry in ChangeLogList.Add.
                        changeLog.Add(ChangeLogEntityType.Drawing, nodedrawing.NodeAttached.Text, null);
                        if (oldQuantity != newQuantity)
                        {
                            changeLog.Add(ChangeLogEntityType.Project, projectName, new QuantityChangeAction(nodedrawing.NodeAttached.Text, oldQuantity, newQuantity));
                        }
                    }

                    // A drawing with a blank label is not descended into, so its assemblies and
                    // parts add no entries.
                    string drawingName = nodedrawing.Text;
                    if (string.IsNullOrWhiteSpace(drawingName))
                    {
                        continue;
                    }

                    // Assemblies are logged under the name of their drawing on the left side.
                    foreach (Node assemblyItem in nodedrawing.Nodes)
                    {
                        SpCompareNode nodeassembly = assemblyItem as SpCompareNode;
                        if (nodeassembly == null)
                        {
                            continue;
                        }

                        // Assemblies always have a quantity cell, so cell 1 is converted directly;
                        // a text that is not a number throws and ends the export in the message
                        // box.
                        if (nodeassembly.NodeAttached.StateNode == StateNode.Delete)
                        {
                            changeLog.Add(ChangeLogEntityType.Drawing, drawingName, new QuantityChangeAction(nodeassembly.NodeAttached.Text, Convert.ToInt32(nodeassembly.NodeAttached.Cells[1].Text), 0));
                        }
                        if (nodeassembly.StateNode == StateNode.Add)
                        {
                            int newQuantity = Convert.ToInt32(nodeassembly.Cells[1].Text);
                            changeLog.Add(ChangeLogEntityType.Drawing, drawingName, new QuantityChangeAction(nodeassembly.Text, 0, newQuantity));
                        }
                        // When an updated assembly keeps the same quantity, only its own entry is
                        // added, and none at all if OnlyQuantityChanged is set.
                        if (nodeassembly.StateNode == StateNode.Update)
                        {
                            int oldQuantity = Convert.ToInt32(nodeassembly.NodeAttached.Cells[1].Text);
                            int newQuantity = Convert.ToInt32(nodeassembly.Cells[1].Text);
                            if (nodeassembly.OnlyQuantityChanged == false)
                            {
                                changeLog.Add(ChangeLogEntityType.Assembly, nodeassembly.NodeAttached.Text, null);
                            }
                            if (oldQuantity != newQuantity)
                            {
                                changeLog.Add(ChangeLogEntityType.Drawing, drawingName, new QuantityChangeAction(nodeassembly.NodeAttached.Text, oldQuantity, newQuantity));
                            }
                        }

                        string assemblyName = nodeassembly.Text;
                        if (string.IsNullOrWhiteSpace(assemblyName))
                        {
                            continue;
                        }

                        // Parts are logged under the name of their assembly on the left side.
                        foreach (Node partItem in nodeassembly.Nodes)
                        {
                            SpCompareNode nodepart = partItem as SpCompareNode;
                            if (nodepart == null)
                            {
                                continue;
                            }

                            // A part deleted on the minimum side reports its old quantity with a
                            // new quantity of 0.
                            if (nodepart.NodeAttached.StateNode == StateNode.Delete)
                            {
                                changeLog.Add(ChangeLogEntityType.Assembly, assemblyName, new QuantityChangeAction(nodepart.NodeAttached.Text, Convert.ToInt32(nodepart.NodeAttached.Cells[1].Text), 0));
                            }
                            if (nodepart.StateNode == StateNode.Add)
                            {
                                int newQuantity = Convert.ToInt32(nodepart.Cells[1].Text);
                                changeLog.Add(ChangeLogEntityType.Assembly, assemblyName, new QuantityChangeAction(nodepart.Text, 0, newQuantity));
                            }
                            // For an updated part, only the cells that carry a highlight style are
                            // reported; cell 0 is the label and is never checked.
                            if (nodepart.StateNode == StateNode.Update)
                            {
                                if (nodepart.OnlyQuantityChanged == false)
                                {
                                    changeLog.Add(ChangeLogEntityType.Part, nodepart.Text, null);
                                }

                                for (int index = 1; index < nodepart.Cells.Count; index++)
                                {
                                    Cell cell = nodepart.Cells[index];
                                    // Cells with the left tree's plain node style or with no style
                                    // are treated as unchanged; UpdateSameNode uses the same plain
                                    // style to mark an unchanged quantity.
                                    if (cell.StyleNormal == Form.compareControl1.AdvTreeLeft.NodeStyle
                                        || cell.StyleNormal == null)
                                    {
                                        continue;
                                    }

                                    string oldValue = nodepart.NodeAttached.Cells[index].Text;
                                    string newValue = nodepart.Cells[index].Text;

                                    // Cell 1 is the quantity and is logged against the assembly as
                                    // a quantity change; all other cells become property changes
                                    // of the part.
                                    if (index == 1)
                                    {
                                        changeLog.Add(ChangeLogEntityType.Assembly, assemblyName, new QuantityChangeAction(nodepart.Text, Convert.ToInt32(oldValue), Convert.ToInt32(newValue)));
                                    }
                                    else
                                    {
                                        // Only indices 2 to 8 reach this switch, since index 1 is
                                        // handled above. An index above 8 leaves the name null,
                                        // which TradWord rejects with an exception.
                                        string propertyName = null;
                                        switch (index)
                                        {
                                            case 1:
                                                propertyName = "Quantity";
                                                break;
                                            case 2:
                                                propertyName = "Length";
                                                break;
                                            case 3:
                                                propertyName = "Width";
                                                break;
                                            case 4:
                                                propertyName = "Alpha";
                                                break;
                                            case 5:
                                                propertyName = "Mass";
                                                break;
                                            case 6:
                                                propertyName = "V1";
                                                break;
                                            case 7:
                                                propertyName = "Slit";
                                                break;
                                            case 8:
                                                propertyName = "Nid";
                                                break;
                                        }
                                        // Property names are translated through the cached lookup.
                                        // Two changes to the same property of one part keep only
                                        // the first, because ChangeLog stores actions by name.
                                        changeLog.Add(ChangeLogEntityType.Part, nodepart.Text, new PropertyValueChangeAction(ChangeLogList.TradWord(propertyName), oldValue, newValue));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The result is never null here, even when the trees show no changes.
            return changeLog;
        }

        /// <summary>
        /// Attaches or detaches a node from its counterpart node
        /// </summary>
        private void CopyNode(SpCompareNode node, SpCompareNode nodeToAttach, object id, ref bool addnode)
        {
            // Pairing is done only when a node was created on this side in the current row. A null
            // ID on the other side means this entity has no counterpart in this row, so any
            // earlier pairing is removed.
            if (addnode && node != null)
            {
                if (id != DBNull.Value)
                {
                    node.NodeAttached = nodeToAttach;
                }
                else
                {
                    node.NodeAttached = null;
                }
            }
            // The flag is cleared even when nothing was created, so the next CopyNode call on this
            // side sees only nodes made at its own level.
            addnode = false;
        }

        /// <summary>
        /// Creates an empty counterpart node for each node without one
        /// </summary>
        private void ExploreNode(SpCompareNode node)
        {
            // Recursion stops at a node without a counterpart, because there is no tree on the
            // other side to insert into.
            if (node == null || node.NodeAttached == null)
            {
                return;
            }

            // Node.Count is read again on every pass, because placeholders are inserted only into
            // the counterpart's list, never into this one.
            for (int index = 0; index < node.Nodes.Count; index++)
            {
                SpCompareNode child = node.Nodes[index] as SpCompareNode;
                if (child == null)
                {
                    continue;
                }

                // Each unpaired child gets an empty node of the same level, inserted at the same
                // index in the counterpart's children. For example, a child at index 2 with no
                // partner gets a placeholder at index 2 on the other side, so rows line up when
                // both children lists have the same order.
                if (child.NodeAttached == null)
                {
                    SpCompareNode emptynode = new SpCompareNode();
                    emptynode.Level = child.Level;
                    emptynode.NodeAttached = child;
                    // Insert needs the counterpart list to have at least as many children as the
                    // index, which holds when the earlier children were paired or padded in order.
                    node.NodeAttached.Nodes.Insert(index, emptynode);
                    child.NodeAttached = emptynode;
                }
                // The recursion continues below both paired and newly padded children, so a
                // deleted or added branch is padded all the way down.
                ExploreNode(child);
            }
        }

        /// <summary>
        /// Links two nodes and marks them as same or modified
        /// </summary>
        private void UpdateSameNode(CompareRevisionObject objectmin, CompareRevisionObject objectmax, SpCompareNode nodemax, SpCompareNode nodemin)
        {
            // Nothing happens unless both one-sided records are alive, which means a drawing or
            // assembly missing on one side has met a missing one on the other side.
            if (objectmin != null && objectmax != null)
            {
                nodemax.NodeAttached = nodemin;
                nodemin.NodeAttached = nodemax;

                // The two nodes are marked as the same entity when the records compare equal with
                // the == operator, and the method returns before any state or style is set.
                if (objectmin == objectmax)
                {
                    nodemax.SetSameNode();
                    nodemin.SetSameNode();
                    return;
                }

                // Otherwise the earlier Add and Delete states are replaced by Update on both
                // sides.
                nodemax.StateNode = StateNode.Update;
                nodemin.StateNode = StateNode.Update;

                // Drawings have no quantity cell unless Param.bQuantitePlan is set, so the style
                // step is skipped when either node lacks cell 1.
                if (nodemax.Cells.Count <= 1 || nodemin.Cells.Count <= 1)
                {
                    return;
                }

                // A quantity that differs takes the label cell's style, which GetChangeLog reads
                // as changed; an equal quantity gets the left tree's plain style, which it reads
                // as unchanged.
                if (objectmin.Quantity != objectmax.Quantity)
                {
                    nodemax.Cells[1].StyleNormal = nodemax.Cells[0].StyleNormal;
                    nodemin.Cells[1].StyleNormal = nodemin.Cells[0].StyleNormal;
                }
                else
                {
                    nodemax.Cells[1].StyleNormal = Form.compareControl1.AdvTreeLeft.NodeStyle;
                    nodemin.Cells[1].StyleNormal = Form.compareControl1.AdvTreeLeft.NodeStyle;
                }
            }
        }

        /// <summary>
        /// Groups changes first by entity type and then by entity name, so one entity collects all
        /// its actions into a single ChangeLog.
        /// </summary>
        private class ChangeLogList
        {
            // Key: EntityType --> Object: Dictionary of [Key: EntityName --> Object: List of Revision Changes]
            private Dictionary<ChangeLogEntityType, Dictionary<string, ChangeLog>> dictEntity = new Dictionary<ChangeLogEntityType, Dictionary<string, ChangeLog>>();

            public ChangeLogList()
            {
            }

            /// <summary>
            /// Adds a change of an entity to a list
            /// </summary>
            /// <param name="entityType">type of the entity whose name is included in the change</param>
            /// <param name="entityName">name of the entity</param>
            /// <param name="action">description of the change</param>
            public bool Add(ChangeLogEntityType entityType, string entityName, ChangeLogAction action)
            {
                // The inner dictionary for a type is created on first use, so ToString shows only
                // the types that received at least one Add call.
                Dictionary<string, ChangeLog> dictEntityType = null;
                if (dictEntity.ContainsKey(entityType) == false)
                {
                    dictEntityType = new Dictionary<string, ChangeLog>();
                    dictEntity.Add(entityType, dictEntityType);
                }
                else
                {
                    dictEntityType = dictEntity[entityType];
                }

                // The first call for a name creates its ChangeLog, and later calls reuse it; names
                // are matched exactly as given, before the trim in the ChangeLog constructor.
                ChangeLog entity = null;
                if (dictEntityType.ContainsKey(entityName) == false)
                {
                    entity = new ChangeLog(entityType, entityName);
                    dictEntityType.Add(entityName, entity);
                }
                else
                {
                    entity = dictEntityType[entityName];
                }

                // It returns true only when a new action was stored; a null action or a duplicate
                // name returns false.
                if (action != null)
                {
                    return entity.AddAction(action);
                }

                return false;
            }

            /// <summary>
            /// Gets all the changes
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // The output is a dashed line, then for each type a translated heading, a dashed
                // line, one block per entity separated by blank lines, and a closing dashed line,
                // in the dictionaries' enumeration order.
                StringBuilder sb = new StringBuilder();

                sb.AppendLine("------------");
                foreach (KeyValuePair<ChangeLogEntityType, Dictionary<string, ChangeLog>> revisionData in dictEntity)
                {
                    // The enum value goes through Traduction.GetTradEnumKeyWord and then through
                    // the cached lookup below.
                    sb.AppendLine(TradWord(Traduction.GetTradEnumKeyWord(revisionData.Key)));
                    sb.AppendLine("------------");

                    foreach (KeyValuePair<string, ChangeLog> entityData in revisionData.Value)
                    {
                        sb.AppendLine(string.Empty);
                        sb.Append(entityData.Value.ToString());
                    }
                    sb.AppendLine(string.Empty);
                    sb.AppendLine("------------");
                }
                return sb.ToString();
            }

            /// <summary>
            /// The cache is static, so a translation is fetched once per word and kept for the
            /// whole process, including after Param.MainLanguage changes.
            /// </summary>
            private static Dictionary<string, string> translations = new Dictionary<string, string>();

            /// <summary>
            /// Gets the translation of a word defined using KeyWord attribute
            /// </summary>
            /// <param name="word">word to translate</param>
            /// <returns>Translation if exists</returns>
            public static string TradWord(string word)
            {
                // A null word throws, which is how an unmapped part cell index in GetChangeLog
                // ends the export.
                if (word == null)
                {
                    throw new ArgumentNullException("wordshouldbenotnull");
                }

                // On a cache miss, the translation for Param.MainLanguage is fetched from
                // Trad_Factory and stored, even when the result is null or empty.
                if (translations.ContainsKey(word) == false)
                {
                    translations.Add(word, NormeLin.Base.Trad.Trad_Factory.GetStringTradLangCle(Param.MainLanguage, word));
                }

                return translations[word];
            }
        }

        /// <summary>
        /// Holds the actions recorded for one named entity, grouped by change type and then keyed
        /// by action name.
        /// </summary>
        private class ChangeLog
        {
            /// <summary>
            /// Because actions are keyed by name within a change type, an entity keeps at most one
            /// quantity action and at most one property action per name.
            /// </summary>
            private Dictionary<ChangeLogType, Dictionary<string, ChangeLogAction>> dictAction;

            private ChangeLogEntityType mvarEntityType;

            /// <summary>
            /// Gets or sets the change type
            /// </summary>
            public ChangeLogEntityType EntityType
            {
                get { return mvarEntityType; }
                private set { mvarEntityType = value; }
            }

            private string mvarEntityName;

            /// <summary>
            /// Gets or sets the name of the entity changed
            /// </summary>
            public string EntityName
            {
                get { return mvarEntityName; }
                private set { mvarEntityName = value; }
            }

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="entityType">type of entity to change</param>
            /// <param name="entityName">name of entity to change</param>
            public ChangeLog(ChangeLogEntityType entityType, string entityName)
            {
                // A null name throws here, because Trim is called on it.
                EntityName = entityName.Trim();
                dictAction = new Dictionary<ChangeLogType, Dictionary<string, ChangeLogAction>>();
                EntityType = entityType;
            }

            /// <summary>
            /// Adds a change of a revision
            /// </summary>
            /// <param name="action">description of the change</param>
            public bool AddAction(ChangeLogAction action)
            {
                if (action == null)
                {
                    throw new ArgumentNullException("action");
                }

                // The inner dictionary for a change type is created the first time an action of
                // that type is added.
                Dictionary<string, ChangeLogAction> dictChangeType = null;
                if (dictAction.ContainsKey(action.ChangeType) == false)
                {
                    dictChangeType = new Dictionary<string, ChangeLogAction>();
                    dictAction.Add(action.ChangeType, dictChangeType);
                }
                else
                {
                    dictChangeType = dictAction[action.ChangeType];
                }

                // The first action with a given name is kept and later ones return false; for
                // example, a second quantity change for a part with the same label under one
                // assembly is dropped.
                if (dictChangeType.ContainsKey(action.Name) == false)
                {
                    dictChangeType.Add(action.Name, action);
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Gets all changes for the revision
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // The output is the entity name followed by a colon, then one indented dash line
                // per action, or a single bare dash when the entity was registered without
                // actions.
                bool hasActions = false;
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(EntityName.ToString() + " :");
                foreach (KeyValuePair<ChangeLogType, Dictionary<string, ChangeLogAction>> entityAction in dictAction)
                {
                    foreach (KeyValuePair<string, ChangeLogAction> action in entityAction.Value)
                    {
                        hasActions = true;
                        sb.AppendLine("  - " + action.Value.ToString());
                    }
                }
                if (hasActions == false)
                {
                    sb.AppendLine("  -");
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The change type and the trimmed name together decide where ChangeLog stores an action
        /// and which later action counts as a duplicate.
        /// </summary>
        private abstract class ChangeLogAction
        {
            private ChangeLogType mvarChangeType;

            public ChangeLogType ChangeType
            {
                get { return mvarChangeType; }
                private set { mvarChangeType = value; }
            }

            private string mvarName;

            public string Name
            {
                get { return mvarName; }
                private set { mvarName = value; }
            }

            public ChangeLogAction(ChangeLogType changeType, string name)
            {
                ChangeType = changeType;
                // The name is trimmed, so labels that differ only in surrounding spaces become the
                // same key within one ChangeLog; a null name throws.
                Name = name.Trim();
            }
        }

        /// <summary>
        /// Records a count going from an old value to a new one, where 0 on either side stands for
        /// deletion or addition.
        /// </summary>
        private class QuantityChangeAction : ChangeLogAction
        {
            public string EntityName
            {
                get { return Name; }
            }

            private int mvarOldQuantity;

            public int OldQuantity
            {
                get { return mvarOldQuantity; }
                private set { mvarOldQuantity = value; }
            }

            private int mvarNewQuantity;

            public int NewQuantity
            {
                get { return mvarNewQuantity; }
                private set { mvarNewQuantity = value; }
            }

            public QuantityChangeAction(string entityName, int oldQuantity, int newQuantity)
                : base(ChangeLogType.QuantityChanged, entityName)
            {
                OldQuantity = oldQuantity;
                NewQuantity = newQuantity;
            }

            public override string ToString()
            {
                // A new quantity of 0 is shown as deleted with the old quantity, and that check
                // comes first, so both quantities being 0 also prints as deleted.
                if (NewQuantity == 0)
                {
                    return string.Format("{0} : {1} ({2})", EntityName, ChangeLogList.TradWord(KeyWord.Deleted), OldQuantity);
                }
                if (OldQuantity == 0)
                {
                    return string.Format("{0} : {1} ({2})", EntityName, ChangeLogList.TradWord(KeyWord.AddedW), NewQuantity);
                }

                // Any other pair prints as the name, the translated Quantity keyword and the two
                // counts; for example, a quantity going from 2 to 3 ends in 2 -> 3.
                return string.Format("{0} : {1} {2} -> {3}",
                    new object[]{
                        EntityName,
                        ChangeLogList.TradWord(KeyWord.Quantity),
                        OldQuantity,
                        NewQuantity});
            }
        }

        /// <summary>
        /// Records a named property whose displayed text changed; the name is the translated
        /// property name given by GetChangeLog.
        /// </summary>
        private class PropertyValueChangeAction : ChangeLogAction
        {
            public string PropertyName
            {
                get { return Name; }
            }

            private string mvarOldValue;

            public string OldValue
            {
                get { return mvarOldValue; }
                private set { mvarOldValue = value; }
            }

            private string mvarNewValue;

            public string NewValue
            {
                get { return mvarNewValue; }
                private set { mvarNewValue = value; }
            }

            public PropertyValueChangeAction(string propertyName, string oldValue, string newValue)
                : base(ChangeLogType.PropertyChanged, propertyName)
            {
                // The values are trimmed, but null is kept, so it prints as an empty string around
                // the arrow.
                OldValue = oldValue != null ? oldValue.Trim() : null;
                NewValue = newValue != null ? newValue.Trim() : null;
            }

            public override string ToString()
            {
                // For example, a length going from 100 to 120 prints as the property name followed
                // by (100 -> 120).
                return PropertyName + " (" + OldValue + " -> " + NewValue + ")";
            }
        }


        /// <summary>
        /// The order of these values does not fix the order of the log sections; ToString follows
        /// the order in which types were first added.
        /// </summary>
        private enum ChangeLogEntityType
        {
            [TradKeyWordAttribute("Affaire")]
            Project,
            [TradKeyWordAttribute("Plan")]
            Drawing,
            [TradKeyWordAttribute("Assemblage")]
            Assembly,
            [TradKeyWordAttribute("Piece")]
            Part
        }

        /// <summary>
        /// Keys the first level of ChangeLog's action dictionary, so each change type has its own
        /// set of names.
        /// </summary>
        private enum ChangeLogType
        {
            QuantityChanged,
            PropertyChanged
        }
    }
}
