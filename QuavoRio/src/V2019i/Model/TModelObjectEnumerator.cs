/*
 * Wraps a native Tekla ModelObjectEnumerator. MoveNext, Reset and GetSize forward directly, and
 * Current yields the native object without wrapping it. When obj is null, Current reads null and
 * SelectInstances reads false, while the other members cast and call straight through. As with any
 * IEnumerator, MoveNext must return true before Current is read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using QuavoRio.Api;
using QuavoRio.Api.Model;

using core = Tekla.Structures;
using model = Tekla.Structures.Model;

namespace QuavoRio.V2019i.Model
{
    [Serializable()]
    public class TModelObjectEnumerator : QuavoRio.Api.Model.TModelObjectEnumerator
    {

        public override object Current
        {
            get
            {
                // obj must be a native ModelObjectEnumerator or null, because the cast precedes
                // the test.
                if ((object)((model.ModelObjectEnumerator)this.obj) == null)
                {
                    return null;
                }
                else
                {
                    // Items are native ModelObjects, so callers need to wrap them, for example
                    // with the TModelObject(object) constructor, to use this API.
                    return ((model.ModelObjectEnumerator)this.obj).Current;
                }
            }
        }

        public override bool SelectInstances
        {
            get
            {
                if ((object)((model.ModelObjectEnumerator)this.obj) == null)
                {
                    return false;
                }
                else
                {
                    return ((model.ModelObjectEnumerator)this.obj).SelectInstances;
                }
            }
            set
            {
                // Ignored while obj is null.
                if ((object)((model.ModelObjectEnumerator)this.obj) != null)
                {
                    ((model.ModelObjectEnumerator)this.obj).SelectInstances = value;
                }
            }
        }


        public TModelObjectEnumerator(object obj)
            : base(obj)
        {
        }


        public override bool MoveNext()
        {
            // Advances the native enumerator, which holds all position state. This wrapper keeps
            // none of its own.
            return ((model.ModelObjectEnumerator)this.obj).MoveNext();
        }

        public override void Reset()
        {
            ((model.ModelObjectEnumerator)this.obj).Reset();
        }

        public override IEnumerator GetEnumerator()
        {
            // Returns the native enumerator's own IEnumerator, so a foreach over this wrapper also
            // yields native objects.
            return ((model.ModelObjectEnumerator)this.obj).GetEnumerator();
        }

        public override int GetSize()
        {
            // Reports the size the native enumerator gives, independent of the current position.
            return ((model.ModelObjectEnumerator)this.obj).GetSize();
        }

    }
}
