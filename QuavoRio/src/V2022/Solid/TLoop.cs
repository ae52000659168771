/*
 * Adapts Tekla Structures solid loops and their loop and vertex enumerators to the Api.Solid base
 * classes, each holding the Tekla object in obj. A TLoop hands out its vertices through a new
 * TVertexEnumerator. Both enumerators forward MoveNext and Reset to Tekla, so callers follow the
 * usual pattern of calling MoveNext before reading Current.
 */
using System;
namespace QuavoRio.V2022.Solid
{
    [Serializable]
    public class TLoop : Api.Solid.TLoop
    {
        #region CONSTRUCTOR
        public TLoop(object obj) : base(obj)
        { }
        #endregion

        #region VERTEX-ENUMERATOR-GET
        public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)obj).GetVertexEnumerator());
        }
        #endregion
    }

    [Serializable]
    public class TLoopEnumerator : Api.Solid.TLoopEnumerator
    {
        #region CURRENT-GET
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                // Current is passed back as the raw Tekla object without wrapping; only a missing
                // obj gives null.
                return ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Current;
            }
        }
        #endregion

        #region CONSTRUCTOR
        public TLoopEnumerator(object obj) : base(obj)
        { }
        #endregion

        #region MOVE-NEXT
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.LoopEnumerator)obj).MoveNext();
        }
        #endregion

        #region RESET
        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.LoopEnumerator)obj).Reset();
        }
        #endregion
    }

    [Serializable]
    public class TVertexEnumerator : Api.Solid.TVertexEnumerator
    {
        #region CURRENT-GET
        public override object Current
        {
            get
            {
                if (obj == null) return null;
                // As with loops, each vertex comes back as the Tekla object itself, while MoveNext
                // and Reset below assume obj is set.
                return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Current;
            }
        }
        #endregion

        #region CONSTRUCTOR
        public TVertexEnumerator(object obj) : base(obj)
        { }
        #endregion

        #region MOVE-NEXT
        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.VertexEnumerator)obj).MoveNext();
        }
        #endregion

        #region RESET
        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.VertexEnumerator)obj).Reset();
        }
        #endregion
    }
}
