using Melviren.Core.Base;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using QuavoRio.V2026.Geometry3d;
using System;

namespace QuavoRio.V2026.Model
{
    /// <summary>
    /// Class to access Tekla properties related to BaseComponent.
    /// </summary>
    [Serializable]
    public class TBaseComponent : TModelObject, IBaseComponent
    {
        /// <summary>
        /// Wraps an existing native component object. Subclasses use the parameterless constructor
        /// and assign obj themselves.
        /// </summary>
        public TBaseComponent(Object obj) : base(obj) { }
        public TBaseComponent() { }
    }
}
