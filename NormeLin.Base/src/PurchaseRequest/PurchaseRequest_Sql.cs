// Chosen values (prof2): the stored-procedure names, parameter names and SQL texts of these constants did not come
// with the commit and no part holds them. A name holds the constant's own name (119 passes it on as the object name),
// a parameter "@" and its own name, a column its own name; the status-filter pieces are the IN list the factory builds.
// The SQL texts (GetType_*_OrderN, LockPurchaseRequestN, ...) are not known: each holds its own name, so those queries
// fail at the server until the real texts are supplied.
namespace ZalneBex.Enums
{
    /// <summary>Names and SQL texts of the purchase-request queries (SP_Purchase); chosen values, see the top of the file.</summary>
    public static class SP_Purchase
    {
        public const string PurchaseRequest_Close = "PurchaseRequest_Close";
        public const string PurchaseRequest_GetAllByOptions = "PurchaseRequest_GetAllByOptions";
        public const string PurchaseRequest_GetById = "PurchaseRequest_GetById";
        public const string Variable_cntId = "@cntId";
        public const string Variable_comId = "@comId";
        public const string Variable_cpyId = "@cpyId";
        public const string Variable_nesId = "@nesId";
        public const string Variable_purId = "@purId";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest
    {
        public const string AutoNumber = "AutoNumber";
        public const string DEV_PURC_CLOSEDATE = "@DEV_PURC_CLOSEDATE";
        public const string DEV_PURC_CM_DATE_TIME = "@DEV_PURC_CM_DATE_TIME";
        public const string DEV_PURC_CM_FLAGS = "@DEV_PURC_CM_FLAGS";
        public const string DEV_PURC_CM_USR_ID = "@DEV_PURC_CM_USR_ID";
        public const string Emp_Id = "@Emp_Id";
        public const string Pud_Ids = "@Pud_Ids";
        public const string Pur_Id = "@Pur_Id";
        public const string Pur_Ids = "@Pur_Ids";
        public const string PurchaseRequest_DeleteEmpty = "PurchaseRequest_DeleteEmpty";
        public const string PurchaseRequest_Release = "PurchaseRequest_Release";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequestDetail); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequestDetail
    {
        public const string PurchaseRequestDetail_DeleteEmpty = "PurchaseRequestDetail_DeleteEmpty";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_Count); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_Count
    {
        public const string Value = "SP_PurchaseRequest_Count";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_DeleteAll); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_DeleteAll
    {
        public const string Value = "SP_PurchaseRequest_DeleteAll";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_DeleteById); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_DeleteById
    {
        public const string Value = "SP_PurchaseRequest_DeleteById";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_Empty); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_Empty
    {
        public const string Value = "SP_PurchaseRequest_Empty";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetAll); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetAll
    {
        public const string Value = "SP_PurchaseRequest_GetAll";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByCntId); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByCntId
    {
        public const string Value = "SP_PurchaseRequest_GetByCntId";
        public const string Variable_cntId = "@cntId";
        public const string Variable_cpyId = "@cpyId";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByComId); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByComId
    {
        public const string Value = "SP_PurchaseRequest_GetByComId";
        public const string Variable_comId = "@comId";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByCpyId); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByCpyId
    {
        public const string Value = "SP_PurchaseRequest_GetByCpyId";
        public const string Variable_cpyId = "@cpyId";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByDetailIds); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByDetailIds
    {
        public const string Value = "SP_PurchaseRequest_GetByDetailIds";
        public const string Variable_DetList = "@DetList";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetById); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetById
    {
        public const string Value = "SP_PurchaseRequest_GetById";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByIds); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByIds
    {
        public const string Value = "SP_PurchaseRequest_GetByIds";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByNumbers); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByNumbers
    {
        public const string Variable_CPUA5_CPY_A_E_C_CPY_ID = "@CPUA5_CPY_A_E_C_CPY_ID";
        public const string Variable_CPUA5_RAISODUO = "@CPUA5_RAISODUO";
        public const string Variable_requestNumbers = "@requestNumbers";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetByStatus); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetByStatus
    {
        public const string Value = "SP_PurchaseRequest_GetByStatus";
        public const string Variable_status = "@status";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetHasImportedDetailsById); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetHasImportedDetailsById
    {
        public const string Varaible_Pur_Id = "@Pur_Id";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (SP_PurchaseRequest_GetHasImportedDetailsByIds); chosen values, see the top of the file.</summary>
    public static class SP_PurchaseRequest_GetHasImportedDetailsByIds
    {
        public const string Variable_Pur_Ids = "@Pur_Ids";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest
    {
        public const string CompanyFilter = "CompanyFilter";
        public const string DeleteEmptyPurchaseRequests1 = "DeleteEmptyPurchaseRequests1";
        public const string DeleteEmptyPurchaseRequests2 = "DeleteEmptyPurchaseRequests2";
        public const string DeleteEmptyPurchaseRequests3 = "DeleteEmptyPurchaseRequests3";
        public const string GetIndicator = "GetIndicator";
        public const string GetIndicatorCom_Id = "@Com_Id";
        public const string GetIndicatorIsPurToMake = "@IsPurToMake";
        public const string GetNextPurchaseRequestNumber1 = "GetNextPurchaseRequestNumber1";
        public const string GetNextPurchaseRequestNumber3 = "GetNextPurchaseRequestNumber3";
        public const string GetNextPurchaseRequestNumber4 = "GetNextPurchaseRequestNumber4";
        public const string GetNextPurchaseRequestNumber5 = "GetNextPurchaseRequestNumber5";
        public const string GetNextPurchaseRequestNumber6 = "GetNextPurchaseRequestNumber6";
        public const string GetNextPurchaseRequestNumber7 = "GetNextPurchaseRequestNumber7";
        public const string GetPurchaseAutoNumber1 = "GetPurchaseAutoNumber1";
        public const string GetPurchaseAutoNumber2 = "GetPurchaseAutoNumber2";
        public const string GetPurchaseAutoNumber3 = "GetPurchaseAutoNumber3";
        public const string GetPurchaseRequests1 = "GetPurchaseRequests1";
        public const string GetPurchaseRequests2 = "GetPurchaseRequests2";
        public const string GetPurchaseRequests3 = "GetPurchaseRequests3";
        public const string GetPurchaseRequests4 = "GetPurchaseRequests4";
        public const string GetPurchaseRequestsChangedByProductionIndicator = "GetPurchaseRequestsChangedByProductionIndicator";
        public const string LockPurchaseRequest1 = "LockPurchaseRequest1";
        public const string LockPurchaseRequest10 = "LockPurchaseRequest10";
        public const string LockPurchaseRequest11 = "LockPurchaseRequest11";
        public const string LockPurchaseRequest2 = "LockPurchaseRequest2";
        public const string LockPurchaseRequest3 = "LockPurchaseRequest3";
        public const string LockPurchaseRequest4 = "LockPurchaseRequest4";
        public const string LockPurchaseRequest5 = "LockPurchaseRequest5";
        public const string LockPurchaseRequest6 = "LockPurchaseRequest6";
        public const string LockPurchaseRequest7 = "LockPurchaseRequest7";
        public const string LockPurchaseRequest8 = "LockPurchaseRequest8";
        public const string LockPurchaseRequest9 = "LockPurchaseRequest9";
        public const string MakeGetPurchaseRequestSqlCmd1 = "MakeGetPurchaseRequestSqlCmd1";
        public const string MakeGetPurchaseRequestSqlCmd10 = "MakeGetPurchaseRequestSqlCmd10";
        public const string MakeGetPurchaseRequestSqlCmd11 = "MakeGetPurchaseRequestSqlCmd11";
        public const string MakeGetPurchaseRequestSqlCmd12 = "MakeGetPurchaseRequestSqlCmd12";
        public const string MakeGetPurchaseRequestSqlCmd13 = "MakeGetPurchaseRequestSqlCmd13";
        public const string MakeGetPurchaseRequestSqlCmd14 = "MakeGetPurchaseRequestSqlCmd14";
        public const string MakeGetPurchaseRequestSqlCmd15 = "MakeGetPurchaseRequestSqlCmd15";
        public const string MakeGetPurchaseRequestSqlCmd16 = "MakeGetPurchaseRequestSqlCmd16";
        public const string MakeGetPurchaseRequestSqlCmd17 = "MakeGetPurchaseRequestSqlCmd17";
        public const string MakeGetPurchaseRequestSqlCmd2 = "MakeGetPurchaseRequestSqlCmd2";
        public const string MakeGetPurchaseRequestSqlCmd3 = "MakeGetPurchaseRequestSqlCmd3";
        public const string MakeGetPurchaseRequestSqlCmd4 = "MakeGetPurchaseRequestSqlCmd4";
        public const string MakeGetPurchaseRequestSqlCmd5 = "MakeGetPurchaseRequestSqlCmd5";
        public const string MakeGetPurchaseRequestSqlCmd6 = "MakeGetPurchaseRequestSqlCmd6";
        public const string MakeGetPurchaseRequestSqlCmd7 = "MakeGetPurchaseRequestSqlCmd7";
        public const string MakeGetPurchaseRequestSqlCmd8 = "MakeGetPurchaseRequestSqlCmd8";
        public const string MakeGetPurchaseRequestSqlCmd9 = "MakeGetPurchaseRequestSqlCmd9";
        public const string PurchaseRequestsChangedByProduction = "PurchaseRequestsChangedByProduction";
        public const string ReturnPurSendingArrived = "PurSendingArrived";
        public const string ReturnPurToMake = "PurToMake";
        public const string StatusFilterAnd = "AND";
        public const string StatusFilterEnd = ")";
        public const string StatusFilterIn = "PUR_STATUS IN (";
        public const string StatusFilterSeparator = ", ";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByCntId); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByCntId
    {
        public const string GetType_PurchaseRequest_GetByCntId_Order1 = "GetType_PurchaseRequest_GetByCntId_Order1";
        public const string GetType_PurchaseRequest_GetByCntId_Order2 = "GetType_PurchaseRequest_GetByCntId_Order2";
        public const string GetType_PurchaseRequest_GetByCntId_Order3 = "GetType_PurchaseRequest_GetByCntId_Order3";
        public const string GetType_PurchaseRequest_GetByCntId_Order4 = "GetType_PurchaseRequest_GetByCntId_Order4";
        public const string GetType_PurchaseRequest_GetByCntId_Order9 = "GetType_PurchaseRequest_GetByCntId_Order9";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByComId); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByComId
    {
        public const string GetType_PurchaseRequest_GetByComId_Order1 = "GetType_PurchaseRequest_GetByComId_Order1";
        public const string GetType_PurchaseRequest_GetByComId_Order2 = "GetType_PurchaseRequest_GetByComId_Order2";
        public const string GetType_PurchaseRequest_GetByComId_Order3 = "GetType_PurchaseRequest_GetByComId_Order3";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByCpyId); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByCpyId
    {
        public const string GetType_PurchaseRequest_GetByCpyId_Order1 = "GetType_PurchaseRequest_GetByCpyId_Order1";
        public const string GetType_PurchaseRequest_GetByCpyId_Order2 = "GetType_PurchaseRequest_GetByCpyId_Order2";
        public const string GetType_PurchaseRequest_GetByCpyId_Order3 = "GetType_PurchaseRequest_GetByCpyId_Order3";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByDetailIds); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByDetailIds
    {
        public const string GetType_PurchaseRequest_GetByDetailIds_Order1 = "GetType_PurchaseRequest_GetByDetailIds_Order1";
        public const string GetType_PurchaseRequest_GetByDetailIds_Order2 = "GetType_PurchaseRequest_GetByDetailIds_Order2";
        public const string GetType_PurchaseRequest_GetByDetailIds_Order3 = "GetType_PurchaseRequest_GetByDetailIds_Order3";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByNumbers); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByNumbers
    {
        public const string GetType_PurchaseRequest_GetByNumber = "GetType_PurchaseRequest_GetByNumber";
        public const string GetType_PurchaseRequest_GetByNumbers_Order7 = "GetType_PurchaseRequest_GetByNumbers_Order7";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByNumbersGenericList); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByNumbersGenericList
    {
        public const string GetType_PurchaseRequest_GetByNumbersGenericList_Order7 = "GetType_PurchaseRequest_GetByNumbersGenericList_Order7";
        public const string GetType_PurchaseRequest_GetByNumbersGenericList_Order8 = "GetType_PurchaseRequest_GetByNumbersGenericList_Order8";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetByStatus); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetByStatus
    {
        public const string GetType_PurchaseRequest_GetByStatus_Order1 = "GetType_PurchaseRequest_GetByStatus_Order1";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetHasImportedDetailsById); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetHasImportedDetailsById
    {
        public const string GetType_PurchaseRequest_GetHasImportedDetailsById = "GetType_PurchaseRequest_GetHasImportedDetailsById";
    }

    /// <summary>Names and SQL texts of the purchase-request queries (arhSP_PurchaseRequest_GetHasImportedDetailsByIds); chosen values, see the top of the file.</summary>
    public static class arhSP_PurchaseRequest_GetHasImportedDetailsByIds
    {
        public const string GetType_PurchaseRequest_GetHasImportedDetailsByIds = "GetType_PurchaseRequest_GetHasImportedDetailsByIds";
    }
}
