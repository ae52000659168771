namespace ObvaTec.Errors;

public partial class Error
{
    public Error(string code, string message, string? value = null)
    {
        this.code = code;
        this.message = message;
        this.value = value;
    }

    /// <summary>
    /// An enum code is written as its type name and member name, such as "ServiceErrors.NotFound".
    /// </summary>
    private static string ToCodeString(Enum code) => $"{code.GetType().Name}.{code}";
}
