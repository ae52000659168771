using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Two contracts are equal when names match ignoring case and descriptions match exactly; the Id is
/// not compared.
/// </summary>
[DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Contract>))]
public class Contract : Cam3DItem, ICloneable
{
    /// <summary>
    /// Name of contract.
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Description of contract.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Gets a value indicating whether this instance is valid.
    /// </summary>
    /// <value>
    ///   <c>true</c> if this instance is valid; otherwise, <c>false</c>.
    /// </value>
    public bool IsValid => !string.IsNullOrEmpty(Name);

    /// <summary>
    /// Initializes a new instance of the <see cref="Contract"/> class.
    /// </summary>
    public Contract() : this(string.Empty)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="Contract"/> with a specific name for the contract.
    /// </summary>
    /// <param name="name">The contract name.</param>
    public Contract(string name)
    {
        // Description starts unset so that only the name identifies a new contract.
        Name = name;
        Description = null;
    }

    /// <summary>
    /// Id and the Cam3D link are not copied, so a clone is detached until it is added to a
    /// collection.
    /// </summary>
    public Contract(Contract clone)
    {
        Name = clone.Name;
        Description = clone.Description;
    }

    public object Clone()
    {
        return new Contract(this);
    }

    public override bool Equals(ICam3DItem? other)
    {
        // Name is assumed non-null here; a contract with a null Name throws instead of returning
        // false.
        if (other is Contract contract && Name!.Equals(contract.Name, StringComparison.OrdinalIgnoreCase) && (Description == contract.Description))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Gets all <see cref="Project"/>s that are part of this <see cref="Contract"/>.
    /// </summary>
    /// <returns>List of <see cref="Project"/> or an empty list, if there are no <see cref="Project"/>s with this <see cref="Contract"/>.</returns>
    public List<Project>? GetProjects()
    {
        // A missing Cam3D gives an empty list rather than null.
        List<Project>? ret = Cam3D?.ProjectStructure.Projects.Where(p => p.ContractId == Id).ToList();
        ret ??= [];
        return ret;
    }
}
