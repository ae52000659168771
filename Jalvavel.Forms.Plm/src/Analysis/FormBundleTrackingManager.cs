/*
 * Drives a screen that lists bundle tracking records for one company and the pieces that share a
 * traceability value. An optional project, contract or tooling filter narrows the list. Three tab
 * levels (filter, tracking, items) each reload their grid through the grid's BeginLoadDataAuto,
 * LoadingDataAuto and LoadDataAutoCompleted events, which this class answers with
 * BundleTracking_Factory queries. Shared state ties the levels together: _cpyId comes from Open,
 * _element holds the picked filter element, and _bundleTracking holds the picked tracking row
 * whose traceability drives the items query. While any grid shows its wait animation, RefreshState
 * disables the tabs and the CurrentItemChanged handlers ignore cursor moves.
 */
using DevComponents.DotNetBar;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.Analysis.BundleTracking;
using Jalvavel.Forms.Data;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex.Analysis;
using NormeLin.Base.Contract;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using Jalvavel.Forms.Plm.Ship;
using BundleTracking_Table = NormeLin.Plm.Analysis.BundleTracking.BundleTracking_Table;
using BundleTracking_Row = NormeLin.Plm.Analysis.BundleTracking.BundleTracking_Row;

namespace Jalvavel.Forms.Plm.Analysis
{
    /// <summary>
    /// Classe métier pour le Form Bundle Tracking
    /// </summary>
    public sealed class FormBundleTrackingManager : FormStandardManager<FormBundleTracking>
    {
        #region variables de la classe
        /// <summary>
        /// Object permettant de convertir les unités mesure ==> unité choisie dans les paramètres
        /// </summary>
        UnitConverter _convertisseur;

        /// <summary>
        /// Table des trackabilités
        /// </summary>
        BundleTracking_Table _bundleTrackingTable;

        /// <summary>
        /// Table des pièces
        /// </summary>
        BundleTracking_Table _bundleTrackingItemsTable;

        /// <summary>
        /// Trackabilité sélectionné
        /// </summary>
        BundleTracking_Row _bundleTracking;

        /// <summary>
        /// Identifiant de la société
        /// </summary>
        int _cpyId = -1;

        /// <summary>
        /// Elément du filtre sélectionné
        /// </summary>
        Element _element = new Element();

        /// <summary>
        /// Droits de l'utilisateur
        /// </summary>
        Function _function = CurrentUser.GetFunctionByType( typeof( FormBundleTrackingManager ) );
        #endregion

        #region constructeur
        /// <summary>
        /// Constructeur
        /// </summary>
        public FormBundleTrackingManager()
        {
            threadLoadingEnabled = true;

            //
            // Set global Element
            //
            _element = Element.Null;
            //
            // Make invisible filter toolbar
            //
            form.tsFilter.Visible = false;

            // Delete is switched off for this screen; rows are only removed through the tracking
            // grid's own options, which RefreshStatus sets from the user's rights.
            DisableBtnDelete = true;

            form.btnShowTree.Checked = false;
            form.btnShowTree.Visible = false;

            _convertisseur = new ValvoNia.Base.Tools.UnitConverter();
            _convertisseur.SP_Unite = Param.Unite;
            _convertisseur.SP_Nb_Decimale = 2;
            _convertisseur.SP_Type = ValvoNia.Base.Enums.MeasurementType.Amount;

            form.pnlMain.Dock = DockStyle.Fill;

            // Columns are built before any selection is restored or any grid is loaded, so every
            // LoadDataAuto call below finds its grid already laid out.
            BuildColumns();

            //
            // Filter DrawingStatus
            //
            ValvoNia.Base.Enums.DrawingStatus[] savedStates = form.projectMgrStateFilterSelector.GetLastSelectionUser(form.Name + "_StateSelector");
            // When the drawing status parameter is on, the state selector is shown and gets the
            // states saved when this form was last closed, under the same key BeforeClose writes.
            if (Param.DrawingStatus)
            {
                form.projectMgrStateFilterSelector.Visible = true;
                form.projectMgrStateFilterSelector.SetSelectedValues(savedStates);
            }
            else
            {
                form.projectMgrStateFilterSelector.Visible = false;
                // The saved user selection is not applied in this case; every state is used.
                form.projectMgrStateFilterSelector.Value = ValvoNia.Base.Enums.DrawingStatus.AllStatus;
            }

            // Restores the filter type saved by BeforeClose. The switch places both tab strips
            // before the selector gets the value. None hides the filter level and opens the
            // tracking level; Project and Contract open their own sub-tab; the default branch,
            // reached by Tooling or any other value, opens the tooling sub-tab.
            BundleTrackingFilter filterSaved = form.BundleTrackingFilterSelector.GetLastSelectionUser(form.Name + "_BundleTrackingFilterSelector");
            switch (filterSaved)
            {
                case BundleTrackingFilter.None:
                    form.tsFilter.SelectedTab = form.tiAnyFilter;
                    form.btnLevelFilter.Visible = false;
                    form.spTabStrip1.SelectedTab = form.btnLevelBundleTracking;
                    break;
                case BundleTrackingFilter.Project:
                    form.btnLevelFilter.Visible = true;
                    form.spTabStrip1.SelectedTab = form.btnLevelFilter;
                    form.tsFilter.SelectedTab = form.tiProjectFilter;
                    break;
                case BundleTrackingFilter.Contract:
                    form.btnLevelFilter.Visible = true;
                    form.spTabStrip1.SelectedTab = form.btnLevelFilter;
                    form.tsFilter.SelectedTab = form.tiContractFilter;
                    break;
                default:
                    form.btnLevelFilter.Visible = true;
                    form.spTabStrip1.SelectedTab = form.btnLevelFilter;
                    form.tsFilter.SelectedTab = form.tiToolingFilter;
                    break;
            }

            // The level button's icon and text are read back from the selector once its value is
            // set, so they always match the restored filter type.
            form.BundleTrackingFilterSelector.Value = filterSaved;
            form.btnLevelFilter.Icon = form.BundleTrackingFilterSelector.GetCurrentIcon();
            form.btnLevelFilter.LevelText = form.BundleTrackingFilterSelector.GetCurrentToolTip();
        }
        #endregion

