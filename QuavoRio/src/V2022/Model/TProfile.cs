/*
 * Exposes the profile string of a Tekla Profile through the QuavoRio TProfile base type. It
 * returns an empty string and ignores writes when no inner object is set.
 */
namespace QuavoRio.V2022.Model
{
    using QuavoRio.Api.Model;
    using System;

    [Serializable]
    public class TProfile : QuavoRio.Api.Model.TProfile
    {
        public override string ProfileString
        {
            get
            {
                return obj == null ? string.Empty : (obj as global::Tekla.Structures.Model.Profile).ProfileString;
            }
            set
            {
                if (obj != null)
                {
                    (obj as global::Tekla.Structures.Model.Profile).ProfileString = value;
                }
            }
        }

        public TProfile()
        {
            // The parameterless form starts from a new Tekla Profile, so ProfileString can be set
            // right away.
            obj = new global::Tekla.Structures.Model.Profile();
        }

        public TProfile(object obj) : base(obj)
        {
        }
    }
}
