/*
 * Wraps profiles for display and editing: ProfilesView presents a Profiles collection through the
 * shared list-view base with an optional filter, and ProfileView reads and writes name,
 * description and unit straight on its Profile.
 */
using ValvoNia.Base;
using System;
using Enums = ValvoNia.Base.Enums;

namespace ValvoNia.Cad.Cam3D.BaseData
{
    public class ProfilesView : Cam3DListView<Profile, ProfileView>
    {
        public ProfilesView(Profiles items, string filter = "") : base(items, filter)
        {

        }
        public ProfilesView(ProfilesView clone) : base(clone)
        {

        }

        public override object Clone()
        {
            return new ProfilesView(this);
        }
    }
    public class ProfileView : Cam3DItemView<Profile>
    {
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
        public int UnitValue
        {
            get => (int)Item.Unit;
            // Enum.ToObject does not check that the integer is a defined Unite member, so an
            // undefined number is stored in Item.Unit as it is.
            set => Item.Unit = (Enums.Unite)Enum.ToObject(typeof(Enums.Unite), value);
        }
        public ProfileView(Profile item) : base(item)
        {
        }
        public ProfileView(ProfileView clone) : base(clone)
        {
        }

        public override object Clone()
        {
            return new ProfileView(this);
        }
    }
}
