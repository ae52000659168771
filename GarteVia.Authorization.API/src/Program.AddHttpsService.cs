namespace GarteVia.Authorization.API;

public partial class Program
{
    /// <summary>
    /// Stand-in for the HTTPS service with the internal certificates that -interncerts and -internca
    /// select: the certificates are not in the tree, so the program serves the addresses given with
    /// --urls.
    /// </summary>
    private static void AddHttpsService()
    {
    }
}
