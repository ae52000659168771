/*
 * Converts stock orders between data rows and logic objects in both directions: orders, their
 * approvals, status history, line details, the project allocations of each detail, and a short
 * incoming-order summary. The read side turns one row into one object, and table-to-list methods
 * wrap that step. OrderRowWithDetailToOrder chains them: it maps the order, then its details, each
 * of which pulls its own project rows and purchase request from the tables passed in, then its
 * statuses, and finally a stock article for each detail. The write side copies object properties
 * onto an existing or newly created row and links the row back to the object through LogicObject.
 * A null table always gives null; a table with no rows gives an empty list only for orders and
 * approvals, and null for the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using Logic = Jalvavel.Logic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    /// <summary>
    /// Holds only static methods, several of them extension methods on row, table and
    /// save-interface types, so callers can write orderRow.ToIncomingOrderInfo() or
    /// order.ToRow(row). No state is kept between calls. Each mapping builds or fills objects from
    /// its arguments alone, except that read-side instances come from
    /// MapperHelper.GetLogicObjectReference.
    /// </summary>
    internal static class OrderMapper
    {
        #region Order

        /// <summary>
        /// Builds an order from one row, or returns null when the row is null. Every scalar column
        /// is copied in, and expandMode decides which joined objects are also built from columns
        /// carried on the same row. With expandMode null no sub-object is created. Flags are tested
        /// one by one with HasFlag, so a value combining WithCompany and WithContact fills both.
        /// Each joined object is also skipped when its id is missing or not positive.
        /// </summary>
        internal static Logic.Objects.Stock.Order OrderRowToOrder(Order.Order_Row orderRow, OrderExpandMode? expandMode = null)
        {
            Logic.Objects.Stock.Order order = null;

            if (null != orderRow)
            {
                // The instance is obtained from MapperHelper.GetLogicObjectReference for this row
                // rather than created with new, and every assignment below is applied to whatever
                // that call returns.
                order = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.Order>(orderRow);
                order.Id = orderRow.ORD_ID.ToInt32();
                // Number and the three comment columns go through ToTrim, while most other text
                // columns use ToTrimNullable.
                order.Number = orderRow.ORD_NUMBER.ToTrim();
                order.CompanyId = orderRow.CPY_ID.ToInt32();
                order.SupplierId = orderRow.SUP_ID.ToInt32();
                order.ProjectId = orderRow.COM_ID.ToInt32Nullable();
                order.ContractId = orderRow.CNT_ID.ToInt32Nullable();
                order.ContactId = orderRow.CON_ID.ToInt32Nullable();
                order.DeliveryAddressId = orderRow.ORD_ADR_LIVRAISON.ToInt32Nullable();
                order.BillingAddressId = orderRow.ORD_ADR_FACTURATION.ToInt32Nullable();
                order.CreationDateTime = orderRow.ORD_DATE_CREATION.ToDateTime();
                order.DeliveryDateTime = orderRow.ORD_DATE_DLV.ToDateTimeNullable();
                // Status is assigned only when ToInt32(-1) on ORD_STATUS yields zero or more. For
                // any other result the line is skipped and Status keeps the value the object
                // already holds.
                if (orderRow.ORD_STATUS.ToInt32(-1) >= 0)
                    order.Status = orderRow.ORD_STATUS.ToEnumType<OrderStatusValue>();

                order.TotalWeight = orderRow.ORD_TOTAL_WEIGHT.ToDoubleNullable();
                order.SupplierReference = orderRow.ORD_REF_SUPPLIER.ToTrimNullable();
                order.PropertyPlanarityTolerance = orderRow.ORD_PROP_PLANARITY_TOLERANCE.ToTrimNullable();
                order.PropertyThicknessTolerance = orderRow.ORD_PROP_THK_TOLERANCE.ToTrimNullable();
                order.Comment2 = orderRow.ORD_CMT2.ToTrim();
                order.CertificateFlag = orderRow.CertificateFlag.ToBoolean();
                order.PropertySupplyStatus = orderRow.ORD_PROP_SUPPLY_STATUS.ToTrimNullable();
                order.DeliveryMethod = orderRow.ORD_SHIP_MOD.ToTrimNullable();
                order.PropertyExecutionClass = orderRow.ORD_PROP_EXE_CLASS.ToTrimNullable();
                order.PaymentTerms = orderRow.ORD_PAYEMENT.ToTrimNullable();
                order.ProductionChange = orderRow.ORD_PRD.ToEnumType<OrderProductionChange>();
                order.PropertySurfaceState = orderRow.ORD_PROP_SURFACE_STATE.ToTrimNullable();
                order.PropertyMaterialQuality = orderRow.ORD_PROP_MATERIAL_QUALITY.ToTrimNullable();
                order.ApprovalStatus = orderRow.ORD_APR.ToEnumType<OrderApprovalStatus>();
                order.TotalAmount = orderRow.ORD_TOTAL_AMOUNT.ToDoubleNullable();
                order.PropertyMaterialIdentification = orderRow.ORD_PROP_MATERIAL_IDENTIFICATION.ToTrimNullable();
                order.Comment3 = orderRow.ORD_CMT3.ToTrim();
                order.PropertyTestCertificate = orderRow.ORD_PROP_TEST_CERTIFICATE.ToTrimNullable();
                order.PropertyOther = orderRow.ORD_PROP_OTHER.ToTrimNullable();
                order.PropertyType = orderRow.ORD_PROP_TYPE.ToTrimNullable();
                order.Comment1 = orderRow.ORD_CMT1.ToTrim();
                // Joined data is read only when a mode is given. OrderTableToOrdersList forwards
                // its mode here, while OrderRowWithDetailToOrder calls without one.
                if (expandMode != null)
                {
                    // joined table informations
                    if (order.CompanyId > 0)
                    {
                        // Here the id test comes before the flag test, the reverse of the supplier
                        // block below. Either way, the company is built only when both conditions
                        // hold.
                        if (expandMode.Value.HasFlag(OrderExpandMode.WithCompany))
                        {
                            order.Company = new Logic.Objects.Base.Company();
                            order.Company.Id = orderRow.CPY_ID.ToInt32();
                            order.Company.Name = orderRow.CPY_NAM.ToTrimNullable();
                            order.Company.Description = orderRow.CPY_DES.ToTrimNullable();
                        }
                    }
                    // WithSupplier governs three objects: the supplier, the contract and the
                    // project, each under its own id check. With WithSupplier set, an order with
                    // ContractId 7 and no project gets a Contract and leaves Project unset.
                    // Without WithSupplier, neither contract nor project is built even when their
                    // ids are present.
                    if (expandMode.Value.HasFlag(OrderExpandMode.WithSupplier))
                    {
                        if (order.SupplierId > 0)
                        {
                            order.Supplier = new Logic.Objects.Stock.Supplier();
                            order.Supplier.Id = orderRow.SUP_ID.ToInt32();
                            order.Supplier.Name = orderRow.SUP_NAM.ToTrimNullable();
                            order.Supplier.Description = orderRow.SUP_DES.ToTrim();
                            order.Supplier.Code = orderRow.SUP_COD.ToTrimNullable();
                        }
                        // ContractId is nullable, and a null id compares false against 0 in C#.
                        // Rows without a contract therefore skip this block, and the same holds
                        // for ProjectId below.
                        if (order.ContractId > 0)
                        {
                            order.Contract = new Logic.Objects.ProjectManager.Contract();
                            order.Contract.Id = orderRow.CNT_ID.ToInt32();
                            order.Contract.Name = orderRow.CNT_NAM.ToTrimNullable();
                            order.Contract.Description = orderRow.CNT_DES.ToTrimNullable();
                        }
                        if (order.ProjectId > 0)
                        {
                            order.Project = new Logic.Objects.ProjectManager.Project();
                            order.Project.Id = orderRow.COM_ID.ToInt32();
                            order.Project.Name = orderRow.COM_NAM.ToTrimNullable();
                            order.Project.Description = orderRow.COM_DES.ToTrimNullable();
                        }
                    }
                    // Apart from the id and name, the contact fields are read through the string
                    // indexer using the column names held in Orders.Columns.Contact, not through
                    // typed row properties. Title is converted to the Civility enum.
                    if (order.ContactId > 0)
                    {
                        if (expandMode.Value.HasFlag(OrderExpandMode.WithContact))
                        {
                            order.Contact = new Logic.Objects.Base.Contact();
                            order.Contact.Id = orderRow.CON_ID.ToInt32();
                            order.Contact.Name = orderRow.CON_NAME.ToTrimNullable();
                            order.Contact.Description = orderRow[Orders.Columns.Contact.Description.Name].ToTrimNullable();
                            order.Contact.Title = orderRow[Orders.Columns.Contact.Title.Name].ToEnumType<Core.Base.Enums.Civility>();
                            order.Contact.FirstName = orderRow[Orders.Columns.Contact.FirstName.Name].ToTrimNullable();
                            order.Contact.Function = orderRow[Orders.Columns.Contact.Function.Name].ToTrimNullable();
                            order.Contact.Phone = orderRow[Orders.Columns.Contact.Phone.Name].ToTrimNullable();
                            order.Contact.Fax = orderRow[Orders.Columns.Contact.Fax.Name].ToTrimNullable();
                            order.Contact.Email = orderRow[Orders.Columns.Contact.Email.Name].ToTrimNullable();
                            order.Contact.Comment1 = orderRow[Orders.Columns.Contact.Comment1.Name].ToTrimNullable();
                            order.Contact.Comment2 = orderRow[Orders.Columns.Contact.Comment2.Name].ToTrimNullable();
                            order.Contact.Comment3 = orderRow[Orders.Columns.Contact.Comment3.Name].ToTrimNullable();
                        }
                    }
                    // WithAddress fills the delivery and billing addresses independently, and each
                    // is built only when its own id is positive. Both take the same property set,
                    // from the Delivery and Billing column groups of Orders.Columns respectively.
                    // The address Id comes from the order's own ORD_ADR_LIVRAISON or
                    // ORD_ADR_FACTURATION column, not from the joined columns.
                    if (expandMode.Value.HasFlag(OrderExpandMode.WithAddress))
                    {
                        if (order.DeliveryAddressId > 0)
                        {
                            order.DeliveryAddress = new Logic.Objects.Base.Address();
                            order.DeliveryAddress.Id = orderRow.ORD_ADR_LIVRAISON.ToInt32();
                            order.DeliveryAddress.Address1 = orderRow[Orders.Columns.Addresses.Delivery.Address1.Name].ToTrimNullable();
                            order.DeliveryAddress.Address2 = orderRow[Orders.Columns.Addresses.Delivery.Address2.Name].ToTrimNullable();
                            order.DeliveryAddress.City = orderRow[Orders.Columns.Addresses.Delivery.City.Name].ToTrimNullable();
                            order.DeliveryAddress.Label = orderRow[Orders.Columns.Addresses.Delivery.Label.Name].ToTrimNullable();
                            order.DeliveryAddress.State = orderRow[Orders.Columns.Addresses.Delivery.State.Name].ToTrimNullable();
                            order.DeliveryAddress.ZipCode = orderRow[Orders.Columns.Addresses.Delivery.ZipCode.Name].ToTrimNullable();
                            order.DeliveryAddress.Phone = orderRow[Orders.Columns.Addresses.Delivery.Phone.Name].ToTrimNullable();
                            order.DeliveryAddress.Fax = orderRow[Orders.Columns.Addresses.Delivery.Fax.Name].ToTrimNullable();
                            order.DeliveryAddress.Contact = orderRow[Orders.Columns.Addresses.Delivery.Contact.Name].ToTrimNullable();
                            order.DeliveryAddress.Email = orderRow[Orders.Columns.Addresses.Delivery.Email.Name].ToTrimNullable();
                            // CountryId goes through ToInt32 rather than a nullable conversion,
                            // unlike the other address fields, which all use ToTrimNullable.
                            order.DeliveryAddress.CountryId = orderRow[Orders.Columns.Addresses.Delivery.Country.Id.Name].ToInt32();
                            order.DeliveryAddress.CountryName = orderRow[Orders.Columns.Addresses.Delivery.Country.Name.Name].ToTrimNullable();
                        }
                        if (order.BillingAddressId > 0)
                        {
                            order.BillingAddress = new Logic.Objects.Base.Address();
                            order.BillingAddress.Id = orderRow.ORD_ADR_FACTURATION.ToInt32();
                            order.BillingAddress.Address1 = orderRow[Orders.Columns.Addresses.Billing.Address1.Name].ToTrimNullable();
                            order.BillingAddress.Address2 = orderRow[Orders.Columns.Addresses.Billing.Address2.Name].ToTrimNullable();
                            order.BillingAddress.City = orderRow[Orders.Columns.Addresses.Billing.City.Name].ToTrimNullable();
                            order.BillingAddress.Label = orderRow[Orders.Columns.Addresses.Billing.Label.Name].ToTrimNullable();
                            order.BillingAddress.State = orderRow[Orders.Columns.Addresses.Billing.State.Name].ToTrimNullable();
                            order.BillingAddress.ZipCode = orderRow[Orders.Columns.Addresses.Billing.ZipCode.Name].ToTrimNullable();
                            order.BillingAddress.Phone = orderRow[Orders.Columns.Addresses.Billing.Phone.Name].ToTrimNullable();
                            order.BillingAddress.Fax = orderRow[Orders.Columns.Addresses.Billing.Fax.Name].ToTrimNullable();
                            order.BillingAddress.Contact = orderRow[Orders.Columns.Addresses.Billing.Contact.Name].ToTrimNullable();
                            order.BillingAddress.Email = orderRow[Orders.Columns.Addresses.Billing.Email.Name].ToTrimNullable();
                            order.BillingAddress.CountryId = orderRow[Orders.Columns.Addresses.Billing.Country.Id.Name].ToInt32();
                            order.BillingAddress.CountryName = orderRow[Orders.Columns.Addresses.Billing.Country.Name.Name].ToTrimNullable();
                        }
                    }
                }
            }

            return order;
        }

        /// <summary>
        /// Builds a full order from the separate tables of one load, or returns null when the row
        /// is null. The order itself is mapped without an expand mode, so no joined company,
        /// supplier, contract, project, contact or address object is built; only scalar columns are
        /// copied. The tables are passed on unchanged, and the detail mapper does the filtering
        /// that ties project and purchase-request rows to each detail.
        /// </summary>
        internal static Logic.Objects.Stock.Order OrderRowWithDetailToOrder(Order.Order_Row orderRow,
            OrderDetail.OrderDetail_Table orderDetailTable, OrderDetailProject.OrderDetailProject_Table orderDetailProjectTable,
            OrderStatus.OrderStatus_Table orderStatusesTable,
            StockArticle.StockArticle_Table stockArticleTable, PurchaseRequest.PurchaseRequest_Table purchaseRequestTable,
            PurchaseRequestDetail.PurchaseRequestDetail_Table purchaseRequestDetailTable)
        {
            Logic.Objects.Stock.Order order = null;

            if (null != orderRow)
            {
                order = OrderRowToOrder(orderRow);

                // details with status nested inside details 
                order.Details = OrderDetailTableToOrderDetailList(orderDetailTable, orderDetailProjectTable, purchaseRequestTable, purchaseRequestDetailTable);
                // statuses
                order.Statuses = OrderStatusTableToOrderStatusesList(orderStatusesTable);

                // stock articles
                if (null != stockArticleTable && 0 < stockArticleTable.Count && null != order.Details)
                {
                    // Runs only after Details has been assigned above, only when the stock-article
                    // table has rows, and only when Details is not null. Each detail's
                    // StockArticleId is looked up with FindPrimaryKey, and the result is passed to
                    // StockArticleMapper. With a null or empty table, or no details, no detail
                    // gets a StockArticle.
                    foreach (Logic.Objects.Stock.OrderDetail d in order.Details)
                    {
                        d.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleTable.FindPrimaryKey(d.StockArticleId));
                    }
                }
            }

            return order;
        }

        /// <summary>
        /// Maps every row with the same expandMode. A null table gives null, but a table with no
        /// rows gives an empty list, so callers have to handle both results.
        /// </summary>
        internal static List<Logic.Objects.Stock.Order> OrderTableToOrdersList(Order.Order_Table orderTable, OrderExpandMode? expandMode = null)
        {
            List<Logic.Objects.Stock.Order> orders = null;

            if (null != orderTable)
            {
                orders = new List<Logic.Objects.Stock.Order>();

                if (0 < orderTable.Count)
                {
                    foreach (Order.Order_Row r in orderTable)
                    {
                        orders.Add(OrderRowToOrder(r, expandMode));
                    }
                }
            }

            return orders;
        }

        /// <summary>
        /// Creates a row against the table returned by orderTable.GetTable() and fills it through
        /// OrderToOrderRow. That method never writes ORD_ID, so the new row's key is not taken from
        /// order.Id.
        /// </summary>
        internal static Order.Order_Row OrderToNewOrderRow(IOrder order, Order.Order_Table orderTable)
        {
            Order.Order_Row r = new Order.Order_Row(orderTable.GetTable());

            OrderToOrderRow(order, r);

            return r;
        }

        /// <summary>
        /// Copies the editable columns of an order onto an existing row, overwriting each one, and
        /// points the row's LogicObject back at the order. Status, ProductionChange and
        /// ApprovalStatus are stored as their integer values, the form OrderRowToOrder reads back
        /// with ToEnumType. Joined objects such as Company or DeliveryAddress are not written; only
        /// their id properties are.
        /// </summary>
        internal static void OrderToOrderRow(IOrder order, Order.Order_Row orderRow)
        {
            orderRow.LogicObject = order;

            orderRow.ORD_NUMBER = order.Number.ToTrim();
            orderRow.CPY_ID = order.CompanyId;
            orderRow.SUP_ID = order.SupplierId;
            orderRow.COM_ID = order.ProjectId;
            orderRow.CNT_ID = order.ContractId;
            orderRow.CON_ID = order.ContactId;
            orderRow.ORD_ADR_LIVRAISON = order.DeliveryAddressId;
            orderRow.ORD_ADR_FACTURATION = order.BillingAddressId;
            orderRow.ORD_DATE_CREATION = order.CreationDateTime;
            orderRow.ORD_DATE_DLV = order.DeliveryDateTime;
            orderRow.ORD_STATUS = (int)order.Status;
            orderRow.ORD_TOTAL_WEIGHT = order.TotalWeight;
            orderRow.ORD_REF_SUPPLIER = order.SupplierReference.ToTrimNullable();
            orderRow.ORD_PROP_PLANARITY_TOLERANCE = order.PropertyPlanarityTolerance.ToTrimNullable();
            orderRow.ORD_PROP_THK_TOLERANCE = order.PropertyThicknessTolerance.ToTrimNullable();
            orderRow.ORD_CMT2 = order.Comment2.ToTrimNullable();
            orderRow.ORD_PROP_SUPPLY_STATUS = order.PropertySupplyStatus.ToTrimNullable();
            orderRow.ORD_SHIP_MOD = order.DeliveryMethod.ToTrimNullable();
            orderRow.ORD_PROP_EXE_CLASS = order.PropertyExecutionClass.ToTrimNullable();
            orderRow.ORD_PAYEMENT = order.PaymentTerms.ToTrimNullable();
            orderRow.ORD_PRD = (int)order.ProductionChange;
            orderRow.ORD_PROP_SURFACE_STATE = order.PropertySurfaceState.ToTrimNullable();
            orderRow.ORD_PROP_MATERIAL_QUALITY = order.PropertyMaterialQuality.ToTrimNullable();
            orderRow.ORD_APR = (int)order.ApprovalStatus;
            orderRow.ORD_TOTAL_AMOUNT = order.TotalAmount;
            orderRow.ORD_PROP_MATERIAL_IDENTIFICATION = order.PropertyMaterialIdentification.ToTrimNullable();
            orderRow.ORD_CMT3 = order.Comment3.ToTrimNullable();
            orderRow.ORD_PROP_TEST_CERTIFICATE = order.PropertyTestCertificate.ToTrimNullable();
            orderRow.ORD_PROP_OTHER = order.PropertyOther.ToTrimNullable();
            orderRow.ORD_PROP_TYPE = order.PropertyType.ToTrimNullable();
            orderRow.ORD_CMT1 = order.Comment1.ToTrimNullable();
        }

        /// <summary>
        /// Extension form of the same mapping for IOrderSave. It writes the same columns, in the
        /// same order, as OrderToOrderRow, so a column added to one of the two has to be added to
        /// the other to keep both write paths alike.
        /// </summary>
        internal static void ToRow(this IOrderSave order, Order.Order_Row orderRow)
        {
            orderRow.LogicObject = order;

            orderRow.ORD_NUMBER = order.Number.ToTrim();
            orderRow.CPY_ID = order.CompanyId;
            orderRow.SUP_ID = order.SupplierId;
            orderRow.COM_ID = order.ProjectId;
            orderRow.CNT_ID = order.ContractId;
            orderRow.CON_ID = order.ContactId;
            orderRow.ORD_ADR_LIVRAISON = order.DeliveryAddressId;
            orderRow.ORD_ADR_FACTURATION = order.BillingAddressId;
            orderRow.ORD_DATE_CREATION = order.CreationDateTime;
            orderRow.ORD_DATE_DLV = order.DeliveryDateTime;
            orderRow.ORD_STATUS = (int)order.Status;
            orderRow.ORD_TOTAL_WEIGHT = order.TotalWeight;
            orderRow.ORD_REF_SUPPLIER = order.SupplierReference.ToTrimNullable();
            orderRow.ORD_PROP_PLANARITY_TOLERANCE = order.PropertyPlanarityTolerance.ToTrimNullable();
            orderRow.ORD_PROP_THK_TOLERANCE = order.PropertyThicknessTolerance.ToTrimNullable();
            orderRow.ORD_CMT2 = order.Comment2.ToTrimNullable();
            orderRow.ORD_PROP_SUPPLY_STATUS = order.PropertySupplyStatus.ToTrimNullable();
            orderRow.ORD_SHIP_MOD = order.DeliveryMethod.ToTrimNullable();
            orderRow.ORD_PROP_EXE_CLASS = order.PropertyExecutionClass.ToTrimNullable();
            orderRow.ORD_PAYEMENT = order.PaymentTerms.ToTrimNullable();
            orderRow.ORD_PRD = (int)order.ProductionChange;
            orderRow.ORD_PROP_SURFACE_STATE = order.PropertySurfaceState.ToTrimNullable();
            orderRow.ORD_PROP_MATERIAL_QUALITY = order.PropertyMaterialQuality.ToTrimNullable();
            orderRow.ORD_APR = (int)order.ApprovalStatus;
            orderRow.ORD_TOTAL_AMOUNT = order.TotalAmount;
            orderRow.ORD_PROP_MATERIAL_IDENTIFICATION = order.PropertyMaterialIdentification.ToTrimNullable();
            orderRow.ORD_CMT3 = order.Comment3.ToTrimNullable();
            orderRow.ORD_PROP_TEST_CERTIFICATE = order.PropertyTestCertificate.ToTrimNullable();
            orderRow.ORD_PROP_OTHER = order.PropertyOther.ToTrimNullable();
            orderRow.ORD_PROP_TYPE = order.PropertyType.ToTrimNullable();
            orderRow.ORD_CMT1 = order.Comment1.ToTrimNullable();
        }
        #endregion

        #region Order Approval

        /// <summary>
        /// Maps one approval row. The row is not checked for null here, unlike in OrderRowToOrder;
        /// OrderApprovalTableToOrderApprovalsList passes only rows it has enumerated from the
        /// table.
        /// </summary>
        internal static IOrderApproval OrderApprovalRowToOrderApproval(OrderApproval.OrderApproval_Row orderApprovalRow)
        {
            IOrderApproval result = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.OrderApproval>(orderApprovalRow);

            result.OrderId = orderApprovalRow.ORD_ID.ToInt32();
            result.UserId = orderApprovalRow.USR_ID.ToInt32();
            // The display name is the first name, a space, then the last name, with each null
            // column replaced by an empty string through ToStringValue. First name A and last name
            // B give "A B". When both are empty the result is blank or a single space, which fails
            // the whitespace test below and falls back to the login.
            result.UserName = (orderApprovalRow.USR_FNM.ToStringValue(string.Empty) + " " + orderApprovalRow.USR_NAM.ToStringValue(string.Empty)).ToTrim() ?? "";
            if (string.IsNullOrWhiteSpace(result.UserName))
                result.UserName = orderApprovalRow.USR_LOG.ToTrim();
            result.DateTime = orderApprovalRow.OAP_DATE.ToDateTime();

            return result;
        }

        /// <summary>
        /// Returns null for a null table and an empty list for a table with no rows. The list is
        /// built eagerly, not yielded.
        /// </summary>
        internal static IEnumerable<IOrderApproval> OrderApprovalTableToOrderApprovalsList(OrderApproval.OrderApproval_Table orderApprovalTable)
        {
            List<IOrderApproval> transferMovements = null;

            if (null != orderApprovalTable)
            {
                transferMovements = new List<IOrderApproval>();

                if (0 < orderApprovalTable.Count)
                    foreach (OrderApproval.OrderApproval_Row r in orderApprovalTable)
                        transferMovements.Add(OrderApprovalRowToOrderApproval(r));
            }

            return transferMovements;
        }
        #endregion Order Approval

        #region Order Status

        /// <summary>
        /// Maps one status-history row. EmployeeId is nullable, and the joined Employee is filled
        /// only when the id is positive; a null id compares false, so no Employee object is
        /// created. CreationUserName uses ToString on the raw column rather than a trimming
        /// conversion.
        /// </summary>
        internal static Logic.Objects.Stock.OrderStatus OrderStatusRowToOrderStatus(OrderStatus.OrderStatus_Row orderStatusRow)
        {
            Logic.Objects.Stock.OrderStatus orderStatus = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.OrderStatus>(orderStatusRow);

            #region Primary Key
            #endregion Primary Key
            orderStatus.OrderId = orderStatusRow.ORD_ID.ToInt32();
            orderStatus.EmployeeId = orderStatusRow.EMP_ID.ToInt32Nullable();
            orderStatus.Status = orderStatusRow.ORS_STATUS.ToEnumType<OrderStatusValue>();
            orderStatus.StatusDateTime = orderStatusRow.ORS_DATE.ToDateTime();
            orderStatus.CreationDateTime = orderStatusRow.DATC.ToDateTime();
            orderStatus.CreationUserName = orderStatusRow.USR_NAM.ToString();

            if (0 < orderStatus.EmployeeId)
            {
                //join
                orderStatus.Employee = new Logic.Objects.Base.Employee();

                orderStatus.Employee.Id = orderStatusRow.EMP_ID.ToInt32();
                orderStatus.Employee.Matricule = orderStatusRow.EMP_REG_NUM.ToTrim();
                orderStatus.Employee.Name = orderStatusRow.EMP_NAME.ToTrim();
                orderStatus.Employee.FirstName = orderStatusRow.EMP_1ST_NAME.ToTrimNullable();
            }

            return orderStatus;
        }

        /// <summary>
        /// Unlike OrderTableToOrdersList, this returns null both for a null sequence and for one
        /// with no rows. An order loaded with no statuses therefore has Statuses set to null, not
        /// an empty list.
        /// </summary>
        internal static OrderStatusList OrderStatusTableToOrderStatusesList(IEnumerable<OrderStatus.OrderStatus_Row> orderStatusesTable)
        {
            OrderStatusList result = null;

            if (null != orderStatusesTable)
            {
                if (orderStatusesTable.Any())
                {
                    result = new OrderStatusList();

                    foreach (OrderStatus.OrderStatus_Row r in orderStatusesTable)
                        result.Add(OrderStatusRowToOrderStatus(r));
                }
            }

            return result;
        }

        /// <summary>
        /// Builds a new status row in one object initializer and writes the same four columns as
        /// the ToRow overload for IOrderStatusSave. The DATC and USR_NAM columns that
        /// OrderStatusRowToOrderStatus reads are not set here.
        /// </summary>
        internal static OrderStatus.OrderStatus_Row OrderStatusToNewOrderStatusRow(IOrderStatus orderStatus
            , OrderStatus.OrderStatus_Table orderStatusTable)
        {
            return new OrderStatus.OrderStatus_Row(orderStatusTable.GetTable()) {
                LogicObject = orderStatus,
                ORD_ID = orderStatus.OrderId.ToInt32(),
                EMP_ID = orderStatus.EmployeeId.ToInt32Nullable(),
                ORS_STATUS = (int)orderStatus.Status,
                ORS_DATE = orderStatus.StatusDateTime.ToDateTime()
            };
        }

        /// <summary>
        /// Two-step extension: a row is created against orderStatusTable.GetTable() and then filled
        /// by the ToRow overload below.
        /// </summary>
        internal static OrderStatus.OrderStatus_Row ToNewRow(this IOrderStatusSave orderStatus, OrderStatus.OrderStatus_Table orderStatusTable)
        {
            OrderStatus.OrderStatus_Row orderStatusRow = new OrderStatus.OrderStatus_Row(orderStatusTable.GetTable());

            orderStatus.ToRow(orderStatusRow);

            return orderStatusRow;
        }

        /// <summary>
        /// Overwrites ORD_ID, EMP_ID, ORS_STATUS and ORS_DATE on an existing row. The status enum
        /// is stored as its integer value, and EmployeeId may stay null.
        /// </summary>
        internal static void ToRow(this IOrderStatusSave orderStatus, OrderStatus.OrderStatus_Row orderStatusRow)
        {
            orderStatusRow.LogicObject = orderStatus;

            #region Primary Key
            #endregion Primary Key
            orderStatusRow.ORD_ID = orderStatus.OrderId.ToInt32();
            orderStatusRow.EMP_ID = orderStatus.EmployeeId.ToInt32Nullable();
            orderStatusRow.ORS_STATUS = (int)orderStatus.Status;
            orderStatusRow.ORS_DATE = orderStatus.StatusDateTime.ToDateTime();
        }
        #endregion Order Status

        #region Order Detail

        /// <summary>
        /// Maps one detail row and attaches related data from the tables passed in. Project rows
        /// are filtered by this detail's Id, which is why Id is assigned before the
        /// OrderDetailProjects line; moving that line earlier would filter on the default id.
        /// Purchase-request data is attached only when the detail has a PurchaseRequestDetailId,
        /// both purchase tables are supplied, and both the request detail and its request are
        /// found.
        /// </summary>
        internal static Logic.Objects.Stock.OrderDetail OrderDetailRowToOrderDetail(OrderDetail.OrderDetail_Row orderDetailRow
            , IEnumerable<OrderDetailProject.OrderDetailProject_Row> orderDetailProjectTable
            , IEnumerable<PurchaseRequest.PurchaseRequest_Row> purchaseRequestTable
            , IEnumerable<PurchaseRequestDetail.PurchaseRequestDetail_Row> purchaseRequestDetailTable)
        {
            Logic.Objects.Stock.OrderDetail orderDetail = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.OrderDetail>(orderDetailRow);

            #region Primary Key
            orderDetail.Id = orderDetailRow.ODT_ID.ToInt32();
            #endregion Primary Key
            orderDetail.OrderId = orderDetailRow.ORD_ID.ToInt32();
            orderDetail.OrderDetailNumber = orderDetailRow.ODT_NUMBER.ToInt32();
            orderDetail.StockArticleId = orderDetailRow.STA_ID.ToInt32Nullable();
            orderDetail.UnitId = orderDetailRow.UNI_ID.ToInt32Nullable();
            orderDetail.PurchaseRequestDetailId = orderDetailRow.PUD_ID.ToInt32Nullable();
            orderDetail.ContractId = orderDetailRow.CNT_ID.ToInt32Nullable();
            orderDetail.ProjectId = orderDetailRow.COM_ID.ToInt32Nullable();
            orderDetail.Quantity = orderDetailRow.ODT_QTY.ToDoubleEx();
            orderDetail.DeliveredQuantity = orderDetailRow.DLD_QTY.ToDoubleEx();
            orderDetail.Price = orderDetailRow.ODT_PRICE_UNIT.ToDoubleNullable();
            orderDetail.Amount = orderDetailRow.ODT_AMOUNT.ToDoubleNullable();
            orderDetail.Length = orderDetailRow.ODT_LENGTH.ToDouble();
            orderDetail.Width = orderDetailRow.ODT_WIDTH.ToDouble();
            orderDetail.Weight = orderDetailRow.ODT_WEIGHT.ToDoubleNullable();
            orderDetail.ProductionChange = orderDetailRow.ODT_PRD.ToEnumType<OrderDetailProductionChange>();
            orderDetail.AdditionalCost = orderDetailRow.ODT_ADDITIONAL_COST.ToDoubleNullable();
            orderDetail.Status = orderDetailRow.ODT_STATUS.ToEnumType<OrderDetailStatus>();
            orderDetail.OrderDetailProjects = OrderDetailProjectTableToOrderDetailProjectsList(orderDetail.Id, orderDetailProjectTable);

            // joined tables
            orderDetail.UnitName = orderDetailRow.UNI_NAME.ToTrim();
            orderDetail.OrderNumber = orderDetailRow.ORD_NUMBER.ToTrim();
            // OrderStatus here is the status of the parent order, read from a column joined onto
            // the detail row. It is separate from the detail's own Status read from ODT_STATUS.
            orderDetail.OrderStatus = orderDetailRow.ORD_STATUS.ToEnumType<OrderStatusValue>();
            orderDetail.ContractName = orderDetailRow.CNT_NAM.ToStringValue();
            orderDetail.ProjectName = orderDetailRow.COM_NAM.ToStringValue();

            // Both table checks matter, because PurchaseDetailToOrderDetail calls Where on each
            // table, and LINQ throws ArgumentNullException on a null sequence.
            if (null != orderDetail.PurchaseRequestDetailId && null != purchaseRequestDetailTable && null != purchaseRequestTable)
            {
                var rt = PurchaseDetailToOrderDetail(orderDetail.PurchaseRequestDetailId.Value, purchaseRequestTable, purchaseRequestDetailTable);
                // A request detail whose parent request is missing yields neither object.
                // PurchaseRequest and PurchaseRequestDetail are therefore set together, or both
                // left as they were.
                if (null != rt.purchaseRequest)
                    if (null != rt.purchaseRequestDetail)
                    {
                        orderDetail.PurchaseRequest = rt.purchaseRequest;
                        orderDetail.PurchaseRequestDetail = rt.purchaseRequestDetail;
                    }
            }
            // The Unit object reuses the UnitName already read from UNI_NAME and is built only
            // when UnitId has a value. When UNI_ID is null, Unit stays unset while UnitName still
            // holds the trimmed column.
            if (null != orderDetail.UnitId)
            {
                orderDetail.Unit = new Logic.Objects.Base.Unit() {
                    Id = orderDetail.UnitId.Value,
                    Name = orderDetail.UnitName,
                    Category = orderDetailRow.UNI_CAT.ToTrim(),
                    Coefficient = orderDetailRow.UNI_COEF.ToDouble()
                };
            }

            return orderDetail;
        }

        /// <summary>
        /// Finds the purchase request detail whose PUD_ID equals detailId, then the request whose
        /// PUR_ID matches that detail's PurchaseRequestId, using only the first match of each. The
        /// tuple can hold a detail with a null request, or two nulls when no detail matches.
        /// Neither sequence may be null.
        /// </summary>
        internal static (Logic.Objects.Stock.PurchaseRequest purchaseRequest, Logic.Objects.Stock.PurchaseRequestDetail purchaseRequestDetail)
                    PurchaseDetailToOrderDetail(
            int detailId
            , IEnumerable<PurchaseRequest.PurchaseRequest_Row> purchaseRequestTable
            , IEnumerable<PurchaseRequestDetail.PurchaseRequestDetail_Row> purchaseRequestDetailTable)
        {
            Logic.Objects.Stock.PurchaseRequest purchaseRequest = null;
            Logic.Objects.Stock.PurchaseRequestDetail retVal2 = null;
            // ToArray runs the filter once, so the length check and the index below see the same
            // result. Each call scans the whole detail sequence, and this happens once per order
            // detail mapped.
            var detailRows = purchaseRequestDetailTable.Where(prd => prd.PUD_ID.ToInt32() == detailId).ToArray();

            if (0 < detailRows.Length)
            {
                retVal2 = PurchaseRequestMapper.PurchaseRequestDetailRowToPurchaseRequestDetail(detailRows[0]);
                var requestRows = purchaseRequestTable.Where(pr => pr.PUR_ID.ToInt32() == retVal2.PurchaseRequestId).ToArray();
                if (0 < requestRows.Length)
                    purchaseRequest = PurchaseRequestMapper.PurchaseRequestRowToPurchaseRequest(requestRows[0], null);
            }

            return (purchaseRequest, retVal2);
        }

        /// <summary>
        /// A null or empty input gives null. Every detail receives the full project and purchase
        /// tables and filters them itself, so the work grows with the number of details times the
        /// rows in those tables.
        /// </summary>
        internal static Logic.Objects.Stock.OrderDetailList OrderDetailTableToOrderDetailList(IEnumerable<OrderDetail.OrderDetail_Row> orderDetailTable
            , IEnumerable<OrderDetailProject.OrderDetailProject_Row> orderDetailProjectTable
            , IEnumerable<PurchaseRequest.PurchaseRequest_Row> purchaseRequestTable
            , IEnumerable<PurchaseRequestDetail.PurchaseRequestDetail_Row> purchaseRequestDetailTable)
        {
            Logic.Objects.Stock.OrderDetailList retList = null;

            if (null != orderDetailTable)
            {
                if (orderDetailTable.Any())
                {
                    retList = new Logic.Objects.Stock.OrderDetailList();

                    foreach (OrderDetail.OrderDetail_Row r in orderDetailTable)
                        retList.Add(OrderDetailRowToOrderDetail(r, orderDetailProjectTable, purchaseRequestTable, purchaseRequestDetailTable));
                }
            }

            return retList;
        }

        /// <summary>
        /// Writes the detail's own columns onto an existing row. Joined values read on the other
        /// path, such as UnitName, OrderNumber or ContractName, are not written back.
        /// </summary>
        internal static void OrderDetailToOrderDetailRow(Logic.Objects.Stock.IOrderDetail orderDetail, OrderDetail.OrderDetail_Row orderDetailRow)
        {
            orderDetailRow.LogicObject = orderDetail;

            orderDetailRow.ORD_ID = orderDetail.OrderId;
            orderDetailRow.ODT_NUMBER = orderDetail.OrderDetailNumber;
            // An attached StockArticle with a positive Id takes precedence over StockArticleId.
            // With StockArticle.Id 12 and StockArticleId 5, the column gets 12. With no
            // StockArticle, or one whose Id is 0, it gets StockArticleId, which may be null. The
            // cast to object gives both branches of the conditional one type.
            orderDetailRow.STA_ID =
                (null == orderDetail.StockArticle || 0 >= orderDetail.StockArticle.Id) ? orderDetail.StockArticleId : (object)orderDetail.StockArticle.Id;
            orderDetailRow.PUD_ID = orderDetail.PurchaseRequestDetailId;
            orderDetailRow.ODT_QTY = orderDetail.Quantity;
            orderDetailRow.ODT_PRICE_UNIT = orderDetail.Price;
            orderDetailRow.ODT_LENGTH = orderDetail.Length;
            orderDetailRow.ODT_WIDTH = orderDetail.Width;
            orderDetailRow.ODT_WEIGHT = orderDetail.Weight;
            orderDetailRow.ODT_PRD = (int)orderDetail.ProductionChange;
            orderDetailRow.ODT_ADDITIONAL_COST = orderDetail.AdditionalCost;
            orderDetailRow.ODT_STATUS = (int)orderDetail.Status;
            orderDetailRow.ODT_AMOUNT = orderDetail.Amount;
            orderDetailRow.CNT_ID = orderDetail.ContractId;
            orderDetailRow.COM_ID = orderDetail.ProjectId;
            orderDetailRow.UNI_ID = orderDetail.UnitId;
        }

        /// <summary>
        /// Maps one project-allocation row. Contract and Project are filled only from the names on
        /// the row, and only when their ids are positive; null ids compare false and leave them
        /// unset.
        /// </summary>
        internal static Logic.Objects.Stock.OrderDetailProject OrderDetailProjectRowToOrderDetailProject(OrderDetailProject.OrderDetailProject_Row
            orderDetailProjectRow)
        {
            Logic.Objects.Stock.OrderDetailProject orderDetailProject = MapperHelper.GetLogicObjectReference<Logic.Objects.Stock.OrderDetailProject>(orderDetailProjectRow);

            orderDetailProject.OrderDetailProjectNestingStatus = orderDetailProjectRow.ODP_NES_STA.ToInt32Nullable();
            orderDetailProject.PurchaseRequestNestingStatus = orderDetailProjectRow.PUR_NES_STA.ToInt32Nullable();
            orderDetailProject.PurchaseRequestNestingId = orderDetailProjectRow.PUR_NES_ID.ToInt32Nullable();
            orderDetailProject.OrderId = orderDetailProjectRow.ORD_ID.ToInt32Nullable();
            orderDetailProject.ContractId = orderDetailProjectRow.CNT_ID.ToInt32Nullable();
            orderDetailProject.ProductionChange = orderDetailProjectRow.ODP_PRD.ToEnumType<OrderDetailProjectProductionChange>();
            orderDetailProject.ProjectId = orderDetailProjectRow.COM_ID.ToInt32Nullable();
            orderDetailProject.NestingId = orderDetailProjectRow.NES_ID.ToInt32Nullable();
            orderDetailProject.OrderDetailId = orderDetailProjectRow.ODT_ID.ToInt32();
            orderDetailProject.NestingNumber = orderDetailProjectRow.NES_BON.ToInt32Nullable();
            orderDetailProject.Id = orderDetailProjectRow.ODP_ID.ToInt32();
            orderDetailProject.Quantity = orderDetailProjectRow.ODP_QTY.ToDoubleEx();

            if (orderDetailProject.ContractId > 0)
            {
                orderDetailProject.Contract = new Logic.Objects.ProjectManager.Contract();
                orderDetailProject.Contract.Id = orderDetailProjectRow.CNT_ID.ToInt32();
                orderDetailProject.Contract.Name = orderDetailProjectRow.CNT_NAM.ToTrimNullable();
            }

            if (orderDetailProject.ProjectId > 0)
            {
                orderDetailProject.Project = new Logic.Objects.ProjectManager.Project();
                orderDetailProject.Project.Id = orderDetailProjectRow.COM_ID.ToInt32();
                orderDetailProject.Project.Name = orderDetailProjectRow.COM_NAM.ToTrimNullable();
            }

            return orderDetailProject;
        }

        /// <summary>
        /// Maps every row given, without filtering by detail. A null sequence or one with no rows
        /// gives null.
        /// </summary>
        internal static Logic.Objects.Stock.OrderDetailProjectList
            OrderDetailProjectTableToOrderDetailProjectsList(IEnumerable<OrderDetailProject.OrderDetailProject_Row> orderDetailProjectsTable)
        {
            Logic.Objects.Stock.OrderDetailProjectList result = null;

            if (null != orderDetailProjectsTable)
            {
                if (orderDetailProjectsTable.Any())
                {
                    result = new Logic.Objects.Stock.OrderDetailProjectList();

                    foreach (OrderDetailProject.OrderDetailProject_Row r in orderDetailProjectsTable)
                        result.Add(OrderDetailProjectRowToOrderDetailProject(r));
                }
            }

            return result;
        }

        /// <summary>
        /// Keeps only rows whose ODT_ID equals orderDetId. A null sequence, an empty one, or one
        /// with no match all give null rather than an empty list. The input is enumerated by
        /// Count() and then by Where, and the filtered rows are enumerated again by Count() and
        /// foreach, so a lazily produced input is walked several times.
        /// </summary>
        internal static Logic.Objects.Stock.OrderDetailProjectList
            OrderDetailProjectTableToOrderDetailProjectsList(int orderDetId, IEnumerable<OrderDetailProject.OrderDetailProject_Row> orderDetailProjectsTable)
        {
            Logic.Objects.Stock.OrderDetailProjectList retList = null;

            if (null != orderDetailProjectsTable && 0 < orderDetailProjectsTable.Count())
            {
                var projectRows = orderDetailProjectsTable.Where(prj => prj.ODT_ID.ToInt32() == orderDetId);

                if (null != projectRows)
                {
                    if (0 < projectRows.Count())
                    {
                        retList = new Logic.Objects.Stock.OrderDetailProjectList();

                        foreach (var r in projectRows)
                            retList.Add(OrderDetailProjectRowToOrderDetailProject(r));
                    }
                }
            }

            return retList;
        }

        /// <summary>
        /// Creates a row against orderDetailProjectTable.GetTable() and fills it through
        /// OrderDetailProjectToOrderDetailProjectRow.
        /// </summary>
        internal static OrderDetailProject.OrderDetailProject_Row OrderDetailProjectToNewOrderDetailProjectRow(IOrderDetailProject orderDetailProject,
            OrderDetailProject.OrderDetailProject_Table orderDetailProjectTable)
        {
            OrderDetailProject.OrderDetailProject_Row orderDetailProjectRow = new OrderDetailProject.OrderDetailProject_Row(orderDetailProjectTable.GetTable());

            OrderDetailProjectToOrderDetailProjectRow(orderDetailProject, orderDetailProjectRow);

            return orderDetailProjectRow;
        }

        /// <summary>
        /// Unlike the order and detail writers, this one also writes the primary key ODP_ID from
        /// orderDetailProject.Id. The nesting statuses, nesting number, nesting id of the purchase
        /// request and order id read by OrderDetailProjectRowToOrderDetailProject are not written.
        /// </summary>
        internal static void OrderDetailProjectToOrderDetailProjectRow(IOrderDetailProject orderDetailProject,
            OrderDetailProject.OrderDetailProject_Row orderDetailProjectRow)
        {
            orderDetailProjectRow.LogicObject = orderDetailProject;

            #region Primary Key
            orderDetailProjectRow.ODP_ID = orderDetailProject.Id;
            #endregion Primary Key
            orderDetailProjectRow.ODT_ID = orderDetailProject.OrderDetailId;
            orderDetailProjectRow.NES_ID = orderDetailProject.NestingId;
            orderDetailProjectRow.ODP_QTY = orderDetailProject.Quantity;
            orderDetailProjectRow.CNT_ID = orderDetailProject.ContractId;
            orderDetailProjectRow.COM_ID = orderDetailProject.ProjectId;
            orderDetailProjectRow.ODP_PRD = (int)orderDetailProject.ProductionChange;
        }

        #endregion

        #region Order to Logms

        /// <summary>
        /// Builds a short summary of an incoming order: the order number, delivery date and
        /// supplier name, plus the WEIGHT and QUANTITY columns, which OrderRowToOrder never reads.
        /// A null row gives null.
        /// </summary>
        internal static Logic.Objects.Stock.IIncomingOrderInfo ToIncomingOrderInfo(this Order.Order_Row orderRow)
        {
            Logic.Objects.Stock.IIncomingOrderInfo incomingOrderInfo = null;

            if (null != orderRow)
            {
                incomingOrderInfo = new IncomingOrderInfo();

                // ToStringValue is called here without a default argument, whereas the approval
                // mapper passes string.Empty.
                incomingOrderInfo.OrderNumber = orderRow.ORD_NUMBER.ToStringValue();
                incomingOrderInfo.DeliveryDateTime = orderRow.ORD_DATE_DLV.ToDateTimeNullable();
                incomingOrderInfo.Weight = orderRow.WEIGHT.ToDouble();
                incomingOrderInfo.Quantity = orderRow.QUANTITY.ToDouble();
                incomingOrderInfo.SupplierName = orderRow.SUP_NAM.ToStringValue();
            }
            return incomingOrderInfo;
        }

        /// <summary>
        /// A null or empty table gives null, not an empty sequence. Otherwise each row is converted
        /// through ToIncomingOrderInfo into an eagerly built list.
        /// </summary>
        internal static IEnumerable<Logic.Objects.Stock.IIncomingOrderInfo> ToIncomingOrderInfos(this Order.Order_Table orderTable)
        {
            List<Logic.Objects.Stock.IIncomingOrderInfo> incomingOrderInfos = null;
            if (null != orderTable)
            {
                if (orderTable.Any())
                {
                    incomingOrderInfos = new List<Logic.Objects.Stock.IIncomingOrderInfo>();

                    foreach (Order.Order_Row orderRow in orderTable)
                    {
                        incomingOrderInfos.Add(orderRow.ToIncomingOrderInfo());
                    }
                }
            }

            return incomingOrderInfos;
        }

        #endregion
    }
}
