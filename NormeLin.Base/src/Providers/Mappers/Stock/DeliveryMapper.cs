/*
 * Maps delivery, delivery-detail and delivery-detail-project data rows to logic objects and writes
 * logic objects back into rows. Row-to-object methods take the object from
 * MapperHelper.GetLogicObjectReference, copy converted and trimmed column values onto it, and
 * build small related objects (order detail, stock article, unit, contract, project) from columns
 * in the same row. The detail list method splits the project and tracking tables by each detail's
 * DLD_ID and passes each subset to the single-row mapper. Object-to-row methods link the row to
 * its logic object through LogicObject and copy properties into columns.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Delivery;
using NormeLin.Base.DeliveryDetail;
using NormeLin.Base.DeliveryDetailProject;
using NormeLin.Base.Tracking;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using System;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    using Contract = Jalvavel.Logic.Objects.ProjectManager.Contract;
    using OrderDetail = Jalvavel.Logic.Objects.Stock.OrderDetail;
    using Project = Jalvavel.Logic.Objects.ProjectManager.Project;
    using StockArticle = Jalvavel.Logic.Objects.Stock.StockArticle;

    /// <summary>
    /// Holds no state; every method works only on its arguments.
    /// </summary>
    internal static class DeliveryMapper
    {
        #region --------------- Delivery

        internal static Logic.Objects.Stock.Delivery DeliveryRowToDelivery(Delivery_Row deliveryRow)
        {
            // A null row yields null instead of an exception.
            Logic.Objects.Stock.Delivery logicObject = null;

            if (deliveryRow != null)
            {
                // The object comes from MapperHelper for this row, and the columns below are
                // copied onto it.
                logicObject = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.Delivery>(deliveryRow);

                logicObject.Comment2 = deliveryRow.DLV_CMT2.ToTrimNullable();
                logicObject.OrderId = deliveryRow.ORD_ID.ToInt32();
                logicObject.TotalAmount = deliveryRow.DLV_TOTAL_AMOUNT.ToDoubleNullable();
                logicObject.Id = deliveryRow.DLV_ID.ToInt32();
                logicObject.EmployeeId = deliveryRow.EMP_ID.ToInt32();
                logicObject.DeliveryDateTime = deliveryRow.DLV_DATE.ToDateTime(true);
                // Number uses ToTrim, while the three comment columns use ToTrimNullable.
                logicObject.Number = deliveryRow.DLV_NUMBER.ToTrim();
                logicObject.Comment1 = deliveryRow.DLV_CMT1.ToTrimNullable();
                logicObject.Comment3 = deliveryRow.DLV_CMT3.ToTrimNullable();
                // The delivery row carries a DLD_ID column, which is mapped to DeliveryDetailId
                // here.
                logicObject.DeliveryDetailId = deliveryRow.DLD_ID.ToInt32();
            }

            return logicObject;
        }

        /// <summary>
        /// Adds the detail list to the delivery. No tracking table is passed, so the details get no
        /// Trackings or Location.
        /// </summary>
        internal static Logic.Objects.Stock.Delivery DeliveryRowWithDetailToDelivery(Delivery_Row deliveryRow, DeliveryDetail_Table deliveryDetailTable, DeliveryDetailProject_Table deliveryDetailProjectTable)
        {
            Logic.Objects.Stock.Delivery logicObject = null;

            if (deliveryRow != null)
            {
                logicObject = DeliveryRowToDelivery(deliveryRow);
                // A null or empty detail table leaves Details null, not an empty list.
                logicObject.Details = DeliveryDetailTableToDeliveryDetailsList(deliveryDetailTable, deliveryDetailProjectTable);
            }

            return logicObject;
        }

        /// <summary>
        /// Returns null for a null table and also for a table with zero rows. Each row is mapped
        /// without its details.
        /// </summary>
        internal static List<Logic.Objects.Stock.Delivery> DeliveryTableToDeliveriesList(Delivery_Table deliveryTable)
        {
            List<Logic.Objects.Stock.Delivery> logicObjects = null;

            if (deliveryTable != null)
            {
                if (deliveryTable.Count > 0)
                {
                    logicObjects = new List<Logic.Objects.Stock.Delivery>();

                    foreach (Delivery_Row deliveryRow in deliveryTable)
                    {
                        logicObjects.Add(DeliveryRowToDelivery(deliveryRow));
                    }
                }
            }

            return logicObjects;
        }

        #region Métodos de conversión LogicObject -> DataRow (logicObjectRow)

        /// <summary>
        /// Builds a row against deliveryTable.GetTable() and returns it. This code never adds the
        /// row to the table.
        /// </summary>
        internal static Delivery_Row DeliveryToNewDeliveryRow(Logic.Objects.Stock.IDelivery delivery, Delivery_Table deliveryTable)
        {
            Delivery_Row deliveryRow = new Delivery_Row(deliveryTable.GetTable());

            deliveryRow.LogicObject = (Logic.Objects.ILogicObject)delivery;

            // DeliveryToDeliveryRow writes EmployeeId as it is. The next step overrides that value
            // for new rows.
            DeliveryToDeliveryRow(delivery, deliveryRow);

            // An EmployeeId that is zero or negative is stored as DBNull. For example, 0 becomes
            // DBNull and 15 stays 15.
            if (delivery.EmployeeId > 0)
                deliveryRow.EMP_ID = delivery.EmployeeId;
            else
                deliveryRow.EMP_ID = DBNull.Value;

            deliveryRow.DLV_NUMBER = delivery.Number.ToTrim();
            // The total amount is written only here. Updating an existing row through
            // DeliveryToDeliveryRow leaves DLV_TOTAL_AMOUNT unchanged.
            deliveryRow.DLV_TOTAL_AMOUNT = delivery.TotalAmount.ToDoubleNullable();

            return deliveryRow;
        }

        /// <summary>
        /// Copies editable fields into an existing row. It does not set LogicObject, does not turn
        /// a zero EmployeeId into DBNull, and does not write the total amount.
        /// </summary>
        internal static void DeliveryToDeliveryRow(Logic.Objects.Stock.IDelivery delivery, Delivery_Row deliveryRow)
        {
            deliveryRow.ORD_ID = delivery.OrderId;
            deliveryRow.DLV_CMT2 = delivery.Comment2.ToTrimNullable();
            deliveryRow.DLV_CMT3 = delivery.Comment3.ToTrimNullable();
            deliveryRow.DLV_CMT1 = delivery.Comment1.ToTrimNullable();
            deliveryRow.EMP_ID = delivery.EmployeeId;
            deliveryRow.DLV_DATE = delivery.DeliveryDateTime;
            deliveryRow.DLV_NUMBER = delivery.Number.ToTrim();
        }

        #endregion

        #endregion --------------- Delivery

        #region --------------- DeliveryDetail

        /// <summary>
        /// deliveryDetailRow must not be null, because it is dereferenced with no check. Null
        /// project or tracking sequences are allowed.
        /// </summary>
        internal static Logic.Objects.Stock.DeliveryDetail DeliveryDetailRowToDeliveryDetail(DeliveryDetail_Row deliveryDetailRow, IEnumerable<DeliveryDetailProject_Row> deliveryDetailProjectRows, IEnumerable<Tracking_Row> trackingRows)
        {
            Logic.Objects.Stock.DeliveryDetail logicObject = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.DeliveryDetail>(deliveryDetailRow);

            logicObject.DeliveryId = deliveryDetailRow.DLV_ID.ToInt32();
            logicObject.OrderDetailId = deliveryDetailRow.ODT_ID.ToInt32Nullable();
            logicObject.Id = deliveryDetailRow.DLD_ID.ToInt32();

            // A stub OrderDetail is built only when the row has both ODT_ID and ODT_LENGTH. An
            // OrderDetail already on the object is kept.
            if (deliveryDetailRow.ODT_ID != null)
            {
                if (deliveryDetailRow.ODT_LENGTH != null)
                {
                    if (logicObject.OrderDetail == null)
                    {
                        logicObject.OrderDetail = new OrderDetail()
                        {
                            Id = deliveryDetailRow.ODT_ID.ToInt32(),
                            Length = deliveryDetailRow.ODT_LENGTH.ToDouble(),
                            Width = deliveryDetailRow.ODT_WIDTH.ToDouble(),
                            OrderDetailNumber = deliveryDetailRow.ODT_NUMBER.ToInt32()
                        };
                    }
                }
            }

            logicObject.DeliveryDetailOrderNumber = deliveryDetailRow.DLD_NUM_ORDER.ToInt32();
            logicObject.StockArticleId = deliveryDetailRow.STA_ID.ToInt32Nullable();
            // The stock article is built in the same way: it needs both STA_ID and STA_NAM, and an
            // existing StockArticle is kept.
            if (deliveryDetailRow.STA_ID != null)
            {
                if (deliveryDetailRow.STA_NAM != null)
                {
                    if (logicObject.StockArticle == null)
                    {
                        logicObject.StockArticle = new StockArticle()
                        {
                            Id = deliveryDetailRow.STA_ID.ToInt32(),
                            Name = deliveryDetailRow.STA_NAM.ToTrimNullable()
                        };
                    }
                }
            }

            logicObject.Quantity = deliveryDetailRow.DLD_QTY.ToDoubleEx();
            // A null sequence gives a null list. An empty sequence gives an empty list.
            logicObject.DeliveryDetailProjects = DeliveryDetailProjectTableToDeliveryDetailProjectsList(deliveryDetailProjectRows);
            logicObject.Width = deliveryDetailRow.DLD_WIDTH.ToDouble();

            // With null trackingRows, Trackings and Location keep whatever the object already had.
            if (trackingRows != null)
            {
                logicObject.Trackings = TrackingMapper.TrackingTableToTrackingList(trackingRows);
                if (logicObject.Trackings?.Count > 0)
                {
                    // Location is taken from the first tracking in list order. For example, with
                    // three tracking rows it is the first row's location.
                    logicObject.Location = logicObject.Trackings[0].Location;
                }
            }

            logicObject.Length = deliveryDetailRow.DLD_LENGTH.ToDouble();
            logicObject.Weight = deliveryDetailRow.DLD_WEIGHT.ToDoubleNullable();
            logicObject.Price = deliveryDetailRow.DLD_PRICE_UNIT.ToDoubleNullable();

            logicObject.Amount = deliveryDetailRow.DLD_AMOUNT.ToDoubleNullable();
            logicObject.AdditionalCost = deliveryDetailRow.DLD_ADDITIONAL_COST.ToDoubleNullable();
            logicObject.UnitName = deliveryDetailRow.UNI_NAME.ToTrim();
            logicObject.UnitId = deliveryDetailRow.UNI_ID.ToInt32Nullable();

            // A Unit is built only when UNI_ID is present. Its name is the already trimmed
            // UNI_NAME.
            if (logicObject.UnitId != null)
            {
                logicObject.Unit = new Logic.Objects.Base.Unit
                {
                    Id = logicObject.UnitId.Value,
                    Name = logicObject.UnitName,
                    Category = deliveryDetailRow.UNI_CAT.ToTrim(),
                    Coefficient = deliveryDetailRow.UNI_COEF.ToDouble()
                };
            }

            return logicObject;
        }

        /// <summary>
        /// Returns null for a null or empty detail table. Otherwise it maps every detail row in
        /// table order.
        /// </summary>
        internal static DeliveryDetailList DeliveryDetailTableToDeliveryDetailsList(DeliveryDetail_Table deliveryDetailTable, DeliveryDetailProject_Table deliveryDetailProjectTable, Tracking_Table trackingTable = null)
        {
            DeliveryDetailList logicObjects = null;

            if (deliveryDetailTable != null)
            {
                if (deliveryDetailTable.Count > 0)
                {
                    logicObjects = new DeliveryDetailList();

                    foreach (DeliveryDetail_Row deliveryDetailRow in deliveryDetailTable)
                    {
                        IEnumerable<DeliveryDetailProject_Row> ddpRows = null;
                        // A null or empty project table leaves ddpRows null, so the detail's
                        // DeliveryDetailProjects is null. A non-empty table with no matching rows
                        // gives an empty list.
                        if (deliveryDetailProjectTable != null)
                        {
                            if (deliveryDetailProjectTable.Count > 0)
                            {
                                // Rows are matched by comparing DLD_ID as Int32. For details 5 and
                                // 7 with project rows 5, 5 and 7, detail 5 gets two rows and
                                // detail 7 gets one. Where is deferred, so the filter runs when
                                // the project list is built.
                                ddpRows = deliveryDetailProjectTable.Where(ddp => ddp.DLD_ID.ToInt32() == deliveryDetailRow.DLD_ID.ToInt32());
                            }
                        }

                        IEnumerable<Tracking_Row> trkRows = null;
                        if (trackingTable != null)
                        {
                            if (trackingTable.Count > 0)
                            {
                                // Tracking rows are split by DLD_ID in the same way. The default
                                // null trackingTable leaves Trackings untouched.
                                trkRows = trackingTable.Where(trk => trk.DLD_ID.ToInt32() == deliveryDetailRow.DLD_ID.ToInt32());
                            }
                        }

                        logicObjects.Add(DeliveryDetailRowToDeliveryDetail(deliveryDetailRow, ddpRows, trkRows));
                    }
                }
            }

            return logicObjects;
        }

        #region Métodos de conversión LogicObject -> DataRow (logicObjectRow)

        /// <summary>
        /// Sets the LogicObject link and copies values into columns. DLV_ID and DLD_ID are not
        /// written here.
        /// </summary>
        internal static void DeliveryDetailToDeliveryDetailRow(IDeliveryDetail deliveryDetail, DeliveryDetail_Row deliveryDetailRow)
        {
            deliveryDetailRow.LogicObject = deliveryDetail;

            deliveryDetailRow.ODT_ID = deliveryDetail.OrderDetailId;
            deliveryDetailRow.DLD_WIDTH = deliveryDetail.Width;
            deliveryDetailRow.DLD_WEIGHT = deliveryDetail.Weight;
            deliveryDetailRow.DLD_NUM_ORDER = deliveryDetail.DeliveryDetailOrderNumber;
            deliveryDetailRow.DLD_LENGTH = deliveryDetail.Length;
            deliveryDetailRow.DLD_QTY = deliveryDetail.Quantity;
            deliveryDetailRow.DLD_AMOUNT = deliveryDetail.Amount;
            deliveryDetailRow.DLD_ADDITIONAL_COST = deliveryDetail.AdditionalCost;

            // A positive StockArticle.Id takes priority over StockArticleId. For example, with
            // StockArticle.Id 12 and StockArticleId 9, STA_ID becomes 12. With StockArticle null,
            // it becomes 9.
            if (deliveryDetail.StockArticle?.Id > 0)
                deliveryDetailRow.STA_ID = deliveryDetail.StockArticle.Id;
            else
                deliveryDetailRow.STA_ID = deliveryDetail.StockArticleId;

            deliveryDetailRow.UNI_ID = deliveryDetail.UnitId;
            deliveryDetailRow.DLD_PRICE_UNIT = deliveryDetail.Price;
        }

        #endregion

        #endregion --------------- DeliveryDetail

        #region --------------- DeliveryDetailProject

        /// <summary>
        /// deliveryDetailProjectRow must not be null, because it is dereferenced with no check.
        /// </summary>
        internal static Logic.Objects.Stock.DeliveryDetailProject DeliveryDetailProjectRowToDeliveryDetailProject(DeliveryDetailProject_Row deliveryDetailProjectRow)
        {
            Logic.Objects.Stock.DeliveryDetailProject logicObject = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.DeliveryDetailProject>(deliveryDetailProjectRow);

            logicObject.DeliveryDetailId = deliveryDetailProjectRow.DLD_ID.ToInt32();
            logicObject.Quantity = deliveryDetailProjectRow.DLP_QTY.ToDoubleEx();
            logicObject.NestingNumber = deliveryDetailProjectRow.NES_BON.ToInt32Nullable();
            logicObject.ContractId = deliveryDetailProjectRow.CNT_ID.ToInt32Nullable();
            logicObject.NestingId = deliveryDetailProjectRow.NES_ID.ToInt32Nullable();
            logicObject.ProjectId = deliveryDetailProjectRow.COM_ID.ToInt32Nullable();
            // Contract and Project are built only when their id is greater than zero. A null id
            // compares as false, so no object is created.
            if (logicObject.ContractId > 0)
                logicObject.Contract = new Contract() { Id = deliveryDetailProjectRow.CNT_ID.ToInt32(), Name = deliveryDetailProjectRow.CNT_NAM.ToTrimNullable() };
            if (logicObject.ProjectId > 0)
                logicObject.Project = new Project() { Id = deliveryDetailProjectRow.COM_ID.ToInt32(), Name = deliveryDetailProjectRow.COM_NAM.ToTrimNullable() };

            return logicObject;
        }

        /// <summary>
        /// Unlike the table converters, only a null sequence returns null. An empty sequence
        /// returns an empty list.
        /// </summary>
        internal static DeliveryDetailProjectList DeliveryDetailProjectTableToDeliveryDetailProjectsList(IEnumerable<DeliveryDetailProject_Row> deliveryDetailProjectRows)
        {
            DeliveryDetailProjectList logicObjects = null;

            if (deliveryDetailProjectRows != null)
            {
                logicObjects = new DeliveryDetailProjectList();

                foreach (DeliveryDetailProject_Row deliveryDetailProjectRow in deliveryDetailProjectRows)
                {
                    logicObjects.Add(DeliveryDetailProjectRowToDeliveryDetailProject(deliveryDetailProjectRow));
                }
            }

            return logicObjects;
        }

        #region Métodos de conversión LogicObject -> DataRow (logicObjectRow)

        /// <summary>
        /// Returns a blank row built against the table's GetTable(). Columns and LogicObject are
        /// left to DeliveryDetailProjectToDeliveryDetailProjectRow.
        /// </summary>
        internal static DeliveryDetailProject_Row DeliveryDetailProjectToNewDeliveryDetailProjectRow(Logic.Objects.Stock.IDeliveryDetailProject deliveryDetailProject, DeliveryDetailProject_Table deliveryDetailProjectsTable)
        {
            return new DeliveryDetailProject_Row(deliveryDetailProjectsTable.GetTable());
        }

        /// <summary>
        /// Writes ids and quantity only. NES_BON and the contract and project names read by the row
        /// mapper are not written back.
        /// </summary>
        internal static void DeliveryDetailProjectToDeliveryDetailProjectRow(IDeliveryDetailProject deliveryDetailProject, DeliveryDetailProject_Row deliveryDetailProjectRow)
        {
            deliveryDetailProjectRow.LogicObject = deliveryDetailProject;

            deliveryDetailProjectRow.CNT_ID = deliveryDetailProject.ContractId;
            deliveryDetailProjectRow.DLP_QTY = deliveryDetailProject.Quantity;
            deliveryDetailProjectRow.COM_ID = deliveryDetailProject.ProjectId;
            deliveryDetailProjectRow.DLD_ID = deliveryDetailProject.DeliveryDetailId;
            deliveryDetailProjectRow.NES_ID = deliveryDetailProject.NestingId;
        }

        #endregion

        #endregion --------------- DeliveryDetailProject
    }
}
