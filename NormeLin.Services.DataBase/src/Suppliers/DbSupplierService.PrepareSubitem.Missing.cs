using FluentValidation.Results;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase.Suppliers;

// Written here: the sub-item step that the supplier, treatment and painting saves call (supplier toolings and companies,
// treatment toolings, painting toolings), which no piece held; written from those three callers.
public partial class DbSupplierService
{
    /// <summary>
    /// Works out the link rows of one saved entity from the ids asked for: Item1 holds the links to add, Item2 the links
    /// to remove. Only an Add or an Update changes links (with null ids nothing changes); on an Add every id asked for
    /// becomes a new link (entityToMatchFunc), on an Update the presented links are compared with the ids by
    /// subEntityIdFunc: ids not linked yet are added, links whose id is no longer asked for are removed. Every id asked
    /// for must name one of the loaded referenced entities, and, with companyIdForLists given, one of that company
    /// (subEntityCompanyIdFunc); links to another company's entities are then neither compared nor removed. The ids that
    /// fail make the step fail with one message naming them all (the callers list it in their validations), changing
    /// nothing.
    /// </summary>
    public static Result<(List<TSubEntity>, List<TSubEntity>)> PrepareSubitem<TEntity, TSubEntity, TRefEntity>(
        TEntity entityToSave,
        IEnumerable<int>? ids,
        DomainAction action,
        IReadOnlyList<TSubEntity>? presentedSubEntityList,
        IReadOnlyList<TRefEntity>? existingSubentityList,
        Func<TSubEntity, int> subEntityIdFunc,
        int? companyIdForLists,
        Func<TRefEntity, int> subEntityCompanyIdFunc,
        Func<TEntity, int, TSubEntity> entityToMatchFunc,
        List<ValidationFailure>? validations)
        where TRefEntity : IIdEntity
    {
        var toAddList = new List<TSubEntity>();
        var toRemoveList = new List<TSubEntity>();
        if (ids is null || action is not (DomainAction.Add or DomainAction.Update))
            return Result.Success((toAddList, toRemoveList));

        var refById = (existingSubentityList ?? []).GroupBy(e => e.Id).ToDictionary(g => g.Key, g => g.First());
        bool IsOfCompany(TRefEntity e) => !companyIdForLists.HasValue || subEntityCompanyIdFunc(e) == companyIdForLists.Value;

        var askedIds = ids.Distinct().ToList();
        var wrongIds = askedIds.Where(id => !refById.TryGetValue(id, out var e) || !IsOfCompany(e)).ToList();
        if (wrongIds.Count > 0)
        {
            var message = $"{typeof(TRefEntity).Name.Replace("Entity", string.Empty)} {string.Join(", ", wrongIds)} does not exist"
                          + (companyIdForLists.HasValue ? $" for company {companyIdForLists.Value}" : string.Empty);
            return Result.Failure<(List<TSubEntity>, List<TSubEntity>)>(new Error(nameof(PrepareSubitem), message));
        }

        var presented = action == DomainAction.Update ? presentedSubEntityList ?? [] : [];
        var presentedIds = presented.Select(subEntityIdFunc).ToHashSet();
        toAddList.AddRange(askedIds.Where(id => !presentedIds.Contains(id)).Select(id => entityToMatchFunc(entityToSave, id)));
        toRemoveList.AddRange(presented.Where(sub => !askedIds.Contains(subEntityIdFunc(sub))
            && (!refById.TryGetValue(subEntityIdFunc(sub), out var e) || IsOfCompany(e))));

        return Result.Success((toAddList, toRemoveList));
    }
}
