/*
 * Wraps a library Profile and exposes its ProfileString, which reads as an empty string and
 * ignores writes when no library object is held.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TProfile : Api.Model.TProfile
    {

        public override string ProfileString
        {
            get
            {
                return Obj == null ? string.Empty : ((global::Tekla.Structures.Model.Profile)Obj).ProfileString;
            }
            set
            {
                if (Obj != null)
                    ((global::Tekla.Structures.Model.Profile)Obj).ProfileString = value;
            }
        }

        /// <summary>
        /// Creates its own empty library Profile.
        /// </summary>
        public TProfile() { obj = new global::Tekla.Structures.Model.Profile(); }
        public TProfile(object obj) : base(obj) { }
    }
}