        #region Méthodes : Open, HandleEvents, UnhandleEvents, FormVisible, BeforeClose
        /// <summary>
        /// Ouvre l'élément
        /// </summary>
        /// <param name="key"></param>
        protected override void Open( string key )
        {
            // The key is the company ID that every factory query in this class receives. A key
            // such as "12" gives 12, a null key gives 0, and a non-numeric key makes
            // Convert.ToInt32 throw.
            _cpyId = Convert.ToInt32( key );
        }

        /// <summary>
        /// Méthode lancé juste après l'ouverture du form
        /// </summary>
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            ReportLoadingProgress( -1, "" );
        }

        /// <summary>
        /// Gère les différents evènements
        /// </summary>
        protected override void HandleEvents()
        {
            // Every subscription here has a matching removal in UnhandleEvents; a handler added
            // here without its removal there would stay attached to the form's controls. The
            // tooling grid's completion goes to Dgv_LoadDataAutoCompleted, not to a tooling-named
            // handler.
            base.HandleEvents();
            form.btnLevelBundleTracking.MouseDown += BtnLevelTracking_MouseDown;
            form.dgvBundleTracking.BeginLoadDataAuto += DgvBundleTracking_BeginLoadDataAuto;
            form.dgvBundleTracking.LoadDataAutoCompleted += DgvBundleTracking_LoadDataAutoCompleted;
            form.bsBundleTracking.CurrentItemChanged += BsTracking_CurrentItemChanged;

            form.btnRefresh.Click += BtnRefresh_Click;
            form.btnLevelFilter.MouseDown += BtnLevelFilter_MouseDown;

            form.bsTooling.CurrentItemChanged += BsTooling_CurrentItemChanged;
            form.bsProject.CurrentItemChanged += BsProject_CurrentItemChanged;
            form.bsContract.CurrentItemChanged += BsContract_CurrentItemChanged;
            form.dgvProjectFilter.BeginLoadDataAuto += DgvProject_BeginLoadDataAuto;
            form.dgvProjectFilter.LoadingDataAuto += DgvProject_LoadingDataAuto;
            form.dgvProjectFilter.LoadDataAutoCompleted += dgvProject_LoadDataAutoCompleted;

            form.dgvToolingFilter.LoadingDataAuto += DgvTooling_LoadingDataAuto;
            form.dgvToolingFilter.LoadDataAutoCompleted += Dgv_LoadDataAutoCompleted;
            form.dgvToolingFilter.BeginLoadDataAuto += DgvTooling_BeginLoadDataAuto;

            form.dgvBundleTracking.LoadingDataAuto += DgvBundleTracking_LoadingDataAuto;
            form.dgvContractFilter.BeginLoadDataAuto += DgvContract_BeginLoadDataAuto;
            form.dgvContractFilter.LoadingDataAuto += DgvContract_LoadingDataAuto;
            form.dgvContractFilter.LoadDataAutoCompleted += dgvContract_LoadDataAutoCompleted;

            form.dgvItems.BeginLoadDataAuto += dgvItems_BeginLoadDataAuto;
            form.dgvItems.LoadingDataAuto += dgvItems_LoadingDataAuto;
            form.dgvItems.LoadDataAutoCompleted += dgvItems_LoadDataAutoCompleted;
            form.dgvItems.CellDoubleClick += dgvItems_CellDoubleClick;

            form.spTabStrip1.SelectedTabChanged += SpTabStrip1_SelectedTabChanged;
            form.spTabStrip1.SelectedTabChanging += SpTabStrip1_SelectedTabChanging;

            form.BundleTrackingFilterSelector.ValueChanged += BundleTrackingFilterSelector_ValueChanged;
            form.projectMgrStateFilterSelector.ValueChanged += ProjectMgrStateFilterSelector_ValueChanged;
        }

        /// <summary>
        /// Supprime les évènements
        /// </summary>
        protected override void UnhandleEvents()
        {
            // Mirrors HandleEvents line for line, so each handler is detached exactly once.
            base.UnhandleEvents();
            form.btnLevelBundleTracking.MouseDown -= BtnLevelTracking_MouseDown;
            form.dgvBundleTracking.BeginLoadDataAuto -= DgvBundleTracking_BeginLoadDataAuto;
            form.dgvBundleTracking.LoadDataAutoCompleted -= DgvBundleTracking_LoadDataAutoCompleted;
            form.bsBundleTracking.CurrentItemChanged -= BsTracking_CurrentItemChanged;

            form.btnRefresh.Click -= BtnRefresh_Click;
            form.btnLevelFilter.MouseDown -= BtnLevelFilter_MouseDown;

            form.bsTooling.CurrentItemChanged -= BsTooling_CurrentItemChanged;
            form.bsProject.CurrentItemChanged -= BsProject_CurrentItemChanged;
            form.bsContract.CurrentItemChanged -= BsContract_CurrentItemChanged;
            form.dgvProjectFilter.BeginLoadDataAuto -= DgvProject_BeginLoadDataAuto;
            form.dgvProjectFilter.LoadingDataAuto -= DgvProject_LoadingDataAuto;
            form.dgvProjectFilter.LoadDataAutoCompleted -= dgvProject_LoadDataAutoCompleted;

            form.dgvToolingFilter.LoadingDataAuto -= DgvTooling_LoadingDataAuto;
            form.dgvToolingFilter.LoadDataAutoCompleted -= Dgv_LoadDataAutoCompleted;
            form.dgvToolingFilter.BeginLoadDataAuto -= DgvTooling_BeginLoadDataAuto;

            form.dgvBundleTracking.LoadingDataAuto -= DgvBundleTracking_LoadingDataAuto;
            form.dgvContractFilter.BeginLoadDataAuto -= DgvContract_BeginLoadDataAuto;
            form.dgvContractFilter.LoadingDataAuto -= DgvContract_LoadingDataAuto;
            form.dgvContractFilter.LoadDataAutoCompleted -= dgvContract_LoadDataAutoCompleted;

            form.dgvItems.BeginLoadDataAuto -= dgvItems_BeginLoadDataAuto;
            form.dgvItems.LoadingDataAuto -= dgvItems_LoadingDataAuto;
            form.dgvItems.LoadDataAutoCompleted -= dgvItems_LoadDataAutoCompleted;
            form.dgvItems.CellDoubleClick -= dgvItems_CellDoubleClick;

            form.spTabStrip1.SelectedTabChanged -= SpTabStrip1_SelectedTabChanged;
            form.spTabStrip1.SelectedTabChanging -= SpTabStrip1_SelectedTabChanging;

            form.BundleTrackingFilterSelector.ValueChanged -= BundleTrackingFilterSelector_ValueChanged;
            form.projectMgrStateFilterSelector.ValueChanged -= ProjectMgrStateFilterSelector_ValueChanged;
        }

