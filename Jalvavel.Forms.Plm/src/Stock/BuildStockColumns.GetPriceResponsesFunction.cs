/*
 * Builds the column sets and edit-permission Function objects for stock price grids shown in
 * SP_DataGridView controls. PriceResponses and PriceEnquirySuppliers first assign the grid's
 * Function from their matching Get...Function method, then append columns in a fixed order, so the
 * order of the Add calls is the left-to-right order on screen. Boolean flags switch on optional
 * columns, and these always come before the columns that are added on every call. Most header
 * texts pass through Traduction.TradWord, and the check-box columns take their images from an
 * ImageList the caller supplies. Each Get...Function method starts from Function.ReadOnlyFunction;
 * unless the caller passes readOnly as true, the method turns modification on and creation and
 * deletion off.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ElnoRa;

namespace Jalvavel.Forms.Plm.Stock
{
    internal static partial class BuildStockColumns
    {
        /// <summary>
        /// Returns the permission object for the price responses grid. With readOnly true, the
        /// result of Function.ReadOnlyFunction comes back as is; with the default false, users can
        /// edit existing rows but cannot add or delete them.
        /// </summary>
        internal static Function GetPriceResponsesFunction(bool readOnly = false)
        {
            Function function = Function.ReadOnlyFunction();
            // The three flags are set explicitly rather than taken from ReadOnlyFunction, so the
            // editable case always ends with creation and deletion off and modification on.
            if (readOnly == false)
            {
                function.bCreation = false;
                function.bDelete = false;
                function.bModification = true;
            }
            return function;
        }

        /// <summary>
        /// Sets the grid's Function and then appends columns in this order: the optional select
        /// box, the optional chosen box, the optional quantity and comment, the optional supplier,
        /// and then the fixed price, response, delivery-date and delivery-mode columns.
        /// ilCheckBoxImages must be non-null whenever showSelect or showIsSelectedResponse is true,
        /// because its images are read inside those branches.
        /// </summary>
        internal static void PriceResponses(ElnoRa.SP_DataGridView dgv, bool showSelect = false, ImageList ilCheckBoxImages = null, bool showDetail = false, bool showSupplier = false, bool isReadOnly = false, bool showIsSelectedResponse = false)
        {
            //Fonction
            dgv.Function = GetPriceResponsesFunction(isReadOnly);

            //Selectionner coche VERT/ROUGE
            if (showSelect)
            {
                // Green/red check column bound to IsSelected. Its two images are looked up by the
                // keys "Check-20" and "Delete-20", so the ImageList must hold images under those
                // keys for them to appear.
                DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn clmSelect = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                clmSelect.HeaderText = string.Empty;
                clmSelect.DataPropertyName = "IsSelected";
                clmSelect.CheckState = System.Windows.Forms.CheckState.Unchecked;
                clmSelect.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                clmSelect.ToolTipText = Traduction.TradWord("Selectionner le présent prix");
                clmSelect.Name = "IsSelected";
                clmSelect.Checked = false;
                // CheckValueChecked true and CheckValueUnchecked false map the box to plain bool
                // values on the bound property, and ThreeState false below rules out an
                // indeterminate third state.
                clmSelect.CheckValueUnchecked = false;
                clmSelect.CheckValueChecked = true;
                // Frozen pins this narrow 24-pixel column, which is the first one added, at the
                // left edge while the many price columns scroll horizontally.
                clmSelect.Frozen = true;
                clmSelect.Width = 24;
                clmSelect.CheckBoxImageChecked = ilCheckBoxImages.Images["Check-20"];
                clmSelect.CheckBoxImageUnChecked = ilCheckBoxImages.Images["Delete-20"];
                clmSelect.ThreeState = false;
                //Adding the CheckBox column to the 
                //DataGridView control 
                dgv.Columns.Add(clmSelect);
            }

            // The "Choisi" column shows the response's IsSelectedResponse flag through the
            // StockResponse path. Unlike the select column it has a translated header and is not
            // frozen.
            if (showIsSelectedResponse)
            {
                DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn clmIsSelectedResponse = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                clmIsSelectedResponse.HeaderText = Traduction.TradWord("Choisi");
                // The binding goes through StockResponse, while the select column above binds to
                // the row's own IsSelected, so the two boxes reflect different properties.
                clmIsSelectedResponse.DataPropertyName = "StockResponse.IsSelectedResponse";
                clmIsSelectedResponse.CheckState = System.Windows.Forms.CheckState.Unchecked;
                clmIsSelectedResponse.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                clmIsSelectedResponse.Name = "IsSelectedResponse";
                clmIsSelectedResponse.Checked = false;
                clmIsSelectedResponse.CheckValueUnchecked = false;
                clmIsSelectedResponse.CheckValueChecked = true;
                clmIsSelectedResponse.ReadOnly = false;
                clmIsSelectedResponse.Width = 60;
                clmIsSelectedResponse.CheckBoxImageChecked = ilCheckBoxImages.Images["Check-20"];
                clmIsSelectedResponse.CheckBoxImageUnChecked = ilCheckBoxImages.Images["Delete-20"];
                clmIsSelectedResponse.ThreeState = false;
                // With AutoSizeMode ColumnHeader, WinForms sizes the column to fit its header
                // text, so the Width of 60 set above does not decide the final width.
                clmIsSelectedResponse.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                //Adding the CheckBox column to the 
                //DataGridView control 
                dgv.Columns.Add(clmIsSelectedResponse);
            }
            //Show detail
            if (showDetail)
            {
                // Each following setting goes through Columns[Count - 1], which is the column that
                // Add has just appended at the end. The quantity uses "n0", so 1500 shows as
                // "1,500" in an en-US culture.
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Quantity", "n0"));
                dgv.Columns[dgv.Columns.Count - 1].HeaderText = ValvoNia.Base.Traduction.TradWord("Qua");
                dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "StockResponse.Quantity";
                dgv.Columns[dgv.Columns.Count - 1].Width = 40;
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("Quantity", "n0"));
                dgv.Columns[dgv.Columns.Count - 1].HeaderText = ValvoNia.Base.Traduction.TradWord("Commentaire fournisseur");
                dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "StockResponse.Comment";
            }

            // Supplier short-label column, bound through StockResponse.Supplier; it is added only
            // when showSupplier is true.
            if (showSupplier)
            {
                dgv.Columns.Add(SP_DataGridViewColumn.AddTextBoxColumn("ShortLabel", "n2"));
                dgv.Columns[dgv.Columns.Count - 1].HeaderText = ValvoNia.Base.Traduction.TradWord("Fournisseur");
                dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "StockResponse.Supplier.ShortLabel";
            }

            //Colonne de saisie du prix de cession
            DataGridViewColumn clmPriceSupply = SP_DataGridViewColumn.AddTextBoxColumn("PriceSupply", "n2");
            // "Prix de cession" binds to StockResponse.PriceNoTaxe. This binding is separate from
            // the top-level PriceNoTaxe used by the "Coût unitaire" column further down.
            clmPriceSupply.HeaderText = ValvoNia.Base.Traduction.TradWord("Prix de cession");
            clmPriceSupply.DataPropertyName = "StockResponse.PriceNoTaxe";
            dgv.Columns.Add(clmPriceSupply);

            // Generic response columns 1 and 2 sit between the supply price and the measure
            // columns. The "n2" format shows two decimals, so 12.5 appears as "12.50".
            DataGridViewColumn clmResponseColumn1 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn1", "n2");
            clmResponseColumn1.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 1");
            clmResponseColumn1.DataPropertyName = "ResponseColumn1";
            dgv.Columns.Add(clmResponseColumn1);

            DataGridViewColumn clmResponseColumn2 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn2", "n2");
            clmResponseColumn2.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 2");
            clmResponseColumn2.DataPropertyName = "ResponseColumn2";
            dgv.Columns.Add(clmResponseColumn2);

            // The unit-cost measure column is added before its HeaderText, Name, DataPropertyName
            // and Width are set through Columns[Count - 1]. This works because Add places it last,
            // so that index refers to the same object as clmPriceNoTaxe.
            SPTextBoxMesureColumn clmPriceNoTaxe = SP_DataGridViewColumn.AddTextBoxMesureColumn("PriceNoTaxe", "n2");
            dgv.Columns.Add(clmPriceNoTaxe);
            dgv.Columns[dgv.Columns.Count - 1].HeaderText = Traduction.TradWord("Coût unitaire");
            // VideSiZero, Unite from Param.Unite, Type Money, AffichageUnite and a width of 80 are
            // set the same way on each of the five measure columns in this method.
            clmPriceNoTaxe.VideSiZero = true;
            clmPriceNoTaxe.Unite = Param.Unite;
            clmPriceNoTaxe.Type = ValvoNia.Base.Enums.MeasurementType.Money;
            clmPriceNoTaxe.AffichageUnite = true;
            dgv.Columns[dgv.Columns.Count - 1].Name = "PriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "PriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].Width = 80;

            // The next four measure columns repeat the same pattern for the stock and registration
            // prices: first the NoTaxe pair, then the WithTaxe pair. A new measure column should
            // copy all of these settings to match them.
            SPTextBoxMesureColumn clmStockPriceNoTaxe = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockPriceNoTaxe", "n2");
            dgv.Columns.Add(clmStockPriceNoTaxe);
            dgv.Columns[dgv.Columns.Count - 1].HeaderText = Traduction.TradWord("Prix sortie");
            clmStockPriceNoTaxe.VideSiZero = true;
            clmStockPriceNoTaxe.Unite = Param.Unite;
            clmStockPriceNoTaxe.Type = ValvoNia.Base.Enums.MeasurementType.Money;
            clmStockPriceNoTaxe.AffichageUnite = true;
            dgv.Columns[dgv.Columns.Count - 1].Name = "StockPriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "StockPriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].Width = 80;

            SPTextBoxMesureColumn clmRegistrationPriceNoTaxe = SP_DataGridViewColumn.AddTextBoxMesureColumn("RegistrationPriceNoTaxe", "n2");
            dgv.Columns.Add(clmRegistrationPriceNoTaxe);
            dgv.Columns[dgv.Columns.Count - 1].HeaderText = ValvoNia.Base.Traduction.TradWord("Prix d'entrée");
            clmRegistrationPriceNoTaxe.VideSiZero = true;
            clmRegistrationPriceNoTaxe.Unite = Param.Unite;
            clmRegistrationPriceNoTaxe.Type = ValvoNia.Base.Enums.MeasurementType.Money;
            clmRegistrationPriceNoTaxe.AffichageUnite = true;
            dgv.Columns[dgv.Columns.Count - 1].Name = "RegistrationPriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "RegistrationPriceNoTaxe";
            dgv.Columns[dgv.Columns.Count - 1].Width = 80;

            SPTextBoxMesureColumn clmStockPriceWithTaxe = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockPriceWithTaxe", "n2");
            dgv.Columns.Add(clmStockPriceWithTaxe);
            dgv.Columns[dgv.Columns.Count - 1].HeaderText = Traduction.TradWord("Prix sortie TTC");
            clmStockPriceWithTaxe.VideSiZero = true;
            clmStockPriceWithTaxe.Unite = Param.Unite;
            clmStockPriceWithTaxe.Type = ValvoNia.Base.Enums.MeasurementType.Money;
            clmStockPriceWithTaxe.AffichageUnite = true;
            dgv.Columns[dgv.Columns.Count - 1].Name = "StockPriceWithTaxe";
            dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "StockPriceWithTaxe";
            dgv.Columns[dgv.Columns.Count - 1].Width = 80;

            SPTextBoxMesureColumn clmRegistrationPriceWithTaxe = SP_DataGridViewColumn.AddTextBoxMesureColumn("RegistrationPriceWithTaxe", "n2");
            dgv.Columns.Add(clmRegistrationPriceWithTaxe);
            dgv.Columns[dgv.Columns.Count - 1].HeaderText = ValvoNia.Base.Traduction.TradWord("Prix entrée TTC");
            clmRegistrationPriceWithTaxe.VideSiZero = true;
            clmRegistrationPriceWithTaxe.Unite = Param.Unite;
            clmRegistrationPriceWithTaxe.Type = ValvoNia.Base.Enums.MeasurementType.Money;
            clmRegistrationPriceWithTaxe.AffichageUnite = true;
            dgv.Columns[dgv.Columns.Count - 1].Name = "RegistrationPriceWithTaxe";
            dgv.Columns[dgv.Columns.Count - 1].DataPropertyName = "RegistrationPriceWithTaxe";
            dgv.Columns[dgv.Columns.Count - 1].Width = 80;

            // Response columns 3 to 6 come after the measure columns, so on screen response
            // columns 1–2 and 3–6 are split around the prices.
            DataGridViewColumn clmResponseColumn3 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn3", "n2");
            clmResponseColumn3.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 3");
            clmResponseColumn3.DataPropertyName = "ResponseColumn3";
            dgv.Columns.Add(clmResponseColumn3);

            DataGridViewColumn clmResponseColumn4 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn4", "n2");
            clmResponseColumn4.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 4");
            clmResponseColumn4.DataPropertyName = "ResponseColumn4";
            dgv.Columns.Add(clmResponseColumn4);

            DataGridViewColumn clmResponseColumn5 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn5", "n2");
            clmResponseColumn5.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 5");
            clmResponseColumn5.DataPropertyName = "ResponseColumn5";
            dgv.Columns.Add(clmResponseColumn5);

            DataGridViewColumn clmResponseColumn6 = SP_DataGridViewColumn.AddTextBoxColumn("ResponseColumn3", "n2");
            clmResponseColumn6.HeaderText = ValvoNia.Base.Traduction.TradWord("Colonne 6");
            clmResponseColumn6.DataPropertyName = "ResponseColumn6";
            // Only the sixth response column gets a fixed width, here 60.
            clmResponseColumn6.Width = 60;
            dgv.Columns.Add(clmResponseColumn6);

            // The delivery date uses the "d" format, which shows the date without a time part.
            DataGridViewColumn clmEstimatedDeliveryDay = SP_DataGridViewColumn.AddTextBoxColumn("StockResponse.EstimatedDeliveryDay", "d");
            clmEstimatedDeliveryDay.HeaderText = ValvoNia.Base.Traduction.TradWord("Date de livraison");
            clmEstimatedDeliveryDay.DataPropertyName = "StockResponse.EstimatedDeliveryDay";
            clmEstimatedDeliveryDay.Width = 80;
            dgv.Columns.Add(clmEstimatedDeliveryDay);

            // The delivery mode label is plain text, so an empty format string is passed.
            DataGridViewColumn clm = SP_DataGridViewColumn.AddTextBoxColumn("ModeDeliveryLabel", string.Empty);
            clm.HeaderText = ValvoNia.Base.Traduction.TradWord("Mode livraison");
            clm.DataPropertyName = "ModeDeliveryLabel";
            dgv.Columns.Add(clm);
        }

        /// <summary>
        /// Same pattern as GetPriceResponsesFunction: it returns the ReadOnlyFunction result
        /// unchanged when readOnly is true, and otherwise allows modification only.
        /// </summary>
        internal static Function GetPriceEnquirySuppliersFunction(bool readOnly = false)
        {
            Function fct = Function.ReadOnlyFunction();
            if (readOnly == false)
            {
                fct.bCreation = false;
                fct.bDelete = false;
                fct.bModification = true;
            }

            return fct;
        }

        /// <summary>
        /// Builds the supplier grid of a price enquiry: an optional select box, then the
        /// establishment and designation columns. The Function is fetched with the default readOnly
        /// false, so this grid is always editable without add or delete. ilCheckBoxImages must be
        /// non-null when showSelect is true.
        /// </summary>
        internal static void PriceEnquirySuppliers(ElnoRa.SP_DataGridView dgv, bool showSelect = false, ImageList ilCheckBoxImages = null)
        {
            //Fonction
            dgv.Function = GetPriceEnquirySuppliersFunction();

            //Selectionner coche VERT/ROUGE
            if (showSelect)
            {
                // Same green/red select column as in PriceResponses, also frozen at the left and
                // bound to IsSelected, but with a supplier-specific tooltip.
                DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn clmSelect = new DevComponents.DotNetBar.Controls.DataGridViewCheckBoxXColumn();
                clmSelect.HeaderText = string.Empty;
                clmSelect.DataPropertyName = "IsSelected";
                clmSelect.CheckState = System.Windows.Forms.CheckState.Unchecked;
                clmSelect.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                clmSelect.ToolTipText = Traduction.TradWord("Selectionner le fournisseur");
                clmSelect.Name = "IsSelected";
                clmSelect.Checked = false;
                clmSelect.CheckValueUnchecked = false;
                clmSelect.CheckValueChecked = true;
                clmSelect.Frozen = true;
                clmSelect.Width = 24;
                clmSelect.CheckBoxImageChecked = ilCheckBoxImages.Images["Check-20"];
                clmSelect.CheckBoxImageUnChecked = ilCheckBoxImages.Images["Delete-20"];
                clmSelect.ThreeState = false;
                //Adding the CheckBox column to the 
                //DataGridView control 
                dgv.Columns.Add(clmSelect);
            }

            // Each column here is added before its header and binding are set. This is fine
            // because the variable still refers to the column the grid now holds. The
            // "Etablissement" column shows the supplier's ShortLabel.
            DataGridViewColumn clmCommentary = SP_DataGridViewColumn.AddTextBoxColumn("Comment", "n2");
            dgv.Columns.Add(clmCommentary);
            clmCommentary.HeaderText = ValvoNia.Base.Traduction.TradWord("Etablissement");
            clmCommentary.DataPropertyName = "StockResponse.Supplier.ShortLabel";

            // The designation column shows the supplier's full Label through the same
            // StockResponse.Supplier path.
            DataGridViewColumn clmLabel = SP_DataGridViewColumn.AddTextBoxColumn("Label", "n2");
            dgv.Columns.Add(clmLabel);
            clmLabel.HeaderText = ValvoNia.Base.Traduction.TradWord("Désignation");
            clmLabel.DataPropertyName = "StockResponse.Supplier.Label";
        }

        /// <summary>
        /// Takes no readOnly flag, so the Function it returns always allows modification and
        /// disallows creation and deletion.
        /// </summary>
        internal static Function GetShippingProductDestockFunction()
        {
            Function fct = Function.ReadOnlyFunction();
            fct.bCreation = false;
            fct.bDelete = false;
            fct.bModification = true;

            return fct;
        }
    }
}
