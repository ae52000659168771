/*
 * Builds the column layouts of two stock movement grids on an SP_DataGridView, a history list and
 * a confirmed internal-movement list, and returns the Function permission objects that go with
 * them. Each builder first assigns the grid's Function from its matching Get…Function method, then
 * adds columns in display order. Each column pairs a DataPropertyName binding with a Name used for
 * lookups, and most also get a header translated by Traduction.TradWord. Some columns appear only
 * when the caller passes the product-management or valuation flag, or, in the history grid, only
 * for administrators. Quantity columns are SPTextBoxMesureColumn instances using the Volume
 * measurement type, with either Param.Unite or a display unit resolved through GetDisplayUnit.
 */
using DevComponents.DotNetBar.Controls;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Stock
{
    static partial class BuildStockColumns
    {
        /// <summary>
        /// Permissions for the movement history grid start from ReadOnlyFunction and then switch
        /// deletion on while leaving creation and modification off, so rows can be removed from it
        /// but not created or edited.
        /// </summary>
        internal static Function GetStockMovementsFunction()
        {
            Function f = Function.ReadOnlyFunction();
            f.bCreation = false;
            f.bDelete = true;
            f.bModification = false;
            return f;
        }
        /// <summary>
        /// Colonnes Liste des mouvement de stock.
        /// </summary>
        /// <param name="dgv">Datagridview concerné</param>
        /// <param name="stockLevelManagement">Gestion du stock</param>        
        /// <param name="isValuationEnabled">Valorisation des stock activée</param> 
        /// <param name="isProductManagementEnabled">Gestion des nomenclatures activée</param> 
        internal static void StockMovements(SP_DataGridView dgv, StockLevelManagement stockLevelManagement, bool isValuationEnabled, bool isProductManagementEnabled)
        {
            // The Function is assigned before any column is added, and together with CanEditGrid
            // false and the delete button in the bar it keeps the grid in the delete-only mode set
            // by GetStockMovementsFunction.
            dgv.Function = GetStockMovementsFunction();
            dgv.CanEditGrid = false;            
            dgv.EnableButtonSupprInBar = true;

            // The primary key column exists only for administrators, so code that looks up
            // "DorrevikMov_PKId" by name must expect it to be absent for other users.
            if (CurrentUser.IsAdministrator)
            {
                DataGridViewColumn clPkId = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_PKId", "Int");
                clPkId.HeaderText = Traduction.TradWord("PKId");
                clPkId.DataPropertyName = "DorrevikMov_PKId";
                clPkId.Name = "DorrevikMov_PKId";
                dgv.Columns.Add(clPkId);
            }

            // Columns.Add appends each column, so the order of the Add calls below is the
            // left-to-right order of the grid. When the administrator column is absent, every
            // later column sits one index lower, which is another reason to find columns by Name
            // rather than by index.
            DataGridViewColumn clNum1 = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_Number", "String");
            clNum1.HeaderText = Traduction.TradWord("DorrevikMov_Number");
            clNum1.DataPropertyName = "DorrevikMov_Number";
            clNum1.Name = "DorrevikMov_Number";
            dgv.Columns.Add(clNum1);
            
            // The user column is built the same way in both grids, with the header key "User"
            // rather than a key named after the field.
            DataGridViewColumn clUser = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_UserFullName", "String");
            clUser.HeaderText = Traduction.TradWord("User");
            clUser.DataPropertyName = "DorrevikMov_UserFullName";
            clUser.Name = "DorrevikMov_UserFullName";
            dgv.Columns.Add(clUser);

            // This hidden column binds the reason designation so it stays reachable by name
            // without being shown. The next column reuses the same first argument but binds and is
            // named "DorrevikMov_Label", so its name is what tells the two apart.
            DataGridViewColumn clRAISON = SP_DataGridViewColumn.AddTextBoxColumn("Raison_NDesignation", "String");
            clRAISON.DataPropertyName = "Raison_NDesignation";
            clRAISON.Name = "Raison_NDesignation";
            clRAISON.Visible = false;
            dgv.Columns.Add(clRAISON);

            // The header comes from the "Stock_Label_DynText" key, while the data comes from
            // DorrevikMov_Label.
            DataGridViewColumn clIntitule = SP_DataGridViewColumn.AddTextBoxColumn("Raison_NDesignation", "String");
            clIntitule.HeaderText = Traduction.TradWord("Stock_Label_DynText");
            clIntitule.DataPropertyName = "DorrevikMov_Label";
            clIntitule.Name = "DorrevikMov_Label";
            dgv.Columns.Add(clIntitule);

            // This column, the date column and the recycled-quantity column get no HeaderText from
            // Traduction, unlike most of their neighbours.
            DataGridViewColumn clNum2 = SP_DataGridViewColumn.AddTextBoxColumn("DynText02", "String");
            clNum2.DataPropertyName = "DynText02";
            clNum2.Name = "DynText02";
            dgv.Columns.Add(clNum2);

            DataGridViewColumn clDate = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_DateTime", "DateTime");
            clDate.DataPropertyName = "DorrevikMov_DateTime";
            clDate.Name = "DorrevikMov_DateTime";
            dgv.Columns.Add(clDate);

            // The recycled quantity is a plain text column declared "Int", not a measure column,
            // so no unit is attached to it, unlike the two quantity columns that follow.
            DataGridViewColumn clQDRC = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_QtyRecycled", "Int");
            clQDRC.DataPropertyName = "DorrevikMov_QtyRecycled";
            clQDRC.Name = "DorrevikMov_QtyRecycled";
            dgv.Columns.Add(clQDRC);

            // The moved quantity is shown in the application-wide Param.Unite with the unit
            // displayed. ReadOnly is set on the column even though CanEditGrid is already false
            // for the whole grid.
            SPTextBoxMesureColumn clQuantity = SP_DataGridViewColumn.AddTextBoxMesureColumn("DorrevikMov_Quantity", "Decimal");
            clQuantity.HeaderText = Traduction.TradWord("DorrevikMov_Quantity");
            clQuantity.VideSiZero = true;
            clQuantity.Unite = Param.Unite;
            clQuantity.Type = MeasurementType.Volume;
            clQuantity.AffichageUnite = true;
            clQuantity.ReadOnly = true;
            clQuantity.Name = "DorrevikMov_Quantity";
            clQuantity.DataPropertyName = "DorrevikMov_Quantity";
            dgv.Columns.Add(clQuantity);
                       
            // The deleted quantity repeats the moved-quantity settings exactly, so a change to the
            // unit or display options of one should normally be made to both.
            SPTextBoxMesureColumn clQuantityDEL = SP_DataGridViewColumn.AddTextBoxMesureColumn("DorrevikMov_QuantityDeleted", "Decimal");
            clQuantityDEL.HeaderText = Traduction.TradWord("DorrevikMov_QuantityDeleted");
            clQuantityDEL.VideSiZero = true;
            clQuantityDEL.Unite = Param.Unite;
            clQuantityDEL.Type = MeasurementType.Volume;
            clQuantityDEL.AffichageUnite = true;
            clQuantityDEL.ReadOnly = true;
            clQuantityDEL.Name = "DorrevikMov_QuantityDeleted";
            clQuantityDEL.DataPropertyName = "DorrevikMov_QuantityDeleted";
            dgv.Columns.Add(clQuantityDEL);

            // The product column exists only when product management is enabled. Like the
            // administrator column, code that looks up "DorrevikMov_NProd" must handle it being
            // missing, and every column after it shifts by one index when it is absent.
            if (isProductManagementEnabled)
            {
                DataGridViewColumn clPRO = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_NProd", "String");
                clPRO.DataPropertyName = "DorrevikMov_NProd";
                clPRO.Name = "DorrevikMov_NProd";
                dgv.Columns.Add(clPRO);
            }

            // Unlike the quantities above, this column is declared "Int", keeps zeros visible
            // (VideSiZero false), and uses the same Volume measurement type and Param.Unite
            // unit.
            SPTextBoxMesureColumn cStockMinValue = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockTaken", "Int");
            cStockMinValue.HeaderText = Traduction.TradWord("StockTaken");
            cStockMinValue.VideSiZero = false;
            cStockMinValue.Unite = Param.Unite;
            cStockMinValue.Type = MeasurementType.Volume;
            cStockMinValue.AffichageUnite = true;
            cStockMinValue.ReadOnly = true;
            cStockMinValue.Name = "StockTaken";
            cStockMinValue.DataPropertyName = "StockTaken";
            dgv.Columns.Add(cStockMinValue);

            // The material stock name column uses the same string for its translation key, binding
            // and Name.
            DataGridViewColumn clMat = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_BelongsToMaterialStocksName", "String");
            clMat.HeaderText = Traduction.TradWord("DorrevikMov_BelongsToMaterialStocksName");
            clMat.DataPropertyName = "DorrevikMov_BelongsToMaterialStocksName";
            clMat.Name = "DorrevikMov_BelongsToMaterialStocksName";
            dgv.Columns.Add(clMat);

            // The TVA column gets no translated header. It is one of the three columns handed to
            // the hide-column context menu at the end of this method.
            DataGridViewColumn clTVA = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_TVA", "Decimal");
            clTVA.DataPropertyName = "DorrevikMov_TVA";
            clTVA.Name = "DorrevikMov_TVA";
            dgv.Columns.Add(clTVA);            

            // The data is typed "Bool" but shown in a text box column. It binds to and is named
            // "DorrevikMov_IsInternalConsumption", while the first argument is the shorter
            // "IsInternalConsumption".
            DataGridViewColumn cIsInternalConsumption = SP_DataGridViewColumn.AddTextBoxColumn("IsInternalConsumption", "Bool");
            cIsInternalConsumption.DataPropertyName = "DorrevikMov_IsInternalConsumption";
            cIsInternalConsumption.Name = "DorrevikMov_IsInternalConsumption";
            dgv.Columns.Add(cIsInternalConsumption);                

            #region Fournisseur

            // The supplier block binds the company name, billing city and billing country from
            // "Supp_" fields of the movement rows. Only the company name uses a header key that
            // differs from its field name ("Stock_Supplier").
            DataGridViewColumn cSupp = SP_DataGridViewColumn.AddTextBoxColumn("Supp_CompanyName", "String");
            cSupp.HeaderText = Traduction.TradWord("Stock_Supplier");
            cSupp.DataPropertyName = "Supp_CompanyName";
            cSupp.Name = "Supp_CompanyName";
            dgv.Columns.Add(cSupp);

            // Here the result of AddTextBoxColumn is held as a DataGridViewTextBoxColumn, while
            // other columns hold the same call's result as a DataGridViewColumn. Both are set and
            // added the same way.
            DataGridViewTextBoxColumn cSupplierCity = SP_DataGridViewColumn.AddTextBoxColumn("Supp_BillingCity", "String");
            cSupplierCity.HeaderText = Traduction.TradWord("Supp_BillingCity");
            cSupplierCity.DataPropertyName = "Supp_BillingCity";
            cSupplierCity.Name = "Supp_BillingCity";
            dgv.Columns.Add(cSupplierCity);

            DataGridViewTextBoxColumn cSupplierCountry = SP_DataGridViewColumn.AddTextBoxColumn("Supp_BillingCountry", "String");
            cSupplierCountry.HeaderText = Traduction.TradWord("Supp_BillingCountry");
            cSupplierCountry.DataPropertyName = "Supp_BillingCountry";
            cSupplierCountry.Name = "Supp_BillingCountry";
            dgv.Columns.Add(cSupplierCountry);

            #endregion

            // The "StockUnity" field is shown under the header key "DorrevikMov_StockFinalValue".
            DataGridViewTextBoxColumn clStockUnity = SP_DataGridViewColumn.AddTextBoxColumn("StockUnity", "String");
            clStockUnity.HeaderText = Traduction.TradWord("DorrevikMov_StockFinalValue");
            clStockUnity.DataPropertyName = "StockUnity";
            clStockUnity.Name = "StockUnity";
            dgv.Columns.Add(clStockUnity);

            // This column is named "DorrevikMov_DELIVERYNOTE", but it binds and is titled as the real
            // delivery date, so lookups by name and by data property give different strings.
            DataGridViewColumn clDLV = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_DELIVERYNOTE", "String");
            clDLV.HeaderText = Traduction.TradWord("DorrevikMov_RealDeliveryDate");
            clDLV.DataPropertyName = "DorrevikMov_RealDeliveryDate";
            clDLV.Name = "DorrevikMov_DELIVERYNOTE";
            dgv.Columns.Add(clDLV);

            // The price history column is added only when valuation is enabled. It is the last
            // optional column, placed just before the two comment columns.
            if (isValuationEnabled)
            {
                DataGridViewColumn clStockPriceHistory = SP_DataGridViewColumn.AddTextBoxColumn("StockPriceHistory", "Decimal");                
                clStockPriceHistory.HeaderText = Traduction.TradWord("StockPriceHistory");
                clStockPriceHistory.DataPropertyName = "StockPriceHistory";
                clStockPriceHistory.Name = "StockPriceHistory";
                dgv.Columns.Add(clStockPriceHistory);                
            }

            #region Commentaires            

            // In this grid the two comment columns are named "clCom" and "clComElt", while the
            // internal movements grid names the same bindings after their fields. A name lookup
            // that works in one grid therefore fails in the other.
            DataGridViewColumn clCom = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS", "String");
            clCom.HeaderText = Traduction.TradWord("DorrevikMov_COMMENTS");
            clCom.DataPropertyName = "DorrevikMov_COMMENTS";
            clCom.Name = "clCom";
            dgv.Columns.Add(clCom);

            DataGridViewColumn clComElt = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Elts", "String");
            clComElt.HeaderText = Traduction.TradWord("DorrevikMov_COMMENTS_Elts");
            clComElt.DataPropertyName = "DorrevikMov_COMMENTS_Elts";
            clComElt.Name = "clComElt";
            dgv.Columns.Add(clComElt);

            // The three columns passed here are the TVA, internal-consumption and supplier-company
            // column objects created above. If any of them is removed or made conditional, this
            // call must change with it.
            dgv.SetColumnContextMenu_HideColumn(clTVA, cIsInternalConsumption, cSupp);

            #endregion
        }
        /// <summary>
        /// Permissions for the internal movements grid are the reverse of the history grid:
        /// modification is on while creation and deletion stay off.
        /// </summary>
        internal static Function GetStockInternalMovementsFunction()
        {
            Function f = Function.ReadOnlyFunction();
            f.bCreation = false;
            f.bDelete = false;
            f.bModification = true;
            return f;
        }
        /// <summary>
        /// Colonnes Mouvement interne confirmés.
        /// </summary>
        /// <param name="dgv">Datagridview concerné</param>
        internal static void StockInternalMovements(SP_DataGridView dgv, ImageList ilCheckBoxImages,bool isProductManagementEnabled, Unite displayUnit=Unite.Undefined)
        {
            // EditGrid is turned on while CanEditGrid stays false, and the Function allows
            // modification but not creation or deletion.
            dgv.Function = GetStockInternalMovementsFunction();            
            dgv.EditGrid = true;
            dgv.CanEditGrid = false;
            // The optional displayUnit, which defaults to Unite.Undefined, is replaced by
            // GetDisplayUnit's result before any measure column reads it. Both quantity columns
            // below therefore receive the resolved unit rather than the raw argument.
            displayUnit = GetDisplayUnit(displayUnit);
            #region Colonnes

            // The selection check box is two-state, storing true when checked and false when
            // unchecked. It takes its images from ilCheckBoxImages under the keys "Checked" and
            // "Unchecked", so ilCheckBoxImages must not be null.
            DataGridViewCheckBoxXColumn clCheckBox = new DataGridViewCheckBoxXColumn();

            clCheckBox.ThreeState = false;
            clCheckBox.Checked = false;
            clCheckBox.CheckState = CheckState.Unchecked;
            clCheckBox.CheckValueChecked = true;
            clCheckBox.CheckValueUnchecked = false;
            clCheckBox.CheckBoxImageChecked = ilCheckBoxImages.Images["Checked"];
            clCheckBox.CheckBoxImageUnChecked = ilCheckBoxImages.Images["Unchecked"];
            clCheckBox.Width = 24;
            clCheckBox.HeaderText = string.Empty;
            clCheckBox.ToolTipText = Traduction.TradWord("ExplContinuousScanning");
            clCheckBox.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The check box binds to "colCheckBox", so the bound data source is expected to supply
            // a field with that name. It is frozen and added first, which keeps it at the left
            // edge when the grid scrolls horizontally.
            clCheckBox.DataPropertyName = "colCheckBox";
            clCheckBox.Name = "colCheckBox";
            clCheckBox.Frozen = true;
            dgv.Columns.Add(clCheckBox);

            // Unlike the history grid, this grid gives most columns fixed widths of 75 or 50.
            DataGridViewColumn clLetil = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_Label", "String");
            clLetil.HeaderText = Traduction.TradWord("DesignationImperative");
            clLetil.DataPropertyName = "DorrevikMov_Label";
            clLetil.Name = "DorrevikMov_Label";
            clLetil.Width = 75;
            dgv.Columns.Add(clLetil);

            DataGridViewColumn clDate = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_DateTime", "DateTime");
            clDate.DataPropertyName = "DorrevikMov_DateTime";
            clDate.Name = "DorrevikMov_DateTime";
            clDate.Width = 75;
            dgv.Columns.Add(clDate);

            #region Unité
            // The data property is "DorrevikArc_UNITY" but the name is "DorrevikArc_Unity"; lookups by name
            // must use the mixed-case form.
            DataGridViewColumn clUnity = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikArc_UNITY", "String");
            clUnity.DataPropertyName = "DorrevikArc_UNITY";
            clUnity.Name = "DorrevikArc_Unity";
            clUnity.Width = 75;
            dgv.Columns.Add(clUnity);
            #endregion

            #region Magasin
            DataGridViewTextBoxColumn cStock = SP_DataGridViewColumn.AddTextBoxColumn("Dorrevik_Label", "String");
            cStock.DataPropertyName = "Dorrevik_Label";
            cStock.Name = "Dorrevik_Label";
            cStock.Width = 50;
            dgv.Columns.Add(cStock);
            #endregion

            // The quantity here uses the resolved displayUnit instead of Param.Unite, and, unlike
            // the history grid's quantity, it is not marked ReadOnly.
            SPTextBoxMesureColumn clQuantity = SP_DataGridViewColumn.AddTextBoxMesureColumn("DorrevikMov_Quantity", "Decimal");
            clQuantity.HeaderText = Traduction.TradWord("DorrevikMov_Quantity");            
            clQuantity.DataPropertyName = "DorrevikMov_Quantity";
            clQuantity.Name = "DorrevikMov_Quantity";
            clQuantity.AffichageUnite = true;
            clQuantity.Unite = displayUnit;
            clQuantity.Type = MeasurementType.Volume;
            clQuantity.Width = 75;
            dgv.Columns.Add(clQuantity);

            // Here StockMinValue is a Decimal bound to "StockMinValue", which differs from the
            // Int column with the same variable name in the history grid.
            SPTextBoxMesureColumn cStockMinValue = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockMinValue", "Decimal");
            cStockMinValue.HeaderText = Traduction.TradWord("StockMinValue");
            cStockMinValue.DataPropertyName = "StockMinValue";
            cStockMinValue.Name = "StockMinValue";
            cStockMinValue.AffichageUnite = true;
            cStockMinValue.Unite = displayUnit;
            cStockMinValue.Type = MeasurementType.Volume;
            cStockMinValue.Width = 75;
            dgv.Columns.Add(cStockMinValue);

            DataGridViewColumn clUser = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_UserFullName", "String");
            clUser.HeaderText = Traduction.TradWord("User");
            clUser.DataPropertyName = "DorrevikMov_UserFullName";
            clUser.Name = "DorrevikMov_UserFullName";
            clUser.Width = 75;
            dgv.Columns.Add(clUser);

            // The product column appears only with product management enabled, as in the history
            // grid, here with a width of 50.
            if (isProductManagementEnabled)
            {
                DataGridViewColumn clPRO = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_NProd", "String");
                clPRO.DataPropertyName = "DorrevikMov_NProd";
                clPRO.Name = "DorrevikMov_NProd";
                clPRO.Width = 50;
                dgv.Columns.Add(clPRO);
            }

            #region Commentaires
            // Here the comment columns are named after their data properties, except for the
            // movement comment, which is named "MvtComment".
            DataGridViewColumn clComment = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS", "String");
            clComment.HeaderText = Traduction.TradWord("DorrevikMov_COMMENTS");
            clComment.DataPropertyName = "DorrevikMov_COMMENTS";
            clComment.Name = "DorrevikMov_COMMENTS";
            dgv.Columns.Add(clComment);

            DataGridViewColumn clCommentElt = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Elts", "String");
            clCommentElt.HeaderText = Traduction.TradWord("DorrevikMov_COMMENTS_Elts");
            clCommentElt.DataPropertyName = "DorrevikMov_COMMENTS_Elts";
            clCommentElt.Name = "DorrevikMov_COMMENTS_Elts";
            dgv.Columns.Add(clCommentElt);

            DataGridViewColumn clMvtComment = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Mvt", "String");
            clMvtComment.HeaderText = Traduction.TradWord("DorrevikMov_COMMENTS_Mvt");            
            clMvtComment.DataPropertyName = "DorrevikMov_COMMENTS_Mvt";
            clMvtComment.Name = "MvtComment";
            clMvtComment.Width = 50;
            dgv.Columns.Add(clMvtComment);

            // From this column on, the first argument repeats an earlier comment key, while
            // DataPropertyName and Name are distinct for each column. To identify these columns,
            // go by Name or DataPropertyName, not by the first argument.
            DataGridViewColumn clLastAction = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Mvt", "String");
            clLastAction.HeaderText = Traduction.TradWord("LastActionComment");
            clLastAction.DataPropertyName = "LastActionComment";
            clLastAction.Name = "LastActionComment";
            clLastAction.Width = 50;
            dgv.Columns.Add(clLastAction);

            DataGridViewColumn clAdvancedComment = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS", "String");
            clAdvancedComment.HeaderText = Traduction.TradWord("AdvancedEntryComment");
            clAdvancedComment.DataPropertyName = "AdvancedEntryComment";
            clAdvancedComment.Name = "AdvancedEntryComment";
            dgv.Columns.Add(clAdvancedComment);
            #endregion

            // The reason designation is a visible, translated column here, whereas the history
            // grid keeps its column of the same name hidden.
            DataGridViewColumn clRaison = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Elts", "String");
            clRaison.HeaderText = Traduction.TradWord("Raison_NDesignation");
            clRaison.DataPropertyName = "Raison_NDesignation";
            clRaison.Name = "Raison_NDesignation";
            dgv.Columns.Add(clRaison);

            DataGridViewColumn clMat = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikMov_COMMENTS_Mvt", "String");
            clMat.HeaderText = Traduction.TradWord("DorrevikMov_BelongsToMaterialStocksName");
            clMat.DataPropertyName = "DorrevikMov_BelongsToMaterialStocksName";
            clMat.Name = "DorrevikMov_BelongsToMaterialStocksName";
            clMat.Width = 75;
            dgv.Columns.Add(clMat);

            // Internal consumption is a check box column in this grid but a text box column in the
            // history grid. Frozen is set to false explicitly, so this column scrolls with the
            // rest of the grid.
            DataGridViewColumn clInternalConsumption = SP_DataGridViewColumn.AddCheckBoxColumn("DorrevikMov_COMMENTS_Mvt", "String", true);
            clInternalConsumption.HeaderText = Traduction.TradWord("IsInternalConsumption");
            clInternalConsumption.DataPropertyName = "DorrevikMov_IsInternalConsumption";
            clInternalConsumption.Name = "DorrevikMov_IsInternalConsumption";
            clInternalConsumption.Width = 40;
            clInternalConsumption.Frozen = false;
            dgv.Columns.Add(clInternalConsumption);

            #endregion
        }
        /// <summary>
        /// Permissions for internal movement bookings use the same flags as
        /// GetStockInternalMovementsFunction: modification on, creation and deletion off.
        /// </summary>
        internal static Function GetInternalMovementBookingsFunction()
        {
            Function f = Function.ReadOnlyFunction();
            f.bCreation = false;
            f.bDelete = false;
            f.bModification = true;
            return f;
        }
    }
}
