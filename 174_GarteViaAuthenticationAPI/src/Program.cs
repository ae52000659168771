namespace GarteVia.Authentication.API;
/// <summary>
/// Program type holds no members or entry-point code.
/// </summary>
public class Program
{
}