        /// <summary>
        /// Méthode appel lorsque Form est visible
        /// </summary>
        protected override void FormVisible()
        {
            base.FormVisible();

            // One default-constructed Function is shared by all five grids. The user's rights,
            // held in _function, are applied separately to the tracking grid in RefreshStatus.
            Function function = new Function();
            form.dgvBundleTracking.Function = function;
            form.dgvContractFilter.Function = function;
            form.dgvItems.Function = function;
            form.dgvProjectFilter.Function = function;
            form.dgvToolingFilter.Function = function;

            // AfterFormVisible runs the first load of whichever tab the constructor selected, so
            // no grid holds data before the form is visible.
            InvokeMethod( new MethodInvoker( AfterFormVisible ) );

            ReportLoadingProgress( 100, null );
        }

        /// <summary>
        /// Action lorsque l'on ferme le form
        /// </summary>
        protected override void BeforeClose()
        {
            // Saves both selector values under the same keys the constructor reads. Any failure is
            // swallowed so that closing always goes on to base.BeforeClose.
            try
            {
                form.projectMgrStateFilterSelector.SaveLastSelectionUser(form.Name + "_StateSelector", false);
                form.BundleTrackingFilterSelector.SaveLastSelectionUser(form.Name + "_BundleTrackingFilterSelector", false);
            }
            catch
            {
            }

            base.BeforeClose();
        }
        #endregion

        #region Méthode : filtres
        /// <summary>
        /// Lancement de la recherche DgvProject
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvProject_BeginLoadDataAuto( object sender, BeginLoadDataAutoEventArgs e )
        {
            // Starting a load switches on the grid's wait animation; refreshing the state then
            // disables the tabs until the load completes.
            LoadFilterStateChanged();
        }

        /// <summary>
        /// Projet de la table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvProject_LoadingDataAuto( object sender, LoadingDataAutoEventArgs e )
        {
            // Projects are read for the opened company and limited to the states ticked in the
            // state selector. The grid's filter text is applied only when a table came back, and a
            // null table is still handed to the grid as its data source.
            Project_Table tableProjetFinale = GetProjectData();

            if ( tableProjetFinale != null )
                tableProjetFinale.Filter = e.Filter.Value;

            e.DataSource = tableProjetFinale;
        }

        /// <summary>
        /// Fin du chargement des projets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvProject_LoadDataAutoCompleted( object sender, LoadDataAutoCompletedEventArgs e )
        {
            // After the load the tabs are enabled again. ResetCurrentItem re-notifies the current
            // row, which is how BsProject_CurrentItemChanged picks the selection up into _element.
            // The result count is then shown.
            LoadFilterStateChanged();
            form.bsProject.ResetCurrentItem();
            RefreshStateMessage();
        }

        /// <summary>
        /// Lancement de la recherche d'outillage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvTooling_BeginLoadDataAuto( object sender, BeginLoadDataAutoEventArgs e )
        {
            LoadFilterStateChanged();
        }

        /// <summary>
        /// Outillages de la table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvTooling_LoadingDataAuto( object sender, LoadingDataAutoEventArgs e )
        {
            // Unlike projects and contracts, tooling is read for the company alone, without the
            // drawing state selection.
            Tooling_Table toolingTable = GetToolingData();

            if ( toolingTable != null )
                toolingTable.Filter = e.Filter.Value;

            e.DataSource = toolingTable;
        }

        /// <summary>
        /// Fin du chargement des outillages
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Dgv_LoadDataAutoCompleted( object sender, LoadDataAutoCompletedEventArgs e )
        {
            // Completion handler for the tooling filter grid; it follows the same re-enable,
            // re-notify and count sequence as the project grid.
            LoadFilterStateChanged();
            form.bsTooling.ResetCurrentItem();
            RefreshStateMessage();
        }

        /// <summary>
        /// Lancement de la recherche de contrat
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvContract_BeginLoadDataAuto( object sender, BeginLoadDataAutoEventArgs e )
        {
            LoadFilterStateChanged();
        }

        /// <summary>
        /// Contrats de la table
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvContract_LoadingDataAuto( object sender, LoadingDataAutoEventArgs e )
        {
            // The descriptor of the contract name column is looked up from the row type so the
            // table can be sorted by name in ascending order after the grid's filter text is
            // applied.
            PropertyDescriptor myProp = TypeDescriptor.GetProperties( typeof( Contract_Row ) )["CNT_NAM"];
            
            Contract_Table tableContract = GetContractData();

            if ( tableContract != null )
            {
                tableContract.Filter = e.Filter.Value;
                tableContract.Sort( myProp, ListSortDirection.Ascending );
            }
            e.DataSource = tableContract;
        }

