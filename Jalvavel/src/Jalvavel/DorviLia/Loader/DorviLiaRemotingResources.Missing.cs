namespace Jalvavel.Solrozo.Base.Globalization
{
    /// <summary>
    /// The names DorviLiaRemotingUI drives the remote application by (its remote objects, methods, events and
    /// handlers), read by their names from the DorviLiaRemotingResources resource (whose .resx did not come with the
    /// commit: a read fails until it is there), as 119's Strings does.
    /// </summary>
    internal static class DorviLiaRemotingResources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Solrozo.Base.Globalization.DorviLiaRemotingResources", typeof(DorviLiaRemotingResources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string DorviLiaRemoting_Close => ResourceManager.GetString("DorviLiaRemoting_Close", Culture);
        internal static string DorviLiaRemoting_DoingRequest => ResourceManager.GetString("DorviLiaRemoting_DoingRequest", Culture);
        internal static string DorviLiaRemoting_DoingRequest2 => ResourceManager.GetString("DorviLiaRemoting_DoingRequest2", Culture);
        internal static string DorviLiaRemoting_DoingRequestFinished => ResourceManager.GetString("DorviLiaRemoting_DoingRequestFinished", Culture);
        internal static string DorviLiaRemoting_DoingRequestFinished2 => ResourceManager.GetString("DorviLiaRemoting_DoingRequestFinished2", Culture);
        internal static string DorviLiaRemoting_EditCutMachineParameters => ResourceManager.GetString("DorviLiaRemoting_EditCutMachineParameters", Culture);
        internal static string DorviLiaRemoting_Login => ResourceManager.GetString("DorviLiaRemoting_Login", Culture);
        internal static string DorviLiaRemoting_OpenDrafter => ResourceManager.GetString("DorviLiaRemoting_OpenDrafter", Culture);
        internal static string DorviLiaRemoting_OpenDrafterFromAgiName => ResourceManager.GetString("DorviLiaRemoting_OpenDrafterFromAgiName", Culture);
        internal static string DorviLiaRemoting_OpenDrafterFromOffcut => ResourceManager.GetString("DorviLiaRemoting_OpenDrafterFromOffcut", Culture);
        internal static string DorviLiaRemoting_ReportEvent => ResourceManager.GetString("DorviLiaRemoting_ReportEvent", Culture);
        internal static string DorviLiaRemoting_ReportEvent2 => ResourceManager.GetString("DorviLiaRemoting_ReportEvent2", Culture);
        internal static string DorviLiaRemoting_ReportEventDocument => ResourceManager.GetString("DorviLiaRemoting_ReportEventDocument", Culture);
        internal static string DorviLiaRemoting_ReportEventDocument2 => ResourceManager.GetString("DorviLiaRemoting_ReportEventDocument2", Culture);
        internal static string DorviLiaRemoting_ReportEventFinished => ResourceManager.GetString("DorviLiaRemoting_ReportEventFinished", Culture);
        internal static string DorviLiaRemoting_ReportEventFinished2 => ResourceManager.GetString("DorviLiaRemoting_ReportEventFinished2", Culture);
        internal static string DorviLiaRemoting_ReportEventQuestion => ResourceManager.GetString("DorviLiaRemoting_ReportEventQuestion", Culture);
        internal static string DorviLiaRemoting_ReportEventQuestion2 => ResourceManager.GetString("DorviLiaRemoting_ReportEventQuestion2", Culture);
        internal static string DorviLiaRemoting_RmBar => ResourceManager.GetString("DorviLiaRemoting_RmBar", Culture);
        internal static string DorviLiaRemoting_RmCommand => ResourceManager.GetString("DorviLiaRemoting_RmCommand", Culture);
        internal static string DorviLiaRemoting_RmPathFind => ResourceManager.GetString("DorviLiaRemoting_RmPathFind", Culture);
        internal static string DorviLiaRemoting_RmRequestManager => ResourceManager.GetString("DorviLiaRemoting_RmRequestManager", Culture);
        internal static string DorviLiaRemoting_RmRscEditor => ResourceManager.GetString("DorviLiaRemoting_RmRscEditor", Culture);
        internal static string DorviLiaRemoting_RmScriptManager => ResourceManager.GetString("DorviLiaRemoting_RmScriptManager", Culture);
        internal static string DorviLiaRemoting_RmSendToNester => ResourceManager.GetString("DorviLiaRemoting_RmSendToNester", Culture);
        internal static string DorviLiaRemoting_RmUserInterface => ResourceManager.GetString("DorviLiaRemoting_RmUserInterface", Culture);
        internal static string DorviLiaRemoting_SendToDocViewer => ResourceManager.GetString("DorviLiaRemoting_SendToDocViewer", Culture);
        internal static string DorviLiaRemoting_SendToNester => ResourceManager.GetString("DorviLiaRemoting_SendToNester", Culture);
        internal static string DorviLiaRemoting_SendToPathFinder => ResourceManager.GetString("DorviLiaRemoting_SendToPathFinder", Culture);
        internal static string DorviLiaRemoting_TrySendNestingTube => ResourceManager.GetString("DorviLiaRemoting_TrySendNestingTube", Culture);
    }
}
