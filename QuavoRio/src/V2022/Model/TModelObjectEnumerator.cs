/*
 * Wraps a Tekla ModelObjectEnumerator and forwards iteration to it; the items it yields are Tekla
 * objects, not QuavoRio wrappers.
 */
using System;
using System.Collections;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TModelObjectEnumerator : QuavoRio.Api.Model.TModelObjectEnumerator
    {
        public override object Current
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return null;
                }
                // Returns the Tekla object as it is; callers must wrap it themselves, for example
                // by passing it to a wrapper's object constructor.
                return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Current;
            }
        }

        public override bool SelectInstances
        {
            get
            {
                if ((obj, 0) == (null, 0))
                {
                    return false;
                }
                return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances;
            }
            set
            {
                if ((obj, 0) != (null, 0))
                {
                    ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).SelectInstances = value;
                }
            }
        }

        public TModelObjectEnumerator(object obj) : base(obj)
        {
        }

        public override bool MoveNext()
        {
            // Unlike the properties, MoveNext, Reset, GetEnumerator and GetSize do not check obj
            // and throw NullReferenceException without one.
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).MoveNext();
        }

        public override void Reset()
        {
            ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).Reset();
        }

        public override IEnumerator GetEnumerator()
        {
            // foreach over this wrapper uses the Tekla enumerator, so the loop variable receives
            // Tekla objects.
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetEnumerator();
        }

        public override int GetSize()
        {
            return ((global::Tekla.Structures.Model.ModelObjectEnumerator)obj).GetSize();
        }
    }
}
