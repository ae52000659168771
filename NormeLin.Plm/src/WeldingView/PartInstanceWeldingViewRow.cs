/*
 * Represents one instance of a welded part pair in the welding view, built from an
 * AssemblyWeldGuid row under a PartWeldingViewRow parent. The constructor resolves the related
 * drawing item. When GUID management is on, it also resolves the drawing GUID row and each part's
 * assembly GUID row. The display properties then read from whichever rows were found and fall back
 * to null, DBNull or a numbered label. The weld itself is taken from the parent row.
 */
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.WeldingView;
using System.Linq;

namespace NormeLin.Plm.WeldingView
{
    public class PartInstanceWeldingViewRow : BaseWeldingViewRow, IExpandChildObject
    {
        private readonly PartWeldingViewRow _parentRow;
        private readonly AssemblyWeldGuid.AssemblyWeldGuid_Row _assemblyWeldGuidRow;
        /// <summary>
        /// Always resolved in the constructor, and ASSEMBLY and the GUID matching read it without a
        /// null check.
        /// </summary>
        private readonly KeyDwg_Item.KeyDwg_Item_Row _keyDiRow;
        private readonly KeyDwg_Guid.KeyDwg_Guid_Row _keyDgRow;
        /// <summary>
        /// Stays null unless GUID management is on and the first part uses GUIDs with a matching
        /// row. _keyAss2Row follows the same rule for the second part.
        /// </summary>
        private readonly KeyAss_Guid.KeyAss_Guid_Row _keyAss1Row;
        private readonly KeyAss_Guid.KeyAss_Guid_Row _keyAss2Row;

        public KeyDwg_Guid.KeyDwg_Guid_Row KeyDwgGuidRow
        {
            get { return _keyDgRow; }
        }

        public AssemblyWeldGuid.AssemblyWeldGuid_Row AssemblyWeldGuidRow
        {
            get { return _assemblyWeldGuidRow; }
        }

        public override AssemblyWeld.IWeldDetails AssemblyWeldRow
        {
            get
            {
                return ParentRow.AssemblyWeldRow;
            }
        }

        /// <summary>
        /// Returns a fixed value and ignores any assignment.
        /// </summary>
        public override object Expand { get { return "8ªA31cxhtÿR1§∞92<].cÉ1èë53TÜc+hé!¨"; } set { } }

        public PartWeldingViewRow ParentRow
        {
            get
            {
                return _parentRow;
            }
        }

        public override object PART1
        {
            get
            {
                if (_keyAss1Row != null)
                {
                    return _keyAss1Row.KEYRG_GUID_INT.ToString().Trim();
                }

                return null;
            }
        }

        public override object PART2
        {
            get
            {
                if (_keyAss2Row != null)
                {
                    return _keyAss2Row.KEYRG_GUID_INT.ToString().Trim();
                }

                return null;
            }
        }

        public override object ASSEMBLY
        {
            get
            {
                if (_keyDgRow != null)
                {
                    var key = _keyDgRow.KEYDG_GUID_INT.ToString().Trim();
                    if (!string.IsNullOrEmpty(key))
                    {
                        return key;
                    }
                }

                // Used when GUID management is off, when no drawing GUID row exists, or when its
                // key is empty.
                return $"Sous-ensemble d'usinage n°{_keyDiRow.INSTANCE_NUMBER}";
            }
        }

        public override object GUID
        {
            get
            {
                if (_assemblyWeldGuidRow != null)
                {
                    return _assemblyWeldGuidRow.AWG_GUID.ToString().Trim();
                }

                // GUID and NUMBER give DBNull when there is no row, whereas PART1 and PART2 give
                // null.
                return System.DBNull.Value;
            }
        }

        public override object NUMBER
        {
            get
            {
                if (_assemblyWeldGuidRow != null)
                {
                    return _assemblyWeldGuidRow.AWG_POS.ToString().Trim();
                }

                return System.DBNull.Value;
            }
        }

        /// <summary>
        /// assemblyWeldGuidRow must not be null, since the constructor calls GetParentRow on it
        /// before any check.
        /// </summary>
        public PartInstanceWeldingViewRow(PartWeldingViewRow parentRow, IWeldingViewTable table, AssemblyWeldGuid.AssemblyWeldGuid_Row assemblyWeldGuidRow) : base(table)
        {
            _parentRow = parentRow;
            _assemblyWeldGuidRow = assemblyWeldGuidRow;
            _keyDiRow = _assemblyWeldGuidRow.GetParentRow<KeyDwg_Item.KeyDwg_Item_Row>("FK_AWG_KEYDI");

            if (Param.GestionGuid)
            {
                // Only the first drawing GUID child is kept, and any later ones are ignored.
                _keyDgRow = _keyDiRow.GetChildRows<KeyDwg_Guid.KeyDwg_Guid_Row>("FK_KEYDG_KEYDI").FirstOrDefault();

                KeyAss_Guid.KeyAss_Guid_Row[] keyAssRows;

                if (ParentRow.PartRow1.PCE_BOO_GUID.ToInt32() == (int)BZBOOL.TRUE)
                {
                    keyAssRows = ParentRow.KeyassItemRow1.GetChildRows<KeyAss_Guid.KeyAss_Guid_Row>("KeyAss_Guid_KeyDwg_Item1");

                    for (int i = 0; i < keyAssRows.Length; i++)
                    {
                        KeyAss_Guid.KeyAss_Guid_Row row = keyAssRows[i];
                        // Takes the first child whose KEYDI_ID equals this instance's. Example:
                        // children with KEYDI_ID 4, 7 and 7 and an instance KEYDI_ID of 7 select
                        // the second child.
                        if (row.KEYDI_ID.ToInt32() == _keyDiRow.KEYDI_ID.ToInt32())
                        {
                            _keyAss1Row = row;
                            break;
                        }
                    }
                }

                if (ParentRow.PartRow2.PCE_BOO_GUID.ToInt32() == (int)BZBOOL.TRUE)
                {
                    keyAssRows = ParentRow.KeyassItemRow2.GetChildRows<KeyAss_Guid.KeyAss_Guid_Row>("KeyAss_Guid_KeyDwg_Item1");

                    for (int i = 0; i < keyAssRows.Length; i++)
                    {
                        KeyAss_Guid.KeyAss_Guid_Row row = keyAssRows[i];
                        if (row.KEYDI_ID.ToInt32() == _keyDiRow.KEYDI_ID.ToInt32())
                        {
                            _keyAss2Row = row;
                            break;
                        }
                    }
                }
            }
        }

        IExpandParentObject<IExpandChildObject> IExpandChildObject.ParentRow
        {
            get
            {
                // The double cast throws InvalidCastException at run time if the parent row does
                // not implement the interface.
                return (IExpandParentObject<IExpandChildObject>)(object)ParentRow;
            }
        }

        int IExpandChildObject.SecondOrder
        {
            get
            {
                return 0;
            }
        }
    }
}
