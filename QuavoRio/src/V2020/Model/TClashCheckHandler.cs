/*
 * Forwards requests to start and stop a clash check to a wrapped Tekla ClashCheckHandler and
 * returns its boolean results unchanged. No constructor creates a handler, so the caller must
 * supply the object to wrap.
 */
using System;

namespace QuavoRio.V2020.Model
{
    [Serializable]
    public class TClashCheckHandler : Api.Model.TClashCheckHandler
    {
        public TClashCheckHandler(object obj) : base(obj)
        {

        }

        public override bool RunClashCheck()
        {
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck();
        }

        public override bool StopClashCheck()
        {
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck();
        }
    }

}
