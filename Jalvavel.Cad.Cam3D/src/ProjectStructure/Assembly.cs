/*
 * An assembly is a project-structure item that owns exactly one AssemblyItems child, created in
 * the constructor and reached through the AssemblyItems property. Most queries go through the
 * owning Cam3D: parts are found by scanning every project part for a link back to this Id, and
 * materials, treatments and paintings are then looked up in BaseData by the ids those parts carry.
 * When Cam3D is null, these queries return empty lists or null.
 */
using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Geometry;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure;

[DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
[JsonConverter(typeof(Cam3DItemJsonConverter<Assembly>))]
public sealed partial class Assembly : Cam3DItem, ICloneable
{
    public string? Name { get; set; }
    public string? Description { get; set; }
    public int? MainPartId { get; set; }
    public int? TreatmentId { get;set;}
    public int? PaintingId{ get; set; }
    /// <summary>
    /// Declared with new, so it hides the base member: only references typed as Assembly see this
    /// name-based check.
    /// </summary>
    public new bool IsValid => !string.IsNullOrEmpty(Name);

    /// <summary>
    /// The empty name means a default-constructed assembly is not valid until Name is set, though
    /// it still gets its AssemblyItems child.
    /// </summary>
    public Assembly() : this(string.Empty)
    {
        
    }

    /// <summary>
    /// A new assembly with the given name and no assembly items.
    /// </summary>
    public Assembly(string name)
    {
        Name = name;
        // The AssemblyItems getter depends on this child, since First() throws when none is
        // present.
        Add(new AssemblyItems());
    }

    /// <summary>
    /// The chained constructor gives the copy its own new AssemblyItems collection; Name and
    /// Description are then taken from the source.
    /// </summary>
    public Assembly(Assembly clone) : this(clone.Name!)
    {
        Name = clone.Name;
        Description = clone.Description;
    }

    public AssemblyItems AssemblyItems
    {
        get { return this.OfType<AssemblyItems>().First(); }
        set
        {
            // The existing child instance is kept and only its contents are replaced; the
            // reference check avoids clearing a list and then copying from that same, now empty,
            // list.
            if (this.AssemblyItems != value)
            {
                this.AssemblyItems.Clear();
                this.AssemblyItems.AddRange(value);
            }
        }
    }

    public object Clone()
    {
        return new Assembly(this);
    }

    public override bool Equals(ICam3DItem other)
    {
        Assembly? a = other as Assembly;

        // Names are compared ignoring case and Descriptions exactly, so "Frame" and "FRAME" with
        // equal descriptions go on to the item comparison.
        if (a is not null
        && Name!.Equals(a.Name, StringComparison.OrdinalIgnoreCase)
        && Description == a.Description)
        {
            return AssemblyItems.Equals(a.AssemblyItems);
        }
        return false;

    }

    public Project? GetProject()
    {
        // The project is taken from the first assembly item, so an assembly with no items yields
        // null.
        if (AssemblyItems is not null)
        {
            var array = AssemblyItems;
            var item = array.FirstOrDefault();
            if (item is not null)
            {
                return item.GetProject();
            }
        }
        return null;
    }
    /// <summary>
    /// bestimmt die Zeichnungen der Baugruppe
    /// </summary>
    public List<Drawing> GetDrawings()
    {
        // Each item's drawing is collected, null drawings are skipped and duplicates are removed
        // with Distinct.
        var t = (from ai in AssemblyItems
                 select ai.GetDrawing()
                              into d
                 where d is not null
                 select d).Distinct().ToList();
         return t ?? new List<Drawing>();
    }

    public List<Part> GetParts()
    {

        // Every part in the project is checked, and a part is kept when any of its assemblies has
        // this Id.
        List<Part>? parts = this.Cam3D?.ProjectStructure.Parts
                                    .Where(p => p.GetAssemblies().Any(a => { return a.Id == Id; }))
                                    .Distinct().ToList();
        if(parts is null)
            parts = new List<Part>();
        return parts;

    }

    /// <summary>
    ///  gibt das Hauptteil der Baugruppe zurück
    /// </summary>
    public Part? GetMainPart()
    {
        // The id must be set and at least 0 before the project's parts are searched.
        if (MainPartId is not null && MainPartId > -1)
        {
            return Cam3D?.ProjectStructure.Parts.GetById(MainPartId.Value);
        }
        return null;
    }
    /// <summary>
    /// Bestimmt die Anzahl einer Zeichnung in der Baugruppe.
    /// </summary>
    /// <param name="drawingName"> Name der Zeichnung.</param>
    /// <returns> die Anzahl der Artikel in der Baugruppe</returns>
    /// <exception cref="ArgumentNullException"></exception>
    public int GetDrawingQuantity(string drawingName)
    {
        if (string.IsNullOrEmpty(drawingName))
        {
            throw new ArgumentNullException(nameof(drawingName), $"{nameof(drawingName)} darf nich NULL sein!");
        }

        // -1 marks "no project"; the drawing name is resolved within that project and then counted
        // with the id overload, so an unknown project or drawing gives 0.
        var pId = GetProject()?.Id ?? -1;

        if (pId > -1)
        {
            var drawing = Cam3D?.ProjectStructure.Drawings.GetByName(pId, drawingName);

            if (drawing is not null)
            {
                return GetDrawingQuantity(drawing.Id);
            }
        }
        return 0;
    }

    public List<BaseData.Material> GetMaterials()
    {
        // Parts without a MaterialId contribute nothing, and each material id is kept once before
        // the BaseData lookup.
        List<int> materialIds = 
           (from p in this.GetParts()
            where p.MaterialId.HasValue
            select p.MaterialId.Value).Distinct().ToList();

         var materials = this.Cam3D?.BaseData.Materials
             .Where(m => materialIds.Contains(m.Id))
             .ToList();
        if(materials is null)
            materials = new List<Material>();
        return materials;
    }
    public List<BaseData.Treatment> GetTreatments()
    {
        // Works like GetMaterials, but uses the parts' TreatmentId values.
        List<int> treatmentIds =
           (from p in this.GetParts()
            where p.TreatmentId.HasValue
            select p.TreatmentId.Value).Distinct().ToList();
        var treatments = this.Cam3D?.BaseData.Treatments
                         .Where(t => treatmentIds.Contains(t.Id))
                         .ToList();
        if (treatments is null)
            treatments = new List<Treatment>();
        return treatments;
    }
    public List<BaseData.Painting> GetPaintings()
    {
        // Works like GetMaterials, but uses the parts' PaintingId values.
        List<int> paintingIds =
            (from p in this.GetParts()
             where p.PaintingId.HasValue
             select p.PaintingId.Value).Distinct().ToList();

        var paintings= this.Cam3D?.BaseData.Paintings
                         .Where(p => paintingIds.Contains(p.Id))
                         .ToList();
        if (paintings is null)
            paintings = new List<Painting>();
        return paintings;
    }

    /// <summary>
    /// The part items placed in this assembly; empty when the assembly belongs to no Cam3D.
    /// </summary>
    public List<PartItem> PartItems =>
        Cam3D?.ProjectStructure.Parts.GetPartItems().Where(pi => pi.AssemblyId == Id).ToList() ?? [];

    /// <summary>
    /// Returns how many times the drawing with the given id is placed in this assembly.
    /// </summary>
    public int GetDrawingQuantity(int drawingId)
    {
        // Quantities of all items with this drawing are added up: items with quantities 2 and 3
        // give 5, and no match gives 0.
        return AssemblyItems.Where(ai => ai.DrawingId == drawingId).Sum(ai => ai.Quantity);
    }
}
