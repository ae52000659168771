namespace Jalvavel.Cad.HttpServices.Geometry;

/// <summary>
/// Messages of the geometry endpoints' validators.
/// </summary>
public static class Messages
{
    public const string ValidationError = "The request is not valid.";
}
