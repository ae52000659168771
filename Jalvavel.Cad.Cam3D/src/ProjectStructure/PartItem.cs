using Jalvavel.Cad.Geometry.Array;
using Jalvavel.Cad.Lib;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Repräsentiert ein Teil in einer Baugruppe.<br/>
/// </summary>
[DebuggerDisplay("ID={this.Id} | AssemblyId={this.AssemblyId} AssemblyItemId={this.AssemblyItemId}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<PartItem>))]
public partial class PartItem : Cam3DItem, ICloneable
{
    #region Properties, public

    /// <summary>
    /// ID der Baugruppe<br/>
    /// </summary>
    public int AssemblyId { get; set; } = -1;

    /// <summary>
    /// ID des Eintrags in der Baugruppe<br/>
    /// </summary>
    public int AssemblyItemId { get; set; } = -1;

    /// <summary>
    /// Position in der Baugruppe<br/>
    /// </summary>
    public int? AssemblyPositionKey { get; set; } = null;

    /// <summary>
    /// Position mit Drehung<br/>
    /// </summary>
    public Matrix? Matrix { get; set; } = null;

    /// <summary>
    /// Interne GUID des Teils<br/>
    /// </summary>
    public string? InternalGuid { get; set; } = null;

    /// <summary>
    /// Externe GUID des Teils<br/>
    /// </summary>
    public string? ExternalGuid { get; set; } = null;

    /// <summary>
    /// Anzahl der Teile<br/>
    /// </summary>
    public int Quantity { get; set; } = 1;


    #endregion Properties, public

    #region Constructors

    /// <summary>
    /// Konstruktor<br/>
    /// </summary>
    public PartItem() : this(-1, -1, 1)
    {

    }

    /// <summary>
    /// Konstruktor für eine Baugruppe, einen Eintrag in der Baugruppe und eine Anzahl<br/>
    /// </summary>
    public PartItem(int assemblyId, int assemblyItemId, int quantity)
    {
        AssemblyId = assemblyId;
        AssemblyItemId = assemblyItemId;
        Quantity = quantity;
    }

    /// <summary>
    /// Kopierkonstruktor<br/>
    /// </summary>
    public PartItem(PartItem clone) : this(clone.AssemblyId, clone.AssemblyItemId, clone.Quantity)
    {
        AssemblyPositionKey = clone.AssemblyPositionKey;
        Matrix = clone.Matrix;
        InternalGuid = clone.InternalGuid;
        ExternalGuid = clone.ExternalGuid;
    }


    #endregion

    #region ICloneable

    /// <summary>
    /// Erstellt eine Kopie des Parts
    /// </summary>
    public object Clone()
    {
        // Copying goes through the copy constructor taking a PartItem, so what is copied and how
        // deeply is decided there.
        return new PartItem(this);
    }

    #endregion ICloneable

    #region Entity

    /// <summary>
    /// Projekt<br/>
    /// </summary>
    public Project? GetProject()
    {
        // The project is reached only through the drawing, so a part whose assembly or assembly
        // entry is missing has no project either.
        Drawing? drawing = GetDrawing();
        return (drawing == null) ? null : drawing.GetProject();
    }

    /// <summary>
    /// Zeichnung<br/>
    /// </summary>
    public Drawing? GetDrawing()
    {
        // The path is assembly, then the entry with AssemblyItemId inside it, then that entry's
        // drawing. A null at any step ends in null.
        Assembly? assembly = GetAssembly();
        if (assembly == null) return null;
        AssemblyItem? assemblyItem = assembly.AssemblyItems.GetById(AssemblyItemId);
        if (assemblyItem == null) return null;
        return assemblyItem.GetDrawing();
    }

    /// <summary>
    /// Baugruppe<br/>
    /// </summary>
    public Assembly? GetAssembly()
    {
        // A part that is not attached to a Cam3D yet cannot resolve AssemblyId, so it returns null
        // instead of throwing.
        Cam3D? cam3D = Cam3D;
        if (cam3D == null) return null;
        return cam3D.ProjectStructure.Assemblies.GetById(AssemblyId);
    }

    /// <summary>
    /// Teil<br/>
    /// </summary>
    public Part? GetPart() { return (Part?)Parent?.Parent; }


    #endregion Entity
}
