/*
 * Models a child row shown under a SubcontractingPart_Item in an expandable subcontracting view.
 * Many name columns are overridden to return DBNull, depending on the grouping read from the
 * owning table and on the subContractorBinding flag. SUP_ID keeps an edited supplier id locally
 * besides writing it to the row. Equality compares PDE_ID, WS_ID and TOL_ID as integers, and the
 * constant hash keeps that consistent.
 */
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Subcontracting
{
    public class SubcontractingPart_SubItem : SubcontractingPart_Row, IExpandChildObject, IEquatable<SubcontractingPart_SubItem>
    {
        /// <summary>
        /// The column another version of the subcontracting screen watches for changes; no query here gives it,
        /// so a read throws.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public object CLA_NAM => throw new NotImplementedException("CLA_NAM: no query gives this column");

        /// <summary>
        /// Reads SupId from the row's Original version, so it still gives the loaded supplier after
        /// SUP_ID is set. Under DataRow rules, a row with no original version, such as a newly
        /// added one, throws here.
        /// </summary>
        public int OriginalSupId => DataRow[FsSubcontractingPart.SupId, System.Data.DataRowVersion.Original].ToInt32();
        SubcontractingPart_Item parentItem;
        /// <summary>
        /// This is read from the owning table on every property access, so changing the table's
        /// grouping changes what every sub item returns without rebuilding them.
        /// </summary>
        SubcontractingGrouping SubcontractingFilterView => subcontractingPartTable.SubcontractingFilterView;
        /// <summary>
        /// Stays null until SUP_ID is set, then holds the edited supplier id.
        /// </summary>
        int? supplierId;

        //Heriter
        public override object Expand { get => "SubcontractingPartSubData"; set { } }

        public override object SUP_ID
        {
            get
            {
                // When supplierId is set, every grouping returns it. When it is not, Part grouping
                // returns null and the other groupings fall back to the row's SupId column. For
                // example, an unedited child gives null in Part view but the stored id in Profile
                // view.
                return SubcontractingFilterView == SubcontractingGrouping.Part ? supplierId : supplierId == null ? (object)DataRow[FsSubcontractingPart.SupId] : supplierId;
            }
            set
            {
                // The first set always writes, because an int never equals a null supplierId.
                // Setting the same id again writes nothing and raises no change.
                if (supplierId != value.ToInt32())
                {
                    this[FsSubcontractingPart.SupId] = value;
                    supplierId = value.ToInt32();
                    OnPropertyChanged(FsSubcontractingPart.SupId);
                }
            }
        }

        /// <summary>
        /// Only the second constructor sets this flag; the first leaves it false.
        /// </summary>
        readonly bool subContractorBinding;

        /// <summary>
        /// With the flag set, the equipment name shows, and profile and material show only in Part
        /// grouping, while composition is always blank. Without the flag, profile and material
        /// always show, and composition shows outside Part grouping.
        /// </summary>
        public override object MEF_NAM => subContractorBinding ? DataRow[FsSubcontractingPart.EquipmentName] : DBNull.Value;
        public override object PRF_NAM => subContractorBinding ? (SubcontractingFilterView == SubcontractingGrouping.Part ? DataRow[FsSubcontractingPart.ProfileName] : DBNull.Value) : DataRow[FsSubcontractingPart.ProfileName];
        public override object MAT_NAM => subContractorBinding ? (SubcontractingFilterView == SubcontractingGrouping.Part ? DataRow[FsSubcontractingPart.MaterialName] : DBNull.Value) : DataRow[FsSubcontractingPart.MaterialName];
        public override object COM_NAM => subContractorBinding ? DBNull.Value : SubcontractingFilterView != SubcontractingGrouping.Part ? DataRow[FsSubcontractingPart.CompositionName] : DBNull.Value;
        /// <summary>
        /// From here on, the flag plays no part. Designation, assembly and piece names blank in
        /// Part grouping, the tooling name in Tooling grouping, and car and shipment fields in
        /// Shipping grouping. TOL_ID always comes from the row.
        /// </summary>
        public override object DWG_NAM => SubcontractingFilterView == SubcontractingGrouping.Part ? DBNull.Value : DataRow[FsSubcontractingPart.DesignationName];

        public override object ASS_NAM => SubcontractingFilterView == SubcontractingGrouping.Part ? DBNull.Value : DataRow[FsSubcontractingPart.AssemblyName];
        public override object PCE_NAM => SubcontractingFilterView == SubcontractingGrouping.Part ? DBNull.Value : DataRow[FsSubcontractingPart.PieceName];
        public override object TOL_ID => DataRow[FsSubcontractingPart.ToolingId];
        public override object TOL_NAM => SubcontractingFilterView == SubcontractingGrouping.Tooling ? DBNull.Value : DataRow[FsSubcontractingPart.ToolingName];

        public override object CAR_NAM => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.CarName];
        public override object CAR_STA => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.CarStatus];
        public override object CAR_STA_DATE => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.CarStatusDate];

        public override object SHP_NAM => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.ShipmentName];
        public override object SHP_STA => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.ShipStatus];
        public override object SHP_STA_DATE => SubcontractingFilterView == SubcontractingGrouping.Shipping ? DBNull.Value : DataRow[FsSubcontractingPart.ShipmentStatusDate];


        public IExpandParentObject<IExpandChildObject> ParentRow => (IExpandParentObject<IExpandChildObject>)parentItem;
        public SubcontractingPart_Item ParentRowSubcontractingPartItem => parentItem;


        public int SecondOrder => -1;

        public SubcontractingPart_SubItem(System.Data.DataRow dataRow, SubcontractingPart_Table subcontractingPartTable, SubcontractingPart_Item parentRow) : base(dataRow, subcontractingPartTable)
        {
            // ParentRow casts parentItem, so a missing parent is rejected at construction.
            if (parentRow == null) throw new ArgumentNullException();
            parentItem = parentRow;
        }

        public SubcontractingPart_SubItem(System.Data.DataRow dataRow, SubcontractingPart_Table subcontractingPartTable, SubcontractingPart_Item parentRow, bool subContractorBinding, SubcontractingGrouping subcontractingFilterView = SubcontractingGrouping.Profile) : base(dataRow, subcontractingPartTable)
        {
            this.subContractorBinding = subContractorBinding;


            if (parentRow == null) throw new ArgumentNullException();
            parentItem = parentRow;
        }

        #region Equals & GetHashCode
        /// <summary>
        /// Both Equals overloads defer to the == operator, so equality is by value, not by
        /// reference.
        /// </summary>
        public bool Equals(SubcontractingPart_SubItem other)
        {
            return this == other;
        }

        public override bool Equals(object other)
        {
            return other is SubcontractingPart_SubItem && this == (SubcontractingPart_SubItem)other;
        }

        public override int GetHashCode()
        {
            // Every item hashes to 0, which stays consistent with == whatever the compared columns
            // hold.
            return 0;
        }

        /// <summary>
        /// Compare deux SubItem
        /// </summary>
        /// <param name="left">Object SubcontractingPart_SubItem</param>
        /// <param name="right">Object SubcontractingPart_SubItem</param>
        /// <returns>Renvoi True si les Valeurs brute sont les memes si pas Null</returns>
        public static bool operator ==(SubcontractingPart_SubItem left, SubcontractingPart_SubItem right)
        {
            // Two nulls are equal, and one null against an item is not.
            if (ReferenceEquals(left, null) && ReferenceEquals(right, null))
                return true;

            if (ReferenceEquals(left, null))
                return false;

            if (ReferenceEquals(right, null))
                return false;

            // Compares the three ids after ToInt32. For example, two items with PDE_ID 5, WS_ID 2
            // and TOL_ID 7 are equal even when their suppliers or names differ.
            return left.PDE_ID.ToInt32() == right.PDE_ID.ToInt32() &&
            left.WS_ID.ToInt32() == right.WS_ID.ToInt32() &&
            left.TOL_ID.ToInt32() == right.TOL_ID.ToInt32();
        }

        public static bool operator !=(SubcontractingPart_SubItem left, SubcontractingPart_SubItem right)
        {
            return !(left == right);
        }
        #endregion
    }
}
