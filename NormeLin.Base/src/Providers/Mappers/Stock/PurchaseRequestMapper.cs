/*
 * Converts purchase request data rows into logic objects and writes logic objects back into rows.
 * A request's header, its status history, its detail lines and per-article groupings of detail
 * rows are each mapped separately. On the read side, PurchaseRequestRowWithDetailToPurchaseRequest
 * first maps the header through PurchaseRequestRowToPurchaseRequest, then attaches the detail and
 * status lists, then replaces each detail's partial stock article with a full one. Expand-mode
 * flags decide which nested objects get built. Every table-to-list method here returns null, not
 * an empty list, for a null or empty table. On the write side, the writers copy scalar fields into
 * row columns and point the row's LogicObject back at the source object.
 */
using NormeLin.Base.PurchaseRequest;
using NormeLin.Base.PurchaseRequestDetail;
using NormeLin.Base.PurchaseRequestStatus;
using NormeLin.Base.StockArticle;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Providers.Mappers;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Fabjob;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    /// <summary>
    /// Classe statique de mapping permettant de convertir les PurchaseRequest du layer Data en logic object
    /// </summary>
    public static class PurchaseRequestMapper
    {
        #region PurchaseRequest

        #region PurchaseRequestRowToPurchaseRequest

        /// <summary>
        /// Convertit un PurchaseRequest_Row en instance de Jalvavel.Logic.Objects.PurchaseRequest
        /// </summary>        
        /// <param name="purchaseRequestRow">PurchaseRequest_Row</param>
        /// <param name="expandMode">Mode d'expand (de base NULL)</param>
        /// <returns>Jalvavel.Logic.Objects.PurchaseRequest</returns>
        internal static Jalvavel.Logic.Objects.Stock.PurchaseRequest PurchaseRequestRowToPurchaseRequest(PurchaseRequest_Row purchaseRequestRow, PurchaseRequestExpandMode? expandMode = null)
        {
            // Starts at -1 so that a missing fabrication status fails the >= 0 test below and
            // leaves FabJobStatus unassigned.
            int fabJobStatusValue = -1;
            int? materialFiberingStatusValue = null;

            // Stays null when the row is null, so a null row gives a null result rather than an
            // empty object.
            Jalvavel.Logic.Objects.Stock.PurchaseRequest logicObject = null;
            if (purchaseRequestRow != null)
            {
                // Instanciation à partir de la donnée du layer 'Data' la plus précise possible (Intéressant si on travail avec un proxy pour que le proxy haerite des valeurs de l'objet du layer 'Data')
                logicObject = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PurchaseRequest>(purchaseRequestRow);

                // ------------------------------------
                // Valeurs communes sur le PurchaseRequest et la Row
                // ------------------------------------

                logicObject.Number = ObjectExtensions.ToTrim(purchaseRequestRow.PUR_NUMBER);                
                // Project, contract and nesting ids are nullable and stay null for an empty
                // column, while CompanyId and Id fall back to 0. The expand checks further down
                // need a positive id, so a null or 0 id skips building the related object.
                logicObject.ProjectId = ObjectExtensions.ToInt32Nullable(purchaseRequestRow.COM_ID);
                logicObject.CompanyId = ObjectExtensions.ToInt32(purchaseRequestRow.CPY_ID, 0);
                logicObject.Id = ObjectExtensions.ToInt32(purchaseRequestRow.PUR_ID, 0);
                logicObject.NestingId = ObjectExtensions.ToInt32Nullable(purchaseRequestRow.NES_ID);
                
                // MEF_STA is read as a nullable int, and GetValueOrDefault(-1) turns null into -1.
                // For example, a null column gives -1 and no FabJobStatus, while 3 passes the test
                // and is handed to ToEnumType<FabjobStatusValue>.
                materialFiberingStatusValue = ObjectExtensions.ToInt32Nullable(purchaseRequestRow.MEF_STA);
                fabJobStatusValue = materialFiberingStatusValue.GetValueOrDefault(-1);
                if (fabJobStatusValue >= 0)
                {
                    logicObject.FabJobStatus = fabJobStatusValue.ToEnumType<FabjobStatusValue>();
                }
                
                logicObject.ContractId = ObjectExtensions.ToInt32Nullable(purchaseRequestRow.CNT_ID);

                logicObject.CreationDateTime = ObjectExtensions.ToDateTime(purchaseRequestRow.PUR_DATE_CREATION, true);

                // PUR_STATUS is first read with -1 as the default, so a column that converts to
                // that default, or any negative value, skips the assignment. Status is only
                // overwritten for a non-negative value, with Created as the fallback given to
                // ToEnumType.
                if (ObjectExtensions.ToInt32(purchaseRequestRow.PUR_STATUS, -1) >= 0)
                {
                    logicObject.Status = ObjectExtensions.ToEnumType(purchaseRequestRow.PUR_STATUS, PurchaseRequestStatusValue.Created);
                }
                
                // ------------------------------------
                // Valeurs propres au PurchaseRequest
                // ------------------------------------
                logicObject.Comment1 = ObjectExtensions.ToTrim(purchaseRequestRow.PUR_CMT1);
                logicObject.Comment2 = ObjectExtensions.ToTrim(purchaseRequestRow.PUR_CMT2);                
                logicObject.Comment3 = ObjectExtensions.ToTrim(purchaseRequestRow.PUR_CMT3);                
                // Unlike Status, ProductionChange is assigned for every non-null row, with None as
                // the fallback for PUR_PRD.
                logicObject.ProductionChange = ObjectExtensions.ToEnumType(purchaseRequestRow.PUR_PRD, PurchaseRequestProductionChange.None);

                // Uniquement s'il y a un mode d'expand
                if(expandMode.HasValue)
                {
                    // Nothing in this block runs when expandMode is null. Each nested object needs
                    // both its flag and a positive id. It is filled from name and description
                    // columns of this same row, not from a separate lookup.
                    if (logicObject.CompanyId > 0)
                    {
                        if(expandMode.Value.HasFlag(PurchaseRequestExpandMode.ExpandCompany))
                        {
                            logicObject.Company = new Jalvavel.Logic.Objects.Base.Company();
                            // Company.Id is converted again from CPY_ID with the same ToInt32 call
                            // and default as CompanyId, so both hold the same value.
                            logicObject.Company.Id = ObjectExtensions.ToInt32(purchaseRequestRow.CPY_ID, 0);
                            logicObject.Company.Name = ObjectExtensions.ToTrimNullable(purchaseRequestRow.CPY_NAM);
                            logicObject.Company.Description = ObjectExtensions.ToTrimNullable(purchaseRequestRow.CPY_DES);
                        }
                    }

                    // One flag covers both contract and project, yet each is built only when its
                    // own id is positive. A request with a project but no contract therefore gets
                    // a Project and no new Contract.
                    if (expandMode.Value.HasFlag(PurchaseRequestExpandMode.ExpandProjectAndContract))
                    {
                        // ContractId is int?, so a null id compares false here and skips the block
                        // just like 0; the same holds for ProjectId and NestingId below.
                        if (logicObject.ContractId > 0)
                        {
                            logicObject.Contract = new Jalvavel.Logic.Objects.ProjectManager.Contract();
                            logicObject.Contract.Id = ObjectExtensions.ToInt32(purchaseRequestRow.CNT_ID, 0);
                            logicObject.Contract.Name = ObjectExtensions.ToTrimNullable(purchaseRequestRow.CNT_NAM);
                            logicObject.Contract.Description = ObjectExtensions.ToTrimNullable(purchaseRequestRow.CNT_DES);
                        }

                        if (logicObject.ProjectId > 0)
                        {
                            logicObject.Project = new Jalvavel.Logic.Objects.ProjectManager.Project();
                            logicObject.Project.Id = ObjectExtensions.ToInt32(purchaseRequestRow.COM_ID, 0);
                            logicObject.Project.Name = ObjectExtensions.ToTrimNullable(purchaseRequestRow.COM_NAM);
                            logicObject.Project.Description = ObjectExtensions.ToTrimNullable(purchaseRequestRow.COM_DES);
                        }
                    }

                    if (logicObject.NestingId > 0)
                    {
                        // Nesting needs both a positive NestingId and the ExpandNesting flag;
                        // Nesting.Number comes from NES_BON with 0 as the fallback.
                        if (expandMode.Value.HasFlag(PurchaseRequestExpandMode.ExpandNesting))
                        {
                            logicObject.Nesting = new Jalvavel.Logic.Objects.Nesting.Nesting();
                            logicObject.Nesting.Id = ObjectExtensions.ToInt32(purchaseRequestRow.NES_ID, 0);
                            logicObject.Nesting.Number = ObjectExtensions.ToInt32(purchaseRequestRow.NES_BON, 0);
                            logicObject.Nesting.Description = ObjectExtensions.ToTrimNullable(purchaseRequestRow.COM_DES);
                        }
                    }
                }

                // Assigned for every non-null row regardless of expandMode; a null column gives
                // false.
                logicObject.HasImportedDetails = ObjectExtensions.ToBoolean(purchaseRequestRow.HasImportedDetails, false);
            }
            return logicObject;
        }

        #endregion

        #region PurchaseRequestRowWithDetailToPurchaseRequest

        /// <summary>
        /// Convertit un PurchaseRequest_Row en instance de Jalvavel.Logic.Objects.PurchaseRequest incluant les détails
        /// </summary>        
        /// <param name="purchaseRequestRow">PurchaseRequest_Row</param>
        /// <param name="purchaseRequestDetailsTable">PurchaseRequestDetail_Table</param>
        /// <param name="purchaseRequestStatusesTable">PurchaseRequestStatus_Table</param>
        /// <param name="stockArticleTable">StockArticle_Table</param>
        /// <param name="expandMode">Mode d'expand (de base NULL)</param>
        /// <returns>Jalvavel.Logic.Objects.PurchaseRequest</returns>
        internal static Jalvavel.Logic.Objects.Stock.PurchaseRequest PurchaseRequestRowWithDetailToPurchaseRequest(PurchaseRequest_Row purchaseRequestRow, PurchaseRequestDetail_Table purchaseRequestDetailsTable, PurchaseRequestStatus_Table purchaseRequestStatusesTable, StockArticle_Table stockArticleTable, PurchaseRequestExpandMode? expandMode = null)
        {
            Jalvavel.Logic.Objects.Stock.PurchaseRequest logicObject = null;
            if (purchaseRequestRow != null)
            {
                // The header is mapped first with the same expandMode, so company, contract,
                // project and nesting expansion follow the rules of
                // PurchaseRequestRowToPurchaseRequest.
                logicObject = PurchaseRequestRowToPurchaseRequest(purchaseRequestRow, expandMode);

                // Here a null expandMode means load everything: details and statuses are mapped
                // when no mode is given. This is the opposite of the header mapper, where a null
                // mode expands nothing.
                if (expandMode.HasValue == false || expandMode.Value.HasFlag(PurchaseRequestExpandMode.ExpandDetail))
                {
                    // Attention ! Il faut obligatoirement instancier le Details de la PurchaseRequest pour la mettre à jour en BDD (Méthode SavePurchaseRequest)
                    // et renvoyer le champs a null pour ne pas l'instancier juste pour l'update (SavePurchaseRequest)
                    logicObject.Details = PurchaseRequestDetailTableToPurchaseRequestDetailsList(purchaseRequestDetailsTable);
                }
                // Statuses follow the same rule as details; a null or empty status table leaves
                // Statuses null.
                if (expandMode.HasValue == false || expandMode.Value.HasFlag(PurchaseRequestExpandMode.ExpandStatuses))
                {
                    logicObject.Statuses = PurchaseRequestStatusTableToPurchaseRequestStatusesList(purchaseRequestStatusesTable);                    
                }

                // This swaps the partial StockArticle built by
                // PurchaseRequestDetailRowToPurchaseRequestDetail, which carries only profile,
                // material and treatment ids, for the full article. Without a non-empty stock
                // article table the partial objects are kept.
                if (stockArticleTable != null && stockArticleTable.Count > 0 && logicObject.Details != null)
                {
                    foreach(var detail in logicObject.Details)
                    {
                        // When a stock article table is passed and Details has been mapped,
                        // Details is iterated; with an ExpandMode lacking ExpandDetail, or an
                        // empty detail table, Details is null and the loop is skipped. Each
                        // detail's StockArticle is replaced by the row found by primary key, and a
                        // detail whose id has no match gets whatever the mapper returns for a
                        // missing row.
                        detail.StockArticle = StockArticleMapper.StockArticleRowToStockArticle(stockArticleTable.FindPrimaryKey(detail.StockArticleId.ToInt32(0)));
                    }
                }
            }
            // Null when purchaseRequestRow was null.
            return logicObject;
        }

        #endregion

        #region PurchaseRequestTableToPurchaseRequestsList

        /// <summary>
        /// Convertit une PurchaseRequest_Table en liste de PurchaseRequest
        /// </summary>        
        /// <param name="purchaseRequestTable">PurchaseRequest_Table</param>
        /// <param name="expandMode">Mode d'expand (de base NULL)</param>
        /// <returns>Liste de Jalvavel.Logic.Objects.PurchaseRequest</returns>
        internal static List<Jalvavel.Logic.Objects.Stock.PurchaseRequest> PurchaseRequestTableToPurchaseRequestsList(PurchaseRequest_Table purchaseRequestTable, PurchaseRequestExpandMode? expandMode = null)
        {
            List<Jalvavel.Logic.Objects.Stock.PurchaseRequest> logicObjectList = null;
            // Returns null, not an empty list, for a null or empty table, so callers must check
            // for null before iterating.
            if (purchaseRequestTable != null)
            {
                if (purchaseRequestTable.Count > 0)
                {
                    logicObjectList = new List<Jalvavel.Logic.Objects.Stock.PurchaseRequest>();
                    // Rows are mapped in table order, each with the same expandMode. Details and
                    // statuses are not loaded on this path, whatever the mode.
                    foreach (PurchaseRequest_Row purchaseRequestRow in purchaseRequestTable)
                    {
                        logicObjectList.Add(PurchaseRequestMapper.PurchaseRequestRowToPurchaseRequest(purchaseRequestRow, expandMode));
                    }
                }
            }
            return logicObjectList;
        }

        #endregion

        #endregion

        #region ToNewRow

        /// <summary>
        /// Transfert les valeurs de l'objet 'PurchaseRequest' dans sa version 'row'
        /// </summary>
        /// <param name="purchaseRequest">IPurchaseRequestSave</param>       
        /// <param name="purchaseRequestTable">PurchaseRequest_Table</param>
        internal static PurchaseRequest_Row PurchaseRequestToNewPurchaseRequestRow(Jalvavel.Logic.Objects.Stock.IPurchaseRequest purchaseRequest, PurchaseRequest_Table purchaseRequestTable)
        {
            // Writes the same columns as PurchaseRequestToPurchaseRequestRow into a row
            // constructed with the table's GetTable() result. PUR_ID, MEF_STA and the name and
            // description columns are not written. Status and ProductionChange are stored as their
            // underlying ints.
            return new PurchaseRequest_Row(purchaseRequestTable.GetTable()) { LogicObject = purchaseRequest, PUR_NUMBER = purchaseRequest.Number.ToTrim(), CPY_ID = purchaseRequest.CompanyId.ToInt32(0), COM_ID = purchaseRequest.ProjectId.ToInt32Nullable(), CNT_ID = purchaseRequest.ContractId.ToInt32Nullable(), NES_ID = purchaseRequest.NestingId.ToInt32Nullable(), PUR_DATE_CREATION = purchaseRequest.CreationDateTime.ToDateTime(true), PUR_STATUS = (int)purchaseRequest.Status, PUR_CMT1 = purchaseRequest.Comment1.ToTrimNullable(), PUR_CMT2 = purchaseRequest.Comment2.ToTrimNullable(), PUR_CMT3 = purchaseRequest.Comment3.ToTrimNullable(), PUR_PRD = (int)purchaseRequest.ProductionChange };
        }

        /// <summary>
        /// Transfert les valeurs de l'objet 'PurchaseRequest' dans un row
        /// </summary>
        /// <param name="purchaseRequest">IPurchaseRequest</param>       
        /// <param name="purchaseRequestRow">PurchaseRequest_Row</param>
        internal static void PurchaseRequestToPurchaseRequestRow(Jalvavel.Logic.Objects.Stock.IPurchaseRequest purchaseRequest, PurchaseRequest_Row purchaseRequestRow)
        {
            // LogicObject links the row back to the source object. The assignments below must stay
            // in step with PurchaseRequestToNewPurchaseRequestRow and the ToRow extension, which
            // write the same columns.
            purchaseRequestRow.LogicObject = purchaseRequest;
            purchaseRequestRow.PUR_NUMBER = purchaseRequest.Number.ToTrim();
            // CompanyId goes through ToInt32 with 0 as the fallback, while project, contract and
            // nesting ids stay nullable, matching how PurchaseRequestRowToPurchaseRequest reads
            // them.
            purchaseRequestRow.CPY_ID = purchaseRequest.CompanyId.ToInt32(0);
            purchaseRequestRow.COM_ID = purchaseRequest.ProjectId.ToInt32Nullable();
            purchaseRequestRow.CNT_ID = purchaseRequest.ContractId.ToInt32Nullable();
            purchaseRequestRow.NES_ID = purchaseRequest.NestingId.ToInt32Nullable();
            purchaseRequestRow.PUR_DATE_CREATION = purchaseRequest.CreationDateTime.ToDateTime(true);
            // Status is cast to its underlying int; the read side only restores it when that int
            // is non-negative.
            purchaseRequestRow.PUR_STATUS = (int)purchaseRequest.Status;
            purchaseRequestRow.PUR_CMT1 = purchaseRequest.Comment1.ToTrimNullable();
            purchaseRequestRow.PUR_CMT2 = purchaseRequest.Comment2.ToTrimNullable();
            purchaseRequestRow.PUR_CMT3 = purchaseRequest.Comment3.ToTrimNullable();
            purchaseRequestRow.PUR_PRD = (int)purchaseRequest.ProductionChange;
        }
        
        /// <summary>
        /// Transfert les valeurs de l'objet 'PurchaseRequest' dans un row
        /// </summary>
        /// <param name="purchaseRequest">IPurchaseRequestSave</param>       
        /// <param name="purchaseRequestRow">PurchaseRequest_Row</param>
        internal static void ToRow(this IPurchaseRequestSave purchaseRequest, PurchaseRequest_Row purchaseRequestRow)
        {
            // Same column writes as PurchaseRequestToPurchaseRequestRow, but as an extension on
            // IPurchaseRequestSave, so a change to the field list has to be repeated in all three
            // header writers.
            purchaseRequestRow.LogicObject = purchaseRequest;
            purchaseRequestRow.PUR_NUMBER = purchaseRequest.Number.ToTrim();
            purchaseRequestRow.CPY_ID = purchaseRequest.CompanyId.ToInt32(0);
            purchaseRequestRow.COM_ID = purchaseRequest.ProjectId.ToInt32Nullable();
            purchaseRequestRow.CNT_ID = purchaseRequest.ContractId.ToInt32Nullable();
            purchaseRequestRow.NES_ID = purchaseRequest.NestingId.ToInt32Nullable();
            purchaseRequestRow.PUR_DATE_CREATION = purchaseRequest.CreationDateTime.ToDateTime(true);
            purchaseRequestRow.PUR_STATUS = (int)purchaseRequest.Status;
            purchaseRequestRow.PUR_CMT1 = purchaseRequest.Comment1.ToTrimNullable();
            purchaseRequestRow.PUR_CMT2 = purchaseRequest.Comment2.ToTrimNullable();
            purchaseRequestRow.PUR_CMT3 = purchaseRequest.Comment3.ToTrimNullable();
            purchaseRequestRow.PUR_PRD = (int)purchaseRequest.ProductionChange;
        }
        #endregion

        #region PurchaseRequestStatus
        #region PurchaseRequestStatusRowToPurchaseRequestStatus

        /// <summary>
        /// Convertit un PurchaseRequestStatus_Row en instance de Jalvavel.Logic.Objects.IPurchaseRequestStatus
        /// </summary>
        /// <param name="purchaseRequestStatusRow">PurchaseRequestStatus_Row</param>
        /// <returns>Jalvavel.Logic.Objects.IPurchaseRequestStatus</returns>
        internal static IPurchaseRequestStatus PurchaseRequestStatusRowToPurchaseRequestStatus(PurchaseRequestStatus_Row purchaseRequestStatusRow)
        {
            // Instanciation à partir de la donnée du layer 'Data' la plus précise possible (Intéressant si on travail avec un proxy pour que le proxy haerite des valeurs de l'objet du layer 'Data')
            IPurchaseRequestStatus logicObject = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PurchaseRequestStatus>(purchaseRequestStatusRow);

            // EmployeeId is nullable, and the > 0 test below is false for null. Employee is
            // therefore built only for a positive id, using the employee columns carried on the
            // status row.
            logicObject.EmployeeId = purchaseRequestStatusRow.EMP_ID.ToInt32Nullable();
            int? employeeId = logicObject.EmployeeId;
            if (employeeId > 0)
            {
                logicObject.Employee = new Jalvavel.Logic.Objects.Base.Employee();
                logicObject.Employee.Id = ObjectExtensions.ToInt32(purchaseRequestStatusRow.EMP_ID, 0);
                logicObject.Employee.Name = purchaseRequestStatusRow.EMP_NAME.ToTrim();
                logicObject.Employee.FirstName = ObjectExtensions.ToTrimNullable(purchaseRequestStatusRow.EMP_1ST_NAME);
                logicObject.Employee.Matricule = purchaseRequestStatusRow.EMP_REG_NUM.ToTrim();
            }
            
            // PurchaseRequestId falls back to 0 when PUR_ID converts to the default.
            logicObject.PurchaseRequestId = ObjectExtensions.ToInt32(purchaseRequestStatusRow.PUR_ID, 0);

            // CreationDateTime and CreationUserName are only read: neither status writer below
            // sets DATC or USR_NAM. StatusDateTime and Status are the values written back.
            logicObject.CreationDateTime = ObjectExtensions.ToDateTime(purchaseRequestStatusRow.DATC, true);
            logicObject.CreationUserName = purchaseRequestStatusRow.USR_NAM.ToString();
            
            logicObject.StatusDateTime = ObjectExtensions.ToDateTime(purchaseRequestStatusRow.PRS_DAT, true);
            // Unlike the header mapper, PRS_STATUS is converted without a >= 0 guard or an
            // explicit fallback value.
            logicObject.Status = purchaseRequestStatusRow.PRS_STATUS.ToEnumType<PurchaseRequestStatusValue>();

            return logicObject;
        }

        #endregion

        #region PurchaseRequestStatusTableToPurchaseRequestStatusesList

        /// <summary>
        /// Convertit une PurchaseRequestStatus_Table en liste de PurchaseRequestStatus
        /// </summary>
        /// <param name="purchaseRequestStatusesTable">PurchaseRequestStatus_Table</param>
        /// <returns>Liste de Jalvavel.Logic.Objects.PurchaseRequestStatus</returns>
        internal static Jalvavel.Logic.Objects.Stock.PurchaseRequestStatusList PurchaseRequestStatusTableToPurchaseRequestStatusesList(PurchaseRequestStatus_Table purchaseRequestStatusesTable)
        {
            Jalvavel.Logic.Objects.Stock.PurchaseRequestStatusList logicObjectList = null;
            // A null or empty table gives null; otherwise there is one status per row, in table
            // order.
            if (purchaseRequestStatusesTable != null)
            {
                if (purchaseRequestStatusesTable.Count > 0)
                {
                    logicObjectList = new Jalvavel.Logic.Objects.Stock.PurchaseRequestStatusList();
                    foreach (PurchaseRequestStatus_Row purchaseRequestStatusRow in purchaseRequestStatusesTable)
                    {
                        logicObjectList.Add(PurchaseRequestMapper.PurchaseRequestStatusRowToPurchaseRequestStatus(purchaseRequestStatusRow));
                    }
                }
            }
            return logicObjectList;
        }

        #endregion

        #region ToNewRow

        /// <summary>
        /// Transfert les valeurs de l'objet 'IPurchaseRequestStatus' dans sa version 'row'
        /// </summary>
        /// <param name="purchaseRequestStatus">IPurchaseRequestStatus</param>       
        /// <param name="purchaseRequestStatusTable">PurchaseRequestStatus_Table</param>
        internal static PurchaseRequestStatus_Row PurchaseRequestStatusToNewPurchaseRequestStatusRow(IPurchaseRequestStatus purchaseRequestStatus, PurchaseRequestStatus_Table purchaseRequestStatusTable)
        {
            // PUR_ID falls back to 0. EMP_ID is only written for a positive EmployeeId, so a null
            // or 0 employee leaves the column at the new row's initial value.
            PurchaseRequestStatus_Row purchaseRequestStatusRow = new PurchaseRequestStatus_Row(purchaseRequestStatusTable.GetTable())
            {                
                LogicObject = purchaseRequestStatus,
                PUR_ID = purchaseRequestStatus.PurchaseRequestId.ToInt32(0)
            };
            if (purchaseRequestStatus.EmployeeId > 0)
            {
                purchaseRequestStatusRow.EMP_ID = purchaseRequestStatus.EmployeeId.ToInt32Nullable();
            }
            // PRS_STATUS receives the enum's underlying int, which
            // PurchaseRequestStatusRowToPurchaseRequestStatus converts back with ToEnumType.
            purchaseRequestStatusRow.PRS_STATUS = (int)purchaseRequestStatus.Status;
            purchaseRequestStatusRow.PRS_DAT = purchaseRequestStatus.StatusDateTime.ToDateTime(true);
            return purchaseRequestStatusRow;
        }

        /// <summary>
        /// Transfert les valeurs de l'objet 'IPurchaseRequestStatus' dans sa version 'row'
        /// </summary>
        /// <param name="purchaseRequestStatus">IPurchaseRequestStatus</param>       
        /// <param name="purchaseRequestStatusTable">PurchaseRequestStatus_Table</param>
        internal static PurchaseRequestStatus_Row ToNewRow(this IPurchaseRequestStatusSave purchaseRequestStatus, PurchaseRequestStatus_Table purchaseRequestStatusTable)
        {
            PurchaseRequestStatus_Row purchaseRequestRow = new PurchaseRequestStatus_Row(purchaseRequestStatusTable.GetTable());
            // Resolves to the IPurchaseRequestStatusSave ToRow extension below. This method and
            // PurchaseRequestStatusToNewPurchaseRequestStatusRow therefore write the same columns
            // through two separate code paths, and both need updating together.
            ToRow(purchaseRequestStatus, purchaseRequestRow);
            return purchaseRequestRow;
        }

        /// <summary>
        /// Transfert les valeurs de l'objet 'IPurchaseRequestStatus' dans un row
        /// </summary>
        /// <param name="purchaseRequestStatus">IPurchaseRequestStatus</param>       
        /// <param name="purchaseRequestStatusRow">PurchaseRequestStatus_Row</param>
        internal static void ToRow(this Jalvavel.Logic.Objects.Stock.IPurchaseRequestStatusSave purchaseRequestStatus, PurchaseRequestStatus_Row purchaseRequestStatusRow)
        {
            purchaseRequestStatusRow.LogicObject = purchaseRequestStatus;
            purchaseRequestStatusRow.PUR_ID = purchaseRequestStatus.PurchaseRequestId.ToInt32(0);
            // Same positive-id guard as the new-row builder. On an existing row, a null or 0
            // EmployeeId leaves any EMP_ID already stored there unchanged.
            if (purchaseRequestStatus.EmployeeId > 0)
            {
                purchaseRequestStatusRow.EMP_ID = purchaseRequestStatus.EmployeeId.ToInt32Nullable();
            }
            purchaseRequestStatusRow.PRS_STATUS = (int)purchaseRequestStatus.Status;
            purchaseRequestStatusRow.PRS_DAT = purchaseRequestStatus.StatusDateTime.ToDateTime(true);
        }
        #endregion

        #endregion

        #region PurchaseRequestDetail

        #region PurchaseRequestDetailRowToPurchaseRequestDetail

        /// <summary>
        /// Convertit un PurchaseRequestDetail_Row en instance de Jalvavel.Logic.Objects.PurchaseRequestDetail
        /// </summary>        
        /// <param name="purchaseRequestDetailRow">PurchaseRequestDetail_Row</param>
        /// <returns>Jalvavel.Logic.Objects.PurchaseRequestDetail</returns>
        internal static Jalvavel.Logic.Objects.Stock.PurchaseRequestDetail PurchaseRequestDetailRowToPurchaseRequestDetail(PurchaseRequestDetail_Row purchaseRequestDetailRow)
        {
            // Instanciation à partir de la donnée du layer 'Data' la plus précise possible (Intéressant si on travail avec un proxy pour que le proxy haerite des valeurs de l'objet du layer 'Data')
            Jalvavel.Logic.Objects.Stock.PurchaseRequestDetail logicObject = MapperHelper.GetLogicObjectReference<Jalvavel.Logic.Objects.Stock.PurchaseRequestDetail>(purchaseRequestDetailRow);

            // ------------------------------------
            // Valeurs commune sur le PurchaseRequestDetail et le PurchaseRequestDetail_Row
            // ------------------------------------
            // Id de l'entrée (champ Id de LogicObjectInsert)
            logicObject.Id = ObjectExtensions.ToInt32(purchaseRequestDetailRow.PUD_ID, 0);
            // The PUR_* columns copy values of the owning request onto each detail, so a detail
            // can show its request number, status, contract, project and nesting without a loaded
            // header.
            logicObject.PurchaseRequestId = ObjectExtensions.ToInt32(purchaseRequestDetailRow.PUR_ID, 0);
            logicObject.PurchaseRequestNumber = ObjectExtensions.ToTrim(purchaseRequestDetailRow.PUR_NUMBER);
            // Status is always assigned here, with Created as the fallback, without the >= 0 check
            // used for the header.
            logicObject.PurchaseRequestStatus = ObjectExtensions.ToEnumType(purchaseRequestDetailRow.PUR_STATUS, PurchaseRequestStatusValue.Created);
            logicObject.PurchaseRequestContractName = ObjectExtensions.ToTrimNullable(purchaseRequestDetailRow.PUR_CNT_NAM);
            logicObject.PurchaseRequestProjectName = ObjectExtensions.ToTrimNullable(purchaseRequestDetailRow.PUR_COM_NAM);
            logicObject.PurchaseRequestNestingNumber = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.PUR_NES_BON);
            logicObject.StockArticleId = ObjectExtensions.ToInt32(purchaseRequestDetailRow.STA_ID, 0);
            logicObject.PurchaseRequestDetailNumber = ObjectExtensions.ToInt32(purchaseRequestDetailRow.PUD_NUMBER, 0);
            logicObject.Quantity = ObjectExtensions.ToDoubleEx(purchaseRequestDetailRow.PUD_QTY, 0);            
            logicObject.Length = ObjectExtensions.ToDouble(purchaseRequestDetailRow.PUD_LENGTH, 0);
            logicObject.Width = ObjectExtensions.ToDouble(purchaseRequestDetailRow.PUD_WIDTH, 0);
            // ImportStatus falls back to NotImported for PUD_PROCESS and is written back as its
            // int by both detail writers.
            logicObject.ImportStatus = ObjectExtensions.ToEnumType(purchaseRequestDetailRow.PUD_PROCESS, ImportStatus.NotImported);
            logicObject.PurchaseRequestProjectId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.PUR_COM_ID);
            logicObject.PurchaseRequestContractId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.PUR_CNT_ID);
            logicObject.PurchaseRequestNestingId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.PUR_NES_ID);
            // Only profile, material and treatment ids are set, not the article Id. For that
            // reason the detail writer uses StockArticleId unless a full article has replaced this
            // object in PurchaseRequestRowWithDetailToPurchaseRequest.
            logicObject.StockArticle = new Jalvavel.Logic.Objects.Stock.StockArticle()
                {
                    ProfileId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.PRF_ID),
                    MaterialId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.MAT_ID),
                    TreatmentId = ObjectExtensions.ToInt32Nullable(purchaseRequestDetailRow.TRT_ID)
                };
            logicObject.ProductionChange = ObjectExtensions.ToEnumType(purchaseRequestDetailRow.PUD_PRD, PurchaseRequestDetailProductionChange.None);
            // PreviousQuantity stays null for an empty PUD_OLD_QTY, unlike Quantity, Length and
            // Width, which default to 0.
            logicObject.PreviousQuantity = ObjectExtensions.ToDoubleNullable(purchaseRequestDetailRow.PUD_OLD_QTY);

            return logicObject;
        }

        #endregion

        #region PurchaseRequestDetailRow_TableToPurchaseRequestDetailsList

        /// <summary>
        /// Convertit une PurchaseRequestDetail_Table en liste de PurchaseRequestDetail
        /// </summary>
        /// <param name="purchaseRequestDetailsTable">PurchaseRequestDetail_Table</param>
        /// <returns>Liste de Jalvavel.Logic.Objects.PurchaseRequestDetail</returns>
        internal static Jalvavel.Logic.Objects.Stock.PurchaseRequestDetailList PurchaseRequestDetailTableToPurchaseRequestDetailsList(PurchaseRequestDetail_Table purchaseRequestDetailsTable)
        {
            // A null or empty table gives a null list.
            Jalvavel.Logic.Objects.Stock.PurchaseRequestDetailList logicObjectList = null;
            if (purchaseRequestDetailsTable != null)
            {
                if (purchaseRequestDetailsTable.Count > 0)
                {
                    logicObjectList = new Jalvavel.Logic.Objects.Stock.PurchaseRequestDetailList();
                    // One detail per row, in table order, each mapped independently.
                    foreach (PurchaseRequestDetail_Row purchaseRequestDetailRow in purchaseRequestDetailsTable)
                    {
                        logicObjectList.Add(PurchaseRequestDetailRowToPurchaseRequestDetail(purchaseRequestDetailRow));
                    }
                }
            }
            return logicObjectList;
        }

        #endregion

        #region PurchaseRequestDetailToPurchaseRequestDetailRow
        /// <summary>
        /// Transfert les valeurs de l'objet 'PurchaseRequestDetail' dans sa version 'row'
        /// </summary>
        /// <param name="purchaseRequestDetail">IPurchaseRequestDetail instance contenant les données à transférer</param>
        /// <param name="purchaseRequestDetailRow">PurchaseRequestDetail_Row row de l'objet de transfert</param>
        internal static void PurchaseRequestDetailToPurchaseRequestDetailRow(Jalvavel.Logic.Objects.Stock.IPurchaseRequestDetail purchaseRequestDetail, PurchaseRequestDetail_Row purchaseRequestDetailRow)
        {
            purchaseRequestDetailRow.LogicObject = purchaseRequestDetail;
            // PUR_ID, quantity, dimensions and number are assigned directly without conversion
            // helpers. PUD_ID and the copied PUR_* header columns are not written.
            purchaseRequestDetailRow.PUR_ID = purchaseRequestDetail.PurchaseRequestId;            
            purchaseRequestDetailRow.PUD_QTY = purchaseRequestDetail.Quantity;            
            purchaseRequestDetailRow.PUD_WIDTH = purchaseRequestDetail.Width;            
            purchaseRequestDetailRow.PUD_LENGTH = purchaseRequestDetail.Length;
            purchaseRequestDetailRow.PUD_NUMBER = purchaseRequestDetail.PurchaseRequestDetailNumber;
            purchaseRequestDetailRow.PUD_PROCESS = (int)purchaseRequestDetail.ImportStatus;
            
            // A full stock article with a positive Id wins over StockArticleId. For example, Id 12
            // with StockArticleId 0 writes 12, while a null article or one with Id 0 writes
            // StockArticleId. The ToRow extension below has no such fallback.
            if(purchaseRequestDetail.StockArticle != null && purchaseRequestDetail.StockArticle.Id > 0)
            {
                purchaseRequestDetailRow.STA_ID = purchaseRequestDetail.StockArticle.Id;
            }
            else
            {
                purchaseRequestDetailRow.STA_ID = purchaseRequestDetail.StockArticleId;
            }
            
            purchaseRequestDetailRow.PUD_PRD = (int)purchaseRequestDetail.ProductionChange;
            purchaseRequestDetailRow.PUD_OLD_QTY = purchaseRequestDetail.PreviousQuantity;
        }
        #endregion

        #region ToRow

        /// <summary>
        /// Transfert les valeurs de l'objet 'PurchaseRequestDetailSave' dans un row
        /// </summary>
        /// <param name="purchaseRequestDetail">IPurchaseRequestDetailSave</param>       
        /// <param name="purchaseRequestDetailRow">PurchaseRequestDetail_Row</param>
        public static void ToRow(this Jalvavel.Logic.Objects.Stock.IPurchaseRequestDetailSave purchaseRequestDetail, PurchaseRequestDetail_Row purchaseRequestDetailRow)
        {
            // Writes the same detail columns as PurchaseRequestDetailToPurchaseRequestDetailRow,
            // except that STA_ID always comes from StockArticleId.
            purchaseRequestDetailRow.LogicObject = purchaseRequestDetail;
            purchaseRequestDetailRow.STA_ID = purchaseRequestDetail.StockArticleId;
            purchaseRequestDetailRow.PUD_PROCESS = (int)purchaseRequestDetail.ImportStatus;
            purchaseRequestDetailRow.PUD_QTY = purchaseRequestDetail.Quantity;
            purchaseRequestDetailRow.PUD_PRD = (int)purchaseRequestDetail.ProductionChange;
            purchaseRequestDetailRow.PUD_NUMBER = purchaseRequestDetail.PurchaseRequestDetailNumber;
            purchaseRequestDetailRow.PUD_WIDTH = purchaseRequestDetail.Width;
            purchaseRequestDetailRow.PUD_LENGTH = purchaseRequestDetail.Length;
            purchaseRequestDetailRow.PUD_OLD_QTY = purchaseRequestDetail.PreviousQuantity;
            purchaseRequestDetailRow.PUR_ID = purchaseRequestDetail.PurchaseRequestId;
        }
        #endregion
        #endregion

        #region PurchaseRequestByStockArticle

        #region PurchaseRequestTableToPurchaseRequestsByStockArticleList

        /// <summary>
        /// Convertit une PurchaseRequestDetail_Table en liste de PurchaseRequestsByStockArticle
        /// </summary>
        /// <param name="purchaseRequestDetailTable">PurchaseRequestDetail_Table</param>
        /// <param name="expandMode">PurchaseRequestByStockArticleExpandMode</param>
        /// <returns>Liste de Jalvavel.Logic.Objects.Stock.IPurchaseRequestsByStockArticle</returns>
        internal static List<IPurchaseRequestsByStockArticle> PurchaseRequestTableToPurchaseRequestsByStockArticleList(PurchaseRequestDetail_Table purchaseRequestDetailTable, PurchaseRequestByStockArticleExpandMode? expandMode)
        {
            List<IPurchaseRequestsByStockArticle> logicObjectList = null;
            // A null or empty table returns null. Otherwise the result is either grouped by
            // GroupKey or holds one entry per detail row.
            if (purchaseRequestDetailTable != null && purchaseRequestDetailTable.Count > 0)
            {
                logicObjectList = new List<IPurchaseRequestsByStockArticle>();
                // Grouping needs a mode carrying the Regroup flag; a null mode, or one without
                // that flag, falls through to the flat mapping below.
                if (expandMode.HasValue)
                {
                    if(expandMode.Value.HasFlag(PurchaseRequestByStockArticleExpandMode.Regroup))
                    {
                        // Distinct keys keep first-seen order. A GroupKey that converts to the 0
                        // default lands in group 0 alongside any real 0 key. Each key rescans the
                        // whole table, so the work grows with rows times groups.
                        foreach (var groupKey in purchaseRequestDetailTable.Select(x => x.GroupKey.ToInt32(0)).Distinct())
                        {
                            var detailList = purchaseRequestDetailTable.Where(x => x.GroupKey.ToInt32(0) == groupKey).ToList();
                            // Article, dimension and TotalQuantity values come from the first row
                            // of the group only, and TotalQuantity is read from its column, not
                            // summed from PUD_QTY. For example, two rows with key 7, for requests
                            // 10 and 11, give one entry whose PurchaseRequests holds two items.
                            var detail = detailList.First();
                            PurchaseRequestsByStockArticle logicObject = new PurchaseRequestsByStockArticle()
                            {
                                StockArticleId = detail.STA_ID.ToInt32(0),
                                StockArticleName = detail.STA_NAM.ToTrim(),
                                StockArticleProfileId = detail.PRF_ID.ToInt32Nullable(),
                                StockArticleMaterialId = detail.MAT_ID.ToInt32Nullable(),
                                StockArticleTreatmentId = detail.TRT_ID.ToInt32Nullable(),
                                StockArticleProductId = detail.PRD_ID.ToInt32Nullable(),
                                StockArticleProductFunctionalFamilyId = detail.FFAM_ID.ToInt32Nullable(),
                                Length = detail.PUD_LENGTH.ToDouble(0),
                                Width = detail.PUD_WIDTH.ToDouble(0),
                                TotalQuantity = detail.TotalQuantity.ToDouble(0),
                                PurchaseRequests = detailList.Select(row => new PurchaseRequestsByStockArticleDetail()
                                {
                                    PurchaseRequestId = row.PUR_ID.ToInt32(0),
                                    PurchaseRequestNumber = row.PUR_NUMBER.ToTrim(),
                                    PurchaseRequestNestingId = row.PUR_NES_ID.ToInt32Nullable(),
                                    PurchaseRequestNestingNumber = row.PUR_NES_BON.ToTrim(),
                                    PurchaseRequestCreationDate = row.PUR_DATE_CREATION.ToDateTime(true),
                                    PurchaseRequestStatus = row.PUR_STATUS.ToEnumType<PurchaseRequestStatusValue>(),
                                    PurchaseRequestContractId = row.PUR_CNT_ID.ToInt32Nullable(),
                                    PurchaseRequestContractName = row.PUR_CNT_NAM.ToTrim(),
                                    PurchaseRequestProjectId = row.PUR_COM_ID.ToInt32Nullable(),
                                    PurchaseRequestProjectName = row.PUR_COM_NAM.ToTrim(),
                                    PurchaseRequestDetailId = row.PUD_ID.ToInt32(0),
                                    PurchaseRequestDetailQuantity = row.PUD_QTY.ToDouble(0),
                                    PurchaseRequestDetailProductionChange = row.PUD_PRD.ToEnumType<PurchaseRequestDetailProductionChange>(PurchaseRequestDetailProductionChange.None),
                                }).ToList<IPurchaseRequestsByStockArticleDetail>()
                            };
                            logicObjectList.Add(logicObject);
                        }
                        // Returns here so the grouped result is not overwritten by the flat
                        // mapping.
                        return logicObjectList;
                    }
                }

                // Flat mapping gives one entry per detail row with the same article, dimension and
                // TotalQuantity fields as the grouped case, and PurchaseRequests is not set.
                logicObjectList = purchaseRequestDetailTable.Select(row => new PurchaseRequestsByStockArticle()
                {
                    StockArticleId = row.STA_ID.ToInt32(0),
                    StockArticleName = row.STA_NAM.ToTrim(),
                    StockArticleProfileId = row.PRF_ID.ToInt32Nullable(),
                    StockArticleMaterialId = row.MAT_ID.ToInt32Nullable(),
                    StockArticleTreatmentId = row.TRT_ID.ToInt32Nullable(),
                    StockArticleProductId = row.PRD_ID.ToInt32Nullable(),
                    StockArticleProductFunctionalFamilyId = row.FFAM_ID.ToInt32Nullable(),
                    Length = row.PUD_LENGTH.ToDouble(0),
                    Width = row.PUD_WIDTH.ToDouble(0),
                    TotalQuantity = row.TotalQuantity.ToDouble(0)
                }).ToList<IPurchaseRequestsByStockArticle>();
            }

            return logicObjectList;
        }

        #endregion

        #endregion
    }
}
