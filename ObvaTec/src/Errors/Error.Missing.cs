namespace ObvaTec.Errors;

using ObvaTec.Enums;

public partial class Error
{
    /// <summary>
    /// Written here: NormeLin's product save (004) refuses an empty list with it; no piece held it. A null value, as
    /// NullValue, named after the list.
    /// </summary>
    public static Error EnumeratedListIsEmpty(string listName)
    {
        return new Error(ServiceErrors.NullValue, $"The list '{listName}' is empty", listName);
    }
}
