using System.Collections.Generic;
using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet regroupant les opération d'ajout suppression modification concernan les fournisseurs.
/// </summary>
public interface ISupplierManager : ILogicObject
{
    /// <inheritdoc cref="SupplierManager.SupplierToCreateList"/>
    ISupplierSaveKeyList SupplierToCreateList { get; set; }

    /// <inheritdoc cref="SupplierManager.SupplierToUpdateList"/>
    ISupplierSaveKeyList SupplierToUpdateList { get; set; }

    /// <inheritdoc cref="SupplierManager.AddressToCreateList"/>
    IAddressSaveKeyList AddressToCreateList { get; set; }

    /// <inheritdoc cref="SupplierManager.AddressToUpdateList"/>
    IAddressSaveKeyList AddressToUpdateList { get; set; }
    
    /// <inheritdoc cref="SupplierManager.SupplierAddressToCreateList"/>
    List<ISupplierAddressSave> SupplierAddressToCreateList { get; set; }

    /// <inheritdoc cref="SupplierManager.SupplierAddressToUpdateList"/>
    List<ISupplierAddressSave> SupplierAddressToUpdateList { get; set; }

    /// <inheritdoc cref="SupplierManager.SupplierCpyToCreateList"/>
    List<ISupplierCpySave> SupplierCpyToCreateList { get; set; }
}
