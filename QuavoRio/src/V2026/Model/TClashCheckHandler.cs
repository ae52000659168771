/*
 * Wraps a Tekla ClashCheckHandler passed in as an object and forwards starting and stopping a
 * clash check to it, returning Tekla's bool; a null obj throws NullReferenceException.
 */
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access TeklaOpenAPI:ClashCheckHandler.
    /// </summary>
    [Serializable]
    public class TClashCheckHandler : Api.Model.TClashCheckHandler
    {
        public TClashCheckHandler(Object obj) : base(obj)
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
