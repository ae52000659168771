/*
 * Holds the editable header data of one imported CAD part and keeps that part's error list in step
 * with it. Every property setter that changes a value goes through OnPropertyChanged, which reruns
 * CheckValues before raising PropertyChanged, so the Nomenclature and EmptyProfile errors are
 * refreshed on each edit while something listens. UpdateCam3DHeader writes the values into a Cam3D
 * model as a chain of project, drawing, assembly and part, together with base data and one part
 * item per unit of quantity. SetWithCam3D reads them back from the first project, drawing,
 * assembly and part of such a model. Clone goes through the copy constructor, which clones the
 * view objects and then revalidates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Profile = ValvoNia.Cad.Cam3D.BaseData.Profile;

namespace ValvoNia.Cad.Import
{
    /// <summary>
    /// Implements INotifyPropertyChanged so that bound views see each edit, and ICloneable through
    /// the copy constructor.
    /// </summary>
    public class CadImportNomenclature : INotifyPropertyChanged, ICloneable
    {
        /// <summary>
        /// The owning import part. CheckValues writes into its Errors list, and UpdateCam3DHeader
        /// reads its AdditionnalHeaderAttributes. When it is null, CheckValues does nothing and
        /// returns false.
        /// </summary>
        private CadImportPart                       cadPart;
        private string                              contract;
        private string                              project;
        private string                              drawing;
        private string                              assembly;
        private string                              part;
        private ProfileView                         profile;
        private int                                 quantity;
        private MaterialView                        material;
        private TreatmentView                       treatment;
        private PaintingView                        painting;
        private string                              partType;
        private string                              description;
        private string                              comment1;
        private string                              comment2;
        private string                              comment3;
        private string                              comment4;
        private Unite                               unit;
        private double                              scale;
        private double                              length;
        private double                              width;

        /// <summary>
        /// Builds default values from the import part, whose CadFile is read at once, so the part
        /// must not be null. Quantity and scale start at 1, and the views wrap new empty items,
        /// with an unknown profile. Validation is not run here.
        /// </summary>
        public CadImportNomenclature(CadImportPart part)
        {
            cadPart = part;
            this.part = part.CadFile.FileNameWithoutExtension;
            // The part name defaults to the file name without its extension, cut to at most 31
            // characters; a 40-character name keeps its first 31 characters.
            if (this.part.Length > 31) this.part = this.part.Substring(0, 31);
            quantity  = 1;
            profile   = new ProfileView(new UnknownProfile());
            material  = new MaterialView(new Material());
            treatment = new TreatmentView(new Treatment());
            painting  = new PaintingView(new Painting());
            scale     = 1;
        }

        /// <summary>
        /// Copies every value from another nomenclature but attaches the copy to the given part, so
        /// a copy can belong to a different import part. Strings and numbers are assigned as they
        /// are, while the four views are duplicated through their own Clone and cast with as.
        /// </summary>
        public CadImportNomenclature(CadImportPart part, CadImportNomenclature clone)
        {
            cadPart      = part;
            this.contract = clone.Contract;
            this.project = clone.Project;
            this.assembly = clone.Assembly;
            this.drawing = clone.Drawing;
            this.part = clone.Part;
            this.material = clone.Material.Clone() as MaterialView;
            this.treatment = clone.Treatment.Clone() as TreatmentView;
            this.painting = clone.Painting.Clone() as PaintingView;
            this.profile = clone.Profile.Clone() as ProfileView;
            this.quantity = clone.Quantity;
            this.partType = clone.PartType;
            this.description = clone.Description;
            this.comment1 = clone.Comment1;
            this.comment2 = clone.Comment2;
            this.comment3 = clone.Comment3;
            this.comment4 = clone.Comment4;
            this.unit = clone.unit;
            this.scale = clone.Scale;
            this.length = clone.Length;
            this.width = clone.Width;

            // The fields above are assigned directly and bypass the setters, so validation is run
            // once here to set the new part's errors.
            this.CheckValues();
        }

        public CadImportPart CadPart
        {
            get { return cadPart; }
            set 
            {
                // Compared by reference, so only a different object counts as a change.
                if (!ReferenceEquals(cadPart, value))
                {
                    cadPart = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Contract
        {
            get { return contract; }
            set 
            {
                // As in every setter here, nothing is raised when the value is unchanged, so
                // assigning the same value does not rerun validation.
                if (contract != value)
                {
                    contract = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Project
        {
            get { return project; }
            set 
            {
                if (project != value)
                {
                    project = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Assembly
        {
            get { return assembly; }
            set 
            {
                if (assembly != value)
                {
                    assembly = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Drawing
        {
            get { return drawing; }
            set 
            {
                if (drawing != value)
                {
                    drawing = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Part
        {
            get { return part; }
            set 
            {
                if (part != value)
                {
                    part = value;
                    OnPropertyChanged();
                }
            }
        }

        public ProfileView Profile
        {
            get => profile;
            set
            {
                // A new view replaces the current one when its name is empty or differs from the
                // current name. A different view object with the same non-empty name is ignored.
                // Both names are read, so neither view may be null.
                if (value.Name == "" || profile.Name != value.Name)
                {
                    profile = value;
                    OnPropertyChanged();
                }
            }
        }

        public int Quantity
        {
            get { return quantity; }
            set 
            {
                if (quantity != value)
                {
                    // Values of zero or below are stored as 1. For example, setting -3 on a
                    // quantity of 2 stores 1 and raises the change.
                    quantity = value > 0 ? value : 1; 
                    OnPropertyChanged();
                }
            }
        }
        public double Scale
        {
            get => scale;
            set
            {
                if (scale != value)
                {
                    scale = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Copied into PartProfileItem.Length by UpdateCam3DHeader and read back from the profile
        /// item by SetWithCam3D.
        /// </summary>
        public double Length
        {
            get { return length; }
            set 
            {
                if (length != value)
                {
                    length = value;
                    OnPropertyChanged();
                }
            }
        }
        public double Width
        {
            get { return width; }
            set 
            {
                if (width != value)
                {
                    width = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Compared by reference, so a new view with the same content still counts as a change.
        /// CheckValues reads Material.Name, so the view must not be null when validation runs.
        /// </summary>
        public MaterialView Material
        {
            get { return material; }
            set 
            {
                if (!ReferenceEquals(material, value))
                {
                    material = value;
                    OnPropertyChanged();
                }
            }
        }
        public TreatmentView Treatment
        {
            get { return treatment; }
            set 
            {
                if (!ReferenceEquals(treatment, value))
                {
                    treatment = value;
                    OnPropertyChanged();
                }
            }
        }
        public PaintingView Painting
        {
            get { return painting; }
            set 
            {
                if (!ReferenceEquals(painting, value))
                {
                    painting = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Description
        {
            get { return description; }
            set 
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Comment1
        {
            get { return comment1; }
            set 
            {
                if (comment1 != value)
                {
                    comment1 = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Comment2
        {
            get { return comment2; }
            set 
            {
                if (comment2 != value)
                {
                    comment2 = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Comment3
        {
            get { return comment3; }
            set 
            {
                if (comment3 != value)
                {
                    comment3 = value;
                    OnPropertyChanged();
                }
            }
        }
        public string Comment4
        {
            get { return comment4; }
            set 
            {
                if (comment4 != value)
                {
                    comment4 = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Copied unchanged into Part.Unit by UpdateCam3DHeader.
        /// </summary>
        public Unite Unit
        {
            get { return unit; }
            set 
            {
                if (unit != value)
                {
                    unit = value;
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Copied into Part.PartType on export and read back from it on import.
        /// </summary>
        public string PartType
        {
            get { return partType; }
            set 
            {
                if (partType != value)
                {
                    partType = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Returns true when any check fails and records each failure on the owning part. Remove is
        /// given a freshly built error, so it finds the earlier entry only through CadImportError's
        /// equality. The paired remove and add keep each kind of error in step with the current
        /// values.
        /// </summary>
        public bool CheckValues()
        {
            bool errorDetected = false;
            if (cadPart != null)
            {
                cadPart.Errors.Remove(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.Nomenclature));
                // With contracts enabled, an empty contract alone raises the Nomenclature error.
                // Otherwise the same required-field check as the branch without contracts runs.
                if (Param.Contract)
                {
                    if (string.IsNullOrEmpty(contract))
                    {
                        cadPart.Errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.Nomenclature));
                        errorDetected = true;
                    }
                    else
                    {
                        // Project, drawing, assembly, part and material name must all be
                        // non-empty, and quantity must be positive. For example, contract "C1"
                        // with an empty drawing still raises the error.
                        if (string.IsNullOrEmpty(project) ||
                            string.IsNullOrEmpty(drawing) ||
                            string.IsNullOrEmpty(assembly) ||
                            string.IsNullOrEmpty(part) ||
                            string.IsNullOrEmpty(material.Name) ||
                            quantity <= 0)
                        {
                            cadPart.Errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.Nomenclature));
                            errorDetected = true;
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(project) ||
                        string.IsNullOrEmpty(drawing) ||
                        string.IsNullOrEmpty(assembly) ||
                        string.IsNullOrEmpty(part) ||
                        string.IsNullOrEmpty(material.Name) ||
                        quantity <= 0)
                    {
                        cadPart.Errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.Nomenclature));
                        errorDetected = true;
                    }
                }

                // The profile check runs apart from the Nomenclature check, so both errors can be
                // present at the same time.
                cadPart.Errors.Remove(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.EmptyProfile));
                if (string.IsNullOrEmpty(profile.Name))
                {
                    cadPart.Errors.Add(new CadImportError(CadImportErrorLevel.Error, CadImportErrorMessage.EmptyProfile));
                    errorDetected = true;
                }
            }
            return errorDetected;
        }

        /// <summary>
        /// Rebuilds the Cam3D model from these values. cadPart must not be null, because its header
        /// attributes are read. Parents are created before children, because each child stores its
        /// parent's Id.
        /// </summary>
        public void UpdateCam3DHeader(Cam3D.Cam3D cam3D)
        {
            if (this != null)
            {
                // Clears the model first so that it holds only the entities built below.
                cam3D.Reset();

                Contract                contractDb          = null;
                Project                 projectDb           = null;
                Drawing                 drawingDb           = null;
                Assembly                assemblyDb          = null;
                AssemblyDrawing         assemblyDrawingDb   = null;
                Material                materialDb          = null;
                Treatment               treatmentDb         = null;
                Painting                paintingDb          = null;
                Profile                 profileDb           = null;
                PartProfileItem         profileItemDb       = null;
                AssemblyItem            assemblyItemDb      = null;
                PartAssembly            partAssemblyDb      = null;
                PartItem                partItemDb          = null;
                Part                    partDb              = null;

                // A contract is added only when contracts are enabled and a name is given. The
                // project links to it through ContractId.
                if (Param.Contract && !string.IsNullOrEmpty(Contract))
                {
                    contractDb = new Contract();
                    contractDb.Name = Contract.ToUpper().ToUnicode();
                    cam3D.ProjectStructure.Contracts.Add(contractDb);
                }

                // The project is always added, even without a name. Its name, contract link and
                // attributes are set only when Project is non-empty.
                projectDb = new Project();
                if (!string.IsNullOrEmpty(Project))
                {
                    projectDb.Name = Project.ToUpper().ToUnicode();
                    if (Param.Contract && contractDb != null) projectDb.ContractId = contractDb.Id;
                    // Extra header attributes are keyed by (entity, property) pairs. Description
                    // and comments 1 to 3 are copied only for the keys that are present.
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Project, PlmProperty.Description))) projectDb.Description = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Project, PlmProperty.Description)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Project, PlmProperty.Comment1))) projectDb.Comment1 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Project, PlmProperty.Comment1)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Project, PlmProperty.Comment2))) projectDb.Comment2 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Project, PlmProperty.Comment2)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Project, PlmProperty.Comment3))) projectDb.Comment3 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Project, PlmProperty.Comment3)];
                }
                cam3D.ProjectStructure.Projects.Add(projectDb);

                if (projectDb != null)
                {
                    drawingDb = new Drawing();
                    // The drawing is always added, but it gets its name and its link to the
                    // project only when Drawing is non-empty.
                    if (!string.IsNullOrEmpty(Drawing))
                    {
                        drawingDb.Name = Drawing.ToUpper().ToUnicode();
                        drawingDb.ProjectId = projectDb.Id;
                    }
                    cam3D.ProjectStructure.Drawings.Add(drawingDb);
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Drawing, PlmProperty.Description))) drawingDb.Description = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Drawing, PlmProperty.Description)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Drawing, PlmProperty.Comment1))) drawingDb.Comment1 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Drawing, PlmProperty.Comment1)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Drawing, PlmProperty.Comment2))) drawingDb.Comment2 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Drawing, PlmProperty.Comment2)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Drawing, PlmProperty.Comment3))) drawingDb.Comment3 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Drawing, PlmProperty.Comment3)];
                }

                if (drawingDb != null)
                {
                    // The assembly is always added, even without a name.
                    assemblyDb = new Assembly();
                    if (!string.IsNullOrEmpty(Assembly))
                    {
                        assemblyDb.Name = Assembly.ToUpper().ToUnicode();
                    }
                    cam3D.ProjectStructure.Assemblies.Add(assemblyDb);
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Assembly, PlmProperty.Description))) assemblyDb.Description = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Assembly, PlmProperty.Description)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Assembly, PlmProperty.Comment1))) assemblyDb.Comment1 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Assembly, PlmProperty.Comment1)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Assembly, PlmProperty.Comment2))) assemblyDb.Comment2 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Assembly, PlmProperty.Comment2)];
                    if (cadPart.AdditionnalHeaderAttributes.ContainsKey((PlmEntity.Assembly, PlmProperty.Comment3))) assemblyDb.Comment3 = cadPart.AdditionnalHeaderAttributes[(PlmEntity.Assembly, PlmProperty.Comment3)];
                    
                    // An AssemblyDrawing with quantity 1 ties the assembly to the drawing by the
                    // drawing's Id. It is later used by the assembly item.
                    assemblyDrawingDb = new AssemblyDrawing();
                    assemblyDrawingDb.Quantity = 1;
                    assemblyDrawingDb.DrawingId = drawingDb.Id;
                    assemblyDb.Drawings.Add(assemblyDrawingDb);
                }

                if (Material != null)
                {
                    materialDb = new Material();
                    // The base-data lists receive the Item objects held by the views.
                    materialDb = Material.Item;
                    cam3D.BaseData.Materials.Add(materialDb);
                }

                if (Treatment != null)
                {
                    treatmentDb = new Treatment();
                    treatmentDb = Treatment.Item;
                    cam3D.BaseData.Treatments.Add(treatmentDb);
                }

                if (Painting != null)
                {
                    paintingDb = new Painting();
                    paintingDb = Painting.Item;
                    cam3D.BaseData.Paintings.Add(paintingDb);
                }

                // The profile from the view is added to the base data, and its Id and Type drive
                // the profile item below.
                if (Profile != null)
                {
                    profileItemDb = new PartProfileItem();
                    profileDb = Profile.Item;
                    cam3D.BaseData.Profiles.Add(profileDb);
                }

                if (profileDb != null)
                {
                    profileItemDb = new PartProfileItem();
                    // The profile item carries the profile Id and this nomenclature's Length and
                    // Width.
                    profileItemDb.ProfileId = profileDb.Id;
                    profileItemDb.Length    = Length;
                    profileItemDb.Width     = Width;
                    // Plate sections map to Plate, Unknown sections map to Unknown, and every
                    // other section type maps to Beam.
                    profileItemDb.ProfileType = profileDb.Type == SectionType.Plate ? ProfileType.Plate : (profileDb.Type == SectionType.Unknown ? ProfileType.Unknown : ProfileType.Beam);
                    cam3D.ProfileItems.PartProfileItems.Add(profileItemDb);
                }

                // The part is built only when a profile, a profile item and an assembly all exist.
                if (profileDb != null && profileItemDb != null && assemblyDb != null)
                {
                    partDb = new Part();
                    if (Part != null)
                    {
                        // The part name is stored in upper case. Unlike the project, drawing and
                        // assembly names, it is not passed through ToUnicode.
                        partDb.Name = Part.ToUpper();
                    }
                    partDb.Description = Description;

                    if (materialDb != null) partDb.MaterialId = materialDb.Id;
                    // Treatment and painting are linked only when their names are non-empty, while
                    // the material is linked whatever its name. An empty treatment name, for
                    // example, leaves TreatmentId unset.
                    if (treatmentDb != null && treatmentDb.Name.Length > 0) partDb.TreatmentId = treatmentDb.Id;
                    if (paintingDb != null && paintingDb.Name.Length > 0) partDb.PaintingId = paintingDb.Id;
                    partDb.ProfileItemId = profileItemDb.Id;
                    partDb.Unit = Unit;
                    partDb.PartType = PartType;
                    partDb.Comment1 = Comment1;
                    partDb.Comment2 = Comment2;
                    partDb.Comment3 = Comment3;
                    partDb.Comment4 = Comment4;
                    cam3D.ProjectStructure.Parts.Add(partDb);

                    // The assembly item points at the AssemblyDrawing created with the assembly.
                    assemblyItemDb = new AssemblyItem();
                    assemblyItemDb.AssemblyDrawingId = assemblyDrawingDb.Id;
                    assemblyDb.AssemblyItems.Add(assemblyItemDb);

                    // PartAssembly records the assembly Id and the quantity. One PartItem per unit
                    // follows, indexed from 0, so a quantity of 3 gives items 0, 1 and 2.
                    partAssemblyDb = new PartAssembly(assemblyDb.Id, Quantity);
                    partDb.Assemblies.Add(partAssemblyDb);

                    for (int i = 0; i < Quantity; i++)
                    {
                        partItemDb = new PartItem(i, partAssemblyDb.Id);
                        partDb.PartItems.Add(partItemDb);
                    }
                }
            }
        }

        /// <summary>
        /// Loads values from the first project of a Cam3D model. Fields are written directly, so
        /// neither PropertyChanged nor CheckValues runs. The drawing is the project's first
        /// drawing, the assembly is the first one under that drawing name, and the part is the
        /// first one under both. When a lookup finds nothing, the field keeps its earlier value,
        /// and that value feeds the next lookup.
        /// </summary>
        public void SetWithCam3D(Cam3D.Cam3D cam3D)
        {
            if (cam3D != null)
            {
                if (cam3D.ProjectStructure.Projects?.Count > 0)
                {
                    project =  cam3D.ProjectStructure.Projects[0].Name;
                    if (cam3D.ProjectStructure.Projects[0].GetDrawings()?.Count > 0)       drawing      = cam3D.ProjectStructure.Projects[0].GetDrawings()[0].Name;
                    if (cam3D.ProjectStructure.Projects[0].GetAssemblies(drawing)?.Count > 0)    assembly     = cam3D.ProjectStructure.Projects[0].GetAssemblies(drawing)[0].Name;

                    Part partDb = null;
                    if (cam3D.ProjectStructure.Projects[0].GetParts(drawing, assembly)?.Count > 0)
                    {
                        partDb = cam3D.ProjectStructure.Projects[0].GetParts(drawing, assembly)[0];
                        part = partDb != null ? partDb.Name : null;
                        // The quantity is the count of part items, which matches the one item per
                        // unit written by UpdateCam3DHeader. Three items read back as a quantity
                        // of 3.
                        quantity = partDb.PartItems.Count;
                        // Views are rebuilt from the part's linked profile, treatment and painting
                        // only when each link resolves. Otherwise the current view is kept.
                        if (partDb.GetProfile() != null) profile = partDb.GetProfile().GetView();
                        if (partDb.GetTreatment() != null) treatment = partDb.GetTreatment().GetView();
                        if (partDb.GetPainting() != null) painting = partDb.GetPainting().GetView();
                        description = partDb.Description;
                        partType = partDb.PartType;
                        comment1 = partDb.Comment1;
                        comment2 = partDb.Comment2;
                        comment3 = partDb.Comment3;
                        comment4 = partDb.Comment4;
                        // Length and width come from the part's profile item, which
                        // UpdateCam3DHeader filled from the same two values.
                        length = partDb.GetProfileItem().Length;
                        width = partDb.GetProfileItem().Width;
                    }
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Validation runs only when there is a subscriber. Without a handler, setting Project
        /// leaves the part's error list unchanged. CallerMemberName supplies the setter's property
        /// name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                CheckValues();
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The copy shares the same cadPart, so the CheckValues run by the copy constructor writes
        /// into this part's error list.
        /// </summary>
        public object Clone()
        {
            return new CadImportNomenclature(cadPart, this);
        }
    }
}
