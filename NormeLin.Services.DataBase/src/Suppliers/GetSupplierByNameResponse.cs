/*
 * Carries the single-name supplier check result: id, type match and company match.
 */
namespace NormeLin.Services.DataBase.Suppliers;

public record GetSupplierByNameResponse(int Id, bool SameType, bool SameCompany)
{
    public GetSupplierByNameResponse() : this(0, false, false)
    {
    }
}
