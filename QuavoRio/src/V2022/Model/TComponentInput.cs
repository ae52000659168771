using System;
using System.Collections;
using QuavoRio.Api;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2022.Model
{
    
    /// <summary>
    /// Represents a collection of inputs. The inputs are similar to a parameter list and indicate which objects or points were used when a component was created.
    /// </summary>
    [Serializable]
    public class TComponentInput : QuavoRio.Api.Model.TComponentInput
    {



        #region Constructor
        /// <summary>
        /// The only constructor wraps an existing Tekla ComponentInput; this type cannot create one
        /// itself.
        /// </summary>
        public TComponentInput(object obj)
            : base(obj)
        {
        }
        #endregion Constructor
        
        #region Overrides

        /// <summary>
        /// Gets the number of inputs in the collection.
        /// </summary>
        public override int Count
        {
            get
            {
                // Read-only collection members return 0, false or null when nothing is wrapped.
                if (this.obj == null) return 0;
                return ((global::Tekla.Structures.Model.ComponentInput)this.obj).Count;
            }
        }

        /// <summary>
        /// Gets whether access to the collection is synchronized.
        /// </summary>
        public override bool IsSynchronized
        {
            get
            {
                if (this.obj == null) return false;
                return ((global::Tekla.Structures.Model.ComponentInput)this.obj).IsSynchronized;
            }
        }

        /// <summary>
        /// Gets an object that can be used to synchronize access to the collection.
        /// </summary>
        public override object SyncRoot
        {
            get
            {
                if (this.obj == null) return null;
                return ((global::Tekla.Structures.Model.ComponentInput)this.obj).SyncRoot;
            }
        }

        /// <summary>
        /// Copies the entire collection to a compatible one-dimensional Array, starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">, Array</param>
        /// <param name="index">, Int32</param>
        public override void CopyTo(System.Array array, int index)
        {
            ((global::Tekla.Structures.Model.ComponentInput)this.obj).CopyTo(array, index);
        }


        /// <summary>
        /// Gets an enumerator that can iterate through the collection.
        /// </summary>
        /// <returns>, Collections.ComponentInputEnumerator</returns>
        public override System.Collections.IEnumerator GetEnumerator()
        {
            // Returns the raw Tekla enumerator, so iteration yields Tekla objects and not product
            // wrappers.
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).GetEnumerator();
        }

        #endregion


        #region IComponentInput Members

        /// <summary>
        /// Add an input ModelObject to componentInput collection.
        /// </summary>
        /// <param name="M">IModelObject</param>
        public override bool AddInputObject(IModelObject M)
        {
            // M.Obj must be a Tekla ModelObject; a null M throws.
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).AddInputObject((global::Tekla.Structures.Model.ModelObject)M.Obj);
        }

        /// <summary>
        /// Add a list of input ModelObjects to componentInput collection.
        /// </summary>
        /// <param name="Objects">IModelObject</param>

        public override bool AddInputObjects(ArrayList Objects)
        {
            // Tekla expects its own ModelObjects, so the wrapped objects are unwrapped into a new
            // list in the same order.
            ArrayList L = new ArrayList();

            // Each element must be a TModelObject or a subclass of it; any other element throws
            // InvalidCastException, and a null Objects throws.
            foreach (TModelObject M in Objects)
            {
                L.Add((global::Tekla.Structures.Model.ModelObject) M.Obj);
            }

            // An empty input list still reaches Tekla, as an empty list.
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).AddInputObjects(L);
        }

        /// <summary>
        /// Add an input polygon to componentInput collection.
        /// </summary>
        /// <param name="P">IPolygon</param>

        public override bool AddInputPolygon(IPolygon P)
        {
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).AddInputPolygon((global::Tekla.Structures.Model.Polygon)P.Obj);
        }

        /// <summary>
        /// Add a point to the collection of points.
        /// </summary>
        /// <param name="P">, Geometry3d.Point</param>
        /// <returns>Boolean</returns>

        public override bool AddOneInputPosition(IPoint P)
        {
            // P.Obj must be a Tekla Geometry3d Point.
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).AddOneInputPosition((global::Tekla.Structures.Geometry3d.Point)P.Obj);
        }

        /// <summary>
        /// Add two point to the collection of points.
        /// </summary>
        /// <param name="Position1">, Geometry3d.Point</param>
        /// <param name="Position2">, Geometry3d.Point</param>
        /// <returns>Boolean</returns>
        public override bool AddTwoInputPositions(IPoint Position1, IPoint Position2)
        {
            // Both points are unwrapped in the order given; Position1 and Position2 must both be
            // Tekla points.
            return ((global::Tekla.Structures.Model.ComponentInput)this.obj).AddTwoInputPositions((global::Tekla.Structures.Geometry3d.Point) Position1.Obj, (global::Tekla.Structures.Geometry3d.Point)Position2.Obj);
        }
        #endregion

    }
}
