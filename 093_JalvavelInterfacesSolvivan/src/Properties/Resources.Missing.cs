namespace Jalvavel.Interfaces.Solvivan.Properties
{
    /// <summary>
    /// The web API controller's texts (its messages, the PNI status names, the export file name), read by their names from
    /// the part's Resources resource, whose .resx did not come with the commit: a read fails until it is there (as 116's
    /// Kiss Common Resources).
    /// </summary>
    internal static class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Interfaces.Solvivan.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string Errors => ResourceManager.GetString("Errors", Culture);

        internal static string MefNotFound => ResourceManager.GetString("MefNotFound", Culture);

        internal static string PNI_ERROR_BRADAVAN => ResourceManager.GetString("PNI_ERROR_BRADAVAN", Culture);

        internal static string PNI_GEN_ERR => ResourceManager.GetString("PNI_GEN_ERR", Culture);

        internal static string PNI_GEN_PRJ => ResourceManager.GetString("PNI_GEN_PRJ", Culture);

        internal static string PNI_STATUS_CANCEL => ResourceManager.GetString("PNI_STATUS_CANCEL", Culture);

        internal static string PNI_STATUS_CLOSE => ResourceManager.GetString("PNI_STATUS_CLOSE", Culture);

        internal static string PNI_STATUS_COMPLETE => ResourceManager.GetString("PNI_STATUS_COMPLETE", Culture);

        internal static string PNI_STATUS_COMPLETE2 => ResourceManager.GetString("PNI_STATUS_COMPLETE2", Culture);

        internal static string PNI_STATUS_INPROGRESS => ResourceManager.GetString("PNI_STATUS_INPROGRESS", Culture);

        internal static string PNI_STATUS_ONHOLD => ResourceManager.GetString("PNI_STATUS_ONHOLD", Culture);

        internal static string PNI_STATUS_OPEN => ResourceManager.GetString("PNI_STATUS_OPEN", Culture);

        internal static string PNI_STATUS_SENT => ResourceManager.GetString("PNI_STATUS_SENT", Culture);

        internal static string PniWebApi_GetPni_ErreurGenerationFichierPni => ResourceManager.GetString("PniWebApi_GetPni_ErreurGenerationFichierPni", Culture);

        internal static string PniWebApi_GetPni_ExportFileNotDeleted => ResourceManager.GetString("PniWebApi_GetPni_ExportFileNotDeleted", Culture);

        internal static string PniWebApi_GetPni_ExportFileNotFound => ResourceManager.GetString("PniWebApi_GetPni_ExportFileNotFound", Culture);

        internal static string PniWebApi_ImportPni_PartImportError => ResourceManager.GetString("PniWebApi_ImportPni_PartImportError", Culture);

        internal static string PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound => ResourceManager.GetString("PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound", Culture);

        internal static string PniWebApi_PniGetPrjStatus_NoPlanName => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_NoPlanName", Culture);

        internal static string PniWebApi_PniGetPrjStatus_NoProjectName => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_NoProjectName", Culture);

        internal static string PniWebApi_PniGetPrjStatus_NoStatus => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_NoStatus", Culture);

        internal static string PniWebApi_PniGetPrjStatus_PlanNotFound => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_PlanNotFound", Culture);

        internal static string PniWebApi_PniGetPrjStatus_ProjectNotFound => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_ProjectNotFound", Culture);

        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError", Culture);

        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_InvalidStatus => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_InvalidStatus", Culture);

        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName => ResourceManager.GetString("PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName", Culture);

        internal static string Pnolution_xml => ResourceManager.GetString("Pnolution_xml", Culture);

        internal static string PrjNotFound => ResourceManager.GetString("PrjNotFound", Culture);
    }
}
