/*
 * Carries the Api bolt-hole attribute wrapper into this namespace, handing the wrapped object to
 * it.
 */
using System;

namespace QuavoRio.V2021.Model
{
    [Serializable]
    public class TBoltHoleAttributes:Api.Model.TBoltHoleAttributes
    {
        #region Constructor
        public TBoltHoleAttributes(object obj) : base(obj) { }
        #endregion
    }
}
