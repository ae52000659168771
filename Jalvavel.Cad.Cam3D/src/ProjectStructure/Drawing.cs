/*
 * Models a drawing that belongs to a project and answers questions about where it sits in the
 * Cam3D model. Each Get method starts from the Cam3D root the item is attached to and returns null
 * or an empty list when that root is missing. Assemblies and parts are found by scanning all of
 * them for one that lists this drawing's Id. Materials, treatments and paintings are then resolved
 * from those parts' ids against the base data.
 */
namespace Jalvavel.Cad.Cam3D.ProjectStructure
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text.Json;
    using System.Text.Json.Serialization;

    using Jalvavel.Cad.Cam3D.BaseData;

    [DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<Drawing>))]
    public partial class Drawing : Cam3DItem, ICloneable
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public int? ProjectId { get; set; }

        public int Quantity { get; set; }

        /// <summary>
        /// Both checks are needed: the parameterless constructor leaves the name empty, so a new
        /// drawing stays invalid until it is named.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(this.Name) &&
            this.Quantity > 0;

        public Drawing() : this(string.Empty)
        {
        }

        /// <summary>
        /// A drawing with the given name, drawn once.
        /// </summary>
        public Drawing(string name)
        {
            this.Name = name;
            // A new drawing defaults to a quantity of 1, so it passes the Quantity part of
            // IsValid.
            this.Quantity = 1;
        }

        /// <summary>
        /// Copies name, description, project and quantity of the given drawing.
        /// </summary>
        public Drawing(Drawing clone) : this(clone.Name)
        {
            this.Description = clone.Description;
            this.ProjectId = clone.ProjectId;
            this.Quantity = clone.Quantity;
        }

        public object Clone()
        {
            // Goes through the copy constructor, so the copy takes the name, description, project
            // and quantity.
            return new Drawing(this);
        }

        public override bool Equals(ICam3DItem other)
        {
            // The name is compared ignoring case, while the description is compared exactly;
            // ProjectId is not compared, so the same drawing in two projects counts as equal.
            return other is Drawing drawing &&
                this.Name.Equals(drawing.Name, System.StringComparison.OrdinalIgnoreCase) &&
                this.Description == drawing.Description &&
                this.Quantity == drawing.Quantity;
        }

        public Contract GetContract()
        {
            // Stays null when the drawing has no resolvable project, and the contract is looked up
            // only through that project.
            var result = null as Contract;
            var prj = this.GetProject();
            if (prj != null)
                result = prj.GetContract();

            return result;
        }

        public Project GetProject()
        {
            var result = null as Project;
            var cam = this.Cam3D;
            if (cam != null)
            {
                // Resolves the nullable ProjectId through the project list of the same Cam3D root
                // the drawing belongs to.
                result = cam.ProjectStructure.Projects.GetById(this.ProjectId);
            }
            return result;
        }

        public List<Assembly> GetAssemblies()
        {
            var result = null as List<Assembly>;
            var cam = this.Cam3D;
            if (cam != null)
            {
                // Reverse lookup: this drawing keeps no list of assemblies, so each assembly's
                // drawings are checked by Id, which costs one GetDrawings call per assembly.
                result = cam.ProjectStructure.Assemblies
                    .Where(a => a.GetDrawings().Any(d => d.Id == this.Id))
                    .ToList();
            }
            if (result == null)
            {
                // Callers always get a list; a detached drawing yields an empty one rather than
                // null.
                result = new List<Assembly>();
            }
            return result;
        }

        public List<Part> GetParts()
        {
            var result = null as List<Part>;
            var cam = this.Cam3D;
            if (cam != null)
            {
                // Same reverse lookup as for assemblies; the result feeds the material, treatment
                // and painting lookups below.
                result = cam.ProjectStructure.Parts
                    .Where(p => p.GetDrawings().Any(d => d.Id == this.Id))
                    .ToList();
            }
            if (result == null)
            {
                result = new List<Part>();
            }
            return result;
        }

        public List<Material> GetMaterials()
        {
            // Parts without a material are dropped and duplicates removed, e.g. parts with
            // MaterialId 3, null and 3 give [3].
            var materialIds = GetParts()
                .Select(p => p.MaterialId)
                .Where(p => p.HasValue)
                .Select(p => p.Value)
                .Distinct()
                .ToList();
            if (materialIds == null)
            {
                materialIds = new List<int>();
            }

            var result = null as List<Material>;
            var cam = this.Cam3D;
            if (cam != null)
            {
                // Filters the base data by the collected ids, so an id with no matching base-data
                // material is silently left out.
                result = cam.BaseData.Materials
                    .Where(m => materialIds.Contains(m.Id))
                    .ToList();
            }
            if (result == null)
            {
                result = new List<Material>();
            }
            return result;
        }

        public List<Treatment> GetTreatments()
        {
            // Same pattern as for materials, using each part's optional TreatmentId.
            var treatmentIds = GetParts()
                .Select(p => p.TreatmentId)
                .Where(p => p.HasValue)
                .Select(p => p.Value)
                .Distinct()
                .ToList();
            if (treatmentIds == null)
            {
                treatmentIds = new List<int>();
            }

            var result = null as List<Treatment>;
            var cam = this.Cam3D;
            if (cam != null)
            {
                result = cam.BaseData.Treatments
                    .Where(t => treatmentIds.Contains(t.Id))
                    .ToList();
            }
            if (result == null)
            {
                result = new List<Treatment>();
            }
            return result;
        }

        public List<Painting> GetPaintings()
        {
            // Same pattern as for materials, using each part's optional PaintingId.
            var paintingIds = GetParts()
                .Select(p => p.PaintingId)
                .Where(p => p.HasValue)
                .Select(p => p.Value)
                .Distinct()
                .ToList();
            if (paintingIds == null)
            {
                paintingIds = new List<int>();
            }

            var result = null as List<Painting>;
            var cam = this.Cam3D;
            if (cam != null)
            {
                result = cam.BaseData.Paintings
                    .Where(p => paintingIds.Contains(p.Id))
                    .ToList();
            }
            if (result == null)
            {
                result = new List<Painting>();
            }
            return result;
        }
    }
}
