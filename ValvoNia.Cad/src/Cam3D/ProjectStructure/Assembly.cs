/*
 * Represents one assembly of a project structure as a list of child items, and reaches
 * project-level data through base.ItemCam3D. Its parts, part items, drawings, treatments,
 * paintings and toolings are not stored here; they are looked up each time by matching this
 * assembly's id, or the stored drawing, part, treatment and painting ids, against the shared
 * collections. Preview graphics, the graphics model and the view are cached in fields and rebuilt
 * on demand through graphics managers. When a graphics build throws, the exception is caught and
 * the matching cache is left null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Graphics;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Managers;
using ValvoNia.Cad.Graphics.Model;
using Jalvavel.Graphics;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    /// <summary>
    /// The constructors without a clone source add one AssemblyDrawings and one AssemblyItems entry
    /// to the list, so the Drawings and AssemblyItems properties find them by item type. The copy
    /// constructor instead adds clones of the source's entries.
    /// </summary>
    [DebuggerDisplay(
        "ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]"
    )]
    public sealed class Assembly
        : Cam3DList<ICam3DItem>,
            IEquatable<Assembly>,
            ICam3DItemView<AssemblyView>
    {
        #region Constants

        /// <summary>
        /// The assembly products prefix
        /// </summary>
        public const string PFX_ASS_PRODUCTS = "#PROD#";

        #endregion

        #region Fields

        /// <summary>
        /// Read and written only through the Name setter once the object is built, which also keeps
        /// the inherited key in step with it.
        /// </summary>
        private string name;
        private string number; // sequence number
        private string description;
        private int mainPartId; // part id

        /// <summary>
        /// The three free-text comments default to empty strings and are copied only when not null
        /// by the copy constructor.
        /// </summary>
        private string comment1;
        private string comment2;
        private string comment3;

        /// <summary>
        /// Length, width, depth and weight start at -1, which marks a value that has not been set.
        /// </summary>
        private double length;
        private double width;
        private double depth;
        private double weight;
        /// <summary>
        /// DateTime.MinValue marks a delivery date that has not been set.
        /// </summary>
        private DateTime deliveryDate;
        private ExecutionClass executionClass;
        private PreparationDegree preparationGrade;
        private bool isValid; // false if at least one part is not valid.
        /// <summary>
        /// Treatment and painting ids use -1 for none; GetTreatment and GetPainting look them up
        /// only when greater than -1.
        /// </summary>
        private int treatmentId;
        private int paintingId;
        /// <summary>
        /// Cached preview graphics, built by UpdateGraphics or set by SetGraphics, and disposed in
        /// Dispose.
        /// </summary>
        private ProjectPreviewObject graphics;
        /// <summary>
        /// Created lazily by GetView and disposed in Dispose.
        /// </summary>
        private AssemblyView view;
        /// <summary>
        /// Cached graphics model; UpdateGraphicsModel stores a clone of the manager's model, so it
        /// stays usable after the manager is disposed.
        /// </summary>
        private GraphicsModel model;

        #endregion

        #region Properties

        /// <summary>
        /// The setter does nothing when the value is unchanged, so assigning the same name again
        /// never refreshes the key. The default constructor writes the field directly, so a fresh
        /// object keeps whatever key the base class set until a different name is assigned.
        /// </summary>
        public new string Name
        {
            get { return name; }
            set
            {
                if (this.name != value)
                {
                    this.name = value;
                    // L'oggetto assembly (3DServer) si aspetta un nome univoco anche x le 
                    // parti del progetto, quindi aggiungiamo pure qusta info.

                    if (!string.IsNullOrEmpty(value))
                    {
                        // A non-empty name becomes the key and marks it as defined.
                        this.key = value;
                        this.isKeyDefined = true;
                    }
                    else
                    {
                        // An empty or null name falls back to the item type's enum name followed
                        // by the id; for example, type Assembly with id 5 gives the key
                        // "Assembly5", with isKeyDefined false.
                        this.key = Enum.GetName(typeof(ItemType), this.itemType) + id.ToString();
                        this.isKeyDefined = false;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the unit of the main part. With no main part it uses the first linked part from
        /// GetParts, and with no linked parts it returns the enum's default value.
        /// </summary>
        public Unite Unit
        {
            get
            {
                Part part = this.GetMainPart();
                if (part != null)
                    return part.Unit;
                var parts = this.GetParts();
                if (parts != null && parts.Count > 0)
                    return parts[0].Unit;
                return default;
            }
        }

        public string Number
        {
            get { return number; }
            set { number = value; }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public int MainPartId
        {
            get { return mainPartId; }
            set { mainPartId = value; }
        }

        public string Comment1
        {
            get { return this.comment1; }
            set { this.comment1 = value; }
        }

        public string Comment2
        {
            get { return this.comment2; }
            set { this.comment2 = value; }
        }

        public string Comment3
        {
            get { return this.comment3; }
            set { this.comment3 = value; }
        }

        public ExecutionClass ExecutionClass
        {
            get { return this.executionClass; }
            set { this.executionClass = value; }
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }

        public double Width
        {
            get { return width; }
            set { width = value; }
        }

        public double Depth
        {
            get { return depth; }
            set { depth = value; }
        }

        public double Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public DateTime DeliveryDate
        {
            get { return this.deliveryDate; }
            set { this.deliveryDate = value; }
        }

        public PreparationDegree PreparationGrade
        {
            get { return this.preparationGrade; }
            set { this.preparationGrade = value; }
        }

        /// <summary>
        /// I materiali sono validi.
        /// </summary>
        public bool IsValid
        {
            get { return isValid; }
            set { isValid = value; }
        }

        public int TreatmentId
        {
            get { return treatmentId; }
            set { treatmentId = value; }
        }

        public int PaintingId
        {
            get { return paintingId; }
            set { paintingId = value; }
        }

        #region Disegni

        /// <summary>
        /// The getter returns the first child of type AssemblyDrawing, or null if there is none or
        /// it is not an AssemblyDrawings. The setter replaces that child in place, or appends the
        /// value when no such child exists.
        /// </summary>
        public AssemblyDrawings Drawings
        {
            get
            {
                ICam3DItem item = GetItemByType(ItemType.AssemblyDrawing);
                if (item != null)
                    return item as AssemblyDrawings;
                return null;
            }
            set
            {
                int index = GetItemIndexByType(ItemType.AssemblyDrawing);
                if (index > -1)
                    base.SetItem(index, value);
                else
                    base.Add(value);
            }
        }

        #endregion

        #region Sottoassiemi e componenti

        /// <summary>
        /// The same lookup and replace-or-append pattern as Drawings, applied to the child of type
        /// AssemblyItem.
        /// </summary>
        public AssemblyItems AssemblyItems
        {
            get
            {
                ICam3DItem item = GetItemByType(ItemType.AssemblyItem);
                if (item != null)
                    return item as AssemblyItems;
                return null;
            }
            set
            {
                int index = GetItemIndexByType(ItemType.AssemblyItem);
                if (index > -1)
                    base.SetItem(index, value);
                else
                    base.Add(value);
            }

        }

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Every scalar gets its "not set" marker (-1 for ids and sizes, empty strings, MinValue
        /// for the date). Validity starts true, and the two child collections are added so that
        /// their properties never start empty.
        /// </summary>
        public Assembly()
            : base(ItemType.Assembly)
        {
            name = string.Empty;
            number = string.Empty;
            description = string.Empty;
            mainPartId = -1;
            comment1 = string.Empty;
            comment2 = string.Empty;
            comment3 = string.Empty;
            length = -1.0d;
            width = -1.0d;
            depth = -1.0d;
            weight = -1.0d;
            deliveryDate = DateTime.MinValue;
            isValid = true;
            treatmentId = -1;
            paintingId = -1;
            base.Add(new AssemblyDrawings());
            base.Add(new AssemblyItems());
        }

        /// <summary>
        /// Chains to the default constructor first, so the two child collections exist before the
        /// name is set.
        /// </summary>
        public Assembly(string name)
            : this()
        {
            // Sets the name through the Name setter, so the key and isKeyDefined follow it.
            this.Name = name;
        }

        /// <summary>
        /// Copies the fields of the source one by one. Treatment and painting ids, main part id,
        /// dates and enums are copied as they are. Null strings in the source leave the field at
        /// its default of null here, since the default constructor does not run.
        /// </summary>
        public Assembly(Assembly clone)
            : base(clone)
        {
            this.mainPartId = clone.MainPartId;

            // string.Clone returns the same string instance, so these assignments share the
            // source's strings.
            if (clone.Name != null)
                this.name = (string)clone.Name.Clone();

            if (clone.Number != null)
                this.number = (string)clone.Number.Clone();

            if (clone.Description != null)
                this.description = (string)clone.Description.Clone();

            if (clone.Comment1 != null)
                this.comment1 = (string)clone.Comment1.Clone();

            if (clone.Comment2 != null)
                this.comment2 = (string)clone.Comment2.Clone();

            if (clone.Comment3 != null)
                this.comment3 = (string)clone.Comment3.Clone();

            // The sizes and weight are copied only when greater than -1, the "not set" marker;
            // otherwise the field keeps that marker.
            this.length = -1.0d;
            this.width = -1.0d;
            this.depth = -1.0d;
            this.weight = -1.0d;
            if (clone.Length > -1.0d)
                this.length = clone.Length;

            if (clone.Width > -1.0d)
                this.width = clone.Width;

            if (clone.Depth > -1.0d)
                this.depth = clone.Depth;

            if (clone.Weight > -1.0d)
                this.weight = clone.Weight;

            this.executionClass = clone.ExecutionClass;
            this.preparationGrade = clone.PreparationGrade;
            this.deliveryDate = clone.DeliveryDate;
            this.isValid = clone.IsValid;
            this.treatmentId = clone.TreatmentId;
            this.paintingId = clone.PaintingId;

            // Each child of the source is cloned and appended, so the drawings and items
            // collections of the copy are new objects and edits to them do not reach the source.
            for (int i = 0; i < clone.Count; i++)
                this.Add((ICam3DItem)clone[i].Clone());
        }

        #endregion

        #region Methods

        /// <summary>
        /// Deep copy through the copy constructor, including clones of every child item.
        /// </summary>
        public override object Clone() { return new Assembly(this); }

        #region Conversions

        #region Operators

        #region Equals

        /// <summary>
        /// Two assemblies are equal when both are null, or when their Name and Description match
        /// with ordinal string equality; ids, sizes and children are not compared. The casts to
        /// object keep the null checks from calling this operator again.
        /// </summary>
        public static bool operator ==(Assembly left, Assembly right)
        {
            if ((object)left == null && (object)right == null) return true;
            if ((object)left == null) return false;
            if ((object)right == null) return false;
            return left.Name == right.Name && left.Description == right.Description;
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(Assembly left, Assembly right) { return !(left == right); }

        #endregion

        #endregion

        #region Inherited

        /// <summary>
        /// Both Equals overloads defer to the == operator; the object overload returns false for
        /// null and for objects of any other type.
        /// </summary>
        public bool Equals(Assembly other) { return this == other; }
        public override bool Equals(object other) { return other is Assembly && this == (Assembly)other; }
        public override int GetHashCode() { return base.GetHashCode(); }

        #endregion

        #endregion

        #region Disposable

        /// <summary>
        /// Disposes the view and then the preview graphics before the base list. Each field is set
        /// to null after disposal, so a second call skips them.
        /// </summary>
        public override void Dispose()
        {
            if (view != null)
                view.Dispose();
            view = null;

            if (graphics != null)
                graphics.Dispose();
            graphics = null;

            base.Dispose();
        }

        #endregion

        #region ICam3DItem

        #region Graphics
        /// <summary>
        /// The cache is cleared before the build. If the manager throws, or returns something that
        /// is not a ProjectPreviewObject, the cache stays null. The parameter, which shadows the
        /// field, is passed to the manager and is not stored directly.
        /// </summary>
        public void UpdateGraphics(ProjectPreviewObject graphics = null)
        {
            try
            {
                this.graphics = null;

                // Uses the Cam3D.Graphics AssemblyGraphicsManager, a different class from the one
                // that GetGraphicsManager creates.
                Jalvavel.Graphics.GraphicsObject go = new ValvoNia.Cad.Cam3D.Graphics.AssemblyGraphicsManager(this, graphics)
                    .GetGraphicsObject();
                if (go != null)
                    this.graphics = go as ProjectPreviewObject;
            }
            catch { }
        }

        /// <summary>
        /// Returns the cache, building it first when forced or when it is still null. A failed
        /// build therefore makes each later call try again.
        /// </summary>
        public ProjectPreviewObject GetGraphics(bool forceUpdate = false, ProjectPreviewObject graphics = null)
        {
            if (forceUpdate || this.graphics == null)
                UpdateGraphics(graphics);
            return this.graphics;
        }

        /// <summary>
        /// Replaces the cache without disposing the previous graphics object.
        /// </summary>
        public void SetGraphics(ProjectPreviewObject graphics) { this.graphics = graphics; }
        #endregion

        #region GraphicsData

        /// <summary>
        /// With update false, returns the cached model's datasource when a model exists. Otherwise
        /// it rebuilds the model with default mode and Unknown level and returns its datasource, or
        /// null if the build failed.
        /// </summary>
        public GraphicsData GetGraphicsData(bool update = true)
        {
            if (this.model != null && !update)
                return this.model.Datasource;
            this.UpdateGraphicsModel(UpdateMode.Default, RepresentationLevel.Unknown);
            if (this.model != null)
                return this.model.Datasource;
            return null;
        }

        #endregion

        #region GraphicsModel

        /// <summary>
        /// update defaults to true, so every call with default arguments rebuilds the model. Pass
        /// false to reuse the cache when it exists.
        /// </summary>
        public GraphicsModel GetGraphicsModel(UpdateMode updateMode = UpdateMode.Default,
            RepresentationLevel level = RepresentationLevel.Unknown, bool update = true)
        {
            if (this.model == null || update)
                this.UpdateGraphicsModel(updateMode, level);
            return this.model;
        }

        /// <summary>
        /// Clears the model first, so any failure leaves it null. The manager is disposed in the
        /// finally block even when Update throws. The outer catch then discards the exception.
        /// </summary>
        public void UpdateGraphicsModel(UpdateMode updateMode = UpdateMode.Default,
            RepresentationLevel level = RepresentationLevel.Unknown)
        {
            ValvoNia.Cad.Graphics.Managers.GraphicsManager manager = null;
            try
            {
                this.model = null;
                manager = GetGraphicsManager();
                try
                {
                    if (manager != null)
                    {
                        manager.Update(updateMode, level);
                        if (manager.Model != null)
                            this.model = (GraphicsModel)manager.Model.Clone();
                    }
                }
                finally
                {
                    if (manager != null) manager.Dispose();
                }
            }
            catch { }
        }

        public void SetGraphicsModel(GraphicsModel model) { this.model = model; }

        #endregion

        /// <summary>
        /// Calls GetParts and discards the result before creating a new manager for this assembly.
        /// The caller owns the returned manager and must dispose it, as UpdateGraphicsModel does.
        /// </summary>
        public ValvoNia.Cad.Graphics.Managers.GraphicsManager GetGraphicsManager()
        {
            this.GetParts();
            return new ValvoNia.Cad.Graphics.Managers.AssemblyGraphicsManager(this);
        }

        #endregion
        #endregion

        #region Methods

        #region Guid

        /// <summary>
        /// Returns null when there are no assembly items. Otherwise it returns a list of the
        /// non-null GUIDs, one per item and in item order, which may be empty.
        /// </summary>
        public List<AssemblyGuid> GetGUIDs()
        {
            List<AssemblyGuid> result = null;

            if (this.AssemblyItems != null && AssemblyItems.Count > 0)
            {
                result = new List<AssemblyGuid>();

                foreach (AssemblyItem assemblyItem in this.AssemblyItems)
                {
                    AssemblyGuid assemblyGuid = assemblyItem.GetGUID();
                    if (assemblyGuid != null)
                        result.Add(assemblyGuid);
                }
            }
            return result;
        }

        /// <summary>
        /// Collects the non-empty external GUID strings, returning null instead of an empty list;
        /// duplicates are kept.
        /// </summary>
        public List<string> GetExternalGUIDs()
        {
            List<string> list = new List<string>();
            List<AssemblyGuid> guids = GetGUIDs();
            if (guids != null)
            {
                foreach (AssemblyGuid guid in guids)
                {
                    if (!string.IsNullOrEmpty(guid.ExternalGuid))
                        list.Add(guid.ExternalGuid);
                }
            }
            return (list.Count > 0) ? list : null;
        }

        /// <summary>
        /// Same pattern as GetExternalGUIDs, applied to the internal GUID of each item.
        /// </summary>
        public List<string> GetInternalGUIDs()
        {
            List<string> list = new List<string>();
            List<AssemblyGuid> guids = GetGUIDs();
            if (guids != null)
            {
                foreach (AssemblyGuid guid in guids)
                {
                    if (!string.IsNullOrEmpty(guid.InternalGuid))
                        list.Add(guid.InternalGuid);
                }
            }
            return (list.Count > 0) ? list : null;
        }

        /// <summary>
        /// Same pattern as GetExternalGUIDs, applied to the external id of each item.
        /// </summary>
        public List<string> GetExternalIDs()
        {
            List<string> list = new List<string>();
            List<AssemblyGuid> guids = GetGUIDs();
            if (guids != null)
            {
                foreach (AssemblyGuid guid in guids)
                {
                    if (!string.IsNullOrEmpty(guid.ExternalId))
                        list.Add(guid.ExternalId);
                }
            }
            return (list.Count > 0) ? list : null;
        }

        /// <summary>
        /// Returns the first item GUID whose ExternalGuid equals the argument by ordinal
        /// comparison. A null argument matches a GUID whose ExternalGuid is null.
        /// </summary>
        public AssemblyGuid GetExternalGUID(string guid)
        {
            if (this.AssemblyItems != null && this.AssemblyItems.Count > 0)
            {
                foreach (AssemblyItem item in this.AssemblyItems)
                {
                    AssemblyGuid assemblyGuid = item.GetGUID();
                    if (assemblyGuid != null)
                    {
                        if (assemblyGuid.ExternalGuid == guid)
                            return assemblyGuid;
                    }
                }
            }
            return null;
        }

        #endregion

        #region Parts

        /// <summary>
        /// Scans every part in the project structure and keeps those with an association whose
        /// AssemblyId equals this id. A part is added once per such association, so two
        /// associations add it twice. Returns null without base.ItemCam3D, and an empty list when
        /// nothing matches.
        /// </summary>
        public List<Part> GetParts()
        {
            if (base.ItemCam3D != null)
            {
                List<Part> result = new List<Part>();
                foreach (Part part in base.ItemCam3D.ProjectStructure.Parts)
                {
                    foreach (PartAssembly association in part.Assemblies)
                    {
                        if (association.AssemblyId == this.id)
                            result.Add(part);
                    }
                }
                return result;
            }
            return null;
        }

        /// <summary>
        /// Returns the first part that is both linked to this assembly and named exactly partName,
        /// or null.
        /// </summary>
        public Part GetPart(string partName)
        {
            if (base.ItemCam3D != null)
            {
                foreach (Part part in base.ItemCam3D.ProjectStructure.Parts)
                {
                    foreach (PartAssembly association in part.Assemblies)
                    {
                        if (association.AssemblyId == this.id && part.Name == partName)
                            return part;
                    }
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// A main part id of -1 or lower means no main part; otherwise the id is resolved against
        /// the project's parts.
        /// </summary>
        public Part GetMainPart()
        {
            if (this.mainPartId > -1)
            {
                if (base.ItemCam3D != null)
                    return base.ItemCam3D.ProjectStructure.Parts.GetItemById(this.mainPartId);
            }
            return null;
        }

        /// <summary>
        /// Returns null without base.ItemCam3D or without a parts collection. The Contains check
        /// removes the repeats that GetParts yields for a part with several associations.
        /// </summary>
        public List<Part> GetSecondaries()
        {
            if (base.ItemCam3D != null)
            {
                List<Part> result = new List<Part>();

                if (ItemCam3D.ProjectStructure.Parts != null)
                {
                    foreach (Part part in this.GetParts())
                    {
                        // Every part of this assembly except the main one is taken, each once;
                        // with no main part set the list is empty.
                        if (part.Id != this.mainPartId && this.mainPartId > -1 && mainPartId != -1 && !result.Contains(part))
                            result.Add(part);
                    }
                    return result;
                }
                return null;
            }
            return null;
        }

        #endregion

        #region Parts Items (Fabbricati/Acquistati)

        /// <summary>
        /// Never returns null; without base.ItemCam3D or linked parts the list is empty. A part
        /// item is kept when its PartAssemblyId equals the id of one of its part's associations to
        /// this assembly. For example, association 12 links part 4 to this assembly, so part 4's
        /// items with PartAssemblyId 12 are kept and the rest are not.
        /// </summary>
        public List<PartItem> GetPartItems()
        {
            var result = new List<PartItem>();
            if (base.ItemCam3D != null)
            {
                var parts = GetParts();
                if (parts != null && parts.Count > 0)
                {
                    foreach (Part part in parts)
                    {
                        if (part.PartItems != null && part.PartItems.Count > 0)
                        {
                            foreach (PartItem partItem in part.PartItems)
                            {
                                foreach (PartAssembly association in part.Assemblies)
                                {
                                    if (association.AssemblyId == this.id && partItem.PartAssemblyId == association.Id)
                                        result.Add(partItem);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        #endregion

        #region Drawings

        /// <summary>
        /// Resolves each stored drawing link through the project's drawings by DrawingId. Links
        /// with no matching drawing are skipped, so the result can be shorter than Drawings.
        /// </summary>
        public List<Drawing> GetDrawings()
        {
            if (this.Drawings != null)
            {
                if (base.ItemCam3D != null)
                {
                    List<Drawing> result = new List<Drawing>();
                    foreach (AssemblyDrawing assemblyDrawing in this.Drawings)
                    {
                        Drawing drawing = base.ItemCam3D.ProjectStructure.Drawings.GetItemById(assemblyDrawing.DrawingId);
                        if (drawing != null) result.Add(drawing);
                    }
                    return result;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Returns the first resolved drawing whose name matches exactly, or null.
        /// </summary>
        public Drawing GetDrawing(string drawingName)
        {
            if (this.Drawings != null)
            {
                if (base.ItemCam3D != null)
                {
                    foreach (AssemblyDrawing assemblyDrawing in this.Drawings)
                    {
                        Drawing drawing = base.ItemCam3D.ProjectStructure.Drawings.GetItemById(assemblyDrawing.DrawingId);
                        if (drawing != null && drawing.Name == drawingName) return drawing;
                    }
                    return null;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Resolves only the first link. If that id has no matching drawing it returns null, even
        /// when later links would resolve.
        /// </summary>
        public Drawing GetFirstDrawing()
        {
            if (this.Drawings != null && this.Drawings.Count > 0)
            {
                if (base.ItemCam3D != null)
                {
                    AssemblyDrawing oAssemblyDrawing = this.Drawings[0];
                    return base.ItemCam3D.ProjectStructure.Drawings.GetItemById(oAssemblyDrawing.DrawingId);
                }
            }
            return null;
        }

        /// <summary>
        /// The project is reached through the first drawing, so an assembly without a resolvable
        /// first drawing has no project.
        /// </summary>
        public Project GetProject()
        {
            if (base.ItemCam3D != null)
            {
                Drawing drawing = GetFirstDrawing();
                if (drawing != null)
                    return drawing.GetProject();
            }
            return null;
        }

        /// <summary>
        /// Follows GetProject and then asks the project for its contract; either step yielding null
        /// gives null.
        /// </summary>
        public Contract GetContract()
        {
            if (base.ItemCam3D != null)
            {
                Project project = GetProject();
                if (project != null)
                    return project.GetContract();
            }
            return null;
        }

        #endregion

        #region BaseData

        /// <summary>
        /// Looks up the treatment by id in the base data, only when an id greater than -1 is set.
        /// </summary>
        public Treatment GetTreatment()
        {
            if (this.treatmentId > -1)
            {
                if (base.ItemCam3D != null)
                    return base.ItemCam3D.BaseData.Treatments.GetItemById(this.treatmentId);
            }
            return null;
        }

        /// <summary>
        /// Same as GetTreatment, using the paintings of the base data.
        /// </summary>
        public Painting GetPainting()
        {
            if (this.paintingId > -1)
            {
                if (base.ItemCam3D != null)
                    return base.ItemCam3D.BaseData.Paintings.GetItemById(this.paintingId);
            }
            return null;
        }

        #endregion

        #region Toolings (Assemblies)

        /// <summary>
        /// Returns the toolings collection whose AssemblyId equals this id. When none exists, it
        /// creates an empty one and adds it to the shared collection, so later calls return that
        /// same object. Only returns null without base.ItemCam3D.
        /// </summary>
        public AssemblyToolings GetToolings()
        {
            if (base.ItemCam3D != null)
            {
                foreach (AssemblyToolings toolings in base.ItemCam3D.Toolings.Assemblies)
                {
                    if (toolings.AssemblyId == this.id)
                        return toolings;
                }
                // Create if not in the collection
                AssemblyToolings result = new AssemblyToolings(this.id);
                base.ItemCam3D.Toolings.Assemblies.Add(result);
                return result;
            }
            return null;
        }

        public void AddToolings(IEnumerable<AssemblyTooling> toolings)
        {
            AddToolings<AssemblyTooling>(toolings);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null sequence and skips null entries. Each tooling
        /// goes through AddTooling, which looks up the toolings collection again.
        /// </summary>
        public void AddToolings<T>(IEnumerable<T> toolings) where T : AssemblyTooling
        {
            if (toolings == null)
                throw new ArgumentNullException("toolings");
            foreach (T tooling in toolings)
            {
                if (tooling != null)
                {
                    AddTooling(tooling);
                }
            }
        }

        /// <summary>
        /// Does nothing without base.ItemCam3D. Otherwise the tooling is added to this assembly's
        /// collection, creating that collection if needed.
        /// </summary>
        public void AddTooling(AssemblyTooling tooling)
        {
            if (base.ItemCam3D != null)
            {
                AssemblyToolings result = GetToolings();
                if (result != null)
                    result.Add(tooling);
            }
        }

        /// <summary>
        /// Cambia una lavorazione da parziale a automatica oppure viceversa
        /// </summary>
        /// <param name="oldTooling">La vecchia lavorazione da eliminare</param>
        /// <param name="newTooling">La nuova lavorazione da aggiungere</param>
        public void ConvertTooling(AssemblyTooling oldTooling, AssemblyTooling newTooling)
        {
            // Acts only when an entry with oldTooling's id exists. That entry is removed and a
            // clone of newTooling is added under the old id, so references by id stay valid. The
            // newTooling object itself is not added. If no entry matches, nothing changes.
            if (base.ItemCam3D != null)
            {
                AssemblyToolings result = GetToolings();
                if (result != null)
                {
                    AssemblyTooling tooling = result.GetItemById(oldTooling.Id);
                    if (tooling != null)
                    {
                        result.Remove(tooling);
                        tooling = (AssemblyTooling)newTooling.Clone();
                        tooling.Id = oldTooling.Id;
                        AddTooling(tooling);
                    }
                }
            }

        }

        /// <summary>
        /// GetToolings can create and register an empty collection as a side effect, even though
        /// there is then nothing to clear. Which entries go is decided by the collection's
        /// ClearToolings for the given origin.
        /// </summary>
        public void ClearToolings(ToolingOrigin origin)
        {
            AssemblyToolings toolings = GetToolings();
            if (toolings != null)
            {
                if (toolings.Count > 0) toolings.ClearToolings(origin);
            }
            
        }

        /// <summary>
        /// Maps each part item of this assembly to the toolings of its part, keeping only the given
        /// type, or all types for Unknown. Items without ItemObjectParent, and items whose part has
        /// no toolings, get no entry. Several items of one part each get their own filtered list.
        /// </summary>
        public Dictionary<PartItem, List<PartTooling>> GetPartToolings(ToolingType toolingType = ToolingType.Unknown)
        {
            var result = new Dictionary<PartItem, List<PartTooling>>();
            if (base.ItemCam3D != null)
            {
                var partItems = this.GetPartItems();
                if (partItems != null && partItems.Count > 0)
                {
                    foreach (var item in partItems)
                    {
                        if (item.ItemObjectParent != null)
                        {
                            var partToolings = item.GetPart().GetToolings();
                            if (partToolings != null)
                            {
                                var list = new List<PartTooling>();
                                foreach (PartTooling tooling in partToolings)
                                {
                                    if (toolingType == ToolingType.Unknown || tooling.ToolingType == toolingType)
                                        list.Add(tooling);
                                }
                                result[item] = list;
                            }
                        }
                    }
                }
            }                
            return result;
        }
        #endregion

        #region Welds (Assemblies)

        /// <summary>
        /// Returns the live weld list of the toolings, so changes to it reach the collection;
        /// returns null when the list is empty or missing.
        /// </summary>
        public List<AssemblyWeld> GetWelds()
        {
            AssemblyToolings toolings = this.GetToolings();
            if (toolings != null)
            {
                if (toolings.Welds != null && toolings.Welds.Count > 0)
                    return toolings.Welds;
            }
            return null;
        }

        /// <summary>
        /// Keeps welds that touch the main part on either side. With main part id 7, welds (7, 3)
        /// and (3, 7) are kept and (3, 4) is not. Returns null when no main part exists or nothing
        /// matches.
        /// </summary>
        public List<AssemblyWeld> GetMainPartWelds()
        {
            AssemblyToolings toolings = this.GetToolings();
            if (toolings != null)
            {
                if (toolings.Welds != null && toolings.Welds.Count > 0)
                {
                    Part mainPart = this.GetMainPart();
                    if (mainPart != null)
                    {
                        List<AssemblyWeld> result = new List<AssemblyWeld>();
                        foreach (AssemblyWeld weld in toolings.Welds)
                        {
                            if (weld.MainPartId == mainPart.Id || (weld.SecondaryPartId > -1 && weld.SecondaryPartId == mainPart.Id))
                                result.Add(weld);
                        }
                        return (result.Count > 0) ? result : null;
                    }                    
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps welds in which the main part appears on neither side. With main part id 7, weld
        /// (3, 4) and weld (3, -1) are kept, and (7, 3) is not. Returns null when no main part
        /// exists or nothing matches.
        /// </summary>
        public List<AssemblyWeld> GeSecondaryPartsWelds()
        {
            AssemblyToolings toolings = this.GetToolings();
            if (toolings != null)
            {
                if (toolings.Welds != null && toolings.Welds.Count > 0)
                {
                    Part mainPart = this.GetMainPart();
                    if (mainPart != null)
                    {
                        List<AssemblyWeld> result = new List<AssemblyWeld>();
                        foreach (AssemblyWeld weld in toolings.Welds)
                        {
                            if (weld.MainPartId != mainPart.Id && weld.SecondaryPartId != mainPart.Id)
                                result.Add(weld);
                        }
                        return (result.Count > 0) ? result : null;                        
                    }
                }
            }
            return null;
        }
        #endregion

        #region View

        /// <summary>
        /// Creates the view on first use and returns the same instance until SetView or Dispose
        /// replaces it.
        /// </summary>
        public AssemblyView GetView()
        {
            if (view == null)
                view = new AssemblyView(this);
            return view;
        }

        /// <summary>
        /// Replaces the cached view without disposing the previous one; passing null makes the next
        /// GetView create a new view.
        /// </summary>
        public void SetView(AssemblyView view)
        {
            if (!object.ReferenceEquals(view, this.view))
                this.view = view;
        }

        #endregion

        #endregion
    }
}
