using System;

namespace Jalvavel.Interfaces.Stock.BranoLia.Import
{
    /// <summary>
    /// The data-import screen's queries, texts and names (another version's InterfaceVariables, which did not come with the
    /// commit). Nothing shows its queries: each throws, so a step of the screen stops at its query, after its start text,
    /// and reports it in its message panel. The texts are each their own name in words, the result columns and parameters
    /// named after themselves (chosen); the separators, the two supplier code values and the certificate table as noted.
    /// </summary>
    internal static class InterfaceVariables
    {
        // Separators put between a count and its text, and between a code and its name (chosen).
        public const string m_ScC_Space = " ";
        public const string m_ScC_Concatenate = " - ";
        // The two supplier code values the supplier import tells apart (chosen: each its own number).
        public const string m_Field_SUP_COD_VAL_11 = "11";
        public const string m_Field_SUP_COD_VAL_22 = "22";
        // The table a certificate's document is linked to (pinned: the certificate table).
        public const string m_SCC_Table_CRT = NormeLin.Base.Certificate.Certificate_Table.Description.Name;
        // The PLM parameters that name the branch and tell whether orders are matched by project (chosen).
        public const string m_branch_id_param = "branch_id_param";
        public const string m_branch_division_panel = "branch_division_panel";

        public const string m_SCC_Label_AdrLivraison = "AdrLivraison";
        public const string m_SCC_Label_Delivery = "Delivery";
        public const string m_SCC_Label_DeliveryCentral = "DeliveryCentral";
        public const string m_SCC_Label_DeliveryCentral_French = "DeliveryCentral French";
        public const string m_SCC_Label_Delivery_French = "Delivery French";
        public const string m_SCC_Label_SUP_COD = "SUP COD";
        public const string m_SCC_Label_SUP_LIB = "SUP LIB";
        public const string m_ScC_BookingCount = "BookingCount";
        public const string m_ScC_BookingWithoutProject = "BookingWithoutProject";
        public const string m_ScC_Import_Booking_Error = "Import Booking Error";
        public const string m_ScC_Import_Booking_Start = "Import Booking Start";
        public const string m_ScC_Import_PurchaseRequest_Start = "Import PurchaseRequest Start";
        public const string m_ScC_Import_Start = "Import Start";
        public const string m_ScC_Import_StockArticle_Error_01 = "Import StockArticle Error 01";
        public const string m_ScC_Import_StockArticle_InfoDuringTreatment = "Import StockArticle InfoDuringTreatment";
        public const string m_ScC_Import_StockArticle_InfoNeededStep01_End = "Import StockArticle InfoNeededStep01 End";
        public const string m_ScC_Import_StockArticle_InfosErrors = "Import StockArticle InfosErrors";
        public const string m_ScC_Import_StockArticle_InfosStatistics = "Import StockArticle InfosStatistics";
        public const string m_ScC_Import_Stock_Start = "Import Stock Start";
        public const string m_ScC_Import_StorageLocation_Start = "Import StorageLocation Start";
        public const string m_ScC_OrderAddressDeliveryInit = "OrderAddressDeliveryInit";
        public const string m_ScC_OrderAddressDeliveryTreatment = "OrderAddressDeliveryTreatment";
        public const string m_ScC_OrderCount = "OrderCount";
        public const string m_ScC_OrderWithoutProject = "OrderWithoutProject";
        public const string m_ScC_Order_Label = "Order Label";
        public const string m_ScC_PurchaseRequestCount = "PurchaseRequestCount";
        public const string m_ScC_PurchaseRequestSelect = "PurchaseRequestSelect";
        public const string m_ScC_PurchaseRequestWithoutProject = "PurchaseRequestWithoutProject";
        public const string m_ScC_StockMovementCount = "StockMovementCount";
        public const string m_ScC_StockMovementWithoutProject = "StockMovementWithoutProject";
        public const string m_ScC_StockPurchaseUpdate = "StockPurchaseUpdate";
        public const string m_ScC_StockStorageLocationUndefined = "StockStorageLocationUndefined";
        public const string m_ScC_StorageLocationCount = "StorageLocationCount";
        public const string m_ScC_SupplierAddressCount = "SupplierAddressCount";
        public const string m_ScC_SuppliersWithoutDeliveryAddress = "SuppliersWithoutDeliveryAddress";
        public const string m_ScC_TrackingCount = "TrackingCount";
        public const string m_ScC_TrackingWithoutProject = "TrackingWithoutProject";
        public const string m_ScC_ZeroSupplierAddressesImport = "ZeroSupplierAddressesImport";
        public const string m_ScC_ZeroSuppliersImport = "ZeroSuppliersImport";
        public const string m_Search = "Search";
        public const string m_Select_Document = "Select Document";

