/*
 * Holds a CAM 3D document as an ordered list of twelve section items: base data, company data,
 * profile items, project structure, toolings, part data, lotting, fabrication, optimizing,
 * production, metadata and nesting data. Each section is reached through a typed property that
 * looks it up by item type. The merge methods copy a part, nesting stock or nesting part from
 * another document into this one. Shared base records such as profiles, materials and treatments
 * are matched by name and reused, or else cloned and added, and the ids of the records held here
 * are written into the copies so their references point into this document. AddCam3D picks the
 * merge path from the source's Cam3DType. Item changes from the base list are re-raised through
 * Cam3DChanged, and a view and a graphics object are built on demand and cached in fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D {
    /// <summary>
    /// Equality between documents is by item identity: two documents are equal only when their item
    /// lists hold the same instances in the same order, so a document and its clone compare
    /// unequal.
    /// </summary>
    public sealed class Cam3D : Cam3DList<ICam3DItem>, ICloneable, IEquatable<Cam3D>, ICam3DItemView<Cam3DView>, ICam3DItem, IDisposable, ICadObject {

        /// <summary>Prefix of the default drawing and assembly names that the Advance Steel BOM converter (another version) names; its text is shown nowhere: its own name (chosen).</summary>
        public const string defaultNomDrawing = "defaultNomDrawing";

        /// <summary>
        /// Set by the constructors and read by AddCam3D to choose the merge path and by
        /// UpdateGraphics to choose a graphics manager; the default constructor leaves it Unknown.
        /// </summary>
        private Cam3DType type;
        /// <summary>
        /// Null until View or GetView first reads it; Dispose disposes it only if it was created.
        /// </summary>
        private Cam3DView view;

        /// <summary>
        /// Raised from ItemChangedHandler with this document as sender and the event arguments of
        /// the changed item passed through unchanged.
        /// </summary>
        public event ItemEventHandler Cam3DChanged;

        /// <summary>
        /// Builds a new list from the document's own enumeration on every read, so adding to or
        /// removing from the returned list does not change the document, and each read costs a
        /// fresh allocation.
        /// </summary>
        public override System.Collections.Generic.List<ICam3DItem> Items {
            get { return new System.Collections.Generic.List<ICam3DItem>(this); }
        }

        public Cam3DType Type {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// The getter creates the view on first use, so it never returns null; setting null makes
        /// the next read build a new view for this document.
        /// </summary>
        public Cam3DView View {
            get { 
                if (view == null) {
                    view = new Cam3DView(this);
                }
                return view; 
            }
            set { view = value; }
        }

        /// <summary>
        /// Finds the section by its item type and casts it, returning null when no item of that
        /// type is present; the cast assumes the item found under ItemType.BaseData is a BaseData
        /// instance. The setter replaces the item in place at the index where that type was found,
        /// or appends it when no such item exists, so the section keeps its position in the list.
        /// </summary>
        public ValvoNia.Cad.Cam3D.BaseData.BaseData BaseData {
            get { 
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.BaseData); 
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.BaseData.BaseData)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.BaseData);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Uses the same look-up-or-append pattern as BaseData; none of the merge methods here
        /// touch this section.
        /// </summary>
        public ValvoNia.Cad.Cam3D.CompanyData.CompanyData CompanyData {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.CompanyData);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.CompanyData.CompanyData)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.CompanyData);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Section into which AddCam3DPart and the nesting-stock merge append profile-item copies;
        /// same look-up-or-append pattern as BaseData.
        /// </summary>
        public ValvoNia.Cad.Cam3D.ProfileItems.ProfileItems ProfileItems {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.ProfileItems);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.ProfileItems.ProfileItems)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.ProfileItems);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Section holding parts, projects, contracts, drawings and assemblies; AddCam3DPart
        /// matches incoming parts against its Parts list by name and adds to all of its lists.
        /// </summary>
        public ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure ProjectStructure {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.ProjectStructure);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.ProjectStructure);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; toolings of merged parts are attached to the
        /// part copy through AddTooling rather than written here directly.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Toolings.Toolings Toolings {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Toolings);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Toolings.Toolings)item;
                }
                return null;
                
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Toolings);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Section that receives the cad file, cam, transformations, errors, deformations and
        /// geometries records of each merged part, each keyed by the new part's id.
        /// </summary>
        public ValvoNia.Cad.Cam3D.PartData.PartData PartData {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.PartData);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.PartData.PartData)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.PartData);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; not used by the merge methods in this class.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Lotting.Lotting Lotting {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Lotting);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Lotting.Lotting)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Lotting);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; not used by the merge methods in this class.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Fabrication.Fabrication Fabrication {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Fabrication);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Fabrication.Fabrication)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Fabrication);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Section holding nesting stocks and nesting parts; the nesting merge methods search and
        /// extend its Stocks and Parts lists.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Optimizing.Optimizing Optimizing {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Optimizing);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Optimizing.Optimizing)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Optimizing);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; not used by the merge methods in this class.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Production.Production Production {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Production);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Production.Production)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Production);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; not used by the merge methods in this class.
        /// </summary>
        public ValvoNia.Cad.Cam3D.Metadata.Metadata Metadata {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.Metadata);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.Metadata.Metadata)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.Metadata);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Same look-up-or-append pattern as BaseData; not used by the merge methods in this class.
        /// </summary>
        public ValvoNia.Cad.Cam3D.NestingData.NestingData NestingData {
            get {
                ICam3DItem item = GetItemByType(Cad.Cam3D.ItemType.NestingData);
                if (item != null) {
                    return (ValvoNia.Cad.Cam3D.NestingData.NestingData)item;
                }
                return null;
            }
            set {
                int index = GetItemIndexByType(Cad.Cam3D.ItemType.NestingData);
                if (index > -1) {
                    SetItem(index, value);
                } else {
                    Add(value);
                }
            }
        }

        /// <summary>
        /// Starts every new document with one empty instance of each of the twelve sections, in the
        /// same order that Reset rebuilds them, so the typed section properties find an item from
        /// the start. With Type left Unknown, AddCam3D given this document as the source returns -1
        /// and adds nothing.
        /// </summary>
        public Cam3D() {
            type = Cam3DType.Unknown;
            itemType = ItemType.Cam3D;

            Add(new ValvoNia.Cad.Cam3D.BaseData.BaseData());
            Add(new ValvoNia.Cad.Cam3D.CompanyData.CompanyData());
            Add(new ValvoNia.Cad.Cam3D.ProfileItems.ProfileItems());
            Add(new ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure());
            Add(new ValvoNia.Cad.Cam3D.Toolings.Toolings());
            Add(new ValvoNia.Cad.Cam3D.PartData.PartData());
            Add(new ValvoNia.Cad.Cam3D.Lotting.Lotting());
            Add(new ValvoNia.Cad.Cam3D.Fabrication.Fabrication());
            Add(new ValvoNia.Cad.Cam3D.Optimizing.Optimizing());
            Add(new ValvoNia.Cad.Cam3D.Production.Production());
            Add(new ValvoNia.Cad.Cam3D.Metadata.Metadata());
            Add(new ValvoNia.Cad.Cam3D.NestingData.NestingData());
        }

        /// <summary>
        /// Chains to the default constructor so that all twelve sections exist before the type is
        /// set.
        /// </summary>
        public Cam3D(Cam3DType type)
            : this() {
            this.type = type;
        }

        /// <summary>
        /// Does not chain to the default constructor: the sections come only from the source, each
        /// cloned through its own Clone, so the copy holds new item instances. The view and
        /// graphics fields are not copied; the copy builds its own view on first use. The id is set
        /// to -1 so the copy does not carry the source's id.
        /// </summary>
        public Cam3D(Cam3D clone) : base(clone) {
            type = clone.Type;
            for (int i = 0; i < clone.Count; i++) {
                Add((ICam3DItem)clone[i].Clone());
            }
            id = -1;
        }

        /// <summary>
        /// The finalizer runs the same Dispose path, which disposes the view if one was created and
        /// then the base list.
        /// </summary>
        ~Cam3D() {
            Dispose();
        }

        /// <summary>
        /// Disposes the cached view before the base list; a view that was never read is never
        /// created, so nothing is disposed for it.
        /// </summary>
        public override void Dispose() {
            if (view != null) {
                view.Dispose();
            }
            base.Dispose();
        }

        /// <summary>
        /// Replaces the original sender with this document, so handlers of Cam3DChanged cannot tell
        /// from the sender which section changed, only from the event arguments.
        /// </summary>
        protected override void ItemChangedHandler(object sender, ItemEventArgs e) {
            if (Cam3DChanged != null) {
                Cam3DChanged(this, e);
            }
        }

        /// <summary>
        /// Always reports CadFileType.CAM3D, whatever the document's Type.
        /// </summary>
        public CadFileType FileType {
            get { return CadFileType.CAM3D; }
        }

        //Override Methods
        public override object Clone() {
            // Delegates to the copy constructor, giving a copy whose sections are cloned item by
            // item.
            return new Cam3D(this);
        }

        /// <summary>
        /// Both null gives true and one null gives false. Otherwise the documents are equal when
        /// their item lists have the same count and hold the very same instance at each index; item
        /// content is never compared. For example, for a document d and c = (Cam3D)d.Clone(), d ==
        /// c is false because every item of c is a new clone, while two documents with no items
        /// compare true. Every Items read inside the loop builds a new list, so one comparison
        /// allocates two lists per item.
        /// </summary>
        public static bool operator ==(Cam3D left, Cam3D right) {
            if (Object.ReferenceEquals(left, null) && Object.ReferenceEquals(right, null)) {
                return true;
            }
            if (Object.ReferenceEquals(left, null)) {
                return false;
            }
            if (Object.ReferenceEquals(right, null)) {
                return false;
            }
            if (Object.ReferenceEquals(left.Items, null) && Object.ReferenceEquals(right.Items, null)) {
                return true;
            }
            if (Object.ReferenceEquals(left.Items, null) && !Object.ReferenceEquals(right.Items, null)) {
                return false;
            }
            if (!Object.ReferenceEquals(left.Items, null) && Object.ReferenceEquals(right.Items, null)) {
                return false;
            }
            if (left.Items.Count == 0 && right.Items.Count == 0) {
                return true;
            }
            if (left.Items.Count != right.Items.Count) {
                return false;
            }
            for (Int32 i = 0; i < left.Items.Count; i++ ) {
                if (Object.ReferenceEquals(left.Items[i], right.Items[i])) {
                    continue;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Defined as the negation of ==, so it follows the same identity-based rule.
        /// </summary>
        public static bool operator !=(Cam3D left, Cam3D right) {
            return !(left == right);
        }

        /// <summary>
        /// Forwards to the == operator, so it uses the same item-identity comparison.
        /// </summary>
        public bool Equals(Cam3D other) {
            return (this == other);
        }

        /// <summary>
        /// Returns false for null or for any object that is not a Cam3D, otherwise forwards to ==.
        /// </summary>
        public override bool Equals(object other) {
            return (other is Cam3D && this == (Cam3D)other);
        }

        public override int GetHashCode() {
            return base.GetHashCode();
        }

        /// <summary>
        /// Removes every item and rebuilds the twelve empty sections in the constructor's order, so
        /// the typed properties find fresh instances afterwards. Type, the cached view and the
        /// cached graphics are left as they were.
        /// </summary>
        public void Reset() {
            Clear();
            // The bound 12 matches the twelve cases of the switch, one per section; changing the
            // set of sections needs both the bound and the cases changed, and the constructor kept
            // in the same order.
            for (int i = 0; i < 12; i++) {
                switch (i) {
                    case 0:
                        Add(new ValvoNia.Cad.Cam3D.BaseData.BaseData());
                        break;
                    case 1:
                        Add(new ValvoNia.Cad.Cam3D.CompanyData.CompanyData());
                        break;
                    case 2:
                        Add(new ValvoNia.Cad.Cam3D.ProfileItems.ProfileItems());
                        break;
                    case 3:
                        Add(new ValvoNia.Cad.Cam3D.ProjectStructure.ProjectStructure());
                        break;
                    case 4:
                        Add(new ValvoNia.Cad.Cam3D.Toolings.Toolings());
                        break;
                    case 5:
                        Add(new ValvoNia.Cad.Cam3D.PartData.PartData());
                        break;
                    case 6:
                        Add(new ValvoNia.Cad.Cam3D.Lotting.Lotting());
                        break;
                    case 7:
                        Add(new ValvoNia.Cad.Cam3D.Fabrication.Fabrication());
                        break;
                    case 8:
                        Add(new ValvoNia.Cad.Cam3D.Optimizing.Optimizing());
                        break;
                    case 9:
                        Add(new ValvoNia.Cad.Cam3D.Production.Production());
                        break;
                    case 10:
                        Add(new ValvoNia.Cad.Cam3D.Metadata.Metadata());
                        break;
                    case 11:
                        Add(new ValvoNia.Cad.Cam3D.NestingData.NestingData());
                        break;
                }
            }
        }

        /// <summary>
        /// Chooses the merge path from the source document's Type and returns the id of the record
        /// that ends up representing it here, which is either newly added or already present. A
        /// null source returns -1, and so does any Type without a case (Unknown, for example), in
        /// which case the document is left unchanged.
        /// </summary>
        public int AddCam3D(Cam3D cam3D) {
            int v = -1;
            if (cam3D != null) {
                Cam3DType type = cam3D.Type;
                switch (type) {
                    case Cam3DType.Part:
                        v = AddCam3DPartAsPart(cam3D);
                        break;
                    case Cam3DType.Import:
                    case Cam3DType.MultiParts:
                    case Cam3DType.PNIImport:
                        // Import, MultiParts and PNIImport documents all go through the path that
                        // merges every part of the source, not just the first.
                        v = AddCam3DAssemblies(cam3D);
                        break;
                    case Cam3DType.NestingStock:
                        v = AddCam3DNestingStockAsNestingStock(cam3D);
                        break;
                    case Cam3DType.NestingPart:
                        v = AddCam3DNestingPartAsNestingPart(cam3D);
                        break;
                }
            }
            return v;
        }

        /// <summary>
        /// Unlike AddCam3DPart, which throws on null, this overload returns -1 for a null part.
        /// </summary>
        public int AddCam3D(ProjectStructure.Part part) {
            int v = -1;
            if (part != null) {
                v = AddCam3DPart(part);
            }
            return v;
        }

        /// <summary>
        /// Merges only the first part of the source's project structure. It throws for a null
        /// source or a source whose Type is not Part, although AddCam3D only calls it after that
        /// type check. It returns -1 when the source has no parts.
        /// </summary>
        private int AddCam3DPartAsPart(Cam3D cam3D) {
            ValvoNia.Cad.Cam3D.ProjectStructure.Part item = null;
            Int32 v = -1;

            if (cam3D == null) {
                throw new ArgumentNullException("Invalid null argument: cam3D");
            }
            if (cam3D.Type != Cam3DType.Part) {
                throw new ArgumentException("Invalid cam3D null argument");
            }
            if (ProjectStructure != null) {
                if (cam3D.ProjectStructure.Parts != null) {
                    if (cam3D.ProjectStructure.Parts.Count > 0) {
                        item = cam3D.ProjectStructure.Parts.GetFirst();
                        if (item != null) {
                            v = AddCam3DPart(item);
                        }
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// Merges each non-null part of the source in enumeration order and returns only the id
        /// from the last one merged. For example, with source parts A, B and C the result is C's
        /// id, new or already present, and the ids of A and B are not returned. It returns -1 when
        /// the source has no parts.
        /// </summary>
        private int AddCam3DAssemblies(Cam3D cam3D) {
            Int32 v = -1;
            System.Collections.IEnumerator en;
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part;

            if (cam3D == null) {
                throw new ArgumentNullException("Invalid null argument: cam3D");
            }
            if (cam3D.Type != Cam3DType.MultiParts && cam3D.Type != Cam3DType.Import && cam3D.Type != Cam3DType.PNIImport) {
                throw new ArgumentException("Invalid cam3D null argument");
            }
            if (ProjectStructure != null) {
                if (cam3D.ProjectStructure.Parts != null) {
                    if (cam3D.ProjectStructure.Parts.Count > 0) {
                        en = cam3D.ProjectStructure.Parts.GetEnumerator();
                        while (en.MoveNext()) {
                            part = (ValvoNia.Cad.Cam3D.ProjectStructure.Part)en.Current;
                            if (part != null) {
                                v = AddCam3DPart(part);
                            }
                        }
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// Copies one part into this document and returns the id of the part that represents it
        /// here. If a part with the same name and the same project already exists, that part's id
        /// is returned and nothing is added. Otherwise the part is cloned, its profile, product,
        /// material, treatment and painting are matched by name or copied into BaseData, and the
        /// clone's references are redirected to this document's ids. The clone is then added, its
        /// toolings and part data records are copied and keyed to the new id, and its project,
        /// contract, drawing and assembly links are rebuilt.
        /// </summary>
        public Int32 AddCam3DPart(ProjectStructure.Part part) {
            BaseData.Profile profile = null, loadProfile = null;
            ValvoNia.Cad.Cam3D.Toolings.PartToolings partToolings;
            Index.Cam3DIndexContext context = null;
            Int32 retVal = -1;

            if (part == null) {
                throw new ArgumentNullException("Invalid null argument: part");
            }
            // The context is passed to every FindDrawing, FindByDrawing and FindAssembly call
            // below and is disposed in the finally block, including on the early return for an
            // existing part and when an exception is thrown.
            context = new ValvoNia.Cad.Cam3D.Index.Cam3DIndexContext();
            try {
                // The lookup is by name only; the existing part is reused only when == also holds
                // between its project and the incoming part's project, otherwise a second part
                // with the same name is added.
                ProjectStructure.Part part2 = ProjectStructure.Parts.FindByName(part.Name);
                if (part2 != null) {
                    if (part2 != null && part2.GetProject() == part.GetProject()) {
                        retVal = part2.Id;
                        return retVal;
                    }
                }
                // The clone is taken before the base data is resolved; the ids it carries from the
                // source are overwritten below only for the references that resolve in this
                // document.
                part2 = (ValvoNia.Cad.Cam3D.ProjectStructure.Part)part.Clone();
                #region BaseData

                //Profile
                profile = part.GetProfile();
                // A profile with the same name already held here is reused, otherwise a clone is
                // added; in both cases loadProfile is this document's instance, whose id is
                // written into the profile item copy further down.
                if (profile != null) {
                    loadProfile = BaseData.Profiles.FindByName(profile.Name);
                    if (loadProfile == null) {
                        loadProfile = (ValvoNia.Cad.Cam3D.BaseData.Profile)profile.Clone();
                        BaseData.Profiles.Add(loadProfile);
                    }
                }

                //Product + ProductFamily
                BaseData.Product product = part.GetProduct();
                ValvoNia.Cad.Cam3D.BaseData.Product loadProduct = null;
                if (product != null) {
                    // A product counts as the same only when its name, product class, norm,
                    // treatment name and product family name all match; a missing treatment or
                    // family is passed as null for that criterion.
                    loadProduct = BaseData.Products.Find(
                        product.Name, product.ProductClass, product.Norm, product.Norm,
                        (product.GetTreatment() == null) ? null : product.GetTreatment().Name,
                        (product.GetProductFamily() == null) ? null : product.GetProductFamily().Name);
                    if (loadProduct == null) {
                        loadProduct = (ValvoNia.Cad.Cam3D.BaseData.Product)product.Clone();
                        BaseData.Products.Add(loadProduct);
                    }
                    // Ensures the product's family exists in this document by name; no id is
                    // written back from it in this method.
                    ValvoNia.Cad.Cam3D.BaseData.ProductFamily productFamily = product.GetProductFamily();
                    ValvoNia.Cad.Cam3D.BaseData.ProductFamily loadProductFamily = null;
                    if (productFamily != null) {
                        loadProductFamily = BaseData.ProductFamilies.FindByName(productFamily.Name);
                        if (loadProductFamily == null) {
                            loadProductFamily = (ValvoNia.Cad.Cam3D.BaseData.ProductFamily)productFamily.Clone();
                            BaseData.ProductFamilies.Add(loadProductFamily);
                        }
                    }
                    // Product treatments go into the same Treatments list as part treatments, so a
                    // product treatment and a part treatment with the same name share one record
                    // here.
                    ValvoNia.Cad.Cam3D.BaseData.Treatment treatment = product.GetTreatment();
                    ValvoNia.Cad.Cam3D.BaseData.Treatment loadTreatment = null;
                    if (treatment != null) {
                        loadTreatment = BaseData.Treatments.FindByName(treatment.Name);
                        if (loadTreatment == null) {
                            loadTreatment = (ValvoNia.Cad.Cam3D.BaseData.Treatment)treatment.Clone();
                            BaseData.Treatments.Add(loadTreatment);
                        }
                    }
                }

                //Material + MaterialType + Treatment
                ValvoNia.Cad.Cam3D.BaseData.Material material = part.GetMaterial();
                ValvoNia.Cad.Cam3D.BaseData.Material loadMaterial = null;
                // Matched by name; loadMaterial's id becomes the part copy's MaterialId below.
                if (material != null) {
                    loadMaterial = BaseData.Materials.FindByName(material.Name);
                    if (loadMaterial == null) {
                        loadMaterial = (ValvoNia.Cad.Cam3D.BaseData.Material)material.Clone();
                        BaseData.Materials.Add(loadMaterial);
                    }
                }
                // The material type is taken from the incoming material, and only when that
                // material is not null.
                ValvoNia.Cad.Cam3D.BaseData.MaterialType materialType = (material == null) ? null : material.GetMaterialType();
                ValvoNia.Cad.Cam3D.BaseData.MaterialType loadMaterialType = null;
                if (materialType != null) {
                    loadMaterialType = BaseData.MaterialTypes.FindByName(materialType.Name);
                    if (loadMaterialType == null) {
                        loadMaterialType = (ValvoNia.Cad.Cam3D.BaseData.MaterialType)materialType.Clone();
                        BaseData.MaterialTypes.Add(loadMaterialType);
                    }
                }

                // The part's own treatment, distinct from the product treatment above; only this
                // one is written to the part copy's TreatmentId.
                ValvoNia.Cad.Cam3D.BaseData.Treatment partTreatment = part.GetTreatment();
                ValvoNia.Cad.Cam3D.BaseData.Treatment loadPartTreatment = null;
                if (partTreatment != null) {
                    loadPartTreatment = BaseData.Treatments.FindByName(partTreatment.Name);
                    if (loadPartTreatment == null) {
                        loadPartTreatment = (ValvoNia.Cad.Cam3D.BaseData.Treatment)partTreatment.Clone();
                        BaseData.Treatments.Add(loadPartTreatment);
                    }
                }

                //Painting
                ValvoNia.Cad.Cam3D.BaseData.Painting painting = part.GetPainting();
                ValvoNia.Cad.Cam3D.BaseData.Painting loadPainting = null;
                // Paintings are matched by name or cloned; no painting id is written to the part
                // copy in this method.
                if (painting != null) {
                    loadPainting = BaseData.Paintings.FindByName(painting.Name);
                    if (loadPainting == null) {
                        loadPainting = (ValvoNia.Cad.Cam3D.BaseData.Painting)painting.Clone();
                        BaseData.Paintings.Add(loadPainting);
                    }
                }
                #endregion
                #region PartProfileItem
                // Profile items are never looked up: each merged part gets its own new copy, whose
                // ProfileId is redirected to this document's profile when one was resolved.
                ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem partProfileItem = part.GetPartProfileItem();
                ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem loadPartProfileItem = null;
                if (partProfileItem != null) {
                    loadPartProfileItem = (ValvoNia.Cad.Cam3D.ProfileItems.PartProfileItem)partProfileItem.Clone();
                    if (loadProfile != null) {
                        loadPartProfileItem.ProfileId = loadProfile.Id;
                    }
                    ProfileItems.PartProfileItems.Add(loadPartProfileItem);
                }
                #endregion

                // Each reference is overwritten only when the matching record was resolved here;
                // otherwise the part copy keeps whatever value its clone carried.
                if (loadPartProfileItem != null) {
                    part2.ProfileItemId = loadPartProfileItem.Id;
                }
                if (loadMaterial != null) {
                    part2.MaterialId = loadMaterial.Id;
                }

                if (loadPartTreatment != null) {
                    part2.TreatmentId = loadPartTreatment.Id;
                }

                // The part copy is added before the part data and project links are built, because
                // all of them are keyed to part2.Id, which is read after the Add.
                ProjectStructure.Parts.Add(part2);

                retVal = part2.Id;

                #region PartTooling

                ValvoNia.Cad.Cam3D.Toolings.PartTooling partTooling;
                // Each tooling of the source part is cloned and attached to the part copy through
                // AddTooling with -1 as its second argument.
                partToolings = part.GetToolings();
                if (partToolings != null) {
                    if (partToolings.Count > 0) {
                        foreach (ValvoNia.Cad.Cam3D.Toolings.PartTooling item in partToolings) {
                            partTooling = (ValvoNia.Cad.Cam3D.Toolings.PartTooling)item.Clone();
                            part2.AddTooling(partTooling, -1);
                        }
                    }
                }
                #endregion
                #region PartCadFile

                // Each part data record from here down (cad file, cam, transformations, errors,
                // deformations, geometries) follows the same pattern: clone it, point its PartId
                // at the new part copy, and append it to the matching PartData list, with no check
                // for an existing record.
                ValvoNia.Cad.Cam3D.PartData.PartCadFile partCadFile = part.GetCadFile();
                ValvoNia.Cad.Cam3D.PartData.PartCadFile loadPartCadFile = null;
                if (partCadFile != null) {
                    loadPartCadFile = (ValvoNia.Cad.Cam3D.PartData.PartCadFile)partCadFile.Clone();
                    loadPartCadFile.PartId = part2.Id;
                    PartData.CadFiles.Add(loadPartCadFile);
                }
                #endregion
                #region PartCam

                // Cam data of the source part, re-keyed to part2.Id.
                ValvoNia.Cad.Cam3D.PartData.PartCam partCam = part.GetCam();
                ValvoNia.Cad.Cam3D.PartData.PartCam loadPartCam = null;
                if (partCam != null) {
                    loadPartCam = (ValvoNia.Cad.Cam3D.PartData.PartCam)partCam.Clone();
                    loadPartCam.PartId = part2.Id;
                    PartData.Cams.Add(loadPartCam);
                }
                #endregion
                #region PartTransformations

                // Transformations of the source part, re-keyed to part2.Id.
                ValvoNia.Cad.Cam3D.PartData.PartTransformations partTransformations = part.GetTransformations();
                ValvoNia.Cad.Cam3D.PartData.PartTransformations loadPartTransformations = null;
                if (partTransformations != null) {
                    loadPartTransformations = (ValvoNia.Cad.Cam3D.PartData.PartTransformations)partTransformations.Clone();
                    loadPartTransformations.PartId = part2.Id;
                    PartData.Transformations.Add(loadPartTransformations);
                }
                #endregion
                #region PartErrors

                // Error records of the source part, re-keyed to part2.Id.
                ValvoNia.Cad.Cam3D.PartData.PartErrors partErrors = part.GetErrors();
                ValvoNia.Cad.Cam3D.PartData.PartErrors loadPartErrors = null;
                if (partErrors != null) {
                    loadPartErrors = (ValvoNia.Cad.Cam3D.PartData.PartErrors)partErrors.Clone();
                    loadPartErrors.PartId = part2.Id;
                    PartData.Errors.Add(loadPartErrors);
                }
                #endregion
                #region PartDeformations

                // Deformations of the source part, re-keyed to part2.Id.
                ValvoNia.Cad.Cam3D.PartData.PartDeformations partDeformations = part.GetDeformations();
                ValvoNia.Cad.Cam3D.PartData.PartDeformations loadPartDeformations = null;
                if (partDeformations != null) {
                    loadPartDeformations = (ValvoNia.Cad.Cam3D.PartData.PartDeformations)partDeformations.Clone();
                    loadPartDeformations.PartId = part2.Id;
                    PartData.Deformations.Add(loadPartDeformations);
                }
                #endregion
                #region PartGeometries

                // Geometries of the source part, re-keyed to part2.Id.
                ValvoNia.Cad.Cam3D.PartData.PartGeometries partGeometries = part.GetGeometries();
                ValvoNia.Cad.Cam3D.PartData.PartGeometries loadPartGeometries = null;
                if (partGeometries != null) {
                    loadPartGeometries = (ValvoNia.Cad.Cam3D.PartData.PartGeometries)partGeometries.Clone();
                    loadPartGeometries.PartId = part2.Id;
                    PartData.Geometries.Add(loadPartGeometries);
                }
                #endregion
                #region PartAssemblies/PartItems

                // The clone's assembly links still refer to assembly ids of the source document,
                // so they are cleared and rebuilt below with this document's assembly ids.
                part2.Assemblies.Clear();
                #endregion
                ValvoNia.Cad.Cam3D.ProjectStructure.Project project;
                ValvoNia.Cad.Cam3D.ProjectStructure.Project loadProject;
                ValvoNia.Cad.Cam3D.ProjectStructure.Contract contract;
                ValvoNia.Cad.Cam3D.ProjectStructure.Contract loadContract;
                ValvoNia.Cad.Cam3D.ProjectStructure.Drawing target;
                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly loadParentAssembly;
                ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing assemblyDrawingSource;
                ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing assemblyDrawing;

                // The clone's part items likewise refer to the source's part assemblies; they are
                // cleared and re-added below, linked to the rebuilt part assemblies.
                part2.PartItems.Clear();

                // The whole project, drawing and assembly step runs only when the incoming part
                // has a project; the project is matched by name or cloned.
                project = part.GetProject();
                loadProject = null;
                if (project != null) {
                    loadProject = ProjectStructure.Projects.FindByName(project.Name);
                    if (loadProject == null) {
                        loadProject = (ValvoNia.Cad.Cam3D.ProjectStructure.Project)project.Clone();
                        ProjectStructure.Projects.Add(loadProject);
                    }
                    // Contracts are copied only when the global Param.Contract switch is on;
                    // ContractId on the project is set only when the contract is newly added, so a
                    // contract found by name leaves the project's ContractId unchanged.
                    if (ValvoNia.Base.Param.Contract) {
                        //Contract
                        contract = part.GetContract();
                        loadContract = null;
                        if (contract != null) {
                            loadContract = ProjectStructure.Contracts.FindByName(contract.Name);
                            if (loadContract == null) {
                                loadContract = (ValvoNia.Cad.Cam3D.ProjectStructure.Contract)contract.Clone();
                                ProjectStructure.Contracts.Add(loadContract);
                                loadProject.ContractId = loadContract.Id;
                            }
                        }
                    }

                    //Drawing
                    System.Collections.Generic.List<ValvoNia.Cad.Cam3D.ProjectStructure.Drawing> drawings = part.GetDrawings();
                    // Each drawing of the part is matched by name in this document or cloned; only
                    // a newly added drawing gets its ProjectId set to this document's project.
                    if (drawings != null) {
                        target = null;
                        foreach (var drawingSource in drawings) {
                            target = ProjectStructure.Drawings.FindByName(drawingSource.Name);
                            if (target == null) {
                                target = (ValvoNia.Cad.Cam3D.ProjectStructure.Drawing)drawingSource.Clone();
                                ProjectStructure.Drawings.Add(target);
                                target.ProjectId = loadProject.Id;
                            }
                            //Assembly
                            System.Collections.Generic.List<ValvoNia.Cad.Cam3D.ProjectStructure.Assembly> assemblies = drawingSource.GetAssemblies();
                            // For each assembly on the source drawing, its counterpart here is
                            // found by name or created, and then the drawing link, assembly items,
                            // part assembly and part items are rebuilt for it.
                            if (assemblies != null) {
                                loadParentAssembly = null;
                                foreach (var assemblySource in assemblies) {
                                    loadParentAssembly = ProjectStructure.Assemblies.FindByName(assemblySource.Name);
                                    if (loadParentAssembly == null) {

                                        // When this document is an Assembly document and the part
                                        // comes from a Part document, only the assembly whose name
                                        // matches this document's first assembly may be created.
                                        // Other assemblies not already present are skipped
                                        // entirely by continue, including their drawing link and
                                        // items. For example, if this document holds assembly A1
                                        // and the part lists A1 and A2, A2 is not created. If this
                                        // document has no assemblies yet, the first one
                                        // encountered is added.
                                        if (this.Type == Cam3DType.Assembly && part.ItemCam3D.Type == Cam3DType.Part) {
                                            if (this.ProjectStructure.Assemblies.GetFirst() != null) {
                                                if (this.ProjectStructure.Assemblies.GetFirst().Name != assemblySource.Name) {
                                                    continue;
                                                }
                                            }
                                        }

                                        // A new assembly copy takes part2 as its main part only
                                        // when the source assembly's main part has the incoming
                                        // part's name.
                                        loadParentAssembly = (ValvoNia.Cad.Cam3D.ProjectStructure.Assembly)assemblySource.Clone();
                                        if (assemblySource.GetMainPart() != null) {
                                            if (assemblySource.GetMainPart().Name == part.Name) {
                                                loadParentAssembly.MainPartId = part2.Id;
                                            }
                                        }
                                        ProjectStructure.Assemblies.Add(loadParentAssembly);

                                        // The copy's drawing links and items still carry source
                                        // ids, so they are cleared and rebuilt from the source
                                        // assembly for each drawing processed.
                                        loadParentAssembly.Drawings.Clear();
                                        loadParentAssembly.AssemblyItems.Clear();
                                    }

                                    // The source assembly's link to the source drawing is looked
                                    // up by the source drawing id, and the matching link here by
                                    // the id of this document's drawing; a missing link is cloned
                                    // and redirected to target.Id.
                                    assemblyDrawingSource = assemblySource.Drawings.FindDrawing(drawingSource.Id, context);
                                    assemblyDrawing = null;
                                    if (assemblyDrawingSource != null) {
                                        assemblyDrawing = loadParentAssembly.Drawings.FindDrawing(target.Id, context);
                                        if (assemblyDrawing == null) {
                                            assemblyDrawing = (ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyDrawing)assemblyDrawingSource.Clone();
                                            loadParentAssembly.Drawings.Add(assemblyDrawing);
                                            assemblyDrawing.DrawingId = target.Id;
                                        }
                                    }

                                    // The source assembly's items for this drawing are copied only
                                    // when the assembly here has no items for the target drawing
                                    // yet, which keeps repeated merges from duplicating them; each
                                    // copy points at the assemblyDrawing resolved just above.
                                    var assemblyItemsSource = assemblySource.AssemblyItems.FindByDrawing(drawingSource.Id, context);
                                    if (assemblyItemsSource != null) {
                                        ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem assemblyItem = null;

                                        if (loadParentAssembly.AssemblyItems.FindByDrawing(target.Id, context) == null) {
                                            foreach (var assemblyItemSource in assemblyItemsSource) {
                                                assemblyItem = (ValvoNia.Cad.Cam3D.ProjectStructure.AssemblyItem)assemblyItemSource.Clone();
                                                loadParentAssembly.AssemblyItems.Add(assemblyItem);
                                                assemblyItem.AssemblyDrawingId = assemblyDrawing.Id;
                                            }
                                        }
                                    }

                                    //PartAssemblies
                                    var partAssembliesSource = part.Assemblies.FindAssembly(assemblySource.Id, context);

                                    ValvoNia.Cad.Cam3D.ProjectStructure.PartAssembly partAssembly = null;
                                    // The part's link to the source assembly is cloned onto the
                                    // part copy only when the copy has no link to this document's
                                    // assembly yet, and its AssemblyId is redirected to
                                    // loadParentAssembly.
                                    if (partAssembliesSource != null) {
                                        partAssembly = part2.Assemblies.FindAssembly(loadParentAssembly.Id, context);
                                        if (partAssembly == null) {
                                            partAssembly = (ValvoNia.Cad.Cam3D.ProjectStructure.PartAssembly)partAssembliesSource.Clone();
                                            part2.Assemblies.Add(partAssembly);
                                            partAssembly.AssemblyId = loadParentAssembly.Id;
                                        }
                                    }
                                    //PartItems
                                    var partItemsSource = part.PartItems.FindByAssembly(assemblySource.Id);
                                    // Part items for the assembly are copied only when the part
                                    // copy has none for it yet; each copy's PartAssemblyId is the
                                    // part assembly resolved just above.
                                    if (partItemsSource != null) {
                                        ValvoNia.Cad.Cam3D.ProjectStructure.PartItem partItem = null;
                                        if (part2.PartItems.FindByAssembly(loadParentAssembly.Id) == null) {
                                            foreach (var partItemSource in partItemsSource) {
                                                partItem = (ValvoNia.Cad.Cam3D.ProjectStructure.PartItem)partItemSource.Clone();
                                                part2.PartItems.Add(partItem);
                                                partItem.PartAssemblyId = partAssembly.Id;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } finally {
                // The context is cast to IDisposable for the call, so it is disposed on every exit
                // from the try block.
                if (context != null) {
                    ((IDisposable)context).Dispose();
                }
            }

            // Holds part2.Id, set right after the part copy was added.
            return retVal;
        }


        /// <summary>
        /// Merges only the first nesting stock of the source's Optimizing section. It throws for a
        /// null source or one whose Type is not NestingStock, and returns -1 when the source has no
        /// stocks.
        /// </summary>
        private int AddCam3DNestingStockAsNestingStock(Cam3D cam3D) {
            ValvoNia.Cad.Cam3D.Optimizing.NestingStock item = null;
            Int32 v = -1;

            if (cam3D == null) {
                throw new ArgumentNullException("Invalid null argument: cam3D");
            }
            if (cam3D.Type != Cam3DType.NestingStock) {
                throw new ArgumentException("Invalid cam3D null argument");
            }
            if (Optimizing != null) {
                if (cam3D.Optimizing.Stocks != null) {
                    if (cam3D.Optimizing.Stocks.Count > 0) {
                        item = cam3D.Optimizing.Stocks.GetFirst();
                        if (item != null) {
                            v = AddCam3DNestingStockAsNestingStock(item);
                        }
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// Returns the id of an existing stock when FindItem matches the incoming one, adding
        /// nothing. Otherwise it clones the stock, matches its material, treatment and profile by
        /// name or copies them into BaseData, always appends a new copy of its stock profile item
        /// linked to the profile, redirects the copy's ids, and adds it to the stocks.
        /// </summary>
        private int AddCam3DNestingStockAsNestingStock(ValvoNia.Cad.Cam3D.Optimizing.NestingStock nestingStock) {
            ValvoNia.Cad.Cam3D.BaseData.Profile profile = null;
            ValvoNia.Cad.Cam3D.BaseData.Profile loadProfile = null;
            Int32 v = -1;

            if (nestingStock == null) {
                throw new ArgumentNullException("Invalid null argument: part");
            }
            ValvoNia.Cad.Cam3D.Optimizing.NestingStock loadNestingStock = Optimizing.Stocks.FindItem(nestingStock);
            if (loadNestingStock == null) {
                loadNestingStock = (ValvoNia.Cad.Cam3D.Optimizing.NestingStock)nestingStock.Clone();
                #region BaseData

                ValvoNia.Cad.Cam3D.BaseData.Material material = nestingStock.GetMaterial();
                ValvoNia.Cad.Cam3D.BaseData.Material loadMaterial = null;
                if (material != null) {
                    loadMaterial = BaseData.Materials.FindByName(material.Name);
                    if (loadMaterial == null) {
                        loadMaterial = (ValvoNia.Cad.Cam3D.BaseData.Material)material.Clone();
                        BaseData.Materials.Add(loadMaterial);
                    }
                }
                ValvoNia.Cad.Cam3D.BaseData.Treatment treatment = nestingStock.GetTreatment();
                ValvoNia.Cad.Cam3D.BaseData.Treatment loadTreatment = null;
                if (treatment != null) {
                    loadTreatment = BaseData.Treatments.FindByName(treatment.Name);
                    if (loadTreatment == null) {
                        loadTreatment = (ValvoNia.Cad.Cam3D.BaseData.Treatment)treatment.Clone();
                        BaseData.Treatments.Add(loadTreatment);
                    }
                }

                #region StockProfileItem

                // The profile is resolved before the stock profile item so that the item's
                // ProfileId can point at this document's profile.
                profile = nestingStock.GetProfile();
                if (profile != null) {
                    loadProfile = BaseData.Profiles.FindByName(profile.Name);
                    if (loadProfile == null) {
                        loadProfile = (ValvoNia.Cad.Cam3D.BaseData.Profile)profile.Clone();
                        BaseData.Profiles.Add(loadProfile);
                    }
                }

                // Like part profile items, stock profile items are never looked up; each newly
                // merged stock gets its own copy.
                ValvoNia.Cad.Cam3D.ProfileItems.StockProfileItem stockProfileItem = nestingStock.GetStockProfileItem();
                ValvoNia.Cad.Cam3D.ProfileItems.StockProfileItem loadStockProfileItem = null;
                if (stockProfileItem != null) {
                    loadStockProfileItem = (ValvoNia.Cad.Cam3D.ProfileItems.StockProfileItem)stockProfileItem.Clone();
                    if (loadProfile != null) {
                        loadStockProfileItem.ProfileId = loadProfile.Id;
                    }
                    ProfileItems.StockProfileItems.Add(loadStockProfileItem);
                }
                #endregion

                // References that did not resolve keep the values carried by the clone.
                if (loadStockProfileItem != null) {
                    loadNestingStock.ProfileItemId = loadStockProfileItem.Id;
                }
                if (loadMaterial != null) {
                    loadNestingStock.MaterialId = loadMaterial.Id;
                }
                if (loadTreatment != null) {
                    loadNestingStock.TreatmentId = loadTreatment.Id;
                }
                #endregion

                // The stock is added only after its references are redirected, and its id is read
                // after the Add.
                Optimizing.Stocks.Add(loadNestingStock);
                v = loadNestingStock.Id;
            } else {
                v = loadNestingStock.Id;
            }

            return v;
        }

        /// <summary>
        /// Merges only the first nesting part of the source's Optimizing section. It throws for a
        /// null source or one whose Type is not NestingPart, and returns -1 when the source has no
        /// nesting parts.
        /// </summary>
        private int AddCam3DNestingPartAsNestingPart(Cam3D cam3D) {
            ValvoNia.Cad.Cam3D.Optimizing.NestingPart item = null;
            Int32 v = -1;

            if (cam3D == null) {
                throw new ArgumentNullException("Invalid null argument: cam3D");
            }
            if (cam3D.Type != Cam3DType.NestingPart) {
                throw new ArgumentException("Invalid cam3D null argument");
            }
            if (Optimizing != null) {
                if (cam3D.Optimizing.Parts != null) {
                    if (cam3D.Optimizing.Parts.Count > 0) {
                        item = cam3D.Optimizing.Parts.GetFirst();
                        if (item != null) {
                            v = AddCam3DNestingPartAsNestingPart(item);
                        }
                    }
                }
            }
            return v;
        }

        /// <summary>
        /// Identifies a nesting part by the names of its project, drawing, assembly, part, phase
        /// and job, and returns the id of an existing match. Otherwise it clones the nesting part,
        /// makes sure its part exists here (merging it through AddCam3DPart when missing), and
        /// redirects the part, project, drawing and assembly ids to this document's records.
        /// </summary>
        private int AddCam3DNestingPartAsNestingPart(ValvoNia.Cad.Cam3D.Optimizing.NestingPart nestingPart) {
            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = null;
            ValvoNia.Cad.Cam3D.ProjectStructure.Project project = null;
            ValvoNia.Cad.Cam3D.ProjectStructure.Part loadPart = null;
            Int32 v = -1, id;

            if (nestingPart == null) {
                throw new ArgumentNullException("Invalid null argument: part");
            }
            // A reference whose id is -1 or lower contributes an empty name; otherwise the name
            // comes from the referenced record, so an id of 0 or more relies on GetProject,
            // GetDrawing and the rest returning a record.
            string projectName = (nestingPart.ProjectId > -1) ? nestingPart.GetProject().Name : string.Empty;
            string drawingName = (nestingPart.DrawingId > -1) ? nestingPart.GetDrawing().Name : string.Empty;
            string assemblyName = (nestingPart.AssemblyId > -1) ? nestingPart.GetAssembly().Name : string.Empty;
            string partName = (nestingPart.PartId > -1) ? nestingPart.GetPart().Name : string.Empty;
            string phaseName = (nestingPart.PhaseId > -1) ? nestingPart.GetPhase().Name : string.Empty;
            string jobName = (nestingPart.JobId > -1) ? nestingPart.GetJob().Name : string.Empty;
            // FindByBame matches on all six names together, so nesting parts that differ only in
            // phase or job are kept apart.
            ValvoNia.Cad.Cam3D.Optimizing.NestingPart loadNestingPart = Optimizing.Parts.FindByBame(projectName, drawingName, assemblyName, partName, phaseName, jobName);
            if (loadNestingPart == null) {
                loadNestingPart = (ValvoNia.Cad.Cam3D.Optimizing.NestingPart)nestingPart.Clone();

                id = -1;
                part = nestingPart.GetPart();
                project = nestingPart.GetProject();
                loadPart = null;
                if (part != null) {
                    // The part is looked up by project name and part name; without a project, an
                    // empty string is passed as the project name.
                    loadPart = ProjectStructure.Parts.FindByName((project != null) ? project.Name : string.Empty, part.Name);
                    if (loadPart == null) {
                        // AddCam3DPart returns either a new id or the id of a part already present
                        // with the same name and project; the part is then fetched by that id.
                        id = AddCam3DPart(part);
                        if (id > -1) {
                            loadPart = ProjectStructure.Parts.GetItemById(id);
                        }
                    }
                }
                if (loadPart != null) {
                    loadNestingPart.PartId = loadPart.Id;
                }
                // Only the chain of references that resolves by name is redirected: project, then
                // the drawing within that project, then the assembly within that drawing. A link
                // that is not found leaves the ids carried by the clone from that point down.
                if (project != null) {
                    ValvoNia.Cad.Cam3D.ProjectStructure.Project loadProject = ProjectStructure.Projects.FindByName(project.Name);
                    if (loadProject != null) {
                        // A project found here with a negative id is not linked.
                        if (loadProject.Id > -1) {
                            loadNestingPart.ProjectId = loadProject.Id;

                            ValvoNia.Cad.Cam3D.ProjectStructure.Drawing loadDrawing = loadProject.GetDrawing(drawingName);
                            if (loadDrawing != null) {
                                loadNestingPart.DrawingId = loadDrawing.Id;

                                ValvoNia.Cad.Cam3D.ProjectStructure.Assembly loadAssembly = loadDrawing.GetAssembly(assemblyName);
                                if (loadAssembly != null) {
                                    loadNestingPart.AssemblyId = loadAssembly.Id;
                                }
                            }
                        }
                    }
                }

                // The nesting part is added after its ids are redirected, and its id is read after
                // the Add.
                Optimizing.Parts.Add(loadNestingPart);
                v = loadNestingPart.Id;
            } else {
                v = loadNestingPart.Id;
            }

            return v;
        }

        /// <summary>
        /// Behaves like the View getter: it creates the view on first use and then returns the
        /// cached one.
        /// </summary>
        public Cam3DView GetView() {
            if (this.view == null) {
                this.view = new Cam3DView(this);
            }
            return this.view;
        }

        /// <summary>
        /// Assigning the current instance does nothing; assigning a different one replaces the
        /// cache without disposing the previous view.
        /// </summary>
        public void SetView(Cam3DView view) {
            if (!Object.ReferenceEquals(view, this.view)) {
                this.view = view;
            }
        }

        /// <summary>
        /// Cached graphics object; it stays null until UpdateGraphics succeeds or SetGraphics
        /// assigns one.
        /// </summary>
        private Jalvavel.Graphics.GraphicsObject graphics;
        /// <summary>
        /// Clears the cache first, then builds graphics only for BenchParts documents through a
        /// bench graphics manager; every other Type leaves the cache null. Any exception is
        /// swallowed, and because the field is assigned only at the end, a failure also leaves it
        /// null.
        /// </summary>
        public void UpdateGraphics() {
            ValvoNia.Cad.Cam3D.Graphics.GraphicsManager gm = null;
            try {
                graphics = null;

                if (Type == Cam3DType.BenchParts) {
                    gm = new ValvoNia.Cad.Cam3D.Graphics.BenchGraphicsManager(this);
                }
                if (gm == null) {
                    return;
                }
                graphics = gm.GetGraphicsObject();
            } catch {

            }
        }

        /// <summary>
        /// Rebuilds when forced or when nothing is cached. For types other than BenchParts the
        /// cache stays null, so every call reruns UpdateGraphics and returns null.
        /// </summary>
        public Jalvavel.Graphics.GraphicsObject GetGraphics(Boolean forceUpdate = false) {
            if (forceUpdate || graphics == null) {
                UpdateGraphics();
            }
            return graphics;
        }

        /// <summary>
        /// A value set here is kept until a forced GetGraphics or a direct UpdateGraphics call
        /// replaces it, because GetGraphics does not rebuild while the field is non-null.
        /// </summary>
        public void SetGraphics(Jalvavel.Graphics.GraphicsObject graphics) {
            this.graphics = graphics;
        }
    }
}
