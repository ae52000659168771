/*
 * Forwards starting and stopping a clash check to the wrapped Tekla ClashCheckHandler and returns
 * its bool results.
 */
using System;

namespace QuavoRio.V2019.Model
{
    [System.SerializableAttribute]
    public class TClashCheckHandler : QuavoRio.Api.Model.TClashCheckHandler
    {
        public TClashCheckHandler(object obj)
            : base(obj)
        {
        }

        public override bool RunClashCheck()
        {
            // obj must be a Tekla ClashCheckHandler; there is no null guard, so a null obj throws
            // NullReferenceException.
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).RunClashCheck();
        }

        public override bool StopClashCheck()
        {
            return ((global::Tekla.Structures.Model.ClashCheckHandler)obj).StopClashCheck();
        }
    }
}
