/*
 * Holds a profile as a single string, plus an optional wrapped object read through Obj.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.Api.Model
{
    [Serializable()]
    public class TProfile : IProfile, ITekla
    {
        protected object obj;
        private string profileString;
        public object Obj
        {
            get
            {
                return obj;
            }
        }
        /// <summary>
        /// Stored verbatim, with no parsing, trimming or validation. An empty or malformed string
        /// is kept as is, and the value is null until set.
        /// </summary>
        public virtual string ProfileString
        {
            get
            {
                return profileString;
            }
            set
            {
                 profileString = value;
            }
        }
        public TProfile() 
        { 
            this.obj = null;
        }
        public TProfile(object obj)
        {
            this.obj = obj;
        }
    }
}
