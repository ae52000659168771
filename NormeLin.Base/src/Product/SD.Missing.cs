using System;
using ValvoNia.Base;

namespace NormeLin.Base.Product
{
    /// <summary>
    /// SQL text pieces of the product queries; their bodies did not come with the commit.
    /// </summary>
    internal static class SD
    {
        public static string AdditionalInformation(ConnectionFlavorBase cnxObject) => throw new NotSupportedException("SD.AdditionalInformation: its body did not come with the commit");

        public static string QuerryGetByPRD_NAME() => throw new NotSupportedException("SD.QuerryGetByPRD_NAME: its body did not come with the commit");

        public static string QuerryGetByPRD_NAMEWhere() => throw new NotSupportedException("SD.QuerryGetByPRD_NAMEWhere: its body did not come with the commit");

        public static string QuerryStockProducts() => throw new NotSupportedException("SD.QuerryStockProducts: its body did not come with the commit");

        public static string QuerryStockProducts_Family() => throw new NotSupportedException("SD.QuerryStockProducts_Family: its body did not come with the commit");

        public static string QuerryStockProducts_GroupBy() => throw new NotSupportedException("SD.QuerryStockProducts_GroupBy: its body did not come with the commit");

        public static string QuerryStockProducts_Having() => throw new NotSupportedException("SD.QuerryStockProducts_Having: its body did not come with the commit");

        public static string QuerryStockProducts_OrderBy() => throw new NotSupportedException("SD.QuerryStockProducts_OrderBy: its body did not come with the commit");

        public static string QuerryStockProducts_Where() => throw new NotSupportedException("SD.QuerryStockProducts_Where: its body did not come with the commit");

        public static string Query_FieldsSelect() => throw new NotSupportedException("SD.Query_FieldsSelect: its body did not come with the commit");

        public static string Query_FromAndJoin() => throw new NotSupportedException("SD.Query_FromAndJoin: its body did not come with the commit");

        public static string Query_SelectProductListInfo() => throw new NotSupportedException("SD.Query_SelectProductListInfo: its body did not come with the commit");

        public static string Query_SelectProductListInfo_CiCon() => throw new NotSupportedException("SD.Query_SelectProductListInfo_CiCon: its body did not come with the commit");

        public static string Query_SelectProductListInfo_Plan() => throw new NotSupportedException("SD.Query_SelectProductListInfo_Plan: its body did not come with the commit");

        public static string Query_Where() => throw new NotSupportedException("SD.Query_Where: its body did not come with the commit");

        public static string SelectCommandPart3() => throw new NotSupportedException("SD.SelectCommandPart3: its body did not come with the commit");

        public static string SelectCommandPart4() => throw new NotSupportedException("SD.SelectCommandPart4: its body did not come with the commit");

        public static string SelectCommandPart5() => throw new NotSupportedException("SD.SelectCommandPart5: its body did not come with the commit");

        public static string SelectCommandPart6() => throw new NotSupportedException("SD.SelectCommandPart6: its body did not come with the commit");
    }

    /// <summary>
    /// SQL text of the product storage and booking queries; their bodies did not come with the commit.
    /// </summary>
    internal static class Product_SD
    {
        public static string Query_ByProjectAndContractBooking() => throw new NotSupportedException("Product_SD.Query_ByProjectAndContractBooking: its body did not come with the commit");

        public static string Query_StorageAndLocation() => throw new NotSupportedException("Product_SD.Query_StorageAndLocation: its body did not come with the commit");
    }

    /// <summary>
    /// SQL text counting products in parts; its body did not come with the commit.
    /// </summary>
    internal static class Pce_SD
    {
        public static string Command_CountProductInPart() => throw new NotSupportedException("Pce_SD.Command_CountProductInPart: its body did not come with the commit");
    }
}
