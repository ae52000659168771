using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Ws;
using Jalvavel.Forms;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Metro;
using Jalvavel.Forms.Plm.Feedback;
using Jalvavel.Processes.Plm;
using Jalvavel.WorkshopAssistant.Labels;
using Jalvavel.WorkshopAssistant.Modules;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Keys = System.Windows.Forms.Keys;

// ReSharper disable SwitchStatementHandlesSomeKnownEnumValuesWithDefault
// ReSharper disable AssignNullToNotNullAttribute
// ReSharper disable UseMethodAny.1

namespace Jalvavel.WorkshopAssistant.Forms 
{
    /// <summary>
    /// Gestion du formulaire de suivi de fabrication
    /// </summary>
    internal sealed partial class FormFeedbackManager : MetroUserControlManager<FormFeedback, Context>, IWorkstationSwitch
    {

        #region "borders"

        /// <summary>
        /// Affiche le panel expander d'indications sur les postes suivants
        /// </summary>
        /// <param name="row">Ligne source</param>
        /// <param name="at_start">Afficher les postes de début ?</param>
        private void ShowWsIndications(View_Feedback_Man_Row row, bool at_start)
        {
            try
            {
                // The cursor is reset in the finally block, so an exception from the factory or
                // the dialog cannot leave the wait cursor on screen.
                Form.Cursor = Cursors.WaitCursor;
                DataTable dt = null;
                switch (at_start)
                {
                    case true:
                        // The previous-workstation table is fetched once and then reused for every
                        // row. It stays cached until _dataTable is cleared elsewhere, so
                        // later filter or alias changes are not reflected here.
                        if (_dataTable == null)
                        {
                            // The -1 passed here and in the alias fallback (DefaultWsAlias() ?? -1) stands
                            // in for "no value". The factory receives -1 rather than null when the
                            // workstation has no alias.
                            _dataTable = View_Feedback_Man_Factory.GetPreviousProcessWs(Context.CpyId,
                                          Context.EmpId,
                                          Context.WsId,
                                          -1,
                                          null,
                                          DefaultWsAlias()?? -1,
                                          ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable());
                        }
                        dt = _dataTable;
                        break;
                    case false:
                        if (_secondaryDataTable == null)
                        { 
                          // Same caching rule as the previous table. The literal false turns off
                          // multi-selection of work sites for this lookup.
                          _secondaryDataTable = View_Feedback_Man_Factory.GetNextProcessWs(Context.CpyId,
                                          Context.EmpId,
                                          Context.WsId, false, //multi-sélection des chantiers
                                          -1,
                                          null,
                                          DefaultWsAlias() ?? -1,
                                          ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.CncModeEnable());
                        }
                        dt = _secondaryDataTable;
                        break;
                }
              
                // If the factory returns null, no dialog is shown and the method simply ends.
                if (dt != null)
                {
                    //Sélection uniquement des lignes en relation avec la ligne sélectionnée
                    using (var dv = new DataView(dt) {RowFilter = $"PCS_ID = {row.PCS_ID}"})
                    {
                        //Affichage du panneau
                        using (var f = new FormInfoNextPreviousManager(at_start))
                        {
                            f.Load();

                            // The title is the workstation name, then entity-specific details,
                            // then the direction label, each joined by
                            // Constant.DefaultItemDelimiter.
                            string title = row.WS_NAM.ToString().Trim() + Constant.DefaultItemDelimiter;
                            Int32 type = row.PDE_TYP.ToInt32();

                            // A PDE_TYP that matches none of the three known types leaves only the
                            // workstation name and the direction label in the title.
                            if (type == (Int32)ProductionEntityType.Bar)
                                title = title + Traduction.TradWord("Débit") + " " + row.NESTING_NES_BON.ToString().Trim() + " " + "barre" + " " + row.NESTING_BAR_IDT.ToString().Trim();
                            else if (type == (Int32)ProductionEntityType.Part)
                                title = title + Traduction.TradWord("Pièce") + " " + row.PART_COM_NAM.ToString().Trim() + " " + row.PART_DWG_NAM.ToString().Trim() + " " + row.PART_ASS_NAM.ToString().Trim() + " " + row.PART_PCE_NAM.ToString().Trim();
                            else if (type == (Int32)ProductionEntityType.Bundle)
                                title = title + Traduction.TradWord("Faisceau") + " " + row.BUNDLE_NES_BON.ToString().Trim() + " " + row.BUNDLE_BDL_ORD.ToString().Trim();

                            // at_start true means previous workstations and false means next ones.
                            // The same flag was passed to FormInfoNextPreviousManager, so the
                            // title and the dialog stay consistent.
                            if (!at_start)
                                title = title + Constant.DefaultItemDelimiter + Traduction.TradWord("Postes suivants");
                            else
                                title = title + Constant.DefaultItemDelimiter + Traduction.TradWord("Postes précédents");

                            f.Title = title;
                            // The view is disposed when the using block ends, so it is only valid
                            // while ShowDialog is blocking.
                            f.DataViewSource = dv;
                            f.ShowDialog();
                        }
                    }
                }
            }
            finally
            {
                Form.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Initialisation du clavier virtuel
        /// </summary>
        private void InitializeKeyBoard()
        {
            // The keyboard panel starts closed and sits at the top-left corner of gpFabrication.
            // It is added to Form.Controls, not to the group panel, so it can overlay the group.
            _slidePanel = new DevComponents.DotNetBar.Controls.SlidePanel();

            _slidePanel.IsOpen = false;
            _slidePanel.Size = new Size(350, 350);
            _slidePanel.Location = new Point(Form.gpFabrication.Location.X, Form.gpFabrication.Location.Y);

            Form.Controls.Add(_slidePanel);

            _keyboard = new DevComponents.DotNetBar.Keyboard.KeyboardControl();
            _keyboard.IsTopBarVisible = false;

            _slidePanel.Controls.Add(_keyboard);

            _keyboard.Location = new Point(0, 0);
            _keyboard.Keyboard = TouchKeyboardFactory.CreateSimpleAzertyKeyboard();
            // Layout index 2 is selected within the simple AZERTY keyboard's layout list.
            _keyboard.Keyboard.CurrentLayoutIndex = 2;
            // The keyboard matches the 350 x 350 slide panel so it fills the panel from origin (0,
            // 0).
            _keyboard.Size = new Size(350, 350);

            _slidePanel.SlideOutButtonVisible = false;
            // BringToFront runs after the panel is added so the keyboard draws above controls that
            // were added earlier.
            _slidePanel.BringToFront();
        }

        /// <summary>
        /// Ouverture des filtres sur le suivi de fabrication
        /// </summary>
        private void ShowFilterFeedback()
        {
            // Whether the filter panel starts expanded comes from local settings. The tooltip is
            // then refreshed to match that state.
            var expand_panel = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.FilterVisible;

            Form.expandablePanelFilter.Expanded = expand_panel;

            RefreshToolTipForExpandableButton();
        }

        /// <summary>
        /// Rafraichit le tooltip du bouton d'expansion des filtres de suivi de fabrications
        /// </summary>
        private void RefreshToolTipForExpandableButton()
        {
            var to1 = Traduction.TradWord("d'affichage");
            // The tooltip reads "d'affichage supplémentaires" when expanded and "de filtres
            // supplémentaires" when collapsed. Only the prefix is translated; the suffix is a
            // fixed French word.
            if (!Form.expandablePanelFilter.Expanded)
                to1 = Traduction.TradWord("de filtres");

            Form.expandablePanelFilter.ExpandButton.Tooltip = to1 + " supplémentaires";
        }

        /// <summary>
        /// This hides object.GetType() inside this class. It maps the selected tab of tsModeChoser
        /// to an entity type and returns None for any other tab.
        /// </summary>
        private ProductionEntityType GetType()
        {
            var type = ProductionEntityType.None;

            if (Form.tsModeChoser.SelectedTab == Form.tiParts)
                type = ProductionEntityType.Part;
            else if (Form.tsModeChoser.SelectedTab == Form.tiBars)
                type = ProductionEntityType.Nesting;
            else if (Form.tsModeChoser.SelectedTab == Form.tiBundle)
                type = ProductionEntityType.Bundle;
            return type;
        }

        /// <summary>
        /// Retourne le dataview utilisé pour le type (Pièces, débits ou faisceau) sélectionné dans l'onglet principal
        /// </summary>
        private SOLVEVAN_View GetEditor()
        {

            var type = GetType();

            if (type == ProductionEntityType.Part)
                return _primaryView;
            if (type == ProductionEntityType.Nesting)
                return _secondaryView;
            if (type == ProductionEntityType.Bundle)
                return _tertiaryView;
            // Null means no known tab is selected. Passing it to GetEligibleLines throws
            // ArgumentNullException.
            return null;
        }

        /// <summary>
        /// retourne les lignes éligibles à l'affichage (à saisir)
        /// </summary>
        private List<View_Feedback_Man_Row> GetEligibleLines(SOLVEVAN_View editor)
        {
            if (editor is null)
                throw new ArgumentNullException(nameof(editor));

            var items = new List<View_Feedback_Man_Row>();

            foreach (View_Feedback_Man_Row row in editor)
            {
                // Any INPUT_DONE other than 0 counts as eligible. The result is an empty list when
                // no row qualifies.
                if (!row.INPUT_DONE.Equals(0))
                    items.Add(row);
            }

            return items;
        }

        /// <summary>
        /// Retourne le DataGridView utilisé pour afficher la liste concernée (Pièces, débits ou faisceaux)
        /// </summary>
        private SP_DataGridView GetDataGridView()
        {
            var type = GetType();

            if (type == ProductionEntityType.Part)
                return Form.dgvParts;
            if (type == ProductionEntityType.Nesting)
                return Form.dgvBars;
            if (type == ProductionEntityType.Bundle)
                return Form.dgvBundles;
            return null;
        }

        /// <summary>
        /// Retourne le IEditor en fonction d'un type sélectionné
        /// </summary>
        private SOLVEVAN_View GetEditorFromEntityType(ProductionEntityType type)
        {

            if (type == ProductionEntityType.Part)
                return _primaryView;
            // A bar row's own type (Bar, read from its PDE_TYP by SelectMatchingRows) takes the
            // bars view, as the bars tab's type (Nesting) does.
            if (type == ProductionEntityType.Nesting || type == ProductionEntityType.Bar)
                return _secondaryView;
            if (type == ProductionEntityType.Bundle)
                return _tertiaryView;
            return null;
        }

        /// <summary>
        /// Retourne le nom de l'éditeur en fonction du type sélectionné
        /// </summary>
        private string GetEditorNameFromEntityType()
        {
            var type = GetType();

            if (type == ProductionEntityType.Part)
                return FeedbackEditors.PartsEditor;
            if (type == ProductionEntityType.Nesting)
                return FeedbackEditors.NestingsEditor;
            if (type == ProductionEntityType.Bundle)
                return FeedbackEditors.BundlesEditor;
            return null;
        }

        /// <summary>
        /// Affecte les tables de recherche des filtres en fonction du type sélectionné
        /// </summary>
        private void InitializeSearchTables()
        {
            var type = GetType();

            if (type != ProductionEntityType.None)
            {
                // A WS_CON value of 1 on the default workstation switches the workstation lookup
                // to the Ws_Con table.
                if (DefaultWsRow != null && DefaultWsRow.WS_CON.ToInt32() == 1)
                    Form.dbstbWorkstation.Table = "Ws_Con";
                else
                    Form.dbstbWorkstation.Table = "Ws";

                Form.dbstbFabjob.Table = "Fabjob";

                if (type == ProductionEntityType.Part)
                {
                    Form.dbstbProject.Table = "Project";
                    Form.dbstbDrawing.Table = "Drawing";
                    Form.dbstbAssembly.Table = "Assembly";
                    Form.dbstbProfile.Table = "Profile";
                    // Thickness shares the Profile search table with the profile filter.
                    Form.dbstbThickness.Table = "Profile";
                }

                if (type == ProductionEntityType.Nesting)
                {
                    Form.dbstbNesting.Table = "Nesting";
                    Form.dbstbProfile.Table = "Profile";
                    Form.dbstbThickness.Table = "Profile";
                }

                if (type == ProductionEntityType.Bundle)
                    Form.dbstbNesting.Table = "Nesting";
            }
            else
            {
                // When no tab is selected, only the project lookup is assigned and the other
                // lookups keep their previous tables.
                Form.dbstbProject.Table = "Project";
            }
        }

        /// <summary>
        /// Réinitialiser les filtres
        /// </summary>
        private void ResetFilters(bool resetWorkstations, bool resetFabjobs)
        {
            //Réinitialisation des filtres pour les postes précédent
            _dataTable = null;
            // Clearing both cached filter sets forces them to be rebuilt on the next search.
            _secondaryDataTable = null;

            //Réinitialisation des filtres sur les chantiers
            if (resetWorkstations || (DefaultWsRow != null && DefaultWsRow.WS_CON.ToInt32() == 1))
                Form.dbstbWorkstation.ValeurCleInt = null;

            // The WS_CON == 1 rule also forces the workstation filter to be cleared here, even
            // when resetWorkstations is false. Fabjob is cleared only on request.
            if (resetFabjobs)
                Form.dbstbFabjob.ValeurCleInt = null;

            Form.dbstbBarTyp.ValeurCleInt = null;
            Form.dbstbProject.ValeurCleInt = null;

            //Réinitialisation des filtres sur les pièces
            Form.dbstbDrawing.ValeurCleInt = null;
            Form.dbstbAssembly.ValeurCleInt = null;
            Form.dbstbJob.ValeurCleInt = null;
            Form.dbstbProfile.ValeurCleInt = null;
            Form.dbstbThickness.ValeurCleInt = null;
            Form.dbstbNesting.ValeurCleInt = null;
            Form.dbstbPhase.ValeurCleInt = null;

            //réinitialisation de l'emplacement 
            Form.tbLocation.Text = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Location;

            //réinitialisation du mag
            Form.tbStorage.Text = ValvoNia.Base.Variables.LocalSettings.ProductionFeedbackOptions.Storage;

            Form.chbPartialPrevious.Checked = false;

            // The total-previous box is unchecked only when it is visible and enabled. A hidden or
            // disabled box keeps its state.
            if (Form.chbTotalPrevious.Visible && Form.chbTotalPrevious.Enabled)
                Form.chbTotalPrevious.Checked = false;

            if (_primaryView != null)
            {
                //Réinitialisation des filtres sur les données
                _primaryView.RemoveFilter();
                // Only _primaryView is null-checked, so this assumes all three editors are created
                // together.
                _secondaryView.RemoveFilter();
                _tertiaryView.RemoveFilter();
            }

            Form.chbDaySchedule.Checked = false;

            //Rafraichit les dropdowns
            SelectDefaultEmployee();
        }

        #endregion

    }
}
