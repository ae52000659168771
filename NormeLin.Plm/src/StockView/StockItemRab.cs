/*
 * Represents a child row of a StockItem that wraps a Neststk row and a NestDorrevikRab row, and
 * checks itself against that parent. Through IDataErrorInfo, three columns return an error message
 * when this row's profile, material or treatment differs from the parent's. The material and
 * treatment checks apply only when Param reports that the table's nesting type keeps them
 * distinct. A material mismatch is accepted if the equivalence table returns a matching row. Other
 * columns defer to the wrapped Neststk row, and a few named properties get fixed values, dropped
 * writes or read-only status.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base;

namespace NormeLin.Plm.StockView
{
    public class StockItemRab : StockViewRow , IExpandChildObject , IExpandObject , System.ComponentModel.IDataErrorInfo
    {
        string System.ComponentModel.IDataErrorInfo.Error
        {
            get
            {
                // Null only when the wrapped row reports no error and the three columns named here
                // each give an empty message through this class's own indexer; otherwise one fixed
                // message.
                if (string.IsNullOrEmpty((((System.ComponentModel.IDataErrorInfo)NestDorrevikRow).Error)) && string.IsNullOrEmpty((((System.ComponentModel.IDataErrorInfo)this)[lm.iwe(201525)])) && string.IsNullOrEmpty((((System.ComponentModel.IDataErrorInfo)this)[lm.iwe(202310)])) && string.IsNullOrEmpty((((System.ComponentModel.IDataErrorInfo)this)[lm.iwe(202327)])))
                {
                    return null;
                }
                return lm.iwe(203517);
            }
        }

        private StockItem parentItem;

        /// <summary>
        /// The material IDs of the last equivalence lookup, -1 before any lookup; materialValid
        /// holds that lookup's result.
        /// </summary>
        private int checkedMaterialId = -1;

        private int checkedParentMaterialId = -1;

        private bool materialValid = true;

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == lm.iwe(203476))
                {
                    // Both sides fall back to 0, so a profile that cannot be read on one side and
                    // 0 on the other count as equal.
                    if (PRF_ID.ToInt32(0) != parentItem.PRF_ID.ToInt32(0))
                    {
                        return lm.iwe(203453);
                    }
                }
                else if (columnName == lm.iwe(206975))
                {
                    if (Param.DistinctMaterial(NestDorrevikViewTable.NestingType) && MAT_ID.ToInt32(0) != parentItem.MAT_ID.ToInt32(0))
                    {
                        // The lookup is repeated when either ID changed since the last one or
                        // either one is -1. Example: with MAT_ID 3 and parent 4, the first call
                        // queries and stores 3 and 4, and later calls with the same pair reuse
                        // materialValid.
                        if (checkedMaterialId != MAT_ID.ToInt32(-1) || checkedParentMaterialId != parentItem.MAT_ID.ToInt32(-1) || checkedMaterialId == -1 || checkedParentMaterialId == -1)
                        {
                            materialValid = false;
                            checkedMaterialId = MAT_ID.ToInt32(-1);
                            checkedParentMaterialId = parentItem.MAT_ID.ToInt32(-1);
                            // Without an equivalence table, differing materials stay invalid.
                            if (NestDorrevikViewTable.EquivalenceTable != null)
                            {
                                // The filter is formatted from both material IDs, and any returned
                                // row makes the pair valid.
                                var array = ((Table<NormeLin.Base.Equivalence.Equivalence_Row>)NestDorrevikViewTable.EquivalenceTable).SelectDataRows(string.Format(lm.iwe(212786), MAT_ID, parentItem.MAT_ID));
                                materialValid = (array.Length != 0);
                            }
                        }
                        if (!materialValid)
                        {
                            return lm.iwe(203453);
                        }
                    }
                }
                else if (columnName == lm.iwe(212717))
                {
                    if (Param.DistinctTreatment(NestDorrevikViewTable.NestingType) && TRT_ID.ToInt32(0) != parentItem.TRT_ID.ToInt32(0))
                    {
                        return lm.iwe(203453);
                    }
                }
                else
                {
                    // Columns other than the three checked here take the wrapped row's message.
                    return ((System.ComponentModel.IDataErrorInfo)NestDorrevikRow)[columnName];
                }
                return null;
            }
        }

        /// <summary>
        /// One property always reads as 1 and another as DBNull.Value; assignments to one name are
        /// dropped and all others go to the base row.
        /// </summary>
        public override object this[string propertyName]
        {
            get
            {
                if (propertyName == lm.iwe(246244))
                {
                    return 1;
                }
                if (propertyName == lm.iwe(246260))
                {
                    return DBNull.Value;
                }
                return base[propertyName];
            }
            set
            {
                if (propertyName != lm.iwe(246209))
                {
                    base[propertyName] = value;
                }
            }
        }

        /// <summary>
        /// Always reads as a fixed string and ignores assignments.
        /// </summary>
        public override object Expand
        {
            get
            {
                return lm.iwe(246233);
            }
            set
            {
            }
        }

        private NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Row rabRow;

        public NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Row NestDorrevikRabRow
        {
            get
            {
                return rabRow;
            }
        }

        public StockItem NestDorrevikViewRowPere
        {
            get
            {
                return parentItem;
            }
        }

        /// <summary>
        /// The cast through object compiles whatever the static types are; at run time it throws
        /// InvalidCastException unless the parent implements this interface.
        /// </summary>
        public IExpandParentObject<IExpandChildObject> ParentRow
        {
            get
            {
                return (IExpandParentObject<IExpandChildObject>)(object)NestDorrevikViewRowPere;
            }
        }

        /// <summary>
        /// Example: RAB_ORD -3 gives 3, and a RAB_ORD that cannot be read as an integer gives 0.
        /// </summary>
        public int SecondOrder
        {
            get
            {
                return Math.Abs(Convert.ToInt32(rabRow.RAB_ORD.ToInt32(0)));
            }
        }

        /// <summary>
        /// The base constructor runs before the null check, so it receives the row even when an
        /// argument is null; the exception is raised only afterwards.
        /// </summary>
        public StockItemRab(Neststk.Neststk_Row nestDorrevikRow, NormeLin.Plm.NestDorrevikRab.NestDorrevikRab_Row nestDorrevikRabRow, StockViewTable nestDorrevikViewTable, StockItem nestDorrevikViewRowPere)
            : base(nestDorrevikViewTable, nestDorrevikRow)
        {
            if (nestDorrevikRow == null || nestDorrevikViewRowPere == null || nestDorrevikRabRow == null)
            {
                throw new ArgumentNullException();
            }
            parentItem = nestDorrevikViewRowPere;
            rabRow = nestDorrevikRabRow;
        }

        /// <summary>
        /// One property is always read-only here; all others follow the base rules.
        /// </summary>
        public override bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName == lm.iwe(246235))
            {
                return true;
            }
            return base.IsReadOnlyProperty(PropertyName);
        }

        /// <summary>
        /// Deletion is allowed only while the parent's NST_USED_QTY reads as 0, which includes a
        /// value that cannot be read as an integer.
        /// </summary>
        public override bool CanDeleteObject()
        {
            return parentItem.NST_USED_QTY.ToInt32(0) == 0;
        }
    }
}
