/*
 * Builds and tears down the contract explorer tree and routes its node events into the manager's
 * selection logic. CreateSelectionTree configures the tree from the form's toolbar state and the
 * user's creation rights, then subscribes five handlers. EndPartSelection removes those same five
 * and disposes the control, so the two calls must be paired. Click, double-click and selection
 * change turn the tree's node path into five Element values passed to Select, while a drop reloads
 * the view only when the drop target lies on the branch being shown. The remaining methods toggle
 * dock panel visibility and restart the refresh timer.
 */
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, IAssemblyActionContext
    {
        /// <summary>
        /// Stores the new tree in contractExplorer, where the event handlers and EndPartSelection
        /// find it, and returns it for docking. Each AllowCopy flag requires the matching function
        /// object to exist and to have bCreation set, so a null function turns copying off for that
        /// level. SetTreeEditAccess runs only after every property and handler is in place.
        /// </summary>
        Control CreateSelectionTree()
        {
            contractExplorer = new DBtvContractExplorer
            {
                Size = new Size(215, 603),
                Name = "DBtvContractExplorer1",
                TabIndex = 0,
            };
            contractExplorer.Contract = true;
            contractExplorer.CpyId = -1;
            contractExplorer.AllowDrag = true;
            contractExplorer.AllowDrop = true;
            // The archived toggle is read once here; checking or unchecking it later does not
            // reach this tree through this method.
            contractExplorer.IncludeArchived = Form.btnArcdProjects.Checked;
            contractExplorer.Cursor = Cursors.Arrow;
            contractExplorer.Dock = DockStyle.Fill;
            contractExplorer.Location = new Point(0, 0);
            // The tree is enabled only while the save button is disabled, so the user cannot move
            // the selection while a save is pending.
            contractExplorer.Enabled = !Form.tsBtnSave.Enabled;
            contractExplorer.MultiSelect = true;
            contractExplorer.Contract = previewLoaded;
            contractExplorer.NodeClick += new NodeClickEventHandler(TreeManager_NodeClick);
            contractExplorer.NodeKeyDown += new NodeKeyDownEventHandler(TreeManager_KeyDown);
            contractExplorer.NodeDoubleClick += new NodeClickEventHandler(TreeManager_NodeDoubleClick);
            contractExplorer.NodeDrop += new NodeDropEventHandler(TreeManager_NodeDrop);
            contractExplorer.SelectionChanged += new NodeClickEventHandler(TreeManager_SelectionChanged);
            contractExplorer.CpyId = ValvoNia.Base.CurrentCompany.ID;

            contractExplorer.AllowCopyProject = projectFunction != null && projectFunction.bCreation;
            contractExplorer.AllowCopyDrawing = drawingFunction != null && drawingFunction.bCreation;
            contractExplorer.AllowCopyAssembly = assemblyFunction != null && assemblyFunction.bCreation;
            contractExplorer.AllowCopyPart = partFunction != null && partFunction.bCreation;

            SetTreeEditAccess();

            return contractExplorer;
        }
        /// <summary>
        /// Handlers are removed with new delegate instances, which works because C# delegate
        /// removal matches on target and method, not on instance. The null check makes a second
        /// call do nothing, and clearing the field lets CreateSelectionTree build a fresh tree.
        /// </summary>
        void EndPartSelection()
        {
            if (contractExplorer != null)
            {
                contractExplorer.NodeClick -= new NodeClickEventHandler(TreeManager_NodeClick);
                contractExplorer.NodeKeyDown -= new NodeKeyDownEventHandler(TreeManager_KeyDown);
                contractExplorer.SelectionChanged -= new NodeClickEventHandler(TreeManager_SelectionChanged);
                contractExplorer.NodeDoubleClick -= new NodeClickEventHandler(TreeManager_NodeDoubleClick);
                contractExplorer.NodeDrop -= new NodeDropEventHandler(TreeManager_NodeDrop);
                contractExplorer.Dispose();
                contractExplorer = null;
            }
        }
        /// <summary>
        /// Switches to the contract tab before selecting, then opens the node at the level that was
        /// double-clicked. Every Element uses ProjectGuid.Null, so each one is identified only by
        /// its name and ID.
        /// </summary>
        void TreeManager_NodeDoubleClick(object sender, NodeClickEventArgs e)
        {
            Form.tabStripGeneral.SelectedTab = Form.ContratTabItem;
            Select(
                e.SelectedLevel,
                new Element(e.SelectedContractName, ProjectGuid.Null, e.SelectedContractID),
                new Element(e.SelectedProjectName, ProjectGuid.Null, e.SelectedProjectID), 
                new Element(e.SelectedDrawingName, ProjectGuid.Null, e.SelectedDrawingID), 
                new Element(e.SelectedAssemblyName, ProjectGuid.Null, e.SelectedAssemblyID), 
                new Element(e.SelectedPartName, ProjectGuid.Null, e.SelectedPartID),
                forceUpdate: false
                );
        }
        /// <summary>
        /// The tree only drives the selection while the contract tab is showing and edit mode is
        /// off. Otherwise the change is ignored and the views keep their current content.
        /// </summary>
        void TreeManager_SelectionChanged(object sender, NodeClickEventArgs e)
        {
            if ((Form.tabStripGeneral.SelectedTab == Form.ContratTabItem) && !GetEditMode())
            {
                ValvoNia.Base.Enums.Level level = currentLevel;
                // A contract node is opened at project level. Any other node keeps currentLevel,
                // so the detail view stays at its depth while the path changes.
                if (e.SelectedLevel == ValvoNia.Base.Enums.Level.Contract)
                {
                    if ((currentLevel != ValvoNia.Base.Enums.Level.Project) || (currentLevel != ValvoNia.Base.Enums.Level.Contract))
                    {
                        level = ValvoNia.Base.Enums.Level.Project;
                    }
                }
                Select(
                    level,
                    new Element(e.SelectedContractName, ProjectGuid.Null, e.SelectedContractID),
                    new Element(e.SelectedProjectName, ProjectGuid.Null, e.SelectedProjectID),
                    new Element(e.SelectedDrawingName, ProjectGuid.Null, e.SelectedDrawingID),
                    new Element(e.SelectedAssemblyName, ProjectGuid.Null, e.SelectedAssemblyID),
                    new Element(e.SelectedPartName, ProjectGuid.Null, e.SelectedPartID),
                    forceUpdate: false
                    );
            }
        }
        void TreeManager_KeyDown(object sender, NodeKeyDownEventArgs e)
        {
        }
        /// <summary>
        /// The event arguments are not passed on to the action.
        /// </summary>
        void TreeManager_NodeClick(object sender, NodeClickEventArgs e)
        {
            TreeManager_NodeClick_Action();
        }
        /// <summary>
        /// Reloads the current view only when the drop lands on the parent of what is being listed.
        /// For example, when dropping onto a project while drawings are shown, the drop reloads
        /// only if both the contract ID and the project ID match the shown contractElement and
        /// projectElement. Any other combination leaves the view as it is.
        /// </summary>
        void TreeManager_NodeDrop(object sender, NodeDropEventArgs e)
        {
            ValvoNia.Base.Enums.Level sourceLevelSelected;
            sourceLevelSelected = e.ContractElementDefDest.GetSelectedElement().Level;

            // A destination with no selected level reloads the contract-level view when
            // previewLoaded is set, and the project-level view when it is not.
            if ((previewLoaded) && (int)sourceLevelSelected == (int)ValvoNia.Base.Enums.Level.None)
            {
                if (currentLevel == ValvoNia.Base.Enums.Level.Contract)
                {   
                    ReloadCurrentLevel();
                }
            }
            else if ((!previewLoaded) && (int)sourceLevelSelected == (int)ValvoNia.Base.Enums.Level.None)
            {
                if (currentLevel == ValvoNia.Base.Enums.Level.Project)
                {
                    ReloadCurrentLevel();
                }
            }
            else if (sourceLevelSelected == ValvoNia.Base.Enums.Level.Contract && currentLevel == ValvoNia.Base.Enums.Level.Project)
            {
                if (contractElement.ID == e.ContractElementDefDest.Level1.ID)
                {
                    ReloadCurrentLevel();
                }
            }
            else if (sourceLevelSelected == ValvoNia.Base.Enums.Level.Project && currentLevel == ValvoNia.Base.Enums.Level.Drawing)
            {
                if (contractElement.ID == e.ContractElementDefDest.Level1.ID && projectElement.ID == e.ContractElementDefDest.Level2.ID) {
                ReloadCurrentLevel();
                }
            }
            else if (sourceLevelSelected == ValvoNia.Base.Enums.Level.Drawing && currentLevel == ValvoNia.Base.Enums.Level.Assembly)
            {
                if (
                    contractElement.ID == e.ContractElementDefDest.Level1.ID &&
                    projectElement.ID == e.ContractElementDefDest.Level2.ID &&
                    drawingElement.ID == e.ContractElementDefDest.Level3.ID)
                {
                    ReloadCurrentLevel();
                }
            }
            else if (sourceLevelSelected == ValvoNia.Base.Enums.Level.Assembly && currentLevel == ValvoNia.Base.Enums.Level.Part)
            {
                if (
                contractElement.ID == e.ContractElementDefDest.Level1.ID &&
                projectElement.ID == e.ContractElementDefDest.Level2.ID &&
                drawingElement.ID == e.ContractElementDefDest.Level3.ID &&
                assemblyElement.ID == e.ContractElementDefDest.Level4.ID)
                {
                    ReloadCurrentLevel();
                }
            }
        }
        #region Metadata

        /// <summary>
        /// Acts only when the top level is Contract, and then clears only the assembly or part
        /// table, whichever matches currentLevel. Other levels are left untouched. Any exception is
        /// logged and swallowed, so clearing never interrupts the caller.
        /// </summary>
        void ClearSelectionMetaData()
        {
            ValvoNia.Base.Enums.Level level = ValvoNia.Base.Enums.Level.None;
            try
            {
                if (topLevel == ValvoNia.Base.Enums.TopLevel.Contract)
                {
                    level = currentLevel;
                    if (level == ValvoNia.Base.Enums.Level.Assembly) assemblyViewTable.ClearMetaData();
                    else if (level == ValvoNia.Base.Enums.Level.Part) partViewTable.ClearMetaData();
                }
            }
            catch (Exception ex) { Log.WriteLog(ex, "", "", false); }
        }
        #endregion
        #region Visibility management

        /// <summary>
        /// The tree panel is visible only when the tree button is checked and the phases button is
        /// not. Phases take priority even when the tree was requested.
        /// </summary>
        void ShowArbre()
        {
            if (!Form.btnShowPhases.Checked && Form.btnShowArbre.Checked)
            {
                explorerDockPanel.SetVisibility(true);
            }
            else
            {
                explorerDockPanel.SetVisibility(false);
            }
            GetBarManager().GetItemBar(this.historyDockPanel.DockItem).RecalcLayout();
            
        }

        /// <summary>
        /// Sets the tree button before calling ShowArbre, so the tree panel follows the show
        /// argument unless phases are displayed. The history panel is switched directly.
        /// </summary>
        void ShowTableauSelection(bool show)
        {
            if (show)
            {
                Form.btnShowArbre.Checked = true;
                historyDockPanel.SetVisibility(true);
            }
            else
            {
                Form.btnShowArbre.Checked = false;
                historyDockPanel.SetVisibility(false);
            }
            GetBarManager().GetItemBar(explorerDockPanel.DockItem).RecalcLayout();
            ShowArbre(); 
        }
        /// <summary>
        /// After the properties panel is switched and its bar relaid out, ShowAssemblyPanel runs so
        /// the assembly panel can adjust to the new layout.
        /// </summary>
        void ShowAttributePanel(bool show)
        {
            if (show)
            {
                Form.btnShowSelection.Checked = true;
                propertiesDockPanel.SetVisibility(true);
            }
            else
            {
                Form.btnShowSelection.Checked = false;
                propertiesDockPanel.SetVisibility(false);
            }
            GetBarManager().GetItemBar(propertiesDockPanel.DockItem).RecalcLayout();
            ShowAssemblyPanel();
        }
        /// <summary>
        /// Restarts the refresh timer before refreshing, so the edition content is redrawn once
        /// immediately and then on the timer.
        /// </summary>
        void ShowEdition(bool show)
        {
            historyDockPanel.SetVisibility(show);
            GetBarManager().GetItemBar(historyDockPanel.DockItem).RecalcLayout();
            EnableTimer();
            RefreshEdition();
        }

        #endregion
        #region Timers

        /// <summary>
        /// Does nothing when _displayAllowed is true or no timer exists. Stopping a running timer
        /// before starting it means every call begins again from a stopped state.
        /// </summary>
        void EnableTimer()
        {
            if (_displayAllowed) return;
            if (refreshTimer == null) return;
            if (refreshTimer.Enabled) refreshTimer.Stop();
            refreshTimer.Start();
        }
        #endregion

    }

}
