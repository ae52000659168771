/*
 * Wraps one ACTS_PRODUCT_DIMENSION data row, reading and writing its columns by name and adding
 * derived display values. Stock quantity comes from a temp_pdm_stock property when the row has
 * one; otherwise it is the sum over the dimension's stock lines, which
 * ProductDimensionStock_Factory loads once and stockTable caches until
 * ResetProductDimensionStockTable clears it. Validation through IDataErrorInfo depends on
 * NbDimension of the parent ProductDimension_Table. Read-only and delete checks depend on the
 * row's state and on PDM_STD.
 */
using System.ComponentModel;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using VelviLor;
using NormeLin.Base;
using System.Linq;
using NormeLin.Base.ProductDimensionStock;
using System;
using NormeLin.Base.Properties;

namespace NormeLin.Base.ProductDimension
{
    public class ProductDimension_Row : Row, IMandatoryPropertyObject, IDataErrorInfo, IReadOnlyPropertyObject
    {
        /// <summary>
        /// This cache is shared by ProductDimensionStockTableAll,
        /// ProductDimensionStockTablePositive and PDM_QTY, so one query serves all three until the
        /// cache is reset.
        /// </summary>
        private ProductDimensionStock_Table stockTable;
        /// <summary>
        /// These three values live only in these fields, not in the row's columns, so they are not
        /// part of the saved data.
        /// </summary>
        private string labelDimension;
        private string labelLocation;
        private string sortId2;

        public object PDM_ID
        {
            get
            {
                return base["PDM_ID"];
            }
            set
            {
                base["PDM_ID"] = value;
            }
        }

        public object PRD_ID
        {
            get
            {
                return base["PRD_ID"];
            }
            set
            {
                base["PRD_ID"] = value;
            }
        }

        public object PDM_LEN
        {
            get
            {
                return base["PDM_LEN"];
            }
            set
            {
                base["PDM_LEN"] = value;
            }
        }

        public object PDM_WDT
        {
            get
            {
                return base["PDM_WDT"];
            }
            set
            {
                base["PDM_WDT"] = value;
            }
        }

        public object PDM_QTY_MAX
        {
            get
            {
                return base["PDM_QTY_MAX"];
            }
            set
            {
                base["PDM_QTY_MAX"] = value;
            }
        }

        public object PDM_QTY_MIN
        {
            get
            {
                return base["PDM_QTY_MIN"];
            }
            set
            {
                base["PDM_QTY_MIN"] = value;
            }
        }

        public object PDM_QTY_ALR
        {
            get
            {
                return base["PDM_QTY_ALR"];
            }
            set
            {
                base["PDM_QTY_ALR"] = value;
            }
        }

        public object PDM_OOS
        {
            get
            {
                return base["PDM_OOS"];
            }
            set
            {
                base["PDM_OOS"] = value;
            }
        }

        public object PDM_STD
        {
            get
            {
                return base["PDM_STD"];
            }
            set
            {
                base["PDM_STD"] = value;
            }
        }
        /// <summary>
        /// Shows "+" only when PDM_STD converts to exactly 1, using 0 as the ToInt32 fallback. Any
        /// other value, such as 0 or 2, gives an empty string.
        /// </summary>
        public string IsStandard
        {
            get
            {
                bool flag = PDM_STD.ToInt32(0) == 1;
                string result;
                if (flag)
                {
                    result = "+";
                }
                else
                {
                    result = string.Empty;
                }
                return result;
            }
        }

        /// <summary>
        /// Shows "*" only when something is booked and the booked amount exceeds PDM_QTY. For
        /// example, BOOKED 12 against PDM_QTY 10 gives "*". When BOOKED is 0, PDM_QTY is never
        /// read, so no stock query is triggered.
        /// </summary>
        public string BookingError
        {
            get
            {
                bool flag = BOOKED.ToInt32(0) > 0;
                string result;
                if (flag)
                {
                    bool flag2 = BOOKED.ToInt32(0) > PDM_QTY.ToInt32(0);
                    if (flag2)
                    {
                        result = "*";
                        return result;
                    }
                }
                result = string.Empty;
                return result;
            }
        }

        /// <summary>
        /// This column is filled only by queries that produce a BOOKED column, such as the
        /// booking-error join in ProductDimension_Factory.
        /// </summary>
        public object BOOKED
        {
            get
            {
                return base["BOOKED"];
            }
        }

        public object PRD_NAME
        {
            get
            {
                return base["PRD_NAME"];
            }
        }
        public ProductDimensionStock_Table ProductDimensionStockTableAll
        {
            get
            {
                // The first access loads the stock lines for this PDM_ID, and later accesses reuse
                // them until ResetProductDimensionStockTable is called.
                if (stockTable == null)
                {
                    stockTable = ProductDimensionStock_Factory.GetByIdProductDimension(PDM_ID.ToInt32(), null);
                }
                return stockTable;
            }
        }

        /// <summary>
        /// Shares the lazy cache with ProductDimensionStockTableAll and returns a new DataTable
        /// copied from a filtered view. Edits to the result do not reach the cached stock table.
        /// </summary>
        public DataTable ProductDimensionStockTablePositive
        {
            get
            {
                if (stockTable == null)
                {
                    stockTable = ProductDimensionStock_Factory.GetByIdProductDimension(PDM_ID.ToInt32(), null);
                }
                DataTable result = null;
                using (DataView dataView = new DataView((DataTable)stockTable.GetTable()))
                {
                    // Keeps only lines where both stock columns are positive and LOC_EXIT is not
                    // 1.
                    dataView.RowFilter = "PDM_STOCK > 0 AND POS_STOCK > 0 AND LOC_EXIT <> 1";
                    result = dataView.ToTable();
                }
                return result;
            }
        }

