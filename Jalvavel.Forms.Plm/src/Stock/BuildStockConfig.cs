/*
 * Builds the column layout of the stock configuration grid in SetStockGrid, which takes the grid
 * and the valuation flag. It adds an index column and a UId value column, then text columns for
 * the stock's label, address, serial number and type, then Volume measure columns for the minimum,
 * maximum, target and alert quantities in Param.Unite, then the user and accept columns. Supplier
 * columns are inserted only when Param.CompanyUsedType is Trading, and a default-stock flag only
 * when valuation is enabled. Some columns are created before they are added, so display order
 * follows the Add calls, not the order of creation.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa.Graphics;
using ValvoNia.Base.Enums;
using System;
using System.Windows.Forms;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm.Stock
{
    static class BuildStockConfig
    {
        /// <summary>
        /// This method only adds columns; it sets no Function or edit flags on the grid. Only the
        /// supplier and default-stock columns receive an explicit Name here.
        /// </summary>
        internal static void SetStockGrid(SP_DataGridView dgv,bool isValuationEnabled)
        {
            
            {
                // The index and UId columns are added first, so they are always the first two
                // columns of this grid.
                SP_DataGridViewColumn clID = SP_DataGridViewColumn.AddIndexColumn();
                SP_DataGridViewColumn uID = SP_DataGridViewColumn.AddValueColumn("Dorrevik_UId", "UId");

                // The type column is created here but added only after the optional supplier
                // columns, so with Trading it appears after the supplier city.
                SP_DataGridViewColumn clNom = SP_DataGridViewColumn.AddTextBoxColumn("Dorrevik_Label", "String");
                clNom.HeaderText = Traduction.TradWord("DesignationImperative");
                SP_DataGridViewColumn clAdresse = SP_DataGridViewColumn.AddTextBoxColumn("Dorrevik_Adress", "String");
                clAdresse.HeaderText = Traduction.TradWord("StockAddress");
                SP_DataGridViewColumn clType = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikType_Desntype", "String");
                clType.HeaderText = Traduction.TradWord("StockType");
                

                #region Configuration

                dgv.Columns.Add(clID);
                dgv.Columns.Add(uID);

                dgv.Columns.Add(clNom);
                dgv.Columns.Add(clAdresse);
                // This column is created with the key "DorrevikRfid" but binds to "StockSR_Number".
                var ClRFID = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikRfid", "String");
                ClRFID.HeaderText = Traduction.TradWord("StockSR_Number");
                ClRFID.DataPropertyName = "StockSR_Number";
                dgv.Columns.Add(ClRFID);
                

                // Supplier company name and billing city appear only for companies of type
                // Trading. Without them, the type column directly follows the serial number
                // column.
                if (Param.CompanyUsedType == CompanyUsedType.Trading)
                {

                    SP_DataGridViewColumn cSupp = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikSupp_NCompanyName", "String");
                    cSupp.HeaderText = Traduction.TradWord("Stock_Supplier");
                    cSupp.DataPropertyName = "DorrevikSupp_NCompanyName";
                    cSupp.Name = "DorrevikSupp_NCompanyName";
                    dgv.Columns.Add(cSupp);


                    SP_DataGridViewColumn cSuppCity = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikSupp_BillingCity", "String");
                    cSuppCity.HeaderText = Traduction.TradWord("Supp_BillingCity");
                    cSuppCity.DataPropertyName = "DorrevikSupp_BillingCity";
                    cSuppCity.Name = "DorrevikSupp_BillingCity";
                    dgv.Columns.Add(cSuppCity);
                }

                dgv.Columns.Add(clType);

                // The four quantity columns share Param.Unite, the Volume type, VideSiZero true
                // and a displayed unit, and each binds to a different "Dorrevik_Qty…" field:
                // minimum, maximum, truly and alert.
                SPTextBoxMesureColumn cStockMinValue = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockMinValue", "Decimal");
                cStockMinValue.HeaderText = Traduction.TradWord("StockMinValue");
                cStockMinValue.DataPropertyName = "Dorrevik_QtyMin";
                cStockMinValue.Unite = Param.Unite;
                cStockMinValue.Type = MeasurementType.Volume;
                cStockMinValue.VideSiZero = true;
                cStockMinValue.AffichageUnite = true;
                


                dgv.Columns.Add(cStockMinValue);

                SPTextBoxMesureColumn cStockMaxValue = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockMaxValue", "Decimal");
                cStockMaxValue.HeaderText = Traduction.TradWord("StockMaxValue");
                cStockMaxValue.DataPropertyName = "Dorrevik_QtyMax";
                cStockMaxValue.Unite = Param.Unite;
                cStockMaxValue.Type = MeasurementType.Volume;
                cStockMaxValue.VideSiZero = true;
                cStockMaxValue.AffichageUnite = true;
                dgv.Columns.Add(cStockMaxValue);

                SPTextBoxMesureColumn cStockMinValueTarget = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockMinValueTarget", "Decimal");
                cStockMinValueTarget.HeaderText = Traduction.TradWord("StockMinValueTarget");
                // The target column is bound to "Dorrevik_QtyTruly".
                cStockMinValueTarget.DataPropertyName = "Dorrevik_QtyTruly";
                cStockMinValueTarget.Unite = Param.Unite;
                cStockMinValueTarget.Type = MeasurementType.Volume;
                cStockMinValueTarget.VideSiZero = true;
                cStockMinValueTarget.AffichageUnite = true;
                dgv.Columns.Add(cStockMinValueTarget);

                SPTextBoxMesureColumn cStockMinValueAlarm = SP_DataGridViewColumn.AddTextBoxMesureColumn("StockMinValueAlarm", "Decimal");
                cStockMinValueAlarm.HeaderText = Traduction.TradWord("StockMinValueAlarm");
                cStockMinValueAlarm.DataPropertyName = "Dorrevik_QtyAlert";
                cStockMinValueAlarm.Unite = Param.Unite;
                cStockMinValueAlarm.Type = MeasurementType.Volume;
                cStockMinValueAlarm.VideSiZero = true;
                cStockMinValueAlarm.AffichageUnite = true;
                dgv.Columns.Add(cStockMinValueAlarm);

                // The user and accept columns are measure columns typed "Decimal", but no unit,
                // measurement type or unit display is set on them, unlike the four quantity
                // columns above.
                SPTextBoxMesureColumn cStockUser = SP_DataGridViewColumn.AddTextBoxMesureColumn("Dorrevik_User", "Decimal");
                cStockUser.HeaderText = Traduction.TradWord("Dorrevik_User");
                cStockUser.DataPropertyName = "Dorrevik_User";
                dgv.Columns.Add(cStockUser);
                SPTextBoxMesureColumn cStockAccept = SP_DataGridViewColumn.AddTextBoxMesureColumn("Dorrevik_Accept", "Decimal");
                cStockAccept.HeaderText = Traduction.TradWord("Dorrevik_Accept");
                cStockAccept.DataPropertyName = "Dorrevik_Accept";
                dgv.Columns.Add(cStockAccept);  
                
                // The default-stock flag appears only when valuation is enabled. Its binding and
                // Name use a lowercase "i" ("Dorrevik_isDefaultStock"), while the first argument
                // is "DorrevikIsDefaultStock".
                if (isValuationEnabled)
                {
                    SP_DataGridViewColumn cStockDefault = SP_DataGridViewColumn.AddTextBoxColumn("DorrevikIsDefaultStock", "Bool");
                    cStockDefault.HeaderText = Traduction.TradWord("StockIsDefaultStock");
                    cStockDefault.DataPropertyName = "Dorrevik_isDefaultStock";
                    cStockDefault.Name = "Dorrevik_isDefaultStock";
                    dgv.Columns.Add(cStockDefault);
                }
                


                #endregion
            }
            
        }

    }
}
