/*
 * Declares a serializable bolt-group subtype whose object-taking constructor forwards its argument
 * to the base.
 */
using System;

namespace QuavoRio.Api.Model
{
    [Serializable]
    public partial class TBoltArray : TBoltGroup, IBoltArray
    {
        public TBoltArray()
        {
        }

        public TBoltArray(object obj)
            : base(obj)
        {
        }
    }
}
