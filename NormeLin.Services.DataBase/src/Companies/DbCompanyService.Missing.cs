using GarteVia.Core.Messaging;

namespace NormeLin.Services.DataBase.Companies;

public partial class DbCompanyService
{
    /// <summary>
    /// Written here: no piece held it. The name and description of the companies asked for, of every company when no
    /// id is given, keyed by company id (075's description-data handler turns them into its DTOs).
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, CompanyDescriptionData>>> GetAllDescriptionData(IEnumerable<int>? ids = null, CancellationToken cancellationToken = default)
    {
        var companies = ids is null
            ? await GetAllAsEntityList(false, cancellationToken)
            : await GetByIdsAsEntityList(ids, false, cancellationToken);
        return Result.Success<IReadOnlyDictionary<int, CompanyDescriptionData>>(
            companies.ToDictionary(c => c.Id, c => new CompanyDescriptionData(c.Name ?? string.Empty, c.Description ?? string.Empty)));
    }
}
