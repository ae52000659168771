using Microsoft.AspNetCore.Mvc;
using GarteVia.Core.SqlData.Endpoints.DeleteById;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;

namespace NormeLin.HttpServices.Suppliers.Endpoints.Delete;

/// <summary>
/// DTO used for suppliers delete.
/// </summary>
public record DeleteSupplierCommandDto : BaseIdDeleteCommandDto
{
    #region constructor

    /// <inheritdoc />
    public DeleteSupplierCommandDto(int Id) : base(Id)
    {
    }

    /// <inheritdoc />
    public DeleteSupplierCommandDto() : this(0)
    {
    }

    #endregion

    #region methods

    /// <summary>
    /// Deconstructs the DTO into its id.
    /// </summary>
    public void Deconstruct(out int Id)
    {
        // Exposes the id through positional deconstruction, so callers can write "var (id) = dto".
        // The parameterless constructor passes 0, which a bound request overwrites with the
        // supplied id.
        Id = this.Id;
    }

    #endregion
}
