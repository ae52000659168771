/*
 * Builds the column set of an order-detail grid on an SP_DataGridView, in two variants chosen by
 * flags: a consultation view and a delivery view that adds location, deferred, dispatch, returned,
 * delivered and invoice columns. OrderDetails appends every column itself, so the sequence of its
 * Add calls fixes the left-to-right order of the grid, and each column is bound to a row field
 * through its DataPropertyName. The flags for valuation, product management, stock level
 * management and selection add or drop whole groups of columns. OrderDetailsForDelivery calls
 * OrderDetails with the delivery and selection flags set, then replaces the grid's update function
 * and turns on the new-row button in the bar.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.DotNetBar.Controls;

using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// Classe pour la construction des colonnes du grid
    /// </summary>
    internal static partial class BuildStockColumns
    {
        #region Détail de la commande
        /// <summary>
        /// Configures dgv by appending columns in display order; call it on a grid without these
        /// columns, because every branch adds and none removes. withDeliveryColumns switches
        /// several bindings as well as adding columns: with it false, the status column binds to
        /// "OF_Status" and a status image column comes first; with it true, the status column binds
        /// to "Status" and no image column is added. ilCheckBoxImages defaults to null but its
        /// Images are read whenever withSelection or withDeliveryColumns is true, so callers using
        /// either flag must pass an ImageList with the checked and unchecked keys.
        /// </summary>
        internal static void OrderDetails(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isValuationEnabled, bool isProductManagementEnabled, bool withDeliveryColumns = false, bool readOnly = false, ImageList ilCheckBoxImages = null, bool withSelection = false, Unite displayUnit = Unite.Null)
        {
            // Fonction de mise à jour de la BD
            dgv.Function = GetOrderDetailsFunction(readOnly);

            // Ne pas pouvoir éditer la grille directement
            dgv.CanEditGrid = false;

            // Resolved once before any column is built, because the remaining, deferred,
            // to-deliver, dispatch and returned measure columns all copy this value into their
            // Unite; the "PU non passé" column uses Param.Unite instead.
            displayUnit = GetDisplayUnit(displayUnit);

            #region Select
            // The selection checkbox is frozen and added first, so it stays visible at the left
            // edge when the grid scrolls horizontally.
            if (withSelection)
            {
                // Bound to "X_Check" and left editable even though CanEditGrid is false; it maps
                // true and false to checked and unchecked, with ThreeState off so there is no
                // indeterminate value.
                var dgchbSelect = new DataGridViewCheckBoxXColumn
                {
                    ThreeState = false,
                    ToolTipText = Traduction.TradWord("Selectionner pour livraison"),
                    Checked = false,
                    CheckState = CheckState.Unchecked,
                    CheckValueChecked = true,
                    CheckValueUnchecked = false,
                    CheckBoxImageChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.Coche)],
                    CheckBoxImageUnChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.DeCoche)],
                    DataPropertyName = "X_Check",
                    Width = 24,
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    Frozen = true,
                    ReadOnly = false,
                    Name = "dgchb_Check",
                    HeaderText = string.Empty
                };

                // Added ahead of every other column, so when withSelection is true the selection
                // checkbox is the first column, before the status image column.
                dgv.Columns.Add(dgchbSelect);
            }
            #endregion

            // The status image column exists only in the consultation view; in the delivery view
            // the grid starts directly with the text status column.
            if (!withDeliveryColumns)
            {
                // Images
                var ds = SP_DataGridViewColumn.AddImageColumn(SP_DataGridViewImageKeys.OrderDetailsStatus, SP_ImageColumnType.Status, true);

                // Ajouter la colonne
                dgv.Columns.Add(ds);
            }

            #region Statut
            // Statut
            var dgchbStatut = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.ID, nameof(MO_LigneCommande.Statut));
            // The header text comes from Traduction for the property name "Statut", while the
            // binding set just below depends on the mode: for example, withDeliveryColumns false
            // gives DataPropertyName "OF_Status" and true gives "Status". nameof returns only the
            // last identifier, so no type prefix appears.
            dgchbStatut.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.Statut));

            // Valeur sur lecture ou sur la ligne courante
#pragma warning disable CA1508 // avoid dead conditional code
            if (withDeliveryColumns) dgchbStatut.DataPropertyName = $"{nameof(MO_LigneCommande.Status)}";
            else dgchbStatut.DataPropertyName = $"OF_{nameof(MO_LigneCommande.Status)}";
#pragma warning restore CA1508 // avoid dead conditional code

            // Largeur fixe
            dgchbStatut.Width = 50;

            // Ajouter la colonne
            dgv.Columns.Add(dgchbStatut);
            #endregion

            // Contrat client
            var dgchbContrat = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.ContratClient, nameof(MO_Contrat));

            // Valeur sur lecture ou sur la ligne courante
            dgchbContrat.DataPropertyName = $"EN_{nameof(MO_Contrat)}";

            // Ajouter la colonne
            dgv.Columns.Add(dgchbContrat);

            // Code projet
            var dgchbProjet = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.CodeProjet, nameof(GEN_Affaire));

            // Valeur sur lecture ou sur la ligne courante
            dgchbProjet.DataPropertyName = $"{nameof(GEN_Affaire)}";

            // Ajouter la colonne
            dgv.Columns.Add(dgchbProjet);

            // Commande
            var dgchbCommande = SP_DataGridViewColumn.AddTextBoxColumn("dgchbCommande", nameof(MO_Commande));

            // Valeur sur lecture ou sur la ligne courante
            dgchbCommande.DataPropertyName = $"{nameof(MO_Commande)}";

            // Ajouter la colonne
            dgv.Columns.Add(dgchbCommande);

            // Prod mgt
            if (isProductManagementEnabled)
            {
                // Utilisateur
                var dgchbUser = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Fab, nameof(BU_Utilisateur));

                // Valeur sur lecture ou sur la ligne courante
                dgchbUser.DataPropertyName = nameof(BU_Utilisateur);

                // Ajouter la colonne
                dgv.Columns.Add(dgchbUser);
            }

            #region Nomenclature et opération
            // At most one of these two columns is added: the nomenclature column for
            // StockLevelManagement.Component, the operation column for OperationWithComponent, and
            // neither for any other value. Both bind to a "COMPO_" field, for example
            // "COMPO_MO_Nomenclature" for the first one.
            if (stockLevelManagement == StockLevelManagement.Component)
            {
                // Nomenclature
                var dgchbNomenclature = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Nomenclature, nameof(MO_Composant));

                // Valeur sur lecture ou sur la ligne courante
                dgchbNomenclature.DataPropertyName = $"COMPO_{nameof(MO_Nomenclature)}";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbNomenclature);
            }
            else if (stockLevelManagement == StockLevelManagement.OperationWithComponent)
            {
                // Opération
                var dgchbOperation = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Operation, nameof(MO_Operation));

                // Valeur sur lecture ou sur la ligne courante
                dgchbOperation.DataPropertyName = $"COMPO_{nameof(MO_Operation)}";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbOperation);
            }
            #endregion

            #region Code article commandé
            // Code article commandé
            var dgchbArticleComQTY = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.CodeArticle, nameof(GEN_Article));
            // The header is overridden to the translated word "Article", and the width is fixed at
            // 80 like the other quantity and price columns.
            dgchbArticleComQTY.HeaderText = Traduction.TradWord("Article");

            // Valeur sur lecture ou sur la ligne courante
            dgchbArticleComQTY.DataPropertyName = $"{nameof(GEN_Article)}";

            // largeur
            dgchbArticleComQTY.Width = 80;

            // Ajouter la colonne
            dgv.Columns.Add(dgchbArticleComQTY);
            #endregion

            #region Colonnes de livraison
            // The two location columns exist only in the delivery view; each gets an explicit Name
            // after creation so the grid holds two distinct column names even though both come
            // from the same AddTextBoxColumn pattern with nameof(GEN_Emplacement).
            if (withDeliveryColumns)
            {
                // Emplacement
                var dgchbGENEmplacement = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Emplacement, nameof(GEN_Emplacement), true);
                // Binds to "GENEmPerStatut"; the second location column binds to the same field
                // name with a "Sav" suffix.
                dgchbGENEmplacement.DataPropertyName = "GENEmPerStatut";
                dgchbGENEmplacement.Name = "dgTxtxGENEmplacementPer";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGENEmplacement);

                // Emplacement
                var dgchbGENEmplacementSav = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.EmplacementSav, nameof(GEN_Emplacement), true);
                // The Name is set explicitly and differs from the first location column's Name, so
                // each column can be looked up by its own name.
                dgchbGENEmplacementSav.DataPropertyName = "GENEmPerStatutSav";
                dgchbGENEmplacementSav.Name = "dgchbGENEmplacementSav";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGENEmplacementSav);
            }
            #endregion

            #region Quantité commandé
            // Quantité commandé
            var dgchbQTY = SP_DataGridViewColumn.AddTextBoxColumn("dgchbCOQTY", nameof(ValvoNia.Base.Traduction));
            // The ordered quantity is a plain text column, not a measure column, so no unit
            // conversion or unit suffix applies; the binding below resolves to
            // "MO_LigneCommande_QTY".
            dgchbQTY.HeaderText = Traduction.TradWord("QTE");
            dgchbQTY.DataPropertyName = $"{nameof(MO_LigneCommande)}_QTY";
            dgchbQTY.Width = 80;
            dgchbQTY.Name = "dgchbCOQTY";

            // Ajouter la colonne
            dgv.Columns.Add(dgchbQTY);
            #endregion

            #region Unite de la quantité commandé
            // Unite de la quantité commandé
            if (withDeliveryColumns)
            {
                // In the delivery view two unit columns are added, and both bind to the same field
                // "MO_LigneCommande_QU": this one is headed "U" and named "dgchbCOQTYU", and the
                // next one is headed with the translated "QU".
                var dgchbCOQTYU = SP_DataGridViewColumn.AddTextBoxColumn("dgchbCOQTYU", nameof(MO_LigneCommande.QU));
                dgchbCOQTYU.HeaderText = Traduction.TradWord("U");
                dgchbCOQTYU.DataPropertyName = $"{nameof(MO_LigneCommande)}_{nameof(MO_LigneCommande.QU)}";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbCOQTYU);

                // Unite de la quantité commandé
                var dgchbU = SP_DataGridViewColumn.AddTextBoxColumn(nameof(MO_LigneCommande.QU), nameof(MO_LigneCommande.QU));
                // The header comes from the property name QU; it repeats the binding of the column
                // just above.
                dgchbU.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.QU));
                dgchbU.DataPropertyName = $"{nameof(MO_LigneCommande)}_{nameof(MO_LigneCommande.QU)}";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbU);
            }
            else
            {
                // In the consultation view only one unit column is added, with the same "QU"
                // header and the same binding, "MO_LigneCommande_QU", as the second delivery unit
                // column.
                var dgchbU = SP_DataGridViewColumn.AddTextBoxColumn(nameof(MO_LigneCommande.QU), nameof(ValvoNia.Base.Traduction));
                dgchbU.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.QU));
                dgchbU.DataPropertyName = $"{nameof(MO_LigneCommande)}_{nameof(MO_LigneCommande.QU)}";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbU);
            }
            #endregion

            #region Quantité commandé restante
            // Quantité commandé restant
            var dgchbCOREQTYc = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.Qty, nameof(ValvoNia.Base.Traduction));
            // The remaining quantity is a measure column: it shows the value converted to
            // displayUnit with the unit shown, as a Unitaire measurement, and it is always
            // read-only.
            dgchbCOREQTYc.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.QuantiteRestante));
            // Kept false here, whereas the deferred and dispatch columns below set it to true, so
            // the remaining, to-deliver and returned-quantity style columns differ in how they
            // treat zero values.
            dgchbCOREQTYc.VideSiZero = false;
            dgchbCOREQTYc.Unite = displayUnit;
            dgchbCOREQTYc.Type = MeasurementType.Unitaire;
            dgchbCOREQTYc.AffichageUnite = true;
            dgchbCOREQTYc.ReadOnly = true;
            dgchbCOREQTYc.Name = "dgchbCOREQTYc";
            // The binding resolves to "MO_LigneCommande_REQTYc"; the Name is set explicitly
            // because the measure columns share SP_DataGridViewColumnKeys.Qty as their key.
            dgchbCOREQTYc.DataPropertyName = $"{nameof(MO_LigneCommande)}_REQTYc";
            dgchbCOREQTYc.Width = 80;

            // Ajouter la colonne
            dgv.Columns.Add(dgchbCOREQTYc);

            #region Colonnes de livraison
            // The deferred quantity column exists only in the delivery view and is one of the
            // editable columns there, with ReadOnly false, unlike the read-only remaining quantity
            // before it.
            if (withDeliveryColumns)
            {
                // Quantité commandé différée
                var dgchbCODEQTYc = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.Qty, nameof(ValvoNia.Base.Traduction));
                // Bound to "MO_LigneCommande_DEQTYc"; it uses the same unit and measurement type
                // as the remaining quantity column so that the two values are shown in the same
                // unit.
                dgchbCODEQTYc.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.ReportedQty));
                dgchbCODEQTYc.VideSiZero = true;
                dgchbCODEQTYc.Unite = displayUnit;
                dgchbCODEQTYc.Type = MeasurementType.Unitaire;
                dgchbCODEQTYc.AffichageUnite = true;
                dgchbCODEQTYc.ReadOnly = false;
                dgchbCODEQTYc.Name = "dgchbCODEQTYc";
                dgchbCODEQTYc.DataPropertyName = $"{nameof(MO_LigneCommande)}_DEQTYc";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbCODEQTYc);
            }
            #endregion
            #endregion

            #region Quantité commandé à livrer
            // Quantité commandé à livrer
            var dgchbDQTYc = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.Qty, nameof(ValvoNia.Base.Traduction));
            // Two "to deliver" columns follow, with the same header text: this one binds to
            // "MO_LigneCommande_DQTYc" as a Unitaire measure, the later one binds to
            // "MO_LigneCommande_DQTY" as a Length measure. Both are added in both views and both
            // are read-only.
            dgchbDQTYc.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.QuantityToDeliver));
            dgchbDQTYc.VideSiZero = false;
            dgchbDQTYc.Unite = displayUnit;
            dgchbDQTYc.Type = MeasurementType.Unitaire;
            dgchbDQTYc.AffichageUnite = true;
            dgchbDQTYc.ReadOnly = true;
            dgchbDQTYc.Name = "dgchbDQTYc";
            dgchbDQTYc.DataPropertyName = $"{nameof(MO_LigneCommande)}_DQTYc";
            dgchbDQTYc.Width = 80;

            // Ajouter la colonne
            dgv.Columns.Add(dgchbDQTYc);
            #endregion

            #region Quantité commandé à valider
            // Quantité commandé à valider
            if (withDeliveryColumns)
            {
                // The dispatch quantity column exists only in the delivery view, sits between the
                // two "to deliver" columns and is editable; it binds to "MO_LigneCommande_DISQTY".
                var dgchbCODISQTY = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.Qty, nameof(ValvoNia.Base.Traduction));
                dgchbCODISQTY.HeaderText = Traduction.TradWord("QuantiteADispatcher");
                dgchbCODISQTY.VideSiZero = true;
                dgchbCODISQTY.Unite = displayUnit;
                dgchbCODISQTY.Type = MeasurementType.Unitaire;
                dgchbCODISQTY.AffichageUnite = true;
                dgchbCODISQTY.ReadOnly = false;
                dgchbCODISQTY.Name = "dgchbCODISQTY";
                dgchbCODISQTY.DataPropertyName = $"{nameof(MO_LigneCommande)}_DISQTY";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbCODISQTY);
            }
            #endregion

            #region Quantité commandé à livrer
            // Quantité commandé à livrer
            var dgchbDQTY = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.Qty, nameof(ValvoNia.Base.Traduction));
            // Same header as the earlier "to deliver" column, but MeasurementType.Length is set
            // below, so displayUnit is applied to a length value here instead of a unit count.
            dgchbDQTY.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.QuantityToDeliver));
            dgchbDQTY.VideSiZero = false;
            dgchbDQTY.Unite = displayUnit;
            dgchbDQTY.Type = MeasurementType.Length;
            dgchbDQTY.AffichageUnite = true;
            dgchbDQTY.ReadOnly = true;
            dgchbDQTY.Name = "dgchbDQTY";
            dgchbDQTY.DataPropertyName = $"{nameof(MO_LigneCommande)}_DQTY";
            dgchbDQTY.Width = 80;

            // Ajouter la colonne
            dgv.Columns.Add(dgchbDQTY);
            #endregion

            #region Valorisation
            // All price columns are skipped when valuation is disabled; inside the block, the
            // delivery view and the consultation view use different bindings and different column
            // sets for the unit price and the total.
            if (isValuationEnabled)
            {
                // Prix de la CO sans remise
                if (withDeliveryColumns)
                {
                    // PUB
                    var dgchbCOPRIHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Price, nameof(MO_LigneCommande));
                    // In the delivery view the unit price binds to "MO_LigneCommande_PRIHT" and is
                    // followed by its own currency column.
                    dgchbCOPRIHT.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.PriceExclTax));
                    dgchbCOPRIHT.DataPropertyName = $"{ nameof(MO_LigneCommande)}_PRIHT";
                    dgchbCOPRIHT.Width = 80;
                    dgchbCOPRIHT.Name = "dgchbCOPRIHT";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbCOPRIHT);

                    // DEVISE
                    var dgchbDEVISECode = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.CurrencyCode, nameof(FIN_Devise));
                    dgchbDEVISECode.HeaderText = Traduction.TradWord("devise");
                    // The currency binding resolves to "MO_LigneCommande_FIN_Devise_DEVISECode"
                    // and the column is named "dgchbDEVISECode"; a second currency column for the
                    // total is added later with a different name.
                    dgchbDEVISECode.DataPropertyName = $"{ nameof(MO_LigneCommande)}_{nameof(FIN_Devise)}_DEVISECode";
                    dgchbDEVISECode.Width = 80;
                    dgchbDEVISECode.Name = "dgchbDEVISECode";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbDEVISECode);
                }
                else
                {
                    // PUB
                    var dgchbCOPRIHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.Price, nameof(MO_LigneCommande));
                    dgchbCOPRIHT.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.PriceExclTax));
                    // In the consultation view the unit price binds to the contract price,
                    // "MO_LigneCommande_MO_Contrat_CONPriceExclTax", and no currency column is
                    // added. The Name "dgchbCOPRIHT" matches the delivery branch, which is
                    // possible because only one branch runs.
                    dgchbCOPRIHT.DataPropertyName = $"{ nameof(MO_LigneCommande)}_{nameof(MO_Contrat)}_CONPriceExclTax";
                    dgchbCOPRIHT.Width = 80;
                    dgchbCOPRIHT.Name = "dgchbCOPRIHT";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbCOPRIHT);
                }

                #region Prix de la CO avec remise
                // PUB - PRD
                var dgchbCOPRIPRDHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.PriceWithDiscount, nameof(MO_LigneCommande));
                // The discounted unit price is added in both views, between the unit price and the
                // total, and binds directly to "PriceWithDiscount".
                dgchbCOPRIPRDHT.HeaderText = Traduction.TradWord(nameof(MO_LigneCommande.PriceWithDiscount));
                dgchbCOPRIPRDHT.DataPropertyName = $"{ nameof(MO_LigneCommande.PriceWithDiscount)}";
                dgchbCOPRIPRDHT.Width = 80;
                dgchbCOPRIPRDHT.Name = "dgchbCOPRIHT_discount";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbCOPRIPRDHT);
                #endregion

                #region Prix total de la CO sans remise
                // The totals differ by view: the delivery view shows "CoPPRI_REV" headed "PV_REV"
                // plus a currency column, and the consultation view shows "CoPriceExclTax" headed
                // "valeurLivree".
                if (withDeliveryColumns)
                {
                    // PUB - CoPPRI_REV - Prix de vente de la quantité restante
                    var dgchbTotHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.TotalPrice, nameof(MO_LigneCommande));
                    dgchbTotHT.HeaderText = Traduction.TradWord("PV_REV");
                    dgchbTotHT.DataPropertyName = $"CoPPRI_REV";
                    dgchbTotHT.Width = 80;
                    dgchbTotHT.Name = "dgchbTotHT";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbTotHT);

                    // DEVISE
                    var dgchbDEVISECodeTOT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.CurrencyCode, nameof(FIN_Devise));
                    dgchbDEVISECodeTOT.HeaderText = Traduction.TradWord("devise");
                    // This currency column binds to "DEVISECode", not to the order line's currency
                    // field used by the unit price column.
                    dgchbDEVISECodeTOT.DataPropertyName = $"DEVISECode";
                    dgchbDEVISECodeTOT.Width = 80;
                    // The "_TOT" suffix keeps this Name distinct from "dgchbDEVISECode", which is
                    // also in the grid when withDeliveryColumns is true.
                    dgchbDEVISECodeTOT.Name = "dgchbDEVISECode_TOT";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbDEVISECodeTOT);
                }
                else
                {
                    var dgchbTotHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.TotalPrice, nameof(MO_LigneCommande));
                    // Both branches name the total column "dgchbTotHT", so code that finds the
                    // column by that name works in either view.
                    dgchbTotHT.HeaderText = Traduction.TradWord("valeurLivree");
                    dgchbTotHT.DataPropertyName = $"CoPriceExclTax";
                    dgchbTotHT.Width = 80;
                    dgchbTotHT.Name = "dgchbTotHT";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbTotHT);
                }
                #endregion

                #region Prix total de la CO avec remise
                // PUB_PRD
                var dgchbTotPRDHT = SP_DataGridViewColumn.AddTextBoxColumn(SP_DataGridViewColumnKeys.TotalPriceWithDiscount, nameof(MO_LigneCommande));
                // The discounted total binds to "CoPPRI_PRD_REV" in both views; only the
                // non-discounted total changes with the view.
                dgchbTotPRDHT.HeaderText = Traduction.TradWord("PV_PRD_REV");
                dgchbTotPRDHT.DataPropertyName = $"CoPPRI_PRD_REV";
                dgchbTotPRDHT.Width = 80;
                dgchbTotPRDHT.Name = "dgchbTotPRDHT";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbTotPRDHT);
                #endregion

                #region PUB - PRD => 0
                // Only the delivery view adds this editable column, bound to "IsPRD"; it is the
                // last valuation column and sits before the returned quantity.
                if (withDeliveryColumns)
                {
                    var dgchbPRDHT = SP_DataGridViewColumn.AddTextBoxMesureColumn(SP_DataGridViewColumnKeys.PriceWithDiscount, nameof(MO_LigneCommande));
                    dgchbPRDHT.HeaderText = Traduction.TradWord("PU non passé");
                    dgchbPRDHT.VideSiZero = true;
                    // Unlike the quantity columns, this one uses Param.Unite with
                    // MeasurementType.Null and hides the unit, so displayUnit does not affect it.
                    dgchbPRDHT.Unite = Param.Unite;
                    dgchbPRDHT.Type = MeasurementType.Null;
                    dgchbPRDHT.AffichageUnite = false;
                    dgchbPRDHT.ReadOnly = false;
                    dgchbPRDHT.Name = "dgchbPRDHT";
                    dgchbPRDHT.DataPropertyName = "IsPRD";

                    // Ajouter la colonne
                    dgv.Columns.Add(dgchbPRDHT);
                }
                #endregion
            }
            #endregion

            #region Rendu
            if (withDeliveryColumns)
            {
                // The remaining delivery columns follow the valuation block, so they are always
                // the rightmost columns. The returned quantity, bound to "GECheRendu", is a
                // read-only Length measure in displayUnit.
                var dgchbGebRendu = SP_DataGridViewColumn.AddTextBoxMesureColumn("dgchbGebRendu", nameof(MO_LigneCommande));
                dgchbGebRendu.HeaderText = Traduction.TradWord("rendu");
                dgchbGebRendu.DataPropertyName = $"GECheRendu";
                dgchbGebRendu.VideSiZero = true;
                dgchbGebRendu.Unite = displayUnit;
                // Length matches the second "to deliver" column, so both length values are shown
                // in the same unit.
                dgchbGebRendu.Type = MeasurementType.Length;
                dgchbGebRendu.AffichageUnite = true;
                dgchbGebRendu.ReadOnly = true;
                dgchbGebRendu.Name = "dgchbGebRendu";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGebRendu);

                // PrepareCash
                var dgchbKb = new DataGridViewCheckBoxXColumn
                {
                    ThreeState = false,
                    Checked = false,
                    CheckState = CheckState.Unchecked,
                    CheckValueChecked = true,
                    CheckBoxImageChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.Coche)],
                    CheckValueUnchecked = false,
                    CheckBoxImageUnChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.DeCoche)],
                    Width = 60,
                    Name = "dgchbGEPrepToGive",
                    HeaderText = Traduction.TradWord("PreparerEtDonnees"),
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                    DataPropertyName = "GEPrepercash",
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    ReadOnly = false
                };

                // Ajouter la colonne
                dgv.Columns.Add(dgchbKb);

                // Livré
                var dgchbGEDelivered = new DataGridViewCheckBoxXColumn
                {
                    ThreeState = false,
                    Checked = false,
                    CheckState = CheckState.Unchecked,
                    CheckValueChecked = true,
                    CheckBoxImageChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.Coche)],
                    CheckValueUnchecked = false,
                    CheckBoxImageUnChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.DeCoche)],
                    Width = 60,
                    DataPropertyName = "GEDelivered",
                    Name = "dgchbGEDelivered",
                    ReadOnly = false,
                    HeaderText = Traduction.TradWord("Livre"),
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader
                };

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGEDelivered);

                // Unité livrée
                var dgchbGEUnit = SP_DataGridViewColumn.AddTextBoxColumn(nameof(MO_LigneCommande.QU), nameof(MO_LigneCommande.QU));
                // The delivered unit column reuses the QU key like the order unit columns, but
                // binds to "GEUnit" and sets its own Name and header so it can be told apart from
                // them.
                dgchbGEUnit.HeaderText = Traduction.TradWord("U (liv.)");
                dgchbGEUnit.DataPropertyName = "GEUnit";
                dgchbGEUnit.Name = "dgchbGEUnit";
                dgchbGEUnit.Width = 80;

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGEUnit);

                // Référence
                var dgchbGERef = SP_DataGridViewColumn.AddTextBoxColumn("dgchbGERef", nameof(GEN_Commentaire));
                // The reference and the comment both use the GEN_Commentaire text pattern and
                // differ only in binding, header and width; the comment column keeps its default
                // width.
                dgchbGERef.HeaderText = Traduction.TradWord("Reference");
                dgchbGERef.DataPropertyName = "GERef";
                dgchbGERef.Width = 80;

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGERef);

                // Comment
                var dgchbGEComment = SP_DataGridViewColumn.AddTextBoxColumn("dgchbGEComment", nameof(GEN_Commentaire));
                dgchbGEComment.HeaderText = Traduction.TradWord("Commentaire");
                dgchbGEComment.DataPropertyName = $"GEComment";

                // Ajouter la colonne
                dgv.Columns.Add(dgchbGEComment);

                // Invoice
                var dgchbFDEbutEcheance = new DataGridViewCheckBoxXColumn
                {
                    ThreeState = false,
                    Checked = false,
                    CheckState = CheckState.Unchecked,
                    CheckValueChecked = true,
                    CheckBoxImageChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.Coche)],
                    CheckValueUnchecked = false,
                    CheckBoxImageUnChecked = ilCheckBoxImages.Images[nameof(Espece.CheckBox.DeCoche)],
                    Width = 60,
                    Name = "dgchbFDEbutEcheance",
                    HeaderText = Traduction.TradWord("Facture"),
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader,
                    DataPropertyName = "FDEbutEcheance",
                    DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleCenter },
                    ReadOnly = false
                };

                // Ajouter la colonne
                dgv.Columns.Add(dgchbFDEbutEcheance);
            }
            #endregion
        }
        #endregion

        #region Détail de la commande pour livraison
        /// <summary>
        /// Delivery variant: builds the full delivery column set with the selection column,
        /// readOnly false and withDeliveryColumns true, then replaces the update function set by
        /// OrderDetails with the one from GetOrderDetailsForDeliveryFunction. The replacement must
        /// come after the call, because OrderDetails assigns dgv.Function itself and would
        /// otherwise overwrite it.
        /// </summary>
        internal static void OrderDetailsForDelivery(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isValuationEnabled, bool isProductManagementEnabled, ImageList ilCheckBoxImages = null, Unite displayUnit = Unite.Null)
        {
            // Colonnes
            OrderDetails(dgv, stockLevelManagement, isValuationEnabled, isProductManagementEnabled, true, false, ilCheckBoxImages, true, displayUnit);

            // Fonction de mise à jour de la BD
            dgv.Function = GetOrderDetailsForDeliveryFunction();

            #region All Delivery
            // Ligne pour tout livrer
            dgv.EnableButtonNewInBar = true;
            // CanEditGrid is set to false again after EditGrid is turned on, so the grid ends with
            // EditGrid true and CanEditGrid false, in that order.
            dgv.EditGrid = true;
            #endregion

            // Ne pas pouvoir éditer la grille directement
            dgv.CanEditGrid = false;
        }
        #endregion
    }
}
