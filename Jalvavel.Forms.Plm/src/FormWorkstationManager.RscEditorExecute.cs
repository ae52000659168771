/*
 * Drives an external resource editor from a workstation manager form, and saves hole parameter
 * sets and plate gap values. The three RscEditor handlers share the m_rscEditorProxy field. Each
 * one closes and releases any running editor, builds a new proxy for the current workstation, and
 * starts it with an action name, either in process or through ActcutManager depending on process
 * bitness. HmiNew compares the tool file's tool list with the hole parameter table and saves
 * through a comparer chosen by workstation type. HmiQuit and HmiExecute save the plate gap table.
 * Each save waits until pending form edits are resolved and runs on the UI thread while
 * NormeLinBase binding is suspended.
 */
using WorkstationType = ValvoNia.Base.WorkstationType;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

using NormeLin.Plm;

using Jalvavel.Forms.Data;

using Jalvavel.Fnc.Tools;
using NormeLin.Plm.PlateNesting;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;

using MessageBox = ElnoRa.Data.MessageBox;
using WorkstationView = NormeLin.Plm.WorkstationView;
using WsHoleParamset = NormeLin.Plm.WsHoleParamset;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region CncBase

        /// <summary>
        /// Replaces any running editor with a new one for the current workstation and starts it
        /// with the Execute action.
        /// </summary>
        private void RscEditorExecute(object sender, EventArgs e)
        {
            // The enum name becomes the argument passed to the editor, so here solrozoFile ends up
            // as "Execute" after the ToString call below.
            RscEditorTypeAction rscEditorTypeAction = RscEditorTypeAction.Execute;
            string solrozoFile = null;

            try
            {
                // Cursor and button are restored in the finally block whether the start succeeds,
                // fails, or the old editor cannot be closed.
                Form.Cursor = Cursors.WaitCursor;
                Form.btnCutMachine.Enabled = false;

                if (m_rscEditorProxy != default)
                {
                    // Unsubscribing before Close means DisposeRscEditor is not called for this
                    // instance if closing it raises Exited.
                    m_rscEditorProxy.Exited -= DisposeRscEditor;

                    // If closing the old editor throws, the error is logged and rethrown as
                    // InvalidOperationException, which the outer catch shows to the user; the
                    // finally still clears m_rscEditorProxy, so no new editor is started and the next click
                    // begins with no instance.
                    try
                    {
                        m_rscEditorProxy.Obj.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, aps.aicm(107322), aps.aicm(107281), false);
                        throw new InvalidOperationException(aps.aicm(107364));
                    }
                    finally
                    { m_rscEditorProxy = default; }
                }

                // The editor instance is looked up by the workstation name of the current row, so
                // m_currentWorkstation must be set before any of these handlers run.
                m_rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(m_currentWorkstation.WS_NAM.ToString()));

                // The handler is attached only after the new proxy exists, so only the current
                // instance's Exited reaches DisposeRscEditor.
                m_rscEditorProxy.Exited += DisposeRscEditor;
                solrozoFile = rscEditorTypeAction.ToString();

                // A 32-bit process drives the editor object directly; a 64-bit process instead
                // starts the editor through ActcutManager.WaitRunSolrozoProcess with the proxy passed
                // in, so the Run call on the object is only made in-process when the bitness
                // allows it.
                if (Environment.Is64BitProcess == false)
                    m_rscEditorProxy.Obj.Run(solrozoFile);
                else
                    ActcutManager.WaitRunSolrozoProcess(solrozoFile, true, m_rscEditorProxy);
            }
            catch (Exception ex)
            {
                // Any failure is shown here and not rethrown. That includes the
                // InvalidOperationException from the close step and a NullReferenceException when
                // m_currentWorkstation is null.
                MessageBox.Show(ex);
            }
            finally
            {
                Form.Cursor = Cursors.Default;
                Form.btnCutMachine.Enabled = true;
            }
        }

        /// <summary>
        /// Same sequence as RscEditorExecute, but the editor receives "New".
        /// </summary>
        private void RscEditorNew(object sender, EventArgs e)
        {
            RscEditorTypeAction rscEditorTypeAction = RscEditorTypeAction.New;
            string solrozoFile = null;

            try
            {
                Form.Cursor = Cursors.WaitCursor;
                Form.btnCutMachine.Enabled = false;

                if (m_rscEditorProxy != default)
                {
                    m_rscEditorProxy.Exited -= DisposeRscEditor;

                    try
                    {
                        m_rscEditorProxy.Obj.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, aps.aicm(107359), aps.aicm(107402), false);
                        throw new InvalidOperationException(aps.aicm(107421));
                    }
                    finally
                    { m_rscEditorProxy = default; }
                }

                m_rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(m_currentWorkstation.WS_NAM.ToString()));

                m_rscEditorProxy.Exited += DisposeRscEditor;
                solrozoFile = rscEditorTypeAction.ToString();

                if (Environment.Is64BitProcess == false)
                    m_rscEditorProxy.Obj.Run(solrozoFile);
                else
                    ActcutManager.WaitRunSolrozoProcess(solrozoFile, true, m_rscEditorProxy);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                Form.Cursor = Cursors.Default;
                Form.btnCutMachine.Enabled = true;
            }
        }

        /// <summary>
        /// Same sequence with "Quit", except that it disables the clicked menu item instead of
        /// btnCutMachine.
        /// </summary>
        private void RscEditorQuit(object sender, EventArgs e)
        {
            RscEditorTypeAction rscEditorTypeAction = RscEditorTypeAction.Quit;
            string solrozoFile = null;
            // The cast sits outside the try block. If sender is not a ButtonItem, the
            // InvalidCastException leaves the handler without the message box, and no cursor or
            // enable state has been changed yet.
            var sendersMenu = (ButtonItem)sender;
            try
            {
                Form.Cursor = Cursors.WaitCursor;
                sendersMenu.Enabled = false;

                if (m_rscEditorProxy != default)
                {
                    m_rscEditorProxy.Exited -= DisposeRscEditor;

                    try
                    {
                        m_rscEditorProxy.Obj.Close();
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, aps.aicm(107470), aps.aicm(107054), false);
                        throw new InvalidOperationException(aps.aicm(107016));
                    }
                    finally
                    { m_rscEditorProxy = default; }
                }

                m_rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(m_currentWorkstation.WS_NAM.ToString()));

                m_rscEditorProxy.Exited += DisposeRscEditor;
                solrozoFile = rscEditorTypeAction.ToString();

                if (Environment.Is64BitProcess == false)
                    m_rscEditorProxy.Obj.Run(solrozoFile);
                else
                    ActcutManager.WaitRunSolrozoProcess(solrozoFile, true, m_rscEditorProxy);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex);
            }
            finally
            {
                Form.Cursor = Cursors.Default;
                sendersMenu.Enabled = true;
            }
        }

        #region RscEditorHMI

        /// <summary>
        /// Resolves pending edits, then saves the hole parameter set and moves to its tab when
        /// something was actually saved.
        /// </summary>
        private void HmiNew(object sender, EventArgs e)
        {
            // An enabled Cancel button is taken as the sign of unsaved edits on the form.
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            // The flag is read again after ForceUserToSave. If Cancel is still enabled, the save
            // is skipped entirely.
            if (!Form.tsBtnCancel.Enabled)
            {
                if (SaveWsHoleParamset(m_currentWorkstation, m_wsHoleParamsetTable))
                {
                    // The tab switch happens only when SaveWsHoleParamset returned true, meaning a
                    // comparer's Save ran.
                    Form.tsGeneral.SelectedTab = Form.tiWsHoleParamset;
                }
            }
        }

        /// <summary>
        /// Runs the save on the form's UI thread while data binding to NormeLinBase is suspended, and
        /// reports true only when a comparer actually saved.
        /// </summary>
        private bool SaveWsHoleParamset(WorkstationView.WorkstationViewRow workstationViewRow, WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable)
        {
            var retour = false;
            // The delegate writes the captured retour. Form.Invoke waits for the delegate to
            // finish, so the value is set before it is returned.
            Action action = delegate
            {
                retour = 0 < _SaveWsHoleParamset(workstationViewRow, wsHoleParamsetTable, toolFileHandler.FncToolFileRowList);
            };

            try
            {
                SuspendBindingNormeLinBase = true;
                Form.Invoke(action);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }

            return retour;
        }

        /// <summary>
        /// Returns 1 once a comparer's Save has completed, otherwise 0. Exceptions are shown here,
        /// so the caller gets 0 rather than an exception.
        /// </summary>
        private int _SaveWsHoleParamset(WorkstationView.WorkstationViewRow workstationViewRow, WsHoleParamset.WsHoleParamset_Table wsHoleParamsetTable, List<FncToolFileRow> fncToolFileRowList)
        {
            int retour = 0;
            try
            {
                // The caller has already set this flag. The finally block here resets it to false
                // when this method ends.
                SuspendBindingNormeLinBase = true;

                // Cutting machines compare FncTool lists. Every other workstation type uses the
                // generic plate nesting list.
                if (workstationViewRow.GetWorkstationType().Type == WorkstationType.WsType.CuttingMachine)
                {
                    #region Punch Table (as is) and Channel Param File (as is to be)

                    // Rows whose ToFncTool returns null are dropped, and tools that
                    // FncToolKeyComparer considers equal keep only their first occurrence.
                    var currentToolList = fncToolFileRowList.Select(ffr => ffr.ToFncTool()).Where(ft => ft != null).Distinct(new FncToolKeyComparer()).ToList();
                    // Each table row becomes an FncTool, with its columns trimmed or converted.
                    // Numeric conversions get a default argument of 0, except Life, which gets -1.
                    var nextToolList = wsHoleParamsetTable.Select(pr => new FncTool()
                    {
                        Type = (ToolType)pr.WSH_TYP.ToInt32(0),
                        TS = pr.WSH_OUTIL.ToString().Trim(),
                        COD = pr.WSH_COD.ToString().Trim(),
                        DN = pr.WSH_DIA.ToDouble(0d),
                        EMin = pr.WSH_E_MIN.ToDouble(0d),
                        EMax = pr.WSH_E_MAX.ToDouble(0d),
                        DMin = pr.WSH_MIN.ToDouble(0d),
                        DMax = pr.WSH_MAX.ToDouble(0d),
                        HStart = pr.WSH_DEBH.ToDouble(0d),
                        HEnd = pr.WSH_FINH.ToDouble(0d),
                        Speed = pr.WSH_VIT.ToDouble(0d),
                        Angle = pr.WSH_ANG.ToDouble(0d),
                        Height = pr.WSH_LEN.ToDouble(0d),
                        Len = pr.WSH_LEN.ToDouble(0d),
                        Width = pr.WSH_WID.ToDouble(0d),
                        Life = pr.WSH_LIFE.ToInt32(-1)
                    }).ToList();

                    // Both lists must be non-empty. For example, a table with rows but an empty
                    // tool file skips the comparison and the method returns 0.
                    if (currentToolList != null && currentToolList.Count > 0 && nextToolList != null && nextToolList.Count > 0)
                    {
                        var toolListComparer = new FncToolListComparer(nextToolList, currentToolList);
                        // Saving happens only when Compare(true) returns true.
                        if (toolListComparer.Compare(true))
                        {
                            // retour is set after Save returns, so an exception from Save leaves
                            // it at 0.
                            Form.Invoke((Action)delegate { toolListComparer.Save(); retour = 1; });
                        }
                    }

                    #endregion
                }
                else
                {
                    #region Plate Bend Table

                    // Builds the current list from the tool file rows. The next list is built from
                    // the table only if the current list has entries.
                    GenericToolList currentGenericToolList = PlateNestingHelper.CreateFrom(fncToolFileRowList);

                    GenericToolListComparer genericToolListComparer = null;
                    // When the current list is null or empty, the comparer stays null and the
                    // method returns 0.
                    if (currentGenericToolList != null && 0 < currentGenericToolList.Count)
                    {
                        var nextGenericToolList = PlateNestingHelper.CreateFrom(wsHoleParamsetTable, ToolCompareType.ToolName);

                        genericToolListComparer = new GenericToolListComparer(nextGenericToolList, currentGenericToolList);
                        // The result of Compare is ignored here. Unlike the cutting machine
                        // branch, Save runs whenever a comparer was created.
                        genericToolListComparer.Compare(true);
                    }

                    if (genericToolListComparer != null)
                        Form.Invoke((Action)delegate { genericToolListComparer.Save(); retour = 1; });

                    #endregion
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception);
            }
            finally
            {
                SuspendBindingNormeLinBase = false;
            }

            return retour;
        }

        /// <summary>
        /// Saves the plate gap values in m_wsPlateGapTable after pending edits are resolved; HmiExecute does the
        /// same. If m_wsPlateGapTable is null or the edits are still pending, nothing happens.
        /// </summary>
        private void HmiQuit(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                if (m_wsPlateGapTable != null)
                {
                    Action action = delegate
                    {
                        // A new adapter on SpDatabase is created for each save, inside the
                        // delegate, so it is built on the UI thread.
                        var wsPlateGapTadp = new WsPlateGapTableAdapter(SpDatabase);
                        wsPlateGapTadp.SaveValue(m_wsPlateGapTable);
                    };

                    try
                    {
                        SuspendBindingNormeLinBase = true;
                        Form.Invoke(action);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception);
                    }
                    finally
                    {
                        SuspendBindingNormeLinBase = false;
                    }
                }
            }
        }

        private void HmiExecute(object sender, EventArgs e)
        {
            if (Form.tsBtnCancel.Enabled)
            {
                ForceUserToSave();
            }

            if (!Form.tsBtnCancel.Enabled)
            {
                if (m_wsPlateGapTable != null)
                {
                    Action action = delegate
                    {
                        // The same save as in HmiQuit: a fresh WsPlateGapTableAdapter writes
                        // m_wsPlateGapTable through Form.Invoke while binding is suspended.
                        var wsPlateGapTadp = new WsPlateGapTableAdapter(SpDatabase);
                        wsPlateGapTadp.SaveValue(m_wsPlateGapTable);
                    };

                    try
                    {
                        SuspendBindingNormeLinBase = true;
                        Form.Invoke(action);
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception);
                    }
                    finally
                    {
                        SuspendBindingNormeLinBase = false;
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