        /// <summary>
        /// Fin du chargement des contrats
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvContract_LoadDataAutoCompleted( object sender, LoadDataAutoCompletedEventArgs e )
        {
            // Same completion sequence as the project and tooling grids, for contracts.
            LoadFilterStateChanged();
            form.bsContract.ResetCurrentItem();
            RefreshStateMessage();
        }

        /// <summary>
        /// Lancement de la recherche des trackabilité
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvBundleTracking_LoadingDataAuto( object sender, LoadingDataAutoEventArgs e )
        {
            // Picks the query by filter type. None lists every tracking row of the company;
            // Project, Contract and Tooling query by _element.ID. After a CurrentItemChanged
            // handler has cleared the selection, that ID is -1. A filter value outside these four
            // leaves the data source null.
            BundleTracking_Table trackTable = null;

            switch (form.BundleTrackingFilterSelector.Value)
            {
                case BundleTrackingFilter.None:
                    trackTable = BundleTracking_Factory.GetByCpyId(_cpyId);
                    break;
                case BundleTrackingFilter.Project:
                    trackTable = BundleTracking_Factory.GetByComId(_element.ID);
                    break;
                case BundleTrackingFilter.Contract:
                    trackTable = BundleTracking_Factory.GetByCntId(_element.ID);
                    break;
                case BundleTrackingFilter.Tooling:
                    trackTable = BundleTracking_Factory.GetByTolId(_element.ID);
                    break;
            }

            e.DataSource = trackTable;
        }

        /// <summary>
        /// Fin du chargement des trackabilités
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvBundleTracking_LoadDataAutoCompleted( object sender, LoadDataAutoCompletedEventArgs e )
        {
            // On error the message is shown and _bundleTrackingTable keeps the previous result;
            // otherwise it holds the newly loaded table, or null if the data source was not a
            // BundleTracking_Table.
            if ( e.Error != null )
                ElnoRa.Data.MessageBox.Show( e.Error );
            else
                _bundleTrackingTable = e.DataSource as BundleTracking_Table;

            // RefreshStatus runs first so the grid's edit options match the current filter element
            // before the cursor is re-notified and the count is shown.
            RefreshStatus();
            LoadFilterStateChanged();
            form.bsBundleTracking.ResetCurrentItem();
            RefreshStateMessage();
        }

        /// <summary>
        /// Met à jour le module filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BsTooling_CurrentItemChanged(object sender, EventArgs e)
        {
            // Cursor moves are ignored while any grid is loading, so repositioning during a reload
            // never rewrites the filter element.
            if (!LoadFilterInProgress())
            {
                // A clone of the current element is kept so the element can be compared after it
                // is updated in place.
                Element oldElement = _element.Clone();

                int toolId = -1;
                Tooling_Row row = form.bsTooling.Current as Tooling_Row;
                if (row != null)
                {
                    // A row whose TOL_ID cannot be read as an integer yields -1 and counts as no
                    // selection. For example, a current row with TOL_ID 7 sets the element to its
                    // name and 7 and shows that name on the filter level button.
                    if ((toolId = row.TOL_ID.ToInt32(-1)) != -1)
                    {
                        string name = row.TOL_NAM.ToString();
                        _element.Set(name, toolId);
                        form.btnLevelFilter.SelectedElement = name;
                    }
                }
                // No usable row, or no current row at all, clears the element to an empty name and
                // ID -1, which the tracking and items queries then receive.
                if (toolId == -1)
                {
                    _element.Set("", -1);
                    form.btnLevelFilter.SelectedElement = "";
                }

                //
                // Filter Change, Clear selected Guid
                //
                if (oldElement != _element)
                {
                    // When the comparison reports a change, the tracking level label and both
                    // lower binding sources are cleared, so nothing loaded for the previous
                    // element stays on screen.
                    form.btnLevelBundleTracking.SelectedElement = "";
                    ClearCurrentRow();
                    ClearItemsCurrentRow();
                }
            }
        }

        /// <summary>
        /// Met à jour le module filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BsProject_CurrentItemChanged( object sender, EventArgs e )
        {
            // Same logic as the tooling handler, using COM_ID and COM_NAM from the current project
            // row.
            if ( !LoadFilterInProgress() )
            {
                Element oldElement = _element.Clone();

                int subId = -1;
                Project_Row row = form.bsProject.Current as Project_Row;
                if ( row != null )
                {
                    if ( ( subId = row.COM_ID.ToInt32( -1 ) ) != -1 )
                    {
                        string name = row.COM_NAM.ToString();
                        _element.Set( name, subId );
                        form.btnLevelFilter.SelectedElement = name;
                    }
                }
                if ( subId == -1 )
                {
                    _element.Set( "", -1 );
                    form.btnLevelFilter.SelectedElement = "";
                }

                //
                // Filter Change, Clear selected Guid
                //
                if ( oldElement != _element )
                {
                    form.btnLevelBundleTracking.SelectedElement = "";
                    ClearCurrentRow();
                    ClearItemsCurrentRow();
                }
            }
        }

        /// <summary>
        /// Met à jour le module filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BsContract_CurrentItemChanged( object sender, EventArgs e )
        {
            // Same logic as the tooling handler, using CNT_ID and CNT_NAM from the current
            // contract row.
            if ( !LoadFilterInProgress() )
            {
                Element oldElement = _element.Clone();

                int subId = -1;
                Contract_Row row = form.bsContract.Current as Contract_Row;
                if ( row != null )
                {
                    if ( ( subId = row.CNT_ID.ToInt32( -1 ) ) != -1 )
                    {
                        string name = row.CNT_NAM.ToString();
                        _element.Set( name, subId );
                        form.btnLevelFilter.SelectedElement = name;
                    }
                }
                if ( subId == -1 )
                {
                    _element.Set( "", -1 );
                    form.btnLevelFilter.SelectedElement = "";
                }

                //
                // Filter Change, Clear selected Guid
                //
                if ( oldElement != _element )
                {
                    form.btnLevelBundleTracking.SelectedElement = "";
                    ClearCurrentRow();
                    ClearItemsCurrentRow();
                }
            }
        }

