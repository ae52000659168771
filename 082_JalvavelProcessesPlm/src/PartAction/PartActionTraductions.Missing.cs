namespace Jalvavel.Processes.Plm.PartAction
{
    /// <summary>
    /// The texts of the part actions, read by their names from the PartActionTraductions resource (whose .resx did not come
    /// with the commit: a read fails until it is there), as 051's Strings does.
    /// </summary>
    internal static class PartActionTraductions
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Jalvavel.Processes.Plm.PartAction.PartActionTraductions", typeof(PartActionTraductions).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        internal static string ChangeCutting => ResourceManager.GetString("ChangeCutting", Culture); // ChangeCuttingPartAction's description

        internal static string ChangeDrilling => ResourceManager.GetString("ChangeDrilling", Culture);

        internal static string ChangeMacro => ResourceManager.GetString("ChangeMacro", Culture); // ChangeMacroPartAction's description

        internal static string ChangeToolingProcess => ResourceManager.GetString("ChangeToolingProcess", Culture);

        internal static string LabelCancel => ResourceManager.GetString("LabelCancel", Culture);

        internal static string ProductionTreeAction_NoMachineMacro => ResourceManager.GetString("ProductionTreeAction_NoMachineMacro", Culture);

        internal static string UpdatePartDescription => ResourceManager.GetString("UpdatePartDescription", Culture);
    }
}
