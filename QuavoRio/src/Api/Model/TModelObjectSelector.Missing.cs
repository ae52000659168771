using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using System.Collections;
using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// Written piece: the members of the interface that this wrapper base declared for the
    /// versions to override. The base holds no native object of its own, so what needs one is
    /// not supported here.
    /// </summary>
    public partial class TModelObjectSelector
    {
        public virtual IModelObjectEnumerator GetAllObjects() => throw new NotSupportedException("TModelObjectSelector.GetAllObjects: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetAllObjectsWithType(TModelObject.ModelObjectEnum Enum) => throw new NotSupportedException("TModelObjectSelector.GetAllObjectsWithType: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter) => throw new NotSupportedException("TModelObjectSelector.GetAllObjectsWithType: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetEnumerator() => throw new NotSupportedException("TModelObjectSelector.GetEnumerator: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetFilteredObjectsWithType(TModelObject.ModelObjectEnum Enum, string FilterName) => throw new NotSupportedException("TModelObjectSelector.GetFilteredObjectsWithType: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint) => throw new NotSupportedException("TModelObjectSelector.GetObjectsByBoundingBox: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression) => throw new NotSupportedException("TModelObjectSelector.GetObjectsByFilter: the version's wrapper does this");
        public virtual IModelObjectEnumerator GetObjectsByFilterName(string FilterName) => throw new NotSupportedException("TModelObjectSelector.GetObjectsByFilterName: the version's wrapper does this");
    }
}
