using System;
using QuavoRio.Api.Model;
using QuavoRio.Api;

namespace QuavoRio.V2022.Model
{
    /// <summary>
    /// Adapter over the Tekla Component; all members cast obj to Component with no null guard.
    /// </summary>
    [Serializable]
    public class TComponent : TBaseComponent, QuavoRio.Api.Model.IComponent
    {
        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public TComponent()
        {
            this.obj = new global::Tekla.Structures.Model.Component();
        }


        /// <summary>
        /// Constructor. Creates a new instance of the Component class, initialized with the given ComponentInput.
        /// </summary>
        /// <param name="I">,IComponentInput</param>
        public TComponent(QuavoRio.Api.Model.IComponentInput I)
        {
            this.obj = new global::Tekla.Structures.Model.Component((global::Tekla.Structures.Model.ComponentInput) I.Obj);
        }

        /// <summary>
        /// Constructor, from global object
        /// </summary>
        /// <param name="obj">Global object</param>
        public TComponent(object obj)
            : base(obj)
        {
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Deletes the Component object. &lt;br /&gt;Does not delete any existing inputs. Deletes only the regenerated objects and this Component object's record.
        /// </summary>
        public override bool Delete()
        {
            return ((global::Tekla.Structures.Model.Component)this.obj).Delete();
        }

        /// <summary>
        /// Gets the Assembly that this Component belongs to.
        /// </summary>
        /// <returns>,IAssembly</returns>
        public virtual QuavoRio.Api.Model.IAssembly GetAssembly()
        {
            // Always wraps the result in a new TAssembly, even if the Tekla call returns null, so
            // callers must not test the result against null.
            return new TAssembly(((global::Tekla.Structures.Model.Component)this.obj).GetAssembly());
        }

        /// <summary>
        /// Queries the curent inputs and returns them in a ComponentInput.
        /// </summary>
        /// <returns>,IComponentInput</returns>
        public virtual IComponentInput GetComponentInput()
        {
            // Returns a new TComponentInput wrapper, which holds whatever the Tekla call returns,
            // null included.
            return new TComponentInput(((global::Tekla.Structures.Model.Component)this.obj).GetComponentInput());
        }

        /// <summary>
        /// Gets the real Tekla model objects that were created by this Component.
        /// </summary>
        /// <returns>,Model.ModelObjectEnumerator</returns>
        public virtual IModelObjectEnumerator GetComponents()
        {
            // Wraps the Tekla enumerator in TModelObjectEnumerator so callers see product types.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.Component)this.obj).GetComponents());
        }

        /// <summary>
        /// Inserts the Component object into the model.
        /// </summary>
        public override bool Insert()
        {
            return ((global::Tekla.Structures.Model.Component)this.obj).Insert();
        }

        /// <summary>
        /// Modifies the Component object in the model.
        /// </summary>
        public override bool Modify()
        {
            return ((global::Tekla.Structures.Model.Component)this.obj).Modify();
        }

        /// <summary>
        /// Select the modelobject in the active model.
        /// </summary>
        public override bool Select()
        {
            return ((global::Tekla.Structures.Model.Component)this.obj).Select();
        }

        /// <summary>
        /// Sets new inputs.
        /// </summary>
        /// <param name="I">,IComponentInput</param>
        public virtual bool SetComponentInput(IComponentInput I)
        {
            return ((global::Tekla.Structures.Model.Component)this.obj).SetComponentInput((global::Tekla.Structures.Model.ComponentInput) I.Obj);
        }

        #endregion Overrides
    }
}