        public const string mFieldEmitterTelephone = "EmitterTelephone";
        public const string m_FieldCRT_ID = "CRT_ID";
        public const string m_FieldCRT_ID_2 = "CRT_ID_2";
        public const string m_FieldCarrier_Code_FrenchPort_SAT_ADR_CIT = "Carrier_Code_FrenchPort_SAT_ADR_CIT";
        public const string m_FieldCertificateError = "CertificateError";
        public const string m_FieldCommentStockMovement = "CommentStockMovement";
        public const string m_FieldINTEREPLICS_APPLICATION_SUPPLIER_DELIVERY_ADDRESS_Country = "INTEREPLICS_APPLICATION_SUPPLIER_DELIVERY_ADDRESS_Country";
        public const string m_FieldInterepLics_Delivery_Adresse = "InterepLics_Delivery_Adresse";
        public const string m_FieldInterepLics_Delivery_CLE_COMMANDES = "InterepLics_Delivery_CLE_COMMANDES";
        public const string m_FieldInterepLics_Delivery_CodeAffaire = "InterepLics_Delivery_CodeAffaire";
        public const string m_FieldInterepLics_Delivery_CodePostal = "InterepLics_Delivery_CodePostal";
        public const string m_FieldInterepLics_Delivery_Pays = "InterepLics_Delivery_Pays";
        public const string m_FieldInterepLics_Delivery_Ville = "InterepLics_Delivery_Ville";
        public const string m_FieldPurchaseRequest_Error = "PurchaseRequest_Error";
        public const string m_FieldSAA_Address = "SAA_Address";
        public const string m_FieldSAA_Fax = "SAA_Fax";
        public const string m_FieldSAA_ZIP = "SAA_ZIP";
        public const string m_FieldSupplierCodeWithoutDeliveryAddress = "SupplierCodeWithoutDeliveryAddress";
        public const string m_FieldSupplierNameWithoutDeliveryAddress = "SupplierNameWithoutDeliveryAddress";
        public const string m_FieldSupplierNumber_9999992257 = "SupplierNumber_9999992257";
        public const string m_Field_CleProduits = "CleProduits";
        public const string m_Field_LIBELLE_PRODUIT = "LIBELLE_PRODUIT";
        public const string m_Field_Num_DA_INTEREPLICS = "Num_DA_INTEREPLICS";
        public const string m_Field_PDFDocument = "PDFDocument";
        public const string m_Field_SUP_COD = "SUP_COD";
        public const string m_Field_StorageCodeFilter = "StorageCodeFilter";

        public static string m_StockArtCountWithComEmptyWithStockMvEmptyForEntryReceptionWithStockArtCode => throw new NotSupportedException("InterfaceVariables.m_StockArtCountWithComEmptyWithStockMvEmptyForEntryReceptionWithStockArtCode: the query did not come with the commit");
        public static string m_StockArtCountWithStockLocEmptyWithStockMvEmptyWithStockLocUndefined => throw new NotSupportedException("InterfaceVariables.m_StockArtCountWithStockLocEmptyWithStockMvEmptyWithStockLocUndefined: the query did not come with the commit");
        public static string m_request_Booking => throw new NotSupportedException("InterfaceVariables.m_request_Booking: the query did not come with the commit");
        public static string m_request_CertificateRequest => throw new NotSupportedException("InterfaceVariables.m_request_CertificateRequest: the query did not come with the commit");
        public static string m_request_Certificate_To_Import => throw new NotSupportedException("InterfaceVariables.m_request_Certificate_To_Import: the query did not come with the commit");
        public static string m_request_DeliveryAddressCheck => throw new NotSupportedException("InterfaceVariables.m_request_DeliveryAddressCheck: the query did not come with the commit");
        public static string m_request_Order => throw new NotSupportedException("InterfaceVariables.m_request_Order: the query did not come with the commit");
        public static string m_request_OrderRequest => throw new NotSupportedException("InterfaceVariables.m_request_OrderRequest: the query did not come with the commit");
        public static string m_request_PurchaseRequest => throw new NotSupportedException("InterfaceVariables.m_request_PurchaseRequest: the query did not come with the commit");
        public static string m_request_PurchaseRequestError => throw new NotSupportedException("InterfaceVariables.m_request_PurchaseRequestError: the query did not come with the commit");
        public static string m_request_Stock => throw new NotSupportedException("InterfaceVariables.m_request_Stock: the query did not come with the commit");
        public static string m_request_StockArticle => throw new NotSupportedException("InterfaceVariables.m_request_StockArticle: the query did not come with the commit");
        public static string m_request_StockArticle_Update => throw new NotSupportedException("InterfaceVariables.m_request_StockArticle_Update: the query did not come with the commit");
        public static string m_request_StorageLocation => throw new NotSupportedException("InterfaceVariables.m_request_StorageLocation: the query did not come with the commit");
        public static string m_request_Supplier => throw new NotSupportedException("InterfaceVariables.m_request_Supplier: the query did not come with the commit");
        public static string m_request_SupplierWithoutAddress => throw new NotSupportedException("InterfaceVariables.m_request_SupplierWithoutAddress: the query did not come with the commit");
        public static string m_request_Supplier_Treatment => throw new NotSupportedException("InterfaceVariables.m_request_Supplier_Treatment: the query did not come with the commit");
        public static string m_request_Supplier_Trt_2 => throw new NotSupportedException("InterfaceVariables.m_request_Supplier_Trt_2: the query did not come with the commit");
        public static string m_request_Treatment_BSD => throw new NotSupportedException("InterfaceVariables.m_request_Treatment_BSD: the query did not come with the commit");
    }
}