        /// <summary>
        /// Met à jour les données du curseur sur le choix filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BsTracking_CurrentItemChanged( object sender, EventArgs e )
        {
            // While the tracking grid is busy its cursor moves are ignored; otherwise the current
            // row, possibly null, becomes the tracking row that the items query uses.
            if ( !form.dgvBundleTracking.IsBusy )
                LoadBundleTrackingItemsTable( form.bsBundleTracking.Current as BundleTracking_Row );
        }

        /// <summary>
        /// Bouton Right click pour remettre le filtre à toutes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnLevelFilter_MouseDown( object sender, MouseEventArgs e )
        {
            // A right-click on the filter level button, made while another tab is showing and a
            // filter type is active, resets the filter type to None. The selector's ValueChanged
            // handler then hides the button and reloads.
            if ( form.BundleTrackingFilterSelector.Value != BundleTrackingFilter.None )
            {
                if ( form.spTabStrip1.SelectedTab != form.btnLevelFilter && e.Button == MouseButtons.Right )
                    form.BundleTrackingFilterSelector.Value = BundleTrackingFilter.None;
            }
        }

        /// <summary>
        /// Bouton rafraîchir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnRefresh_Click( object sender, EventArgs e )
        {
            // Refresh does nothing while the save button is enabled, so a reload can never replace
            // rows that still hold unsaved edits.
            if ( !form.tsBtnSave.Enabled )
                ReloadCurrentTab();
        }

        /// <summary>
        /// Evènement sur le changement de tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SpTabStrip1_SelectedTabChanged( object sender, SelectedTabChangedEventArgs e )
        {
            // Every tab switch reloads the newly shown tab; no level keeps data from an earlier
            // visit.
            ReloadCurrentTab();
        }

        /// <summary>
        /// Si info non sauvegarder ne change pas le tab
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SpTabStrip1_SelectedTabChanging( object sender, SelectedTabChangingEventArgs e )
        {
            //
            // Si au moins une ligne modifié
            //
            e.Cancel = form.tsBtnSave.Enabled;
        }

