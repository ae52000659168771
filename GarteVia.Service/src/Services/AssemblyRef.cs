/*
 * Empty marker type whose assembly is handed to AutoMapper for scanning.
 */
namespace GarteVia.Service.Services
{
    public class AssemblyRef;
}
