/*
 * Wraps a Part in a bindable view that exposes the part's own fields and also the fields of its
 * profile, material, treatment, painting, profile item, project and single assembly structure,
 * with defaults when a link is missing. Populate builds child views for the links that exist and
 * subscribes to their change events, which are re-raised under this view's property names; Clear
 * unsubscribes, disposes and drops them again. Tooling edits go through the Part, then the whole
 * toolings list view is rebuilt and swapped in by SetToolingsView. Every notification passes
 * through the OnPropertyChanged override, which makes sure the event args carry at least one
 * ItemViewPropertyChanged entry and tags the last entry with this part's Id.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.Toolings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.ProjectStructure
{
    public class PartView : Cam3DItemView<Part>, ICloneable, IDisposable, INotifyPropertyChanged
    {
        public string Name { get => Item.Name; set => Item.Name = value; }
        public string Description { get => Item.Description; set => Item.Description = value; }
        /// <summary>
        /// Enum.ToObject turns any int into the enum type, so an int with no named member is stored
        /// as that raw value rather than rejected.
        /// </summary>
        public int UnitValue { get => (int)Item.Unit; set => Item.Unit = (Base.Enums.Unite)Enum.ToObject(typeof(Base.Enums.Unite), value); }
        public Base.Enums.Unite Unit { get => Item.Unit; set => Item.Unit = value; }
        public string Comment1 { get => Item.Comment1; set => Item.Comment1 = value; }
        public string Comment2 { get => Item.Comment2; set => Item.Comment2 = value; }
        public string Comment3 { get => Item.Comment3; set => Item.Comment3 = value; }
        public string Comment4 { get => Item.Comment4; set => Item.Comment4 = value; }
        /// <summary>
        /// The getter returns null when the part has no profile, and the setter does nothing in
        /// that case; the same pattern holds for the material, treatment, painting and project
        /// names below.
        /// </summary>
        public string ProfileName { get => Item.GetProfile()?.Name; set { if (Item.GetProfile() != null) Item.GetProfile().Name = value; } }
        public string MaterialName { get => Item.GetMaterial()?.Name; set { if (Item.GetMaterial() != null) Item.GetMaterial().Name = value; } }
        public string TreatmentName { get => Item.GetTreatment()?.Name; set { if (Item.GetTreatment() != null) Item.GetTreatment().Name = value; } }
        public string PaintingName { get => Item.GetPainting()?.Name; set { if (Item.GetPainting() != null) Item.GetPainting().Name = value; } }
        /// <summary>
        /// With no profile item, the getter returns ProfileType.Unknown and the length and width
        /// getters return 0, and all three setters are ignored.
        /// </summary>
        public ProfileType ProfileItemType { get => ((Item.GetPartProfileItem() != null) ? Item.GetPartProfileItem().ProfileType : ProfileType.Unknown); set { if (Item.GetPartProfileItem() != null ) Item.GetPartProfileItem().ProfileType = value;} }
        public double ProfileItemLength { get => (Item.GetPartProfileItem() != null) ? Item.GetPartProfileItem().Length : 0; set { if (Item.GetPartProfileItem() != null) Item.GetPartProfileItem().Length = value; } }
        public double ProfileItemWidth { get => (Item.GetPartProfileItem() != null) ? Item.GetPartProfileItem().Width : 0; set { if (Item.GetPartProfileItem() != null) Item.GetPartProfileItem().Width = value; } }
        public string ProjectName { get => Item.GetProject()?.Name; set { if (Item.GetProject() != null) Item.GetProject().Name = value; } }
        /// <summary>
        /// These four properties go through Structure, which is non-null only when exactly one
        /// structure is present; with none or several, the getters return null or 0 and the setters
        /// are ignored.
        /// </summary>
        public string DrawingName { get => Structure != null ? Structure.DrawingName : null ; set { if (Structure != null ) Structure.DrawingName = value;} }
        public int AssemblyQuantity { get => Structure != null ? Structure.AssemblyDrawingQuantity : 0; set { if (Structure != null ) Structure.AssemblyDrawingQuantity = value; } }
        public string AssemblyName { get => Structure != null ? Structure.AssemblyName : null ; set { if (Structure != null ) Structure.AssemblyName = value;} }
        public int PartQuantity { get => Structure != null ? Structure.PartAssemblyQuantity : 0; set { if (Structure != null ) Structure.PartAssemblyQuantity = value; } }
        /// <summary>
        /// Read-only total number of this part across its structures, as parts per assembly times
        /// assemblies per drawing.
        /// </summary>
        public int Quantity
        {
            get
            {
                // A single structure gives its own product: 2 parts per assembly in 3 assemblies
                // gives 6.
                if (Structure != null)
                    return Structure.PartAssemblyQuantity * Structure.AssemblyDrawingQuantity;
                else
                {
                    // With several structures the products are summed: (2 × 3) and (1 × 4) give 6
                    // + 4 = 10; with no structures view the total stays 0.
                    int total = 0;
                    if (structures != null)
                    {
                        // A null view list is replaced by an empty one, so the loop adds nothing
                        // and 0 is returned.
                        foreach(PartStructureView structure in structures.GetViewList() ?? new List<PartStructureView>())
                        {
                            total += structure.PartAssemblyQuantity * structure.AssemblyDrawingQuantity;
                        }
                    }
                    return total;
                }
            }
        }
        /// <summary>
        /// These setters store the view as given without attaching any event handler; Clear still
        /// unsubscribes and disposes whatever view is stored.
        /// </summary>
        public BaseData.ProfileView Profile { get => profile; set => profile = value; }
        public MaterialView Material { get => material; set => material = value; }
        public TreatmentView Treatment { get => treatment; set => treatment = value; }
        public PaintingView Painting { get => painting; set => painting = value; }
        public PartProfileItemView ProfileItem { get => profileItem; set => profileItem = value; }
        public ProjectView Project { get => project; set => project = value; }
        public PartStructuresView Structures { get => structures; set => structures = value; }
        /// <summary>
        /// Exposes the structure only when the list holds exactly one entry; the setter replaces
        /// slot 0 only in that case and is silently ignored otherwise.
        /// </summary>
        public PartStructureView Structure { get => structures?.Count == 1 ? structures.GetItemView(0) : null; set { if (structures?.Count == 1) Structures.SetViewItem(0, value); } }
        public Toolings.PartToolingsView Toolings { get => toolings; set => toolings = value; }

        #region Variables
        /// <summary>
        /// Child views owned by this view: they are created in Populate only for links the part
        /// actually has, so each may be null, and Clear disposes them.
        /// </summary>
        BaseData.ProfileView profile;
        BaseData.MaterialView material;
        BaseData.TreatmentView treatment;
        BaseData.PaintingView painting;
        ProfileItems.PartProfileItemView profileItem;
        ValvoNia.Cad.Cam3D.ProjectStructure.ProjectView project;
        PartStructuresView structures;
        Toolings.PartToolingsView toolings;
        #endregion variables


        public PartView(Part item) : base(item)
        {
        }
        public PartView(PartView clone) : base(clone)
        {

        }
        /// <summary>
        /// Each child handler passes the child's changed property name together with the name of
        /// the PartView property that exposes that child.
        /// </summary>
        protected virtual void ProfilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(ProfileName));
        }
        protected virtual void MaterialPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(MaterialName));
        }
        protected virtual void TreatmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(TreatmentName));
        }
        protected virtual void PaintingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(PaintingName));
        }
        protected virtual void ProfileItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(ProfileItemType));
        }
        protected virtual void ProjectPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(ProjectName));
        }
        /// <summary>
        /// List changes of the structures are forwarded with the change type and the affected index
        /// under the Structures name.
        /// </summary>
        protected virtual void StructuresListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(Structures), e.ListChangedType, e.NewIndex);
        }
        protected virtual void StructuresPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName, nameof(Structures));
        }
        protected virtual void ToolingsListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            this.RaisePropertyChanged(nameof(Toolings), e.ListChangedType, e.NewIndex);
        }
        protected virtual void ToolingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Unlike the other property handlers, the original event args are passed along as
            // well.
            this.RaisePropertyChanged(e.PropertyName, nameof(Toolings), e);
        }
        /// <summary>
        /// The copy constructor hands the source view to the base constructor; the child view
        /// fields are not copied here.
        /// </summary>
        public override object Clone()
        {
            return new PartView(this);
        }
        /// <summary>
        /// The base population runs first; a null part gets no child views.
        /// </summary>
        protected override void Populate(Part part)
        {
            base.Populate(part);
            if (part != null)
            {
                if (part.GetProfile() != null)
                {
                    profile = part.GetProfile().GetView();
                    profile.PropertyChanged += ProfilePropertyChanged;
                }
                if (part.GetMaterial() != null)
                {
                    material = part.GetMaterial().GetView();
                    material.PropertyChanged += MaterialPropertyChanged;
                }
                if (part.GetTreatment() != null)
                {
                    treatment = part.GetTreatment().GetView();
                    treatment.PropertyChanged += TreatmentPropertyChanged;
                }
                if (part.GetPainting() != null)
                {
                    painting = part.GetPainting().GetView();
                    painting.PropertyChanged += PaintingPropertyChanged;
                }
                if (part.GetPartProfileItem() != null)
                {
                    profileItem = part.GetPartProfileItem().GetView();
                    profileItem.PropertyChanged += ProfileItemPropertyChanged;
                }
                if (part.GetProject() != null)
                {
                    project = part.GetProject().GetView();
                    project.PropertyChanged += ProjectPropertyChanged;
                }
                // The structures view is built only when the part has at least one assembly, so a
                // part without assemblies leaves Structures null and Quantity returns 0.
                if (part.Assemblies?.Count > 0)
                {
                    // Part is cast to the interface for the structures list so that the matching
                    // GetView overload returns a PartStructuresView.
                    structures = ((ICam3DListView<PartStructuresView, PartStructureView>)part).GetView();
                    structures.ListChanged += StructuresListChanged;
                    structures.PropertyChanged += StructuresPropertyChanged;
                }
                // As with the structures, the toolings view exists only when the part already has
                // toolings; it is created later by SetToolingsView when one is added.
                if (part.GetToolings()?.Count > 0)
                {
                    toolings = ((ICam3DListView<PartToolingsView, PartToolingView>)part).GetView();
                    toolings.ListChanged += ToolingsListChanged;
                    toolings.PropertyChanged += ToolingsPropertyChanged;
                }
            }
        }
        /// <summary>
        /// Each handler is removed before its view is disposed, so nothing raised during or after
        /// disposal reaches this view; the fields are nulled and the base is cleared last.
        /// </summary>
        protected override void Clear()
        {
            if (profile != null)
            {
                profile.PropertyChanged -= ProfilePropertyChanged;
                profile.Dispose(); 
                profile = null;
            }
            if (material != null)
            {
                material.PropertyChanged -= MaterialPropertyChanged;
                material.Dispose();
                material = null;
            }
            if (treatment != null)
            {
                treatment.PropertyChanged -= TreatmentPropertyChanged;
                treatment.Dispose();
                treatment = null;
            }
            if (painting != null)
            {
                painting.PropertyChanged -= PaintingPropertyChanged;
                painting.Dispose();
                painting = null;
            }
            if (profileItem != null)
            {
                profileItem.PropertyChanged -= ProfileItemPropertyChanged;
                profileItem.Dispose();
                profileItem = null;
            }
            if (project != null)
            {
                project.PropertyChanged -= ProjectPropertyChanged;
                project.Dispose();
                project = null;
            }
            if (structures != null)
            {
                structures.ListChanged -= StructuresListChanged;
                structures.PropertyChanged -= StructuresPropertyChanged;
                structures.Dispose();
                structures = null;
            }
            if (toolings != null)
            {
                toolings.ListChanged -= ToolingsListChanged;
                toolings.PropertyChanged -= ToolingsPropertyChanged;
                toolings.Dispose();
                toolings = null;
            }
            base.Clear();
        }
        /// <summary>
        /// Removes one tooling and raises a single Toolings event that carries a Remove entry with
        /// the tooling's Id and type.
        /// </summary>
        public void RemoveTooling(PartToolingView tooling)
        {
            RemoveToolingWithoutPropertyChanged(tooling);
            this.OnPropertyChanged(nameof(Toolings), new Cam3DItemViewPropertyChangedEventArgs(new ItemViewPropertyChanged(nameof(Toolings), this.Id, tooling.Id, GraphicsItemOperation.Remove, tooling.ToolingType)));
        }
        /// <summary>
        /// Batch form: every tooling is removed without notification, one Remove entry per tooling
        /// is collected, and one event is raised at the end. The parameter hides the field of the
        /// same name.
        /// </summary>
        public void RemoveToolings(PartToolingsView toolings)
        {
            Cam3DItemViewPropertyChangedEventArgs args = new Cam3DItemViewPropertyChangedEventArgs();
            foreach (PartToolingView item in toolings.GetViewItems())
            {
                RemoveToolingWithoutPropertyChanged(item);
                args.ItemsChanged.Add(new ItemViewPropertyChanged(nameof(Toolings), Id, item.Id, GraphicsItemOperation.Remove, item.ToolingType));
            }
            OnPropertyChanged(nameof(Toolings), args);
        }
        /// <summary>
        /// Adds one tooling and raises a single Toolings event that carries an Add entry with the
        /// tooling's Id and type.
        /// </summary>
        public void AddTooling(PartToolingView tooling)
        {
            AddToolingWithoutPropertyChanged(tooling);
            this.OnPropertyChanged(nameof(Toolings), new Cam3DItemViewPropertyChangedEventArgs(new ItemViewPropertyChanged(nameof(Toolings), this.Id, tooling.Id, GraphicsItemOperation.Add, tooling.ToolingType)));
        }
        /// <summary>
        /// Batch form of AddTooling: one Add entry per tooling and a single event after all are
        /// added.
        /// </summary>
        public void AddToolings(PartToolingsView toolings)
        {
            Cam3DItemViewPropertyChangedEventArgs args = new Cam3DItemViewPropertyChangedEventArgs();
            foreach (PartToolingView item in toolings.GetViewItems())
            {
                AddToolingWithoutPropertyChanged(item);
                args.ItemsChanged.Add(new ItemViewPropertyChanged(nameof(Toolings), Id, item.Id, GraphicsItemOperation.Add, item.ToolingType));
            }
            OnPropertyChanged(nameof(Toolings), args);
        }
        /// <summary>
        /// Replaces one tooling with another on the part and reports both changes in one event.
        /// </summary>
        public void ConvertToolingView(PartToolingView oldToolingView, PartToolingView newToolingView)
        {
            Cam3DItemViewPropertyChangedEventArgs args = new Cam3DItemViewPropertyChangedEventArgs();
            // The Remove entry is recorded before the conversion and the Add entry after it, so
            // the Add entry is last and is the one that OnPropertyChanged tags with PartId.
            args.ItemsChanged.Add(new ItemViewPropertyChanged(nameof(Toolings), Id, oldToolingView.Id, GraphicsItemOperation.Remove, oldToolingView.ToolingType));
            Item.ConvertTooling(oldToolingView.Item, newToolingView.Item);
            args.ItemsChanged.Add(new ItemViewPropertyChanged(nameof(Toolings), Id, newToolingView.Id, GraphicsItemOperation.Add, newToolingView.ToolingType));
            // The list view is rebuilt over the item's current toolings. The previous view is
            // unsubscribed and disposed, and the new one gets the ListChanged and PropertyChanged
            // handlers.
            SetToolingsView(new PartToolingsView(Item.GetToolings(), ""));
            OnPropertyChanged(nameof(Toolings), args);
        }
        /// <summary>
        /// Used by the batch methods so that they can raise one combined event; the list view is
        /// rebuilt from the part's current toolings instead of being edited in place.
        /// </summary>
        public void RemoveToolingWithoutPropertyChanged(PartToolingView tooling)
        {
            Item.RemoveTooling(tooling.Item);
            PartToolingsView _toolings = new PartToolingsView(Item.GetToolings(), "");
            SetToolingsView(_toolings);
        }
        public void AddToolingWithoutPropertyChanged(PartToolingView tooling)
        {
            // The tooling is added on the underlying Part first, so the rebuilt view already
            // contains it.
            Item.AddTooling(tooling.Item, -1);
            PartToolingsView _toolings = new PartToolingsView(Item.GetToolings(), "");
            SetToolingsView(_toolings);
        }
        /// <summary>
        /// The old view is unsubscribed and disposed before the new one is stored and subscribed;
        /// newToolings must not be null, because handlers are attached to it without a check.
        /// </summary>
        private void SetToolingsView(PartToolingsView newToolings)
        {
            if (toolings != null)
            {
                toolings.ListChanged -= ToolingsListChanged;
                toolings.PropertyChanged -= ToolingsPropertyChanged;
                toolings.Dispose();
            }
            toolings = newToolings;
            toolings.ListChanged += ToolingsListChanged;
            toolings.PropertyChanged += ToolingsPropertyChanged;
        }
        /// <summary>
        /// Replaces the view in the slot that holds the same underlying tooling item and raises an
        /// Update event; the toolings view must already exist.
        /// </summary>
        public void UpdateToolingView(PartToolingView tooling)
        {
            int index = toolings.IndexOf(tooling.Item);
            toolings.SetViewItem(index, tooling);
            this.OnPropertyChanged(nameof(Toolings), new Cam3DItemViewPropertyChangedEventArgs(new ItemViewPropertyChanged(nameof(Toolings), this.Id, tooling.Id, GraphicsItemOperation.Update, tooling.ToolingType)));
        }

        /// <summary>
        /// Normalizes every notification so that the base always receives
        /// Cam3DItemViewPropertyChangedEventArgs with at least one entry in ItemsChanged.
        /// </summary>
        protected override void OnPropertyChanged( [CallerMemberName] string propertyName = null, PropertyChangedEventArgs e = null)
        {
            // Placeholder entry with Id -1, operation Unknown and tooling type Unknown; it is used
            // when the caller supplies no entries.
            ItemViewPropertyChanged lastItemChanged = new ItemViewPropertyChanged(propertyName, -1, -1, GraphicsItemOperation.Unknown, ToolingType.Unknown);
            Cam3DItemViewPropertyChangedEventArgs args = new Cam3DItemViewPropertyChangedEventArgs();
            if (e != null && e is Cam3DItemViewPropertyChangedEventArgs)
            {
                // The caller's args object is reused as is, so the entries added or tagged here
                // are visible to the caller.
                args = e as Cam3DItemViewPropertyChangedEventArgs;
                if (args.ItemsChanged != null)
                {
                    // An existing last entry is kept as the one to tag; an empty list gets the
                    // placeholder added.
                    if (args.ItemsChanged.Count > 0) lastItemChanged = args.ItemsChanged.Last();
                    else args.ItemsChanged.Add(lastItemChanged);
                }
                else args.ItemsChanged.Add(lastItemChanged);
            }
            else args.ItemsChanged.Add(lastItemChanged);
            // lastItemChanged, either the last caller-supplied entry or the placeholder, receives
            // this part's Id as PartId; earlier entries in a batch keep the PartId they already
            // had.
            lastItemChanged.PartId = Id;
            base.OnPropertyChanged(propertyName, args);
        }
    }
}
