/*
 * Holds a project's treatments and the views that show them. Treatments is a list of Treatment
 * entries that caches one TreatmentsView and builds view lists from it, while each Treatment
 * caches its own TreatmentView. Treatments compare equal when Name and Description match, and list
 * lookups rely on that. A Treatment finds its parts and metadata through ItemCam3D by matching its
 * Id.
 */
using ValvoNia.Cad.Cam3D.ProjectStructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class Treatments : Cam3DList<Treatment>, ICam3DListView<TreatmentsView, TreatmentView>
    {
        /// <summary>
        /// Returns a new list on every read, so changing the returned list leaves the collection
        /// unchanged.
        /// </summary>
        public override List<Treatment> Items => new List<Treatment>(this);

        /// <summary>
        /// Cached list view, built lazily by GetView and replaced whenever the requested filter
        /// state no longer matches it.
        /// </summary>
        private TreatmentsView view = null;
        public Treatments() : base(ItemType.Treatment)
        {
        }
        public Treatments(Treatments clone) : base(clone)
        {
            // Each element is cloned, so the copy holds its own Treatment instances; the cached
            // view is not carried over and starts as null.
            for (int i = 0; i < clone.Count; i++)
            {
                Add((Treatment)clone[i].Clone());
            }
        }

        public override object Clone()
        {
            return new Treatments(this);
        }
        public override void Dispose()
        {
            if (view != null)
                view.Dispose();
            view = null;
        }

        /// <summary>
        /// Matches by value through the == operator, so it returns the first entry with the same
        /// Name and Description, which may be a different instance from the argument; null when
        /// none matches.
        /// </summary>
        public Treatment FindItem(Treatment treatment)
        {
            foreach (Treatment t in this)
            {
                if (t == treatment)
                {
                    return t;
                }
            }
            return null;
        }
        public Treatment FindByName(string treatmentName)
        {
            foreach (Treatment t in this)
            {
                // Ordinal, case-sensitive comparison; when names repeat, the first match wins.
                if (t.Name == treatmentName)
                    return t;
            }
            return null;
        }
        public TreatmentsView GetView()
        {
            // An unfiltered request reuses the cached view unless that view is filtered, in which
            // case a new unfiltered view replaces it.
            if (view == null)
                view = new TreatmentsView(this);
            else
            {
                if (view.IsFiltered)
                    view = new TreatmentsView(this);
            }
            return view;
        }
        public TreatmentsView GetView(string filter)
        {
            if (view == null)
                view = new TreatmentsView(this, filter);
            else
            {
                // Rebuilt when the cached view is unfiltered or uses another filter: after
                // GetView("a"), a second GetView("a") returns the same view, while GetView("b") or
                // GetView() builds a new one.
                if (!view.IsFiltered || view.Filter != filter)
                    view = new TreatmentsView(this, filter);
            }
            return view;
        }
        public List<TreatmentView> GetViewList()
        {
            return GetView().GetViewList();
        }
        public List<TreatmentView> GetViewList(string filter)
        {
            return GetView(filter).GetViewList();
        }
        public void SetViewList(TreatmentsView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }
        public void SetViewItem(TreatmentView view)
        {
        }
    }

    [System.Diagnostics.DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}]")]
    public sealed class Treatment : Cam3DList<ICam3DItem>, IEquatable<Treatment>, ICam3DItemView<TreatmentView>
    {
        private string name;
        private string description;

        public string Name
        {
            get => name;
            set
            {
                if (name != value)
                {
                    name = value;
                    if (!string.IsNullOrEmpty(value))
                    {
                        // A non-empty name also serves as the item's key.
                        key = value;
                        isKeyDefined = true;
                    }
                    else
                    {
                        isKeyDefined = false;
                        // An empty or null name falls back to a key built from the item type's
                        // name and the id, e.g. itemType Treatment with id 5 gives "Treatment5".
                        key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                    }
                }
            }
        }
        public string Description { get => description; set => description = value; }

        /// <summary>
        /// Cached view, created on the first GetView call; a clone starts without one.
        /// </summary>
        private TreatmentView view = null;
        public Treatment() : base(ItemType.Treatment)
        {
            name = string.Empty;
            description = string.Empty;
        }
        /// <summary>
        /// Assigns through the Name setter, so a non-empty name also becomes the key.
        /// </summary>
        public Treatment(string name) : this()
        {
            Name = name;
        }
        public Treatment(Treatment clone) : base(clone)
        {
            // Fields are written directly rather than through the Name setter; a null source
            // leaves the field null, and string.Clone returns the same instance, which immutable
            // strings allow.
            if (clone.Name != null)
                name = (string)clone.Name.Clone();
            if (clone.Description != null)
                description = (string)clone.Description.Clone();
        }

        public override void Dispose()
        {
            if (view != null)
                view.Dispose();
            view = null;
        }
        public override object Clone()
        {
            return new Treatment(this);
        }

        /// <summary>
        /// Casting to object compares references without re-entering this operator, which would
        /// otherwise recurse without end.
        /// </summary>
        public static bool operator ==(Treatment left, Treatment right)
        {
            if ((object)left == null && (object)right == null)
                return true;
            if ((object)left == null)
                return false;
            if ((object)right == null)
                return false;
            // Value equality: two distinct Treatment instances with the same Name and Description
            // compare equal, and Id is not considered.
            return left.Name == right.Name && left.Description == right.Description;
        }
        public static bool operator !=(Treatment left, Treatment right)
        {
            return !(left == right);
        }

        public bool Equals(Treatment other)
        {
            return this == other;
        }
        public override bool Equals(object other)
        {
            return other is Treatment && this == (Treatment)other;
        }
        /// <summary>
        /// The hash is built from Name and Description, matching the value equality.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                return ((Name?.GetHashCode() ?? 0) * 397) ^ (Description?.GetHashCode() ?? 0);
            }
        }
        public List<Part> GetParts()
        {
            // Without ItemCam3D the result is null, unlike the empty list returned when no part
            // matches.
            if (ItemCam3D != null)
            {
                List<Part> parts = new List<Part>();
                foreach (Part p in ItemCam3D.ProjectStructure.Parts)
                {
                    // Only parts whose TreatmentId is non-negative and equal to this Id are
                    // collected, so a part with TreatmentId -1 never matches.
                    if (p.TreatmentId > -1)
                    {
                        if (p.TreatmentId == Id)
                        {
                            parts.Add(p);
                        }
                    }
                }
                return parts;
            }
            return null;
        }
        public List<Metadata.MetadataItem> GetMetadata()
        {
            if (ItemCam3D != null)
            {
                // Null comes back when ItemCam3D or its metadata is missing or empty; otherwise
                // the filtered list is returned, and it can itself be empty.
                if (ItemCam3D.Metadata != null && ItemCam3D.Metadata.Count > 0)
                {
                    // Keeps only metadata whose linked entity is a treatment with an id equal to
                    // this Id.
                    return ItemCam3D.Metadata.Items.Where(a =>
                    a.LinkedEntityType == ItemType.Treatment &&
                    a.LinkedEntityId == Id).ToList();
                }
            }
            return null;
        }

        public TreatmentView GetView()
        {
            if (view == null)
                view = new TreatmentView(this);
            return view;
        }
        public void SetView(TreatmentView view)
        {
            if (view != this.view)
            {
                this.view = view;
            }
        }
    }

    public class TreatmentsView : Cam3DListView<Treatment, TreatmentView>
    {
        public TreatmentsView(Treatments items, string filter = "") : base(items, filter)
        {

        }
        public TreatmentsView(TreatmentsView clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new TreatmentsView(this);
        }
    }
    public class TreatmentView : Cam3DItemView<Treatment>
    {
        /// <summary>
        /// Both properties write through to the Treatment, so an edit made through the view changes
        /// the item itself, including its key via the Name setter.
        /// </summary>
        public string Name
        {
            get => Item.Name;
            set => Item.Name = value;
        }
        public string Description
        {
            get => Item.Description;
            set => Item.Description = value;
        }

        public TreatmentView(Treatment item) : base(item)
        {
        }
        public TreatmentView(TreatmentView clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new TreatmentView(this);
        }
    }
}
