/*
 * Exposes the profile string of a Tekla.Structures.Model Profile, creating a fresh library Profile
 * in the default constructor and answering String.Empty while no object is wrapped.
 */
using global::System;

namespace QuavoRio.V2019.Model
{
    [Serializable()]
    public class TProfile : Api.Model.TProfile
    {
        public TProfile() : base()
        {
            obj = new global::Tekla.Structures.Model.Profile();

        }

        public TProfile(object obj) : base(obj) { }

        public override String ProfileString
        {
            get
            {
                if (obj == null) return String.Empty;
                return ((global::Tekla.Structures.Model.Profile)obj).ProfileString;
            }
            set
            {
                // Without a wrapped object the new string is discarded.
                if (obj == null) return;
                ((global::Tekla.Structures.Model.Profile)obj).ProfileString = value;
            }
        }
    }
}
