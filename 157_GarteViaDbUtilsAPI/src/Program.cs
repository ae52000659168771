using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
namespace GarteVia.DbUtils.API;
/// <summary>
/// Has no members; the imported hosting namespaces are unused.
/// </summary>
public class Program
{
}
