using FluentValidation.Results;
using GarteVia.Core.Extensions.Data;
using ZalneBex.Default.Entities.Common.Country;

namespace NormeLin.Services.DataBase.Countries;

public partial class DbCountryService
{
    /// <summary>
    /// Written here: the bulk save loaded the existing countries and saved its two lists, but no piece held the step
    /// between, which prepares each link. A link with an id above zero is an update (against the loaded countries), any
    /// other a creation; one that the call does not allow, or whose preparation fails, adds its failure to the
    /// batch's validations, and each prepared entity goes to its list.
    /// </summary>
    private async Task PrepareCountryList(IEnumerable<CountryLink> countryList, bool isCreateAllowed, bool isUpdateAllowed,
        IReadOnlyList<CountryEntity>? existingCountryList, List<CountryEntity> createList, List<CountryEntity> updateList,
        List<ValidationFailure> validations, CancellationToken cancellationToken)
    {
        foreach (var country in countryList)
        {
            var isUpdate = country.Id > 0;
            if (isUpdate ? !isUpdateAllowed : !isCreateAllowed)
            {
                validations.Add(new ValidationFailure(nameof(CountryLink.Id), isUpdate
                    ? $"Country with ID {country.Id} cannot be updated by this call."
                    : "A new country cannot be created by this call."));
                continue;
            }

            var prepared = isUpdate
                ? await PrepareCountryEntityForUpdate(country.Data, country.Id!.Value, existingCountryList, cancellationToken)
                : await PrepareCountryEntityForAdd(country.Data, cancellationToken);
            if (prepared.IsFailure)
            {
                validations.Add(prepared.AsValidationFailure());
                continue;
            }

            validations.AddRange(prepared.Value!.Validations);
            if (prepared.Value.Entity is not null)
                (isUpdate ? updateList : createList).Add(prepared.Value.Entity);
        }
    }
}
