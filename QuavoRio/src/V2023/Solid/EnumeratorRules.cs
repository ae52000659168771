/*
 * Wraps the Tekla Structures face, loop and vertex enumerators and the loop type in QuavoRio's API
 * base classes, forwarding each call to the library object held in obj. Current hands back the
 * library's raw element, or null when nothing is wrapped, while MoveNext and Reset assume obj is
 * set. A TLoop produces its vertex enumerator already wrapped as TVertexEnumerator.
 */
namespace QuavoRio.V2023.Solid
{
    using System;

    [Serializable]
    public class TFaceEnumerator : Api.Solid.TFaceEnumerator
    {
        /// <summary>
        /// Elements are not wrapped, so callers receive library objects and must cast them to
        /// library types.
        /// </summary>
        public override object Current => ((obj == null) ? null : ((global::Tekla.Structures.Solid.FaceEnumerator)((object)obj)).Current);

        public TFaceEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.FaceEnumerator)((object)obj)).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.FaceEnumerator)((object)obj)).Reset();
        }
    }
    [Serializable]
    public class TLoop : Api.Solid.TLoop
    {
        public TLoop(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Each call asks the library for a vertex enumerator and wraps it in a new
        /// TVertexEnumerator.
        /// </summary>
        public override Api.Solid.IVertexEnumerator GetVertexEnumerator()
        {
            return new TVertexEnumerator(((global::Tekla.Structures.Solid.Loop)((object)obj)).GetVertexEnumerator());
        }
    }
    [Serializable]
    public class TLoopEnumerator : Api.Solid.TLoopEnumerator
    {
        public override object Current => ((obj == null) ? null : ((global::Tekla.Structures.Solid.LoopEnumerator)((object)obj)).Current);

        public TLoopEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.LoopEnumerator)((object)obj)).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.LoopEnumerator)((object)obj)).Reset();
        }
    }
    [Serializable]
    public class TVertexEnumerator : Api.Solid.TVertexEnumerator
    {
        /// <summary>
        /// Yields null only when no library enumerator is wrapped; otherwise the library's current
        /// element is returned as is.
        /// </summary>
        public override object Current => ((obj == null) ? null : ((global::Tekla.Structures.Solid.VertexEnumerator)((object)obj)).Current);

        public TVertexEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            return ((global::Tekla.Structures.Solid.VertexEnumerator)((object)obj)).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Solid.VertexEnumerator)((object)obj)).Reset();
        }
    }
}
