namespace Jalvavel.Processes.Plm.PartAction
{
    /// <summary>
    /// The texts of the part actions, by their names in the PartActionTraductions resource (whose .resx did not come with
    /// the commit): each its own name in words (chosen), with the placeholders its callers format.
    /// </summary>
    internal static class PartActionTraductions
    {
        // ChangeCuttingPartAction's description
        internal static string ChangeCutting => "Change the cutting";

        internal static string ChangeDrilling => "Change the drilling";

        // ChangeMacroPartAction's description
        internal static string ChangeMacro => "Change the macro";

        internal static string ChangeToolingProcess => "Change the tooling process";

        internal static string LabelCancel => "Cancel";

        // {0} the element checked, {1} the cancel label, {2} the macros without a machine macro
        internal static string ProductionTreeAction_NoMachineMacro => "{0}: no machine macro for {2} ({1})";

        internal static string UpdatePartDescription => "Update the part description";
    }
}
