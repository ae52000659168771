/*
 * Maps shipment-detail rows and shipment rows into IShippingProduct and IShipment logic objects,
 * one row at a time or a whole table at once. Each table method enumerates the table as a
 * SortableBindingList and hands every row to the matching single-row method, so all the field
 * rules live in the row methods. Every method returns null for null input, while a non-null table
 * with no rows gives an empty list. ToShippingProductPoco also works out QuantityToShip from
 * either the package quantities or the shipment-detail quantity.
 */
using System.Collections.Generic;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Collections;
using Jalvavel.Logic.Objects.Ship;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;

namespace NormeLin.Plm.Providers.Mappers.Ship
{
    internal static class ShipmentMapper
    {
        /// <summary>
        /// Callers can tell a missing table (null) from an empty one (empty list). The list keeps
        /// the table's enumeration order.
        /// </summary>
        internal static List<IShippingProduct> ToShippingProductPocoList(this ShipmentDet_Table shipmentDetTable)
        {
            var result = (List<IShippingProduct>) null;
            if (shipmentDetTable != null)
            {
                result = new List<IShippingProduct>();
                if (shipmentDetTable.Count > 0)
                {
                    // The cast is only used to enumerate the rows, and each row goes through
                    // ToShippingProductPoco.
                    foreach (ShipmentDet_Row shipmentDetRow in (SortableBindingList<ShipmentDet_Row>) shipmentDetTable)
                        result.Add(shipmentDetRow.ToShippingProductPoco());
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the logic object linked to the row, then derives QuantityToShip once all the
        /// quantity fields are set.
        /// </summary>
        internal static IShippingProduct ToShippingProductPoco(this ShipmentDet_Row shipmentDetRow)
        {
            int? packageId = new int?();
            IShippingProduct shippingProduct = (IShippingProduct) null;
            if (shipmentDetRow != null)
            {
                shippingProduct = (IShippingProduct) shipmentDetRow.GetLogicObjectReference<ShippingProduct>();
                shippingProduct.StockArticleId = shipmentDetRow.STA_ID.ToInt32Nullable();
                shippingProduct.ShipmentDetailId = shipmentDetRow.SHP_DET_ID.ToInt32Nullable();
                shippingProduct.AssemblyName = shipmentDetRow.ASS_NAM.ToTrim();
                shippingProduct.PartId = shipmentDetRow.PCE_ID.ToInt32(0);
                shippingProduct.PackageDetailId = shipmentDetRow.PKG_DET_ID.ToInt32Nullable();
                shippingProduct.DrawingId = shipmentDetRow.DWG_ID.ToInt32(0);
                shippingProduct.ProjectId = shipmentDetRow.COM_ID.ToInt32(0);
                shippingProduct.ContractName = shipmentDetRow.CNT_NAM.ToTrim();
                shippingProduct.ProductId = shipmentDetRow.PRD_ID.ToInt32(0);
                shippingProduct.ProductName = shipmentDetRow.PRD_NAME.ToTrim();
                shippingProduct.PackageNumber = shipmentDetRow.PKG_NUM.ToTrimNullable();
                shippingProduct.PackageQuantity = shipmentDetRow.PKG_QTY.ToInt32Nullable();
                shippingProduct.PackageDetailQuantity = shipmentDetRow.PKG_DET_QTY.ToInt32Nullable();
                shippingProduct.ShipmentDetailQuantity = shipmentDetRow.SHP_DET_QTY.ToInt32Nullable();
                shippingProduct.ShipmentId = shipmentDetRow.SHP_ID.ToInt32Nullable();
                shippingProduct.ShipmentName = shipmentDetRow.SHP_NAM.ToTrimNullable();
                shippingProduct.ProjectName = shipmentDetRow.COM_NAM.ToTrim();
                shippingProduct.ContractId = shipmentDetRow.CNT_ID.ToInt32Nullable();
                shippingProduct.DrawingName = shipmentDetRow.DWG_NAM.ToTrim();
                shippingProduct.AssemblyId = shipmentDetRow.ASS_ID.ToInt32(0);
                shippingProduct.PreparedDateTime = shipmentDetRow.PREPARED_DATE.ToDateTimeNullable();
                // PackageId must be assigned before packageId reads it on the next line, because
                // that value chooses the quantity branch.
                shippingProduct.PackageId = shipmentDetRow.PKG_ID.ToInt32Nullable();
                packageId = shippingProduct.PackageId;
                // A package id above zero means the row is packaged. For example, PackageQuantity
                // 3 and PackageDetailQuantity 4 give 12. If the package id is null or 0,
                // ShipmentDetailQuantity is used directly, so 7 gives 7.
                if (packageId.GetValueOrDefault() > 0 && packageId.HasValue)
                {
                    shippingProduct.QuantityToShip = (shippingProduct.PackageQuantity.Value * shippingProduct.PackageDetailQuantity.Value);
                }
                else
                {
                    shippingProduct.QuantityToShip = shippingProduct.ShipmentDetailQuantity.Value;
                }
            }
            return shippingProduct;
        }

        /// <summary>
        /// Maps one shipment header row onto the Shipment logic object linked to it. A null row
        /// gives null.
        /// </summary>
        internal static IShipment ToPoco(this Shipment_Row shipmentRow)
        {
            var shipment = (IShipment) null;
            if (shipmentRow != null)
            {
                shipment = (IShipment) shipmentRow.GetLogicObjectReference<Jalvavel.Logic.Objects.Ship.Shipment>();
                // The status string is converted to PackageStatus, with PackageStatus.None passed
                // as the fallback value.
                shipment.Status = shipmentRow.SHP_STA.ToEnumType<ValvoNia.Base.Enums.PackageStatus>(ValvoNia.Base.Enums.PackageStatus.None);
                shipment.DrawingId = shipmentRow.DWG_ID.ToInt32Nullable();
                // The project id and name come from the PROJECT_COM_* columns, not COM_*.
                shipment.ProjectId = shipmentRow.PROJECT_COM_ID.ToInt32(0);
                shipment.PreparationDate = shipmentRow.SHP_DAT_PREP.ToDateTimeNullable();
                shipment.DepartureForecastDate = shipmentRow.SHP_DEP_FCAST.ToDateTimeNullable();
                shipment.Id = shipmentRow.SHP_ID.ToInt32(0);
                shipment.Name = shipmentRow.SHP_NAM.ToTrim();
                shipment.DrawingName = shipmentRow.DWG_NAM.ToTrimNullable();
                shipment.ProjectName = shipmentRow.PROJECT_COM_NAM.ToTrimNullable();
            }
            return shipment;
        }

        /// <summary>
        /// Works like ToShippingProductPocoList: null for a null table, an empty list for an empty
        /// one, and otherwise one ToPoco result per row in enumeration order.
        /// </summary>
        internal static List<IShipment> ToPoco(this Shipment_Table shipmentTable)
        {
            var result = (List<IShipment>) null;
            if (shipmentTable != null)
            {
                result = new List<IShipment>();
                if (shipmentTable.Count > 0)
                {
                    foreach (Shipment_Row shipmentRow in (SortableBindingList<Shipment_Row>) shipmentTable)
                        result.Add(shipmentRow.ToPoco());
                }
            }
            return result;
        }
    }
}
