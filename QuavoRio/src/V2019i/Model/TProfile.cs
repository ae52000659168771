/*
 * Wraps a Tekla Profile so its profile string can be read and written through the QuavoRio profile
 * API. It returns an empty string and ignores writes when no object is attached.
 */
using System;
using QuavoRio.Api.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable]
    public class TProfile:QuavoRio.Api.Model.TProfile
    {
        public override string ProfileString
        {
            get {
                if (obj != null)
                    return ((global::Tekla.Structures.Model.Profile)obj).ProfileString;
                else
                    return string.Empty;
            }
            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Model.Profile)obj).ProfileString = value;
            }
        }

        /// <summary>
        /// Starts with a new Tekla Profile so ProfileString writes are kept.
        /// </summary>
        public TProfile()
        {
            obj = new global::Tekla.Structures.Model.Profile();
        }
        public TProfile(object obj)
            : base(obj)
        {

        }
    }
}
