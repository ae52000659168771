/*
 * Wraps a native Tekla ModelObjectEnumerator, forwarding MoveNext, Reset, GetSize and
 * GetEnumerator to it. As with any IEnumerator, MoveNext must return true before Current is read.
 */
using System.Collections;

namespace QuavoRio.V2026.Model
{
    [System.Serializable()]
    public class TModelObjectEnumerator : Api.Model.TModelObjectEnumerator
    {
        /// <summary>
        /// Yields the native model object itself, not a QuavoRio wrapper, so callers wrap it, for
        /// example with the TModelObject(object) constructor, before using the API interfaces; null
        /// while obj is null.
        /// </summary>
        public override object Current
        {
            get
            {
                if (null == obj) return null;
                global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
                return o.Current;
            }
        }
        public override bool SelectInstances
        {
            get
            {
                if (null == obj) return false;
                global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
                return o.SelectInstances;
            }
            set
            {
                if (null == obj) return;
                global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
                o.SelectInstances = value;
            }
        }
        public TModelObjectEnumerator(object obj) : base(obj){}
        public override bool MoveNext()
        {
            global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
            return o.MoveNext();
        }
        public override void Reset()
        {
            global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
            o.Reset();
        }
        /// <summary>
        /// Returns the native enumerator, so a foreach over this wrapper iterates the native object
        /// directly and yields native items.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
            return o.GetEnumerator();
        }
        /// <summary>
        /// Unlike the properties, this and the other methods have no null check on obj.
        /// </summary>
        public override int GetSize()
        {
            global::Tekla.Structures.Model.ModelObjectEnumerator o = (global::Tekla.Structures.Model.ModelObjectEnumerator)obj;
            return o.GetSize();
        }
    }
}
