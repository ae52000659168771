/*
 * Defines profile groups and the view objects that expose them. ProfileGroups is a list of
 * ProfileGroup entries. It caches one ProfileGroupsView, rebuilding it according to whether a
 * filter is requested. Each ProfileGroup carries a name and description that decide its equality
 * and its key, and caches its own ProfileGroupView. Through its owning ItemCam3D, a group can
 * collect the parts and metadata linked to its id. The view classes pass reads and writes straight
 * through to the wrapped item, so edits made through a view land on the underlying group.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Metadata;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Macro;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    #region ProfileGroups

    public class ProfileGroups :
        Cam3DList<ProfileGroup>,
        ICam3DListView<
            ProfileGroupsView,
            ProfileGroupView>,
        ICam3DItem,
        ICloneable,
        IDisposable
    {
        #region Declaration

        /// <summary>
        /// Cached list view, built lazily by GetView and dropped again by Dispose.
        /// </summary>
        private ProfileGroupsView view;

        #endregion

        #region Properties

        public override List<ProfileGroup> Items
        {
            // Returns a fresh copy of the entries, so adding to or removing from the returned list
            // leaves this collection unchanged.
            get { return new List<ProfileGroup>(this); }
        }

        #endregion

        #region Constructors

        public ProfileGroups() :
            base(ItemType.ProfileGroup)
        {

        }

        public ProfileGroups(ProfileGroups clone) :
            base(clone)
        {
            // Each group is cloned before it is added, so the new collection and the source never
            // share ProfileGroup instances.
            for (int i = 0; i < clone.Count; i++)
            {
                Add((ProfileGroup)clone[i].Clone());
            }
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new ProfileGroups(this);
        }

        #endregion

        #region IDisposable

        public override void Dispose()
        {
            // Only the cached view is released here, and the reference is cleared so a later
            // GetView builds a new one.
            if (view != null)
            {
                view.Dispose();
            }
            view = null;
        }

        #endregion

        #region FindItem

        public ProfileGroup FindItem(
            ProfileGroup profileGroup)
        {
            foreach (ProfileGroup i in this)
            {
                // This uses the overloaded == operator, which compares Name and Description. The
                // result is therefore the first stored group with equal values, and it may be a
                // different instance from the argument.
                if (i == profileGroup)
                {
                    return i;
                }
            }
            return null;
        }

        #endregion

        #region FindByName

        public ProfileGroup FindByName(
            string profileGroupName)
        {
            foreach (ProfileGroup i in this)
            {
                // The comparison is ordinal and case-sensitive, and the first match wins. A null
                // name matches only a group whose Name is null.
                if (i.Name == profileGroupName)
                {
                    return i;
                }
            }
            return null;
        }

        #endregion

        #region Internal Methods

        public ProfileGroupsView GetView()
        {
            // An unfiltered cached view is reused. A missing view, or one built with a filter, is
            // replaced by a new unfiltered view.
            if (view == null)
            {
                view
                    = new ProfileGroupsView(this);
            }
            else if (view.IsFiltered)
            {
                view
                    = new ProfileGroupsView(this);
            }
            return view;
        }

        public ProfileGroupsView GetView(
            string filter)
        {
            // A cached view is kept only when it is filtered with exactly the same filter string.
            // A missing view, an unfiltered view, or one with a different filter is rebuilt with
            // the requested filter.
            if (view == null)
            {
                view
                    = new ProfileGroupsView(
                        this,
                        filter);
            }
            else if (view.IsFiltered)
            {
                if (view.Filter != filter)
                {
                    view
                        = new ProfileGroupsView(
                            this,
                            filter);
                }
            }
            else
            {
                view
                    = new ProfileGroupsView(
                        this,
                        filter);
            }
            return view;
        }

        /// <summary>
        /// Goes through GetView, so the unfiltered cache rules apply before the list is produced.
        /// </summary>
        public List<ProfileGroupView> GetViewList()
        {
            return
                GetView().
                    GetViewList();
        }

        public List<ProfileGroupView> GetViewList(
            string filter)
        {
            return
                GetView(filter).
                    GetViewList();
        }

        public void SetViewList(
            ProfileGroupsView view)
        {
            // Stores the caller's view as the cache. Later GetView calls reuse it or replace it by
            // the same filter rules.
            if (view != this.view)
            {
                this.view = view;
            }
        }

        public void SetViewItem(
            ProfileGroupView view)
        {
        }

        #endregion
    }

    #endregion

    #region ProfileGroup
    [DebuggerDisplay("ID={this.id} | {this.itemType} [Count={this.Count}, Name={this.name}, Description={this.description}]")]
    public sealed class ProfileGroup :
        Cam3DList<ICam3DItem>,
        IEquatable<ProfileGroup>,
        ICam3DItemView<ProfileGroupView>,
        ICam3DItem,
        ICloneable,
        IDisposable
    {
        #region Declaration

        private string name;
        private string description;

        /// <summary>
        /// Per-item view, created on the first GetView call.
        /// </summary>
        private ProfileGroupView view;

        #endregion

        #region Properties

        public string Name
        {
            get { return name; }
            set
            {
                // The key is recomputed only when the name actually changes. Assigning the same
                // value again keeps the current key.
                if (name != value)
                {
                    name
                            = value;

                    if (String.IsNullOrEmpty(value))
                    {
                        // When the name is null or empty, the key falls back to the enum name plus
                        // the id, so id 7 yields "ProfileGroup7", and the key is marked as not
                        // user-defined.
                        key = Enum.GetName(typeof(ItemType), itemType) + id.ToString();
                        isKeyDefined = false;
                    }
                    else
                    {
                        // A non-empty name becomes the key directly and marks the key as defined.
                        key = value;
                        isKeyDefined = true;
                    }
                }
            }
        }

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        #endregion

        #region Constructors

        public ProfileGroup() :
            base(ItemType.ProfileGroup)
        {
            name = String.Empty;
            description = String.Empty;
        }

        public ProfileGroup(string name) :
            this()
        {
            // Goes through the Name setter rather than the field, so the key logic runs for the
            // initial name.
            Name = name;
        }

        public ProfileGroup(ProfileGroup clone) :
            base(clone)
        {
            // These lines assign the fields directly, so the Name setter and its key update do not
            // run during cloning.
            if (clone.Name != null)
            {
                name
                        = (string)clone.Name.Clone();
            }
            if (clone.Description != null)
            {
                description
                        = (string)clone.Description.Clone();
            }
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new ProfileGroup(this);
        }

        #endregion

        #region IDisposable

        public override void Dispose()
        {
            if (view != null)
            {
                view.Dispose();
            }
            view = null;
        }

        #endregion

        #region Equality

        public static bool operator ==(
            ProfileGroup left,
            ProfileGroup right)
        {
            // Compares by reference first, casting to object to avoid recursing into this
            // operator. Two nulls are equal, and exactly one null is unequal.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }
            if ((object)left == null)
            {
                return false;
            }
            if ((object)right == null)
            {
                return false;
            }

            // Value equality uses only Name and Description. Id and the contained items play no
            // part, so two distinct groups with matching text compare equal.
            return
                left.Name == right.Name &&
                left.Description == right.Description;
        }

        public static bool operator !=(
            ProfileGroup left,
            ProfileGroup right)
        {
            return !(left == right);
        }

        #region IEquatable<T> members

        public bool Equals(
            ProfileGroup other)
        {
            return this == other;
        }

        #endregion

        #region Object override Equals

        public override bool Equals(
            object other)
        {
            // A non-ProfileGroup argument, including null, fails the is test and returns false.
            return
                (other is ProfileGroup) && this == (ProfileGroup)other;
        }

        #endregion

        #region Object override GetHashCode

        public override int GetHashCode()
        {
            unchecked
            {
                // Hashes the same two fields that == compares, so groups that are equal get equal
                // hashes. With a null Name and a null Description the result is 17*31*31 = 16337.
                // The unchecked block lets the multiplications wrap instead of throwing on
                // overflow.
                int hash = 17;
                hash = hash * 31 + (Name != null ? Name.GetHashCode() : 0);
                hash = hash * 31 + (Description != null ? Description.GetHashCode() : 0);
                return hash;
            }
        }

        #endregion

        #endregion

        #region Internal Methods

        public List<Part> GetParts()
        {
            // Returns null when the group has no owning ItemCam3D. Otherwise the list may be
            // empty.
            if (ItemCam3D != null)
            {
                List<Part> parts = new List<Part>();
                foreach (Part part in ItemCam3D.ProjectStructure.Parts)
                {
                    // Selects parts whose MaterialId equals this group's id. The second test also
                    // excludes negative ids.
                    if (part.MaterialId == id && part.MaterialId > -1)
                    {
                        parts.Add(part);
                    }
                }
                return parts;
            }
            return null;
        }

        public List<MetadataItem> GetMetadata()
        {
            if (ItemCam3D != null)
            {
                // Returns null when the group has no owner or the metadata collection is missing
                // or empty. Otherwise it returns the entries linked to a ProfileGroup with this
                // Id, which may be an empty list.
                if (ItemCam3D.Metadata != null
                    && ItemCam3D.Metadata.Count > 0)
                {
                    return
                        (from a in ItemCam3D.Metadata.Items
                         where (a.LinkedEntityType == ItemType.ProfileGroup) && ((a.LinkedEntityId == Id))
                         select a)
                         .ToList();
                }
            }
            return null;
        }

        public ProfileGroupView GetView()
        {
            if (view == null)
            {
                view
                    = new ProfileGroupView(this);
            }
            return view;
        }

        public void SetView(
            ProfileGroupView view)
        {
            // Replaces the cached per-item view that GetView returns from then on.
            if (view != this.view)
            {
                this.view = view;
            }
        }

        #endregion
    }

    #endregion

    #region ProfileGroupsView
    public class ProfileGroupsView :
        Cam3DListView<ProfileGroup, ProfileGroupView>,
        ICloneable,
        IDisposable,
        INotifyPropertyChanged
    {
        #region Class constructors

        /// <summary>
        /// The filter defaults to an empty string, and both the filter and the collection are
        /// passed on to the base list view.
        /// </summary>
        public ProfileGroupsView(
            ProfileGroups items,
            string filter = "") :
            base(items, filter)
        {
        }

        public ProfileGroupsView(
            ProfileGroupsView clone) :
            base(clone)
        {
        }

        #endregion

        #region ICloneable members

        public override object Clone()
        {
            return
                new ProfileGroupsView(this);
        }

        #endregion
    }

    #endregion

    #region ProfileGroupView

    public class ProfileGroupView :
        Cam3DItemView<ProfileGroup>,
        ICloneable,
        IDisposable,
        INotifyPropertyChanged
    {
        #region Class Properties

        public string Name
        {
            // Reads and writes go straight to the wrapped group, so setting Name here also updates
            // that group's key.
            get { return this.Item.Name; }
            set { this.Item.Name = value; }
        }

        public string Description
        {
            get { return this.Item.Description; }
            set { this.Item.Description = value; }
        }

        #endregion

        #region Constructors

        public ProfileGroupView(
            ProfileGroup item) :
            base(item)
        {
        }

        public ProfileGroupView(
            ProfileGroupView clone) :
            base(clone)
        {
        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return
                new ProfileGroupView(this);
        }

        #endregion

        #region Internal Methods

        protected override void Populate(
            ProfileGroup profileGroup)
        {
            // Adds nothing to the base behaviour and simply delegates.
            base.Populate(profileGroup);
        }

        protected override void Clear()
        {
            base.Clear();
        }

        #endregion
    }

    #endregion
}
