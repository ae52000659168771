/*
 * A grid cell whose value is a DataView of profile length rows, fetched from the grid for its row
 * and column and shown as a small integer code. GetValue hands the grid a GetCellValueEvent with
 * both indexes and returns whatever CellClaimsValue yields. GetFormattedValue then turns that view
 * into a code. The grid's OnlyDesactivate flag chooses between a status code built from the rows
 * and the first row's PBL_ACT value.
 */
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.ProfileBizLength;
using System;
using System.Data;

namespace ElnoRa.Data
{
    public class SpBizLenRangeCell : SpCamembertCell
    {
        public override Type ValueType
        {
            get
            {
                return typeof(DataView);
            }
        }

        protected override object GetValue(int rowIndex)
        {
            // A negative index has no data row to ask the grid about, so the base value is used.
            if (rowIndex < 0) return base.GetValue(rowIndex);

            if (DataGridView != null) 
            { 
                // Only an NormeLinGridViewBizLen supplies the records; other grids get the base
                // value.
                if(DataGridView is NormeLinGridViewBizLen)
                {
                    // Only the indexes are set; the length and profile fields keep their defaults
                    // of -1 and empty.
                    GetCellValueEvent e = new GetCellValueEvent();
                    e.RowIndex = rowIndex;
                    e.ColIndex = ColumnIndex;
                    return ((DataGridView as NormeLinGridViewBizLen).CellClaimsValue(e));
                }
            }
            return base.GetValue(rowIndex);
        }

        protected override object GetFormattedValue(object value, int rowIndex, ref System.Windows.Forms.DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.Windows.Forms.DataGridViewDataErrorContexts context)
        {
            // With a grid attached, it must be an NormeLinGridViewBizLen, or this cast throws.
            var leg = DataGridView != null && ((NormeLinGridViewBizLen)DataGridView).OnlyDesactivate;
            
            if (value is DataView)
            {
                if (!leg)
                {
                    // The code depends on the row count: an empty view gives 0, one row gives 4, 2
                    // or 1 as checked below, and two or more rows give 3.
                    var dv = value as DataView;
                    var count = dv.Count;
                    if (count == 0) return 0;
                    else if(count == 1)
                    {
                        var row = ((dv[0].Row as SP_DataRow).Row as ProfileBizLength_Row);
                        // Disabled outranks the profile checks, so a single row flagged PBL_DIS
                        // gives 4 even when its profile values are set.
                        if (row.PBL_DIS.ToBoolean()) return 4;
                        // Any of the eight profile fields holding a value that is neither DBNull
                        // nor zero gives 2; for example, A1 null and B2 = 5 returns 2 at the B2
                        // check.
                        if (row.PBL_PRF_A1 != DBNull.Value && row.PBL_PRF_A1.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_A2 != DBNull.Value && row.PBL_PRF_A2.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_B1 != DBNull.Value && row.PBL_PRF_B1.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_B2 != DBNull.Value && row.PBL_PRF_B2.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_H1 != DBNull.Value && row.PBL_PRF_H1.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_H2 != DBNull.Value && row.PBL_PRF_H2.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_E1 != DBNull.Value && row.PBL_PRF_E1.ToDouble() != 0) return 2;
                        if (row.PBL_PRF_E2 != DBNull.Value && row.PBL_PRF_E2.ToDouble() != 0) return 2;
                        // A single enabled row whose eight profile fields are all DBNull or zero
                        // gives 1.
                        return 1;
                    }
                    return 3;
                }
                else
                {
                    // In OnlyDesactivate mode an empty view gives -1, and otherwise the first
                    // row's PBL_ACT as an integer; later rows are not read.
                    if ((value as DataView).Count == 0) return -1;
                    return ((((value as DataView)[0].Row as SP_DataRow).Row as ProfileBizLength_Row).PBL_ACT.ToInt32());
                }
            }
            // Any value that is not a DataView, null included, formats to null.
            return null;
        }
    }
}
