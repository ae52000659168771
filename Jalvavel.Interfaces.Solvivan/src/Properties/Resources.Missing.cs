namespace Jalvavel.Interfaces.Solvivan.Properties
{
    /// <summary>
    /// The web API controller's texts (its messages, the PNI status names, the export file name), by their names in the
    /// part's Resources resource, whose .resx did not come with the commit: the messages each their own name in words
    /// (chosen), the status tag the one the other status answers carry; the PNI status names, the general project's name
    /// and the export file name are read from the resource, which fails until it is there.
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

        internal static string Errors => "Errors";

        internal static string MefNotFound => "The MEF is not found";

        internal static string PNI_ERROR_BRADAVAN => "PNI error";

        internal static string PNI_GEN_ERR => "Error";

        internal static string PNI_GEN_PRJ => ResourceManager.GetString("PNI_GEN_PRJ", Culture);

        internal static string PNI_STATUS_CANCEL => ResourceManager.GetString("PNI_STATUS_CANCEL", Culture);

        internal static string PNI_STATUS_CLOSE => ResourceManager.GetString("PNI_STATUS_CLOSE", Culture);

        internal static string PNI_STATUS_COMPLETE => ResourceManager.GetString("PNI_STATUS_COMPLETE", Culture);

        internal static string PNI_STATUS_COMPLETE2 => ResourceManager.GetString("PNI_STATUS_COMPLETE2", Culture);

        internal static string PNI_STATUS_INPROGRESS => ResourceManager.GetString("PNI_STATUS_INPROGRESS", Culture);

        internal static string PNI_STATUS_ONHOLD => ResourceManager.GetString("PNI_STATUS_ONHOLD", Culture);

        internal static string PNI_STATUS_OPEN => ResourceManager.GetString("PNI_STATUS_OPEN", Culture);

        internal static string PNI_STATUS_SENT => ResourceManager.GetString("PNI_STATUS_SENT", Culture);

        internal static string PniWebApi_GetPni_ErreurGenerationFichierPni => "Error while generating the PNI file";

        internal static string PniWebApi_GetPni_ExportFileNotDeleted => "The export file is not deleted";

        // after the file's path and ': '
        internal static string PniWebApi_GetPni_ExportFileNotFound => "the export file is not found";

        internal static string PniWebApi_ImportPni_PartImportError => "Error while importing the parts";

        internal static string PniWebApi_InitCompanyDataForPniOperations_NoCompanyFound => "No company found";

        internal static string PniWebApi_PniGetPrjStatus_NoPlanName => "No plan name";

        internal static string PniWebApi_PniGetPrjStatus_NoProjectName => "No project name";

        internal static string PniWebApi_PniGetPrjStatus_NoStatus => "No status";

        internal static string PniWebApi_PniGetPrjStatus_PlanNotFound => "The plan is not found";

        internal static string PniWebApi_PniGetPrjStatus_ProjectNotFound => "The project is not found";

        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_GenericError => "Error while setting the project status";

        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_InvalidStatus => "The project status is invalid";

        // the tag the other status answers are given under
        internal static string PniWebApi_PniGetPrjStatus_SetPrjStatus_Result_TagName => "PRJ_STATUS";

        internal static string Pnolution_xml => ResourceManager.GetString("Pnolution_xml", Culture);

        internal static string PrjNotFound => "The project is not found";
    }
}
