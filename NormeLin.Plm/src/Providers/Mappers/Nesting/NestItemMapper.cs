/*
 * Converts nesting data between NestItem_Row/NestItem_Table rows and logic-layer nest-item
 * objects, in both directions. Reading turns each row column into a typed property with conversion
 * extensions, and the table method runs the row mapper over every row. Writing copies the object's
 * properties onto a row and links the row to the object through LogicObject. The new-row method
 * creates a row on the table and fills it with the same writer.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.NestItem;
using Jalvavel.Logic.Objects.Nesting;
using System.Collections.Generic;

namespace NormeLin.Plm.Providers.Mappers.Nesting
{
    internal static class NestItemMapper
    {
        /// <summary>
        /// A null row gives null. Otherwise the object comes from MapperHelper for this row, and
        /// each mapped field is then overwritten from the row's columns.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Nesting.NestItem NestItemRowToNestItem(NestItem_Row nestItemRow)
        {
            Jalvavel.Logic.Objects.Nesting.NestItem nestItem = null;

            if (nestItemRow != null)
            {
                nestItem = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Nesting.NestItem>(nestItemRow);

                nestItem.NestDetId = nestItemRow.NED_ID.ToInt32Nullable();
                nestItem.SpaceCommonCut = nestItemRow.ITM_COMMON_CUT.ToInt32(0);
                nestItem.Revision = nestItemRow.ITM_REV.ToInt32(0);
                nestItem.KeyRiGUID = nestItemRow.KEYRI_ID.ToInt32Nullable();
                nestItem.Position = nestItemRow.ITM_SUP.ToInt32(0);
                nestItem.Order = nestItemRow.ITM_ORD.ToInt32(0);
                nestItem.PositionType = nestItemRow.ITM_RET.ToString();
                nestItem.KeyDiGUID = nestItemRow.KEYDI_ID.ToInt32Nullable();
                nestItem.Quantity = nestItemRow.ITM_QTY.ToInt32Nullable();
                nestItem.SubBarId = nestItemRow.BAR_IDS.ToInt32Nullable();
                nestItem.SubAssemblyId = nestItemRow.PRE_ID.ToInt32Nullable();
                nestItem.BarId = nestItemRow.BAR_ID.ToInt32(0);
                nestItem.RightNotchDistanceAuto = nestItemRow.ITM_NOTCH_AUTO.ToDoubleNullable();
                nestItem.RightNotchDistance = nestItemRow.ITM_NOTCH.ToDoubleNullable();
                nestItem.PartRevision = nestItemRow.PCE_REV.ToInt32Nullable();
                nestItem.Id =nestItemRow.ITM_ID.ToInt32(0);
            }

            return nestItem;
        }

        internal static List<INestItem> NestItemTableToNestItemsList(NestItem_Table nestItemTable)
        {
            List<INestItem> nestItemList = new List<INestItem>();

            // A null or empty table returns an empty list, never null.
            if (nestItemTable != null && nestItemTable.Count > 0)
            {
                foreach (NestItem_Row row in nestItemTable)
                {
                    nestItemList.Add(NestItemRowToNestItem(row));
                }
            }

            return nestItemList;
        }

        /// <summary>
        /// Both arguments are used without null checks. Id is the only property read back that is
        /// not written here, so ITM_ID stays as it is.
        /// </summary>
        internal static void NestItemToNestItemRow(INestItem nestItem, NestItem_Row nestItemRow)
        {
            nestItemRow.LogicObject = nestItem;
            nestItemRow.PRE_ID = nestItem.SubAssemblyId;
            nestItemRow.BAR_IDS = nestItem.SubBarId;
            nestItemRow.NED_ID = nestItem.NestDetId;
            nestItemRow.ITM_COMMON_CUT = nestItem.SpaceCommonCut;
            nestItemRow.ITM_RET = nestItem.PositionType;
            nestItemRow.ITM_QTY = nestItem.Quantity;
            nestItemRow.KEYRI_ID = nestItem.KeyRiGUID;
            nestItemRow.ITM_NOTCH = nestItem.RightNotchDistance;
            nestItemRow.PCE_REV = nestItem.PartRevision;
            nestItemRow.BAR_ID = nestItem.BarId;
            nestItemRow.ITM_ORD = nestItem.Order;
            nestItemRow.KEYDI_ID = nestItem.KeyDiGUID;
            nestItemRow.ITM_SUP = nestItem.Position;
            nestItemRow.ITM_NOTCH_AUTO = nestItem.RightNotchDistanceAuto;
            nestItemRow.ITM_REV = nestItem.Revision;
        }

        /// <summary>
        /// The row is created from nestItemTable.GetTable() and then filled by
        /// NestItemToNestItemRow.
        /// </summary>
        internal static NestItem_Row NestItemToNewNestItemRow(INestItem nestItem, NestItem_Table nestItemTable)
        {
            var nestItemRow = new NestItem_Row(nestItemTable.GetTable());
            NestItemToNestItemRow(nestItem, nestItemRow);
            return nestItemRow;
        }
    }
}
