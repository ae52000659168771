/*
 * Builds the view row for one assembly weld. The constructor resolves the weld's assembly, two
 * part rows and two key-assembly item rows once. It then wraps each weld GUID child row in an
 * instance row and keeps only those whose key drawing GUID matches the table's assembly GUID, when
 * the table has one. The columns are built from the part rows. When exactly one instance survives,
 * its values are appended or passed through. With several instances the row becomes expandable,
 * and the Expand setter asks the table to show or hide them.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using SGC = ValvoNia.Base.Collections;
using IAssemblyWeld = NormeLin.Plm.AssemblyWeld.IWeldDetails;

namespace NormeLin.Plm.WeldingView
{
    public class PartWeldingViewRow : BaseWeldingViewRow, SGC.IExpandParentObject<PartInstanceWeldingViewRow>, SGC.IExpandParentObject
    {
       /// <summary>
       /// Holds every GUID child row of the weld, including those the constructor leaves out of
       /// childRows.
       /// </summary>
       private AssemblyWeldGuid.AssemblyWeldGuid_Row[] assemblyWeldGuidList;

       private Part.Part_Row partRow1;
       private KeyAss_Item.KeyAss_Item_Row keyassItemRow1;
       private Part.Part_Row partRow2;
       private KeyAss_Item.KeyAss_Item_Row keyassItemRow2;
       private AssemblyWeld.AssemblyWeld_Row weldRow;
       private Assembly.Assembly_Row assemblyRow;

       private SGC.SortableBindingList<PartInstanceWeldingViewRow> childRows;

       /// <summary>
       /// Records whether the children are shown; it is changed only by the Expand setter, after
       /// the table has been asked to expand or collapse.
       /// </summary>
       private bool expanded;

       
        public AssemblyWeldGuid.AssemblyWeldGuid_Row[] AssemblyWeldGuidList =>
            assemblyWeldGuidList;
        /// <summary>
        /// The getter shows "+" when collapsed and "-" when expanded, but only with two or more
        /// children; with zero or one child it returns DBNull, so no toggle appears. The setter
        /// acts only on a change of state: writing "-" while the row shows "+" expands it, and
        /// writing "+" while it shows "-" collapses it. A repeated value, other text, null or
        /// DBNull does nothing.
        /// </summary>
        public override object Expand
        {
            get
            {
                if (childRows != null && childRows.Count > 1)
                {
                    if (expanded)
                    {
                        return "-";
                    }
                    return "+";
                }
                return DBNull.Value;
            }
            set
            {
                if (childRows != null)
                {
                    if (value != null && value != DBNull.Value
                        && childRows.Count > 1)
                    {
                        // An empty string stands for the DBNull case so that the comparisons below
                        // do not match.
                        String current = "";
                        if (Expand != DBNull.Value && Expand != null)
                        {
                            current = Expand.ToString();
                        }
                        // Trimmed so that a padded value coming from the grid still matches "+" or
                        // "-".
                        String requested = value.ToString().Trim();
                        if (requested == "+" && current == "-")
                        {
                            // The table is called first and the flag is updated afterwards, so the
                            // getter changes only once the table call returns normally.
                            Table.ExpandRow(this, false);
                            expanded = false;
                        }
                        else if (requested == "-" && current == "+")
                        {
                            Table.ExpandRow(this, true);
                            expanded = true;
                        }
                    }
                }
            }
        }

        public SGC.SortableBindingList<PartInstanceWeldingViewRow> ChildRows
            => childRows;

        public override IAssemblyWeld AssemblyWeldRow =>
            weldRow;

        public Assembly.Assembly_Row AssemblyRow =>
            assemblyRow;

        public Part.Part_Row PartRow1 =>
            partRow1;
        public Part.Part_Row PartRow2 =>
            partRow2;
        public KeyAss_Item.KeyAss_Item_Row KeyassItemRow1 =>
            keyassItemRow1;
        public KeyAss_Item.KeyAss_Item_Row KeyassItemRow2 =>
            keyassItemRow2;
        /// <summary>
        /// Non-null only when either part row could not be resolved, giving the grid an error text
        /// for the row.
        /// </summary>
        public override object CHECK
        {
            get
            {
                if (PartRow1 == null || PartRow2 == null)
                {
                    return "Cannot create weld. Data not found";
                }
                return null;
            }
        }

        /// <summary>
        /// For example, a part named "PLATE " with instance number 3 gives "PLATE - 3". With one
        /// child whose PART1 is "A", it becomes "PLATE - 3 - A". A blank child value adds nothing,
        /// and a missing part row yields DBNull.
        /// </summary>
        public override object PART1
        {
            get
            {
                if (partRow1 != null)
                {
                    string text = string.Format("{0} - {1}",
                        partRow1.PCE_NAM.ToString().Trim(),
                        keyassItemRow1.INSTANCE_NUMBER);
                    if (childRows.Count == 1)
                    {
                        if (childRows[0].PART1 != null)
                        {
                            if (childRows[0].PART1.ToString().Trim() != string.Empty)
                            {
                                text += string.Format(" - {0}", childRows[0].PART1);
                            }
                        }
                    }
                    return text;
                }
                return DBNull.Value;
            }
        }

        public override object PART2
        {
            get
            {
                if (partRow2 != null)
                {
                    string text = string.Format("{0} - {1}",
                        partRow2.PCE_NAM.ToString().Trim(),
                        keyassItemRow2.INSTANCE_NUMBER);
                    if (childRows.Count == 1)
                    {
                        if (childRows[0].PART2 != null)
                        {
                            if (childRows[0].PART2.ToString().Trim() != string.Empty)
                            {
                                text += string.Format(" - {0}", childRows[0].PART2);
                            }
                        }
                    }
                    return text;
                }
                return DBNull.Value;
            }
        }

        /// <summary>
        /// These pass-through columns (ASSEMBLY, GUID, NUMBER) show a value only for a single
        /// child. With none or several they are null and each instance row carries its own value.
        /// </summary>
        public override object ASSEMBLY
        {
            get
            {
                if (childRows.Count == 1)
                {
                    return childRows[0].ASSEMBLY;
                }
                return null;
            }
        }

        public override object GUID
        {
            get
            {
                if (childRows.Count == 1)
                {
                    return childRows[0].GUID;
                }
                return null;
            }
        }

        public override object NUMBER
        {
            get
            {
                if (childRows.Count == 1)
                {
                    return childRows[0].NUMBER;
                }
                return null;
            }
        }



        public PartWeldingViewRow(IWeldingViewTable table,
            AssemblyWeld.AssemblyWeld_Row assemblyWeldRow)
            : base(table)
        {
            weldRow = assemblyWeldRow;
            // The parent rows are looked up once here, and the getters return the cached rows.
            assemblyRow = weldRow.GetParentRow<Assembly.Assembly_Row>("assembly_assemblyweld");
            partRow1 = weldRow.GetParentRow<Part.Part_Row>("Part_AssemblyWeld_2");
            partRow2 = weldRow.GetParentRow<Part.Part_Row>("Part_AssemblyWeld_1");
            keyassItemRow1 = weldRow.GetParentRow<KeyAss_Item.KeyAss_Item_Row>("keyass_item_assemblyweld_array1");
            keyassItemRow2 = weldRow.GetParentRow<KeyAss_Item.KeyAss_Item_Row>("keyass_item_assemblyweld_array2");
            childRows = new SGC.SortableBindingList<PartInstanceWeldingViewRow>();
            assemblyWeldGuidList = weldRow.GetChildRows<AssemblyWeldGuid.AssemblyWeldGuid_Row>("assemblyweld_assemblyweldguid");
            foreach (AssemblyWeldGuid.AssemblyWeldGuid_Row childRow in assemblyWeldGuidList)
            {
                PartInstanceWeldingViewRow pInstance = new PartInstanceWeldingViewRow(this,
                    table, childRow);
                // Without an assembly GUID on the table, every instance row is kept.
                ProjectGuid? assemblyGuid = this.Table.AssemblyGuid;
                if (assemblyGuid.HasValue)
                {
                    if (pInstance.KeyDwgGuidRow == null)
                    {
                        // When filtering by assembly, an instance with no key drawing row cannot
                        // be matched, so it is dropped.
                        continue;
                    }
                    ProjectGuid kDwg = pInstance.KeyDwgGuidRow.InternalGuid;
                    assemblyGuid = this.Table.AssemblyGuid;
                    // The assembly GUID is read again and compared with the key drawing GUID. An
                    // instance from any other drawing is skipped.
                    if (!(assemblyGuid.HasValue && kDwg == assemblyGuid.GetValueOrDefault()))
                    {
                        continue;
                    }
                }
                // Only instances that pass the filter are added, so the child count that drives
                // Expand and the single-child columns counts the filtered rows.
                childRows.Add(pInstance);
            }
        }

        protected override bool CanDelete()
        {
            return this != null;
        }

        /// <summary>
        /// Both expand-parent interfaces expose the same list instance, so a change made through
        /// either one is seen by all readers.
        /// </summary>
        SGC.SortableBindingList<PartInstanceWeldingViewRow> SGC.IExpandParentObject<PartInstanceWeldingViewRow>.ChildRows
            => childRows;

        System.ComponentModel.IBindingList SGC.IExpandParentObject.ChildRowBindingList
            => childRows;
    }
}
