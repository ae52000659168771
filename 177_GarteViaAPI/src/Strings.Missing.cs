namespace GarteVia.API
{
    /// <summary>
    /// The log texts of the stock controllers, read by their names from the Strings resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 051's Strings does.
    /// </summary>
    internal static class Strings
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("GarteVia.API.Strings", typeof(Strings).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string From => ResourceManager.GetString("From", Culture);
        internal static string Info_DeleteCertificate => ResourceManager.GetString("Info_DeleteCertificate", Culture);
        internal static string Info_GenerateTrackingLabels => ResourceManager.GetString("Info_GenerateTrackingLabels", Culture);
        internal static string Info_GenerateTrackingLabels2 => ResourceManager.GetString("Info_GenerateTrackingLabels2", Culture);
        internal static string Info_GenerateTrackingLabels3 => ResourceManager.GetString("Info_GenerateTrackingLabels3", Culture);
        internal static string Info_GenerateTrackingLabels4 => ResourceManager.GetString("Info_GenerateTrackingLabels4", Culture);
        internal static string Info_GetNotCertifiedTrackings => ResourceManager.GetString("Info_GetNotCertifiedTrackings", Culture);
        internal static string Info_GetTracking_Company => ResourceManager.GetString("Info_GetTracking_Company", Culture);
        internal static string Info_GetTracking_CompanyID => ResourceManager.GetString("Info_GetTracking_CompanyID", Culture);
        internal static string Info_GetTracking_Date => ResourceManager.GetString("Info_GetTracking_Date", Culture);
        internal static string Info_GetTracking_ExpandMode => ResourceManager.GetString("Info_GetTracking_ExpandMode", Culture);
        internal static string Info_GetTracking_Length => ResourceManager.GetString("Info_GetTracking_Length", Culture);
        internal static string Info_GetTracking_Location => ResourceManager.GetString("Info_GetTracking_Location", Culture);
        internal static string Info_GetTracking_MaterialID => ResourceManager.GetString("Info_GetTracking_MaterialID", Culture);
        internal static string Info_GetTracking_PlateOffcut => ResourceManager.GetString("Info_GetTracking_PlateOffcut", Culture);
        internal static string Info_GetTracking_ProductID => ResourceManager.GetString("Info_GetTracking_ProductID", Culture);
        internal static string Info_GetTracking_ProfileID => ResourceManager.GetString("Info_GetTracking_ProfileID", Culture);
        internal static string Info_GetTracking_Storage => ResourceManager.GetString("Info_GetTracking_Storage", Culture);
        internal static string Info_GetTracking_TrackingID => ResourceManager.GetString("Info_GetTracking_TrackingID", Culture);
        internal static string Info_GetTracking_TrackingName => ResourceManager.GetString("Info_GetTracking_TrackingName", Culture);
        internal static string Info_GetTracking_TreatmentID => ResourceManager.GetString("Info_GetTracking_TreatmentID", Culture);
        internal static string Info_GetTracking_Width => ResourceManager.GetString("Info_GetTracking_Width", Culture);
        internal static string Info_GetTrackingsFrom => ResourceManager.GetString("Info_GetTrackingsFrom", Culture);
        internal static string Info_GetTrackingsFrom2 => ResourceManager.GetString("Info_GetTrackingsFrom2", Culture);
        internal static string Info_GetTrackingsFrom3 => ResourceManager.GetString("Info_GetTrackingsFrom3", Culture);
        internal static string Info_PostTickets => ResourceManager.GetString("Info_PostTickets", Culture);
        internal static string Info_PostTickets2 => ResourceManager.GetString("Info_PostTickets2", Culture);
        internal static string Info_PostTrHeats => ResourceManager.GetString("Info_PostTrHeats", Culture);
        internal static string Info_PostTrHeats2 => ResourceManager.GetString("Info_PostTrHeats2", Culture);
        internal static string Info_PostTrHeats3 => ResourceManager.GetString("Info_PostTrHeats3", Culture);
        internal static string Info_StockOrderController_Order_GetOrdersForCertificate => ResourceManager.GetString("Info_StockOrderController_Order_GetOrdersForCertificate", Culture);
        internal static string Info_StockTrackingController_Tracking_GetCertificateFrom => ResourceManager.GetString("Info_StockTrackingController_Tracking_GetCertificateFrom", Culture);
        internal static string Info_StockTrackingController_Tracking_GetCertificatesFrom => ResourceManager.GetString("Info_StockTrackingController_Tracking_GetCertificatesFrom", Culture);
        internal static string Info_UpdateProfile => ResourceManager.GetString("Info_UpdateProfile", Culture);
        internal static string Info_ValidateTracking => ResourceManager.GetString("Info_ValidateTracking", Culture);
        internal static string Info_ValidateTracking3 => ResourceManager.GetString("Info_ValidateTracking3", Culture);
        internal static string Info_ValidateTrackingFrom => ResourceManager.GetString("Info_ValidateTrackingFrom", Culture);
        internal static string Info_ValidateTrackingFrom2 => ResourceManager.GetString("Info_ValidateTrackingFrom2", Culture);
        internal static string Info_ValidateTrackingFrom3 => ResourceManager.GetString("Info_ValidateTrackingFrom3", Culture);
        internal static string PostTM => ResourceManager.GetString("PostTM", Culture);
        internal static string PostTM2 => ResourceManager.GetString("PostTM2", Culture);
        internal static string TicketsFrom => ResourceManager.GetString("TicketsFrom", Culture);
        internal static string info_GetOrderSupplierFromTrackingId => ResourceManager.GetString("info_GetOrderSupplierFromTrackingId", Culture);
        internal static string info_GetTrackingBarcodeInfos => ResourceManager.GetString("info_GetTrackingBarcodeInfos", Culture);
        internal static string info_GetTrackingBarcodeInfos2 => ResourceManager.GetString("info_GetTrackingBarcodeInfos2", Culture);
        internal static string info_GetTrackingBarcodeInfos3 => ResourceManager.GetString("info_GetTrackingBarcodeInfos3", Culture);
        internal static string info_GetTrackingBarcodeInfos4 => ResourceManager.GetString("info_GetTrackingBarcodeInfos4", Culture);
        internal static string info_GetTrackingBarcodeInfos5 => ResourceManager.GetString("info_GetTrackingBarcodeInfos5", Culture);
    }
}
