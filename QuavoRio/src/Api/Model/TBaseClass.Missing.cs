using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece (no file holds it): the base of the wrappers that are not model objects
    /// (chamfer, contour, component input, clash check handler). It keeps the wrapped native
    /// object, as TObject does for the model objects.
    /// </summary>
    [Serializable]
    public abstract class TBaseClass : ITekla
    {
        protected object obj;

        public object Obj => obj;

        public TBaseClass() => obj = null;

        public TBaseClass(object obj) => this.obj = obj;
    }
}
