/*
 * Declares an empty class that exists only to carry a load-stage attribute.
 */
namespace Jalvavel.DbUtils.Services
{
    [GarteVia.Core.Attributes.BackendLoadLibAttribute("[group[SpNetClientWeb]][service[Attributes]] [load] step 4 - Jalvavel.DbUtils.Services.AssemblyRef")]
    public class AssemblyRef
    {
    }
}
