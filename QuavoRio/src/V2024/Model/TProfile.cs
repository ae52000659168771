/*
 * Wraps a Tekla.Structures.Model.Profile and passes its profile string through, reading an empty
 * string while nothing is wrapped.
 */
using System;
using QuavoRio.Api.Forming;

namespace QuavoRio.V2024.Model
{
    [Serializable]
    public class TProfile : QuavoRio.Api.Model.TProfile
    {
        public override string ProfileString
        {
            get
            {
                if (obj == null) return string.Empty;
                return ((global::Tekla.Structures.Model.Profile)obj).ProfileString;
            }
            set { if (obj != null) ((global::Tekla.Structures.Model.Profile)obj).ProfileString = value; }
        }
        /// <summary>
        /// A new Tekla Profile is created here, so obj is never null after this constructor.
        /// </summary>
        public TProfile() { obj = new global::Tekla.Structures.Model.Profile(); }
        public TProfile(object obj) : base(obj) { }
    }
}
