/*
 * Names the material IDs to delete and passes them to the base ID-based delete command. The
 * parameterless constructor seeds the list with a single ID of 0.
 */
using GarteVia.Core.SqlData.Endpoints.DeleteByIds;

namespace NormeLin.HttpServices.Materials.Endpoints.DeleteItems;

public sealed record DeleteMaterialsCommandDto : BaseIdsDeleteCommandDto
    {
    public DeleteMaterialsCommandDto(IEnumerable<int> Ids) : base(Ids) {
    }

    #region Common Constructors

    /// <summary>
    ///     Empty constructor for Automapper
    /// </summary>
    public DeleteMaterialsCommandDto() : this(new List<int> { 0 }) {
    }

    #endregion Common Constructors

    public void Deconstruct(out IEnumerable<int> Ids) {
        Ids = base.Ids;
    }

    }
