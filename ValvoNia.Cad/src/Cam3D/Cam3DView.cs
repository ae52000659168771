/*
 * Wraps a Cam3D item and exposes ten list views over its base data (profiles, materials, material
 * types, paintings, treatments), its part profile items and its project structure (projects,
 * drawings, assemblies, parts). Both constructors call Populate after the base constructor.
 * Populate gets a view from each non-empty collection through GetView and subscribes the shared
 * OnListChanged handler to it. Clear reverses this: it detaches the handler from each non-null
 * view and disposes it before base cleanup. Dispose simply runs Clear and then the base Dispose.
 */
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System.ComponentModel;

namespace ValvoNia.Cad.Cam3D
{
    public class Cam3DView : Cam3DItemView<Cam3D>
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Populate runs only after the base constructor has finished with cam3D, so the base state
        /// is already set when the views are built.
        /// </summary>
        public Cam3DView(Cam3D cam3D) : base(cam3D) { Populate(cam3D); }

        /// <summary>
        /// Copy constructor: the views come from fresh GetView calls on the source's Item, not from
        /// the source view's fields.
        /// </summary>
        public Cam3DView(Cam3DView clone) : base(clone)
        {
            Populate(clone.Item);
        }

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Each of these properties stays null when its collection was null or empty at the time
        /// Populate ran.
        /// </summary>
        public ProfilesView Profiles
        {
            get { return profiles; }
            set { profiles = value; }
        }
        public MaterialsView Materials
        {
            get { return materials; }
            set { materials = value; }
        }
        public MaterialTypesView MaterialTypes
        {
            get { return materialTypes; }
            set { materialTypes = value; }
        }
        public PaintingsView Paintings
        {
            get { return paintings; }
            set { paintings = value; }
        }
        public TreatmentsView Treatments
        {
            get { return treatments; }
            set { treatments = value; }
        }
        public PartProfileItemsView PartProfileItems
        {
            get {return partProfileItems;}
            set { partProfileItems = value; }
        }
        public ProjectsView Projects
        {
            get { return projects; }
            set { projects = value; }
        }
        public DrawingsView Drawings
        {
            get { return drawings; }
            set { drawings = value; }
        }
        public AssembliesView Assemblies
        {
            get { return assemblies; }
            set { assemblies = value; }
        }
        public PartsView Parts
        {
            get { return parts; }
            set { parts = value; }
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Clear runs first, so every view is unsubscribed and disposed before the base teardown.
        /// </summary>
        public override void Dispose()
        {
            Clear();
            base.Dispose();
        }

        protected override void Populate(Cam3D cam3D)
        {
            base.Populate(cam3D);

            // With a null item, only base.Populate runs and every view field stays null.
            if (cam3D != null)
            {
                // The null-conditional chain yields a null int? when BaseData or Profiles is null,
                // and null > 0 is false. A missing collection or one with Count 0 is therefore
                // skipped without throwing.
                if (cam3D.BaseData?.Profiles?.Count > 0)
                {
                    profiles = cam3D.BaseData.Profiles.GetView();
                    // Every view subscribes this same handler, which Clear must detach from each
                    // view before disposing it.
                    profiles.ListChanged += OnListChanged;
                }
                if (cam3D.BaseData?.Materials?.Count > 0)
                {
                    materials = cam3D.BaseData.Materials.GetView();
                    materials.ListChanged += OnListChanged;
                }
                if (cam3D.BaseData?.MaterialTypes?.Count > 0)
                {
                    materialTypes = cam3D.BaseData.MaterialTypes.GetView();
                    materialTypes.ListChanged += OnListChanged;
                }
                if (cam3D.BaseData?.Paintings?.Count > 0)
                {
                    paintings = cam3D.BaseData.Paintings.GetView();
                    paintings.ListChanged += OnListChanged;
                }
                if (cam3D.BaseData?.Treatments?.Count > 0)
                {
                    treatments = cam3D.BaseData.Treatments.GetView();
                    treatments.ListChanged += OnListChanged;
                }
                if (cam3D.ProfileItems?.PartProfileItems?.Count > 0)
                {
                    partProfileItems = cam3D.ProfileItems.PartProfileItems.GetView();
                    partProfileItems.ListChanged += OnListChanged;
                }
                if (cam3D.ProjectStructure?.Projects?.Count > 0)
                {
                    projects = cam3D.ProjectStructure.Projects.GetView();
                    projects.ListChanged += OnListChanged;
                }
                if (cam3D.ProjectStructure?.Drawings?.Count > 0)
                {
                    drawings = cam3D.ProjectStructure.Drawings.GetView();
                    drawings.ListChanged += OnListChanged;
                }
                if (cam3D.ProjectStructure?.Assemblies?.Count > 0)
                {
                    assemblies = cam3D.ProjectStructure.Assemblies.GetView();
                    assemblies.ListChanged += OnListChanged;
                }
                if (cam3D.ProjectStructure?.Parts?.Count > 0)
                {
                    parts = cam3D.ProjectStructure.Parts.GetView();
                    parts.ListChanged += OnListChanged;
                }
            }
        }

        /// <summary>
        /// Each field is checked for null because Populate may have left any of them unset. The
        /// handler is detached before Dispose, so the event no longer holds a reference back to
        /// this object.
        /// </summary>
        protected override void Clear()
        {
            if (profiles != null)
            {
                profiles.ListChanged -= OnListChanged;
                profiles.Dispose();
            }
            if (materials != null)
            {
                materials.ListChanged -= OnListChanged;
                materials.Dispose();
            }
            if (materialTypes != null)
            {
                materialTypes.ListChanged -= OnListChanged;
                materialTypes.Dispose();
            }
            if (paintings != null)
            {
                paintings.ListChanged -= OnListChanged;
                paintings.Dispose();
            }
            if (treatments != null)
            {
                treatments.ListChanged -= OnListChanged;
                treatments.Dispose();
            }
            if (partProfileItems != null)
            {
                partProfileItems.ListChanged -= OnListChanged;
                partProfileItems.Dispose();
            }
            if (projects != null)
            {
                projects.ListChanged -= OnListChanged;
                projects.Dispose();
            }
            if (drawings != null)
            {
                drawings.ListChanged -= OnListChanged;
                drawings.Dispose();
            }
            if (assemblies != null)
            {
                assemblies.ListChanged -= OnListChanged;
                assemblies.Dispose();
            }
            if (parts != null)
            {
                parts.ListChanged -= OnListChanged;
                parts.Dispose();
            }

            // Base cleanup runs last, after all ten views have been released.
            base.Clear();
        }

        /// <summary>
        /// Shared ListChanged handler for all ten views. It takes no action when a list changes.
        /// </summary>
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
        }

        #endregion

        #region ICLONEABLE

        /// <summary>
        /// Returns a new view over the same Cam3D item by way of the copy constructor.
        /// </summary>
        public override object Clone() { return new Cam3DView(this); }

        #endregion

        #region FIELDS

        /// <summary>
        /// These fields are assigned only by Populate or the property setters. A setter does not
        /// subscribe OnListChanged, but Clear still detaches from and disposes whatever view the
        /// field holds.
        /// </summary>
        private ProfilesView profiles = null;
        private MaterialsView materials = null;
        private MaterialTypesView materialTypes = null;
        private PaintingsView paintings = null;
        private TreatmentsView treatments = null;
        private PartProfileItemsView partProfileItems = null;
        private ProjectsView projects = null;
        private DrawingsView drawings = null;
        private AssembliesView assemblies = null;
        private PartsView parts = null;

        #endregion
    }
}
