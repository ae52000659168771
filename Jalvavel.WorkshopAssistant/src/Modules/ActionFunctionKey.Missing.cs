namespace Jalvavel.WorkshopAssistant.Modules
{
    /// <summary>
    /// Written piece (no file holds it): the function key that opens a module of the assistant, as
    /// ModuleItem keeps it and ModuleItemList matches a pressed key against it. Unknown is a
    /// module reached by no function key.
    /// </summary>
    public enum ActionFunctionKey
    {
        Unknown = 0, // chosen
        F1 = 1, // chosen
        F2 = 2, // chosen
        F3 = 3, // chosen
        F4 = 4, // chosen
        F5 = 5, // chosen
        F6 = 6, // chosen
        F7 = 7, // chosen
        F8 = 8, // chosen
        F9 = 9, // chosen
        F10 = 10, // chosen
        F11 = 11, // chosen
        F12 = 12 // chosen
    }
}
