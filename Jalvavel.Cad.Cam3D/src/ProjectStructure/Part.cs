using Jalvavel.Cad.Cam3D.BaseData;
using Jalvavel.Cad.Cam3D.ProfileItems;
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace Jalvavel.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// A part is a processable part. In this Project we will find it in a Drawing or an AssemblyItem.
    /// </summary>
    [DebuggerDisplay("ID={this.Id} | Name={this.Name}")]
    [JsonConverter(typeof(Cam3DItemJsonConverter<Part>))]
    public partial class Part : Cam3DItem, ICloneable
    {
        #region Properties

        /// <summary>
        /// Gets or sets the system unit.
        /// </summary>
        /// <value>
        /// The unit.
        /// </value>
        public NormeLin.Lib.Enums.UnitSystem Unit { get; set; }

        /// <summary>
        /// Gets or sets the name of the <see cref="Part"/>.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets an additional description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets a first additional comment.
        /// </summary>
        /// <value>
        /// The comment1.
        /// </value>
        public string Comment1 { get; set; }

        /// <summary>
        /// Gets or sets a second additional comment.
        /// </summary>
        /// <value>
        /// The comment2.
        /// </value>
        public string Comment2 { get; set; }

        /// <summary>
        /// Gets or sets a third additional comment.
        /// </summary>
        /// <value>
        /// The comment3.
        /// </value>
        public string Comment3 { get; set; }

        /// <summary>
        /// Gets or sets a fourth additional comment.
        /// </summary>
        /// <value>
        /// The comment4.
        /// </value>
        public string Comment4 { get; set; }

        /// <summary>
        /// Gets or sets the material of the <see cref="Part"/>.
        /// </summary>
        /// <value>
        /// The material.
        /// </value>
        public int? MaterialId { get; set; }

        /// <summary>
        /// Gets or sets the treatment of the <see cref="Part"/>.
        /// </summary>
        /// <value>
        /// The treatment.
        /// </value>
        public int? TreatmentId { get; set; }

        /// <summary>
        /// Gets or sets the painting of the <see cref="Part"/>.
        /// </summary>
        /// <value>
        /// The painting.
        /// </value>
        public int? PaintingId { get; set; }

        /// <summary>
        /// Gets or sets the id of profile-item for the <see cref="Part"/>.
        /// May or may not be set.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public int? ProfileItemId { get; set; }

        /// <summary>
        /// Returns 'true' if all required values are set.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        public bool IsValid => !string.IsNullOrEmpty(Name);

        /// <summary>
        /// Gets or sets the part items.
        /// Get will return an EMPTY collection if no element is existing.
        /// Set will replace the collection.
        /// </summary>
        /// <value>
        /// The part items.
        /// </value>
        public PartItems PartItems
        {
            // Assumes a PartItems child always exists in this item's own contents; First() throws
            // InvalidOperationException if none is present.
            get => this.OfType<PartItems>().First();
            set
            {
                // Reference comparison guards against clearing the collection and then copying
                // from that same, now empty, instance.
                if (this.PartItems != value)
                {
                    // The existing container is refilled rather than replaced, so its position
                    // among the part's children stays unchanged.
                    this.PartItems.Clear();
                    this.PartItems.AddRange(value);
                }
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Part"/> class.
        /// </summary>
        public Part()
            : this(string.Empty)
        {
        }

        /// <summary>
        /// A new part with the given name and no part items.
        /// </summary>
        public Part(string name)
        {
            Name = name;
            Add(new PartItems());
        }

        /// <summary>
        /// Copies the descriptive values and the references to material, treatment, painting and
        /// profile item; the part items are not copied.
        /// </summary>
        public Part(Part clone) : this(clone.Name)
        {
            Unit = clone.Unit;
            Description = clone.Description;
            Comment1 = clone.Comment1;
            Comment2 = clone.Comment2;
            Comment3 = clone.Comment3;
            Comment4 = clone.Comment4;
            MaterialId = clone.MaterialId;
            TreatmentId = clone.TreatmentId;
            PaintingId = clone.PaintingId;
            ProfileItemId = clone.ProfileItemId;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Clone current instance with all its properties.
        /// </summary>
        /// <returns></returns>
        public object Clone() => new Part(this);

        /// <summary>
        /// Determines whether the specified <see cref="Object" />, is equal to this instance.
        /// </summary>
        /// <param name="other">The <see cref="Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(ICam3DItem other)
        {
            // Any object that is not a Part, including null, compares unequal.
            if (other is Part part && part != null)
            {
                // Only the name ignores case; description and comments compare exactly, and unit,
                // material, treatment, painting and profile ids are not compared at all.
                if (!this.Name.Equals(part.Name, StringComparison.OrdinalIgnoreCase)
                    || (this.Description != part.Description)
                    || (this.Comment1 != part.Comment1)
                    || (this.Comment2 != part.Comment2)
                    || (this.Comment3 != part.Comment3)
                    || (this.Comment4 != part.Comment4))
                {
                    return false;
                }

                // Item comparison is delegated to PartItems, where the counts must match and every
                // item must be found in the other collection.
                return this.PartItems.Equals(part.PartItems);
            }

            return false;
        }

        /// <summary>
        /// Gets the <see cref="Material"/> of the <see cref="Part"/> of database ([MaterialId] field) or null if no material has been found.
        /// </summary>
        /// <returns></returns>
        public Material GetMaterial()
        {
            // A part not attached to a Cam3D root has no base data to look in, so the lookup
            // yields null rather than throwing.
            if (this.Cam3D is not { })
            {
                return null;
            }

            // The nullable id is passed as is; how an unset MaterialId resolves is up to GetById.
            return this.Cam3D.BaseData.Materials.GetById(this.MaterialId);
        }

        /// <summary>
        /// Gets the <see cref="Treatment"/> of the <see cref="Part"/> of database ([TreatmentId] field) or null if no treatment has been found.
        /// </summary>
        /// <returns></returns>
        public Treatment GetTreatment()
        {
            if (this.Cam3D is not { })
            {
                return null;
            }

            return this.Cam3D.BaseData.Treatments.GetById(this.TreatmentId);
        }

        /// <summary>
        /// Gets the <see cref="Painting"/> of the <see cref="Part"/> of database ([PaintingId] field) or null if no painting has been found.
        /// </summary>
        /// <returns></returns>
        public Painting GetPainting()
        {
            if (this.Cam3D is not { })
            {
                return null;
            }

            return this.Cam3D.BaseData.Paintings.GetById(this.PaintingId);
        }

        /// <summary>
        /// Gets the <see cref="Profile"/> of the <see cref="Part"/> by database ([ProfileItemId] item -> [ProfileId] field) or null if profile can't be found.
        /// </summary>
        /// <returns></returns>
        public Profile GetProfile()
        {
            // The profile is reached in two steps, via the profile item and then its profile, so a
            // null at either step gives null.
            var pi = this.GetProfileItem();
            if (pi is not { })
            {
                return null;
            }

            return pi.GetProfile();
        }

        /// <summary>
        /// Gets the <see cref="ProfileItem"/> of the <see cref="Part"/> of database ([ProfileItemId] field) or null if profile item can't be found.
        /// </summary>
        /// <returns></returns>
        public ProfileItem GetProfileItem()
        {
            // Without a ProfileItemId the lookup is skipped entirely, even when Cam3D is set.
            if (this.ProfileItemId != null)
            {
                if (this.Cam3D is not { })
                {
                    return null;
                }

                return this.Cam3D.ProfileItems.GetById(ProfileItemId);
            }

            return null;
        }

        /// <summary>
        /// Gets the <see cref="Project"/>.
        /// </summary>
        /// <returns></returns>
        public Project GetProject()
        {
            // The project comes from the first drawing found, so a part used in several drawings
            // takes the project of whichever PartItem comes first.
            var drawing = this.GetDrawings().FirstOrDefault();
            if (drawing is not { })
            {
                return null;
            }

            return drawing.GetProject();
        }

        /// <summary>
        /// Gets the List of <see cref="Drawing"/>s to which is referenced.
        /// </summary>
        /// <returns></returns>
        public List<Drawing> GetDrawings()
        {
            // Items without a drawing are dropped and duplicates removed, so one drawing appears
            // once however many items reference it. The null-coalescing fallback never applies,
            // because ToList never returns null.
            return (from pi in this.PartItems
                    select pi.GetDrawing()).Where(d => d != null).Select(d => d).Distinct().ToList() ?? new();
        }

        /// <summary>
        /// Gets the List of <see cref="Assembly"/>s to which is referenced.
        /// </summary>
        /// <returns></returns>
        public List<Assembly> GetAssemblies()
        {
            // Same dedup rule as GetDrawings: items with no assembly are skipped, and repeated
            // assemblies are collapsed to one entry.
            return (from pi in this.PartItems
                    select pi.GetAssembly()).Where(a => a != null).Select(a => a).Distinct().ToList() ?? new();
        }

        #endregion Methods
    }
}