        /// <summary>
        /// Event pour ouvrir l'assemblage en double cliquant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvItems_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only a single selected row opens an assembly. A row whose ASS_ID is missing or not
            // positive, and so reads as 0 or less, opens nothing.
            if(form.dgvItems.SelectedRow.Count == 1)
            {
                BundleTracking_Row row = form.dgvItems.SelectedRow[0].DataBoundItem as BundleTracking_Row;
                if(row != null)
                {
                    // The display name combines the project, drawing and assembly names of the
                    // piece row.
                    string assemblageName = StringFunctions.GetAssemblyDisplayName(row.COM_NAM.ToString(), row.DWG_NAM.ToString(), row.ASS_NAM.ToString());
                    if(row.ASS_ID.ToInt32(0) > 0)
                    {
                        // The assembly form receives the project ID and assembly ID of the row and
                        // is shown modally over this form. The finally block disposes it even if
                        // Load or ShowDialog throws.
                        FormAssemblyManager formAssembly = new FormAssemblyManager((int)row.COM_ID.ToInt32(0), (int)row.ASS_ID.ToInt32(0), assemblageName);

                        try
                        {
                            formAssembly.Load();
                            formAssembly.ShowDialog(form);
                        }
                        finally
                        {
                            if (formAssembly != null)
                                formAssembly.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changement du type de filtre
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BundleTrackingFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            // For any filter type other than None, the element name on the filter level button is
            // cleared and the button is shown with the new type's icon and description. Selecting
            // that tab can also raise SelectedTabChanged, whose handler reloads the current tab.
            if (form.BundleTrackingFilterSelector.Value != BundleTrackingFilter.None)
            {
                form.btnLevelFilter.SelectedElement = String.Empty;
                form.btnLevelFilter.Visible = true;
                form.btnLevelFilter.Icon = form.BundleTrackingFilterSelector.GetCurrentIcon();
                form.btnLevelFilter.LevelText = form.BundleTrackingFilterSelector.Value.GetDescription();
                form.spTabStrip1.SelectedTab = form.btnLevelFilter;
            }
            
            // Each filter type loads its grid here only when its sub-tab was not already selected;
            // switching to the type already displayed triggers no load from this switch.
            switch (form.BundleTrackingFilterSelector.Value)
            {
                // Clearing the filter resets the element and hides the filter level. If the filter
                // tab was showing, the tracking tab is selected and its change handler reloads it;
                // otherwise the current tab is reloaded directly.
                case BundleTrackingFilter.None:
                    form.btnLevelFilter.Visible = false;
                    _element = Element.Null;
                    if (form.spTabStrip1.SelectedTab == form.btnLevelFilter)
                    {
                        form.spTabStrip1.SelectedTab = form.btnLevelBundleTracking;
                    }
                    else if (form.spTabStrip1.SelectedTab == form.btnLevelBundleTracking
                        && form.btnLevelBundleTracking.SelectedElement == String.Empty)
                    {
                        ReloadCurrentTab();
                    }
                    else
                    {
                        ReloadCurrentTab();
                    }
                    break;
                case BundleTrackingFilter.Project:
                    if (form.tsFilter.SelectedTab != form.tiProjectFilter)
                    {
                        form.tsFilter.SelectedTab = form.tiProjectFilter;
                        LoadProjectFilterData();
                    }
                    break;
                case BundleTrackingFilter.Contract:
                    if (form.tsFilter.SelectedTab != form.tiContractFilter)
                    {
                        form.tsFilter.SelectedTab = form.tiContractFilter;
                        LoadContractFilterData();
                    }
                    break;
                case BundleTrackingFilter.Tooling:
                    if (form.tsFilter.SelectedTab != form.tiToolingFilter)
                    {
                        form.tsFilter.SelectedTab = form.tiToolingFilter;
                        LoadToolingFilterData();
                    }
                    break;
            }

            // Repaints the tab strip after the level button's visibility, icon or text may have
            // changed.
            form.spTabStrip1.Refresh();
        }

        /// <summary>
        /// Changement des états de projet : recharge le filtre courant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void ProjectMgrStateFilterSelector_ValueChanged(object sender, EventArgs e)
        {
            // The project and contract queries take the selected drawing states, so a new state
            // selection reloads whichever filter grid is shown. If the tooling sub-tab is shown,
            // that grid is reloaded too.
            LoadCurrentFilterData();
        }
        #endregion

        #region Méthode : Bundle Tracking
        /// <summary>
        /// Right click sur le niveau trackabilité
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void BtnLevelTracking_MouseDown( object sender, MouseEventArgs e )
        {
            // Right-clicking the tracking level button while another tab shows, with a tracking
            // element named and a filter type active, clears the tracking rows. It then reloads
            // the tab that stays selected, not the tracking tab.
            if ( e.Button == MouseButtons.Right )
            {
                if ( form.spTabStrip1.SelectedTab != form.btnLevelBundleTracking )
                {
                    // Si Lien avec tracé existe
                    if ( !String.IsNullOrWhiteSpace( form.btnLevelBundleTracking.SelectedElement ) )
                    {
                        if ( form.BundleTrackingFilterSelector.Value == BundleTrackingFilter.None )
                            return;

                        ClearCurrentRow();
                        ReloadCurrentTab();
                    }
                }
            }
        }

        /// <summary>
        /// Lancement de la recherche de trackabilité
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DgvBundleTracking_BeginLoadDataAuto( object sender, BeginLoadDataAutoEventArgs e )
        {
            // The tracking binding source and remembered tracking row are cleared before the new
            // load, so the items level cannot use a row from the previous result.
            LoadFilterStateChanged();
            ClearCurrentRow();
        }
        #endregion

        #region Méthodes : liste items
        /// <summary>
        /// Lancement de la recherche des pièces
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvItems_BeginLoadDataAuto( object sender, BeginLoadDataAutoEventArgs e )
        {
            // Starting the items load disables the tabs through the shared state refresh.
            LoadFilterStateChanged();
        }

        /// <summary>
        /// Lancement de la recherche des pièces
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvItems_LoadingDataAuto( object sender, LoadingDataAutoEventArgs e )
        {
            // The traceability value comes from the selected tracking row's FFI_TRA and stays
            // empty when no row is selected.
            BundleTracking_Table trackItemTable = null;
            string traceabilityFilter = string.Empty;
            if(_bundleTracking != null)
            {
                traceabilityFilter = _bundleTracking.FFI_TRA.ToString();
            }

            BundleTrackingFilter filter = form.BundleTrackingFilterSelector.Value;
            // With no filter type, items are read only when a tracking row is selected; otherwise
            // the data source stays null. With a filter, the query runs even with an empty
            // traceability, and the element ID goes in the project, contract or tooling position.
            // Example: Project with ID 12 calls GetByTraceability(tra, 12, 0, 0).
            switch (filter)
            {
                case BundleTrackingFilter.None:
                    if(_bundleTracking != null)
                        trackItemTable = BundleTracking_Factory.GetByTraceability(traceabilityFilter, 0, 0, 0);
                    break;
                case BundleTrackingFilter.Project:
                    trackItemTable = BundleTracking_Factory.GetByTraceability(traceabilityFilter, _element.ID, 0, 0);
                    break;
                case BundleTrackingFilter.Contract:
                    trackItemTable = BundleTracking_Factory.GetByTraceability(traceabilityFilter, 0, _element.ID, 0);
                    break;
                case BundleTrackingFilter.Tooling:
                    trackItemTable = BundleTracking_Factory.GetByTraceability(traceabilityFilter, 0, 0, _element.ID);
                    break;
            }

            e.DataSource = trackItemTable;  
        }

        /// <summary>
        /// Fin du chargement des pièces
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dgvItems_LoadDataAutoCompleted( object sender, LoadDataAutoCompletedEventArgs e )
        {
            // On error, or when the result is not a BundleTracking_Table, the items binding source
            // is emptied. Unlike the tracking grid, the items cursor is not re-notified here.
            if ( e.Error != null )
            {
                ElnoRa.Data.MessageBox.Show( e.Error );
                ClearItemsCurrentRow();
            }
            else
            {
                _bundleTrackingItemsTable = e.DataSource as BundleTracking_Table;
                if (_bundleTrackingItemsTable == null)
                    ClearItemsCurrentRow();
            }
            LoadFilterStateChanged();
            RefreshStateMessage();
        }
        #endregion

        #region Méthodes privées
        /// <summary>
        /// Load filtre projet
        /// </summary>
        private void LoadProjectFilterData()
        {
            // LoadDataAuto raises the grid's begin, loading and completed events, which the
            // handlers above answer; the same holds for the four loaders below.
            form.dgvProjectFilter.LoadDataAuto();
        }

        /// <summary>
        /// Load filtre outillage
        /// </summary>
        private void LoadToolingFilterData()
        {
            form.dgvToolingFilter.LoadDataAuto();
        }

        /// <summary>
        /// Load filtre contrat
        /// </summary>
        private void LoadContractFilterData()
        {
            form.dgvContractFilter.LoadDataAuto();
        }

        /// <summary>
        /// Load Liste
        /// </summary>
        private void LoadBundleTrackingFilterData()
        {
            form.dgvBundleTracking.LoadDataAuto();
        }

        /// <summary>
        /// Load liste des pièces
        /// </summary>
        private void LoadBundleTrackingItemFilterData()
        {
            form.dgvItems.LoadDataAuto();
        }

        /// <summary>
        /// Clear all after filtre change
        /// </summary>
        private void ClearCurrentRow()
        {
            // Disable current
            form.bsBundleTracking.DataSource = typeof(BundleTracking_Table);

            // Binding the tracking source to the table type, rather than to a table, leaves the
            // grid with its columns but no rows. Dropping the remembered tracking row then makes
            // an unfiltered items query return nothing.
            ClearCurrentBundleTrackingRow();
        }

        /// <summary>
        /// Clear Current Item Row
        /// </summary>
        private void ClearItemsCurrentRow()
        {
            // Same type binding for the items source: columns stay, rows go.
            form.bsBundleTrackingItems.DataSource = typeof(BundleTracking_Table);
        }

        /// <summary>
        /// Méthode pour sélectionner l'élément dans la liste du filtre
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private bool Open_GridCurrentRecord( int id )
        {
            // The binding source and the name column come from the active filter type. With no
            // filter type there is no binding source, nothing is moved, and the method returns
            // false.
            string filterName = "";
            BindingSource bss = GetBindingSource( ref filterName );

            int newpos = -1;
            if ( bss != null )
            {
                if ( id > 0 )
                {
                    try
                    {
                        // An exception from Find is swallowed and leaves newpos at -1, which sends
                        // the method to the fallback below.
                        newpos = bss.Find( filterName, id );
                    }
                    catch
                    {
                    }
                }
                // When no match is found the cursor goes to the first row if the list has any, so
                // a filter element is still selected after a reload.
                if ( newpos != - 1 )
                {
                    bss.Position = newpos;
                }
                else
                {
                    // Essayons de sélectionner le premier dans la dernière liste chargée
                    if ( bss.Count > 0 )
                        bss.Position = 0;
                }
            }

            return ( newpos > 0 );
        }

        /// <summary>
        /// Sélectionne la trackabilité courante
        /// </summary>
        /// <param name="trackingRow"></param>
        private void LoadBundleTrackingItemsTable(BundleTracking_Row trackingRow)
        {
            // A row from a freshly loaded table is rebound to the tracking binding source when
            // that source still points elsewhere, for example at the type set by ClearCurrentRow.
            if (trackingRow != null)
            {
                if (trackingRow.Table != form.bsBundleTracking.DataSource)
                    form.bsBundleTracking.DataSource = trackingRow.Table;
            }

            // Only a real change of row replaces _bundleTracking. Selecting a new non-null row
            // clears the items level label, since its pieces belong to the previous traceability.
            if (_bundleTracking != trackingRow)
            {
                _bundleTracking = trackingRow;
                if( _bundleTracking != null )
                    form.btnLevelItems.SelectedElement = string.Empty;
            }
        }

        /// <summary>
        /// Méthode interne qui retourne les éléments d'un onglet
        /// </summary>
        /// <param name="tabName"></param>
        /// <returns></returns>
        private BindingSource GetBindingSource(ref string tabName )
        {
            // Maps the filter type to the binding source of its grid and to that grid's name
            // column, passed back through the ref argument; None and unknown values give null.
            BundleTrackingFilter itemChild = form.BundleTrackingFilterSelector.Value;
            switch (itemChild)
            {
                case BundleTrackingFilter.None:
                    tabName = null;
                    return null;
                case BundleTrackingFilter.Project:
                    tabName = "COM_NAM";
                    return form.bsProject;
                case BundleTrackingFilter.Contract:
                    tabName = "CNT_NAM";
                    return form.bsContract;
                case BundleTrackingFilter.Tooling:
                    tabName = "TOL_NAM";
                    return form.bsTooling;
            }
            return null;
        }

        /// <summary>
        /// Evénement pour actualiser le status
        /// </summary>
        private void RefreshStatus()
        {
            // An element ID above zero means the tracking list is narrowed to a project, contract
            // or tooling element. In that case drop, add, edit and delete are all switched off on
            // the tracking grid. Example: Project with ID 12 turns all four off; with ID -1 each
            // follows the matching right in _function.
            bool bElementFilter = _element.ID > 0;
            // With no rights object the grid options are left exactly as they were.
            if(_function != null)
            { 
                //
                // Options
                //
                form.dgvBundleTracking.AllowDrop = !bElementFilter && _function.bModification;
                form.dgvBundleTracking.AllowUserToAddRows = !bElementFilter && _function.bCreation;
                form.dgvBundleTracking.CanEditGrid = !bElementFilter && _function.bModification;
                form.dgvBundleTracking.AllowUserToDeleteRows = !bElementFilter && _function.bDelete;
            }
        }

        /// <summary>
        /// Construit les colonnes
        /// </summary>
        private void BuildColumns()
        {
            // Lays out the columns of all five grids: three filter grids, the tracking grid and
            // the items grid.
            BuildBundleTrackingColumns.Tooling(form.dgvToolingFilter);
            BuildBundleTrackingColumns.BundleTracking(form.dgvBundleTracking);
            BuildBundleTrackingColumns.Contract(form.dgvContractFilter);
            BuildBundleTrackingColumns.Project(form.dgvProjectFilter);
            BuildBundleTrackingColumns.BundleTrackingItems(form.dgvItems);
        }

        /// <summary>
        /// Reload current tab content
        /// </summary>
        private void ReloadCurrentTab()
        {
            // Reloading the filter tab also clears the tracking selection, because a new filter
            // list can change the element the tracking rows belong to. A tab other than the three
            // levels triggers no load.
            if (form.spTabStrip1.SelectedTab == form.btnLevelFilter)
            {
                LoadCurrentFilterData();
                ClearCurrentRow();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelBundleTracking)
            {
                LoadBundleTrackingFilterData();
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelItems)
            {
                LoadBundleTrackingItemFilterData();
            }
        }

        /// <summary>
        /// Charge les données du filtre affiché
        /// </summary>
        private void LoadCurrentFilterData()
        {
            // When none of the three filter sub-tabs is selected, for instance the one used with
            // no filter, nothing is loaded.
            if ( form.tsFilter.SelectedTab == form.tiProjectFilter )
            {
                LoadProjectFilterData();
            }
            else if ( form.tsFilter.SelectedTab == form.tiContractFilter )
            {
                LoadContractFilterData();
            }
            else if ( form.tsFilter.SelectedTab == form.tiToolingFilter )
            {
                LoadToolingFilterData();
            }
        }

        /// <summary>
        /// Return projet table
        /// </summary>
        /// <returns></returns>
        private Project_Table GetProjectData()
        {
            // Passes the opened company and the ticked drawing states; the contract query below
            // takes the same two inputs.
            return BundleTracking_Factory.GetProjectWithBundleTrackingByProjectStatus(_cpyId, form.projectMgrStateFilterSelector.GetSelectedValues());
        }

        /// <summary>
        /// Return tooling table
        /// </summary>
        /// <returns></returns>
        private Tooling_Table GetToolingData()
        {
            return BundleTracking_Factory.GetToolingWithBundleTracking(_cpyId);
        }

        /// <summary>
        /// Return contract filter table
        /// </summary>
        /// <returns></returns>
        private Contract_Table GetContractData()
        {
            return BundleTracking_Factory.GetContractWithBundleTracking(_cpyId, form.projectMgrStateFilterSelector.GetSelectedValues());
        }

        /// <summary>
        /// Clear current
        /// </summary>
        private void ClearCurrentBundleTrackingRow()
        {
            // Forgets the tracking row, so the next items load uses an empty traceability.
            _bundleTracking = null;
        }

        /// <summary>
        /// Evenement lorsqu'un chargement de filtre commence ou se termine
        /// </summary>
        private void LoadFilterStateChanged()
        {
            // Called at the start and at the end of every grid load, so the enabled state always
            // follows the current wait animations.
            RefreshState();
        }

        /// <summary>
        /// Mise à jour de l'état des onglets
        /// </summary>
        private void RefreshState()
        {
            // Déterminer si un chargement de filtre est en cours
            // Mise à jour des propriétés Enabled des onglets
            bool bIsEnabled = !LoadFilterInProgress() 
                               && !form.tsBtnSave.Enabled;

            // The chained assignment gives the level tab strip and the ribbon tabs the same
            // enabled value: both are off while any grid is loading or edits are unsaved.
            form.spTabStrip1.Enabled =
            RibbonToolPanel.TabEnabled = bIsEnabled;

            // The state selector is usable only on the filter level with the project or contract
            // sub-tab showing, the two queries that take drawing states.
            form.projectMgrStateFilterSelector.Enabled = 
                bIsEnabled &&
                form.spTabStrip1.SelectedTab == form.btnLevelFilter &&
                ( form.tsFilter.SelectedTab == form.tiProjectFilter ||
                    form.tsFilter.SelectedTab == form.tiContractFilter );
        }

        /// <summary>
        /// Indique si un chargement est en cours
        /// </summary>
        /// <returns></returns>
        private bool LoadFilterInProgress()
        {
            // Counts as "loading" while any of the bundle, items, contract, project or tooling
            // grids shows its wait animation.
            return form.dgvBundleTracking.EnableWaitAnim
                || form.dgvItems.EnableWaitAnim
                || form.dgvContractFilter.EnableWaitAnim
                || form.dgvProjectFilter.EnableWaitAnim
                || form.dgvToolingFilter.EnableWaitAnim;
        }

        /// <summary>
        /// Méthode appelée une fois le form affiché
        /// </summary>
        private void AfterFormVisible()
        {
            // First load after display, for the tab the constructor selected.
            AlwaysDisplayDockTabOnFillDockSite(false);

            ReloadCurrentTab();
        }

        /// <summary>
        /// Affiche le nombre de résultats de l'onglet courant
        /// </summary>
        private void RefreshStateMessage()
        {
            // The message stays empty on the filter level when no filter type is set. Otherwise it
            // shows the count of the showing level's binding source with a translated noun, for
            // example the number of projects when the Project filter is active.
            string message = string.Empty;

            if (form.spTabStrip1.SelectedTab == form.btnLevelFilter)
            {
                BundleTrackingFilter filter = form.BundleTrackingFilterSelector.Value;
                switch (filter)
                {
                    case BundleTrackingFilter.Project:
                        message = string.Format(ValvoNia.Base.LangTrad.ResultFound5, form.bsProject.Count, Traduction.TradWord("Projet(s)"));
                        break;
                    case BundleTrackingFilter.Contract:
                        message = string.Format(ValvoNia.Base.LangTrad.ResultFound5, form.bsContract.Count, Traduction.TradWord("Contrat(s)"));
                        break;
                    case BundleTrackingFilter.Tooling:
                        message = string.Format(ValvoNia.Base.LangTrad.ResultFound5, form.bsTooling.Count, Traduction.TradWord("Outillage(s)"));
                        break;
                }
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelBundleTracking)
            {
                message = string.Format(ValvoNia.Base.LangTrad.ResultFound5, form.bsBundleTracking.Count, Traduction.TradWord("Tracé(s)"));
            }
            else if (form.spTabStrip1.SelectedTab == form.btnLevelItems)
            {
                message = string.Format(ValvoNia.Base.LangTrad.ResultFound5, form.bsBundleTrackingItems.Count, Traduction.TradWord("Pièce(s)"));
            }

            // Every level passes its count through the same ResultFound5 format before the text
            // goes to the form's status area.
            SetStateString(message);
        }
        #endregion
    }
}
