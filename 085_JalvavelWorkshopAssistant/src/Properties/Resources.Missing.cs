namespace Jalvavel.WorkshopAssistant.Properties
{
    /// <summary>
    /// Written piece: entries the screens read that Resources.Designer.cs does not name (another version's resources): the
    /// label buttons' captions and the label-mode error text; the module manager's title parts (Label_*) and its error
    /// texts (Error_*); the numerical control tabs' texts. Their values did not come with the commit: each its own name in
    /// words (chosen), with the placeholders its callers format, the title parts ending so that the title reads on.
    /// </summary>
    internal partial class Resources
    {
        internal static string SP_No => "No";

        // The feedback screen's warning on closing while in production, its line on what follows, and its title
        internal static string YourAsInProduction => "You are in production";

        internal static string YouWillNotBeAbleTo => "You will not be able to book";

        internal static string Attention => "Attention";

        internal static string SP_One => "One";

        internal static string SP_LabelMode => "Unknown label mode";

        // {0} the program's number, {1} the workstation
        internal static string MSG_NC_NOTHING => "Program {0} of {1}";

        internal static string CAPTION_NC_ORIGINAL => "Original";

        // The program's name, then " - workstation ", its name, " - operator ", the employee, and the title
        internal static string Label_Post => " - workstation ";

        internal static string Label_Post_Base => "{0} - workstation";

        internal static string Label_Operator_Factorize => " - operator ";

        internal static string Label_Dynamic_Implementation_Title => " - dynamic implementation";

        internal static string Error_Missing_Value_WaContext => "The workshop assistant's context is missing";

        internal static string Error_Invalid_Operation_ModuleItemList => "The module item list cannot be used here";

        internal static string Error_InvalidOperation_ShowManagerForModule => "No manager can be shown for this module";
    }
}