        public void ResetProductDimensionStockTable()
        {
            // The next read of any stock-based property queries the factory again.
            stockTable = null;
        }

        /// <summary>
        /// This property never reads a PDM_QTY column of this row.
        /// </summary>
        public int PDM_QTY
        {
            get
            {
                int result;
                // A temp_pdm_stock value takes precedence over the stock lines, and
                // SetDefaultValue writes one of 0.
                if (ContainProperty("temp_pdm_stock"))
                {
                    result = base["temp_pdm_stock"].ToInt32(0);
                }
                else
                {
                    // Adds up PDM_QTY over every cached stock line. For example, lines of 4 and 6
                    // give 10, and no lines give 0.
                    result = ProductDimensionStockTableAll.Sum((ProductDimensionStock_Row p) => p.PDM_QTY.ToInt32(0));
                }
                return result;
            }
        }

        public string LabelDimensionAndLocation
        {
            get
            {
                // For example, dimension "D" with location "L" gives "D_L". A null or empty
                // location gives just the dimension label, which may itself be null.
                bool flag = !string.IsNullOrEmpty(LabelLocation);
                string result;
                if (flag)
                {
                    result = LabelDimension + "_" + LabelLocation;
                }
                else
                {
                    result = LabelDimension;
                }
                return result;
            }
        }

        public string LabelDimension
        {
            get
            {
                return labelDimension;
            }
            set
            {
                labelDimension = value;
            }
        }

        public string LabelLocation
        {
            get
            {
                return labelLocation;
            }
            set
            {
                labelLocation = value;
            }
        }

        public string SortId2
        {
            get
            {
                return sortId2;
            }
            set
            {
                sortId2 = value;
            }
        }

        public ProductDimension_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public ProductDimension_Row(DataTable dt) : base(dt)
        {
        }

        /// <summary>
        /// Stamps the current user on both user columns and the current time on DATM and
        /// temp_pdm_created_date. It also zeroes the temp_ quantity and date values, marks the row
        /// as not standard, sets PDM_MOB to 1 and sets PRD_ID to -1 until a product is assigned.
        /// </summary>
        public override void SetDefaultValue()
        {
            base["USR_IDC"] = CurrentUser.ID;
            base["USR_IDM"] = CurrentUser.ID;
            this["temp_pdm_created_date"] = DateTime.Now;
            base["DATM"] = DateTime.Now;
            this["temp_pdm_qty_max"] = 0;
            this["temp_pdm_qty_min"] = 0;
            this["temp_pdm_stock"] = 0;
            this["temp_pdm_date_alr"] = 0;
            this["temp_pdm_date_oos"] = 0;
            base["PDM_STD"] = 0;
            base["PDM_MOB"] = 1;
            base["PRD_ID"] = -1;
        }

        public bool IsMandatoryField(string columnName)
        {
            // Only length and width are mandatory. Whether they must be non-zero is decided by the
            // IDataErrorInfo indexer.
            return columnName == "PDM_LEN" || columnName == "PDM_WDT";
        }

        string IDataErrorInfo.Error
        {
            get
            {
                // Combines the per-column messages for PDM_QTY_MAX and PDM_QTY_MIN. The result is
                // null when both are null, and otherwise one translated message.
                string maxError = ((IDataErrorInfo)this)["PDM_QTY_MAX"];
                string minError = ((IDataErrorInfo)this)["PDM_QTY_MIN"];
                string result;
                if (maxError == null && minError == null)
                {
                    result = null;
                }
                else
                {
                    result = Traduction.TradWord(RowErrorMsg.NoProblème.GetDescription());
                }
                return result;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                // Length must be non-zero whenever the table has at least one dimension, and width
                // only when it has exactly two. For example, with NbDimension 1, a zero PDM_LEN is
                // an error but a zero PDM_WDT is not. The cast requires the row to belong to a
                // ProductDimension_Table.
                if (columnName == "PDM_LEN" && PDM_LEN.ToDouble(0.0) == 0.0 && ((ProductDimension_Table)base.Table).NbDimension > 0)
                {
                    return Traduction.TradWord(RowErrorMsg.LongueurPositive.GetDescription());
                }
                if (columnName == "PDM_WDT" && PDM_WDT.ToDouble(0.0) == 0.0 && ((ProductDimension_Table)base.Table).NbDimension == 2)
                {
                    return Traduction.TradWord(RowErrorMsg.LongueurPositive.GetDescription());
                }
                return null;
            }
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            // These four properties are read-only exactly when PDM_STD is false, whatever the
            // row's state.
            if (PropertyName == "IsAdapterDimension" || PropertyName == "LabelDimension" || PropertyName == "LabelLocation" || PropertyName == "PDM_STD")
            {
                return !PDM_STD.ToBoolean(false);
            }
            bool result;
            // Every other property can be edited only while the row is in the Added state. For
            // example, an unchanged standard row allows LabelDimension to be edited but not
            // PDM_LEN.
            if (base.State != DataRowState.Added)
            {
                result = true;
                return result;
            }
            result = false;
            return result;
        }

        public bool CanDeleteObject()
        {
            // Only rows still in the Added state may be deleted.
            return base.State == DataRowState.Added;
        }
    }
}
