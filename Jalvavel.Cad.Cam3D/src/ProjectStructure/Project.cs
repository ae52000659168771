/*
 * Project holds a name, a description and optional contract, customer and address IDs, and its
 * getters resolve these and its related drawings, assemblies and parts through the Cam3D property,
 * searching the owning ProjectStructure and BaseData collections. Every getter returns null or an
 * empty list while the project has no Cam3D. Materials, treatments and paintings are not stored on
 * the project; they are collected from the distinct IDs that this project's parts reference. Clone
 * and the copy constructor copy the scalar fields but do not assign Id.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Lib;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

/// <summary>
/// Repräsentiert ein Projekt.<br/>
/// </summary>
[DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Project>))]
public sealed partial class Project : Cam3DItem, ICloneable
{
    #region Properties, public

    /// <summary>
    /// Name des Projekts<br/>
    /// </summary>
    public string? Name { get; set; }

    /// <summary>
    /// Beschreibung des Projekts<br/>
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// ID des Vertrags<br/>
    /// </summary>
    public int? ContractId { get; set; }

    /// <summary>
    /// ID des Kunden<br/>
    /// </summary>
    public int? CustomerId { get; set; }

    /// <summary>
    /// ID der Adresse<br/>
    /// </summary>
    public int? AddressId { get; set; }

    /// <summary>
    /// Liefert true wenn das Projekt alle Pflichtfelder ausgefüllt hat und damit gültig ist<br/>
    /// </summary>
    public bool IsValid => !string.IsNullOrEmpty(Name);

    #endregion Properties, public

    #region Constructors

    /// <summary>
    /// Konstruktor<br/>
    /// </summary>
    public Project() : this(string.Empty)
    {

    }

    /// <summary>
    /// The parameterless constructor passes string.Empty here, so a new default project has IsValid
    /// false until a name is set.
    /// </summary>
    public Project(string name)
    {
        Name = name;
    }

    /// <summary>
    /// Name is passed with the null-forgiving operator, so a null Name is copied as null.
    /// </summary>
    public Project(Project clone) : this(clone.Name!)
    {
        Description = clone.Description;
        ContractId = clone.ContractId;
        CustomerId = clone.CustomerId;
        AddressId = clone.AddressId;
    }


    #endregion Constructors

    #region ICloneable

    /// <summary>
    /// Erstellt eine Kopie des Projekts
    /// </summary>
    public object Clone()
    {
        return new Project(this);
    }

    #endregion ICloneable

    #region Equals

    /// <summary>
    /// Gibt true zurück wenn die Einträge gleich sind
    /// </summary>
    public override bool Equals(ICam3DItem? other)
    {
        // Id is not part of the comparison, so two projects with different IDs can still be equal.
        if (other is not Project project) return false;
        // This project's Name must be non-null here; a null Name on the other project simply
        // yields false.
        if (!Name!.Equals(project.Name, StringComparison.OrdinalIgnoreCase)) return false;
        // Descriptions match after upper-casing and trimming, so " abc" equals "ABC "; two null
        // descriptions are equal, but null and "" are not.
        return Description?.ToUpper().Trim() == project.Description?.ToUpper().Trim();
    }

    #endregion Equals

    public Contract? GetContract()
    {
        if (ContractId == null) return null;
        Cam3D? cam3D = Cam3D;
        if (cam3D == null) return null;
        // Contracts are looked up in ProjectStructure, whereas customers and addresses come from
        // BaseData.
        return cam3D.ProjectStructure.Contracts.GetById(ContractId.Value);
    }

    /// <summary>
    /// Zeichnungen in diesem Projekt<br/>
    /// </summary>
    public List<Drawing> GetDrawings()
    {
        Cam3D? cam3D = Cam3D;
        // Drawings are matched directly by their ProjectId, unlike assemblies and parts below; a
        // missing Cam3D gives null, which the next line turns into an empty list.
        List<Drawing>? drawings = cam3D?.ProjectStructure.Drawings.Where(d => d.ProjectId == Id).ToList();
        if (drawings == null) { drawings = new List<Drawing>(); }
        return drawings;
    }

    /// <summary>
    /// Baugruppen in diesem Projekt<br/>
    /// </summary>
    public List<Assembly> GetAssemblies()
    {
        Cam3D? cam3D = Cam3D;
        // Each assembly resolves its own project chain for this match, and assemblies whose
        // project cannot be resolved are dropped because null?.Id never equals Id.
        List<Assembly>? assemblies = cam3D?.ProjectStructure.Assemblies.Where(a => a.GetProject()?.Id == Id).Where(a => a != null).Select(a => a!).ToList();
        if (assemblies == null) { assemblies = new List<Assembly>(); }
        return assemblies;
    }

    /// <summary>
    /// Teile in diesem Projekt<br/>
    /// </summary>
    public List<Part> GetParts()
    {
        Cam3D? cam3D = Cam3D;
        // Parts are matched through Part.GetProject, so a part whose chain up to a project is
        // broken is excluded here and from the material, treatment and painting lists.
        List<Part>? parts = cam3D?.ProjectStructure.Parts.Where(p => p.GetProject()?.Id == Id).Where(p => p != null).Select(p => p!).ToList();
        if (parts == null) { parts = new List<Part>(); }
        return parts;
    }

    /// <summary>
    /// Materialien dieses Projekts<br/>
    /// </summary>
    public List<Material> GetMaterials()
    {
        // Parts with MaterialId 3, null, 3 and 5 give the ID list [3, 5].
        List<int> materialIds = GetParts().Select(p => p.MaterialId).Where(p => p.HasValue).Select(p => p!.Value).Distinct().ToList();
        if (materialIds == null) { materialIds = new List<int>(); }
        Cam3D? cam3D = Cam3D;
        // IDs with no matching entry in BaseData.Materials are dropped without notice.
        List<Material>? materials = cam3D?.BaseData.Materials.Where(m => materialIds.Contains(m.Id)).ToList();
        if (materials == null) { materials = new List<Material>(); }
        return materials;
    }

    /// <summary>
    /// Behandlungsvorgaben dieses Projekts<br/>
    /// </summary>
    public List<Treatment> GetTreatments()
    {
        // Same pattern as GetMaterials, using each part's TreatmentId.
        List<int> treatmentIds = GetParts().Select(p => p.TreatmentId).Where(p => p.HasValue).Select(p => p!.Value).Distinct().ToList();
        if (treatmentIds == null) { treatmentIds = new List<int>(); }
        Cam3D? cam3D = Cam3D;
        List<Treatment>? treatments = cam3D?.BaseData.Treatments.Where(t => treatmentIds.Contains(t.Id)).ToList();
        if (treatments == null) { treatments = new List<Treatment>(); }
        return treatments;
    }

    /// <summary>
    /// Beschichtungsvorgaben dieses Projekts<br/>
    /// </summary>
    public List<Painting> GetPaintings()
    {
        // Same pattern as GetMaterials, using each part's PaintingId.
        List<int> paintingIds = GetParts().Select(p => p.PaintingId).Where(p => p.HasValue).Select(p => p!.Value).Distinct().ToList();
        if (paintingIds == null) { paintingIds = new List<int>(); }
        Cam3D? cam3D = Cam3D;
        List<Painting>? paintings = cam3D?.BaseData.Paintings.Where(p => paintingIds.Contains(p.Id)).ToList();
        if (paintings == null) { paintings = new List<Painting>(); }
        return paintings;
    }

    /// <summary>
    /// Kunde des Projekts
    /// </summary>
    public Customer? GetCustomer()
    {
        // No customer ID means no lookup, even when a Cam3D is present.
        if (CustomerId == null) return null;
        Cam3D? cam3D = Cam3D;
        if (cam3D == null) return null;
        return cam3D.BaseData.Customers.GetById(CustomerId.Value);
    }

    /// <summary>
    /// Adresse des Projekts<br/>
    /// </summary>
    public Address? GetAddress()
    {
        // No address ID means no lookup, even when a Cam3D is present.
        if (AddressId == null) return null;
        Cam3D? cam3D = Cam3D;
        if (cam3D == null) return null;
        return cam3D.BaseData.Addresses.GetById(AddressId.Value);
    }
}
