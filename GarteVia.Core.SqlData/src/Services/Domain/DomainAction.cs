/*
 * Domain actions; None is the first member, so default(DomainAction) is None.
 */
namespace GarteVia.Core.SqlData.Services.Domain;

public enum
    DomainAction
{
    None,
    Add,
    Update,
    Keep
}
