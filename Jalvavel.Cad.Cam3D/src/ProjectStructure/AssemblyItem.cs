using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.Json.Serialization;
using Jalvavel.Cad.Geometry.Array;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Reference to an assembly residing in a different CAMASTER drawing.
/// </summary>
[DebuggerDisplay("ID={this.Id} | DrawingId={this.DrawingId}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<AssemblyItem>))]
public partial class AssemblyItem : Cam3DItem, ICloneable
{
    public int DrawingId { get; set; }

    public Matrix? Matrix { get; set; }

    public string? InternalGuid { get; set; }

    public string? ExternalGuid { get; set; }

    public int Quantity { get; set; }

    /// <summary>
    /// A new reference points to no drawing (-1) and places one assembly.
    /// </summary>
    public AssemblyItem() : this(-1, 1)
    {
    }

    /// <summary>
    /// A reference to the given drawing placing the given number of assemblies.
    /// </summary>
    public AssemblyItem(int drawingId, int quantity)
    {
        DrawingId = drawingId;
        Quantity = quantity;
    }

    /// <summary>
    /// Copies drawing, placement, guids and quantity of the given reference.
    /// </summary>
    public AssemblyItem(AssemblyItem clone) : this(clone.DrawingId, clone.Quantity)
    {
        Matrix = clone.Matrix;
        InternalGuid = clone.InternalGuid;
        ExternalGuid = clone.ExternalGuid;
    }

    public object Clone()
    {
        return new AssemblyItem(this);
    }

    public override bool Equals(ICam3DItem? other)
    {
        // Matrices are compared only for being present or absent, not by value, and DrawingId is
        // not compared.
        if (other is AssemblyItem assemblyItem && ((Matrix == null && assemblyItem.Matrix == null) || (Matrix != null && assemblyItem.Matrix != null)) && Quantity == assemblyItem.Quantity && InternalGuid == assemblyItem.InternalGuid && ExternalGuid == assemblyItem.ExternalGuid)
        {
            return true;
        }

        return false;
    }

    public Project? GetProject()
    {
        Drawing? drawing = GetDrawing();
        if (drawing == null)
        {
            return null;
        }

        return drawing.GetProject();
    }

    public Drawing? GetDrawing()
    {
        return Cam3D?.ProjectStructure.Drawings.GetById(DrawingId);
    }

    /// <summary>
    /// Gets the <see cref="Assembly"/> this reference points to.
    /// </summary>
    /// <returns>The <see cref="Assembly"/>or <see langword="null"/> if it was not found.</returns>
    public Assembly? GetAssembly()
    {
        // The reference sits inside a collection whose parent is the assembly, hence two steps up.
        return (Assembly?)(Parent?.Parent);
    }

    /// <summary>
    /// Gets all <see cref="Part"/>s that are placed by this reference.
    /// </summary>
    /// <returns>List of <see cref="Part"/> or an empty list, if there are no <see cref="Part"/>s that point to this <see cref="AssemblyItem"/>. Returns <see langword="null"/> if <see cref="Cam3DItem.Cam3D"/> is <see langword="null"/>.</returns>
    public List<Part>? GetParts()
    {
        var partItems = GetPartItems();
        // Distinct removes parts that own several matching part items.
        var ret = partItems?.Select(pi => pi.GetPart()).Select(p => p).Distinct().ToList();
        ret ??= [];
        return ret;
    }

    /// <summary>
    /// Gets all <see cref="PartItem"/>s that are placed by this reference.
    /// </summary>
    /// <returns>List of <see cref="PartItem"/> or an empty list, if there are no <see cref="PartItem"/>s that point to this <see cref="AssemblyItem"/>. Returns <see langword="null"/> if <see cref="Cam3DItem.Cam3D"/> is <see langword="null"/>.</returns>
    public List<PartItem>? GetPartItems()
    {
        // Although documented as nullable, this always returns a list: a missing Cam3D gives an
        // empty one. GetAssembly is evaluated per part item.
        return Cam3D?.ProjectStructure.Parts.SelectMany(p => p.PartItems.ToList()).Where(pi => (pi.AssemblyId == GetAssembly()?.Id) && (pi.AssemblyItemId == Id)).ToList() ?? [];
    }
}
