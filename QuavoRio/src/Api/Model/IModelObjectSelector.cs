/*
 * Declares the ways to pick model objects, each returning an IModelObjectEnumerator. Objects can
 * be taken all at once, by type (as an enum value or a Type array), inside a box given by minimum
 * and maximum points, or by a filter expression or filter name.
 */
using System;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.Api.Model;

public interface IModelObjectSelector : ITekla
{
    IModelObjectEnumerator GetAllObjects();

    IModelObjectEnumerator GetAllObjectsWithType(TModelObject.ModelObjectEnum Enum);

    IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter);

    IModelObjectEnumerator GetEnumerator();

    IModelObjectEnumerator GetFilteredObjectsWithType(TModelObject.ModelObjectEnum Enum, string FilterName);

    IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint);

    IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression);

    IModelObjectEnumerator GetObjectsByFilterName(string FilterName);
}
