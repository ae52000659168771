/*
 * Adapts a native Tekla.Structures ModelObjectSelector held in obj to the wrapper selector API.
 * Each query casts obj back to the native selector, forwards the call and wraps the native
 * enumerator in a new TModelObjectEnumerator, so obj must hold a native selector first. Arguments
 * cross over in three ways: enums by matching member, wrapper types by namespace and name, and
 * wrapped objects through their Obj property.
 */
using System;
using System.Collections.Generic;
using QuavoRio;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

namespace QuavoRio.V2025.Model
{
	[Serializable]
	public class TModelObjectSelector : Api.Model.TModelObjectSelector
	{
		public TModelObjectSelector(object obj)
			: base(obj)
		{
		}

		public override IModelObjectEnumerator GetAllObjects()
		{
			// A null obj throws NullReferenceException here, and an obj of another type throws
			// InvalidCastException; the same holds for every method below.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjects());
		}

		public override IModelObjectEnumerator GetAllObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum)
		{
			// Enum.GetName picks the native member with the same numeric value as the wrapper
			// value, and Enum.Parse turns that name back into the native enum; a value with no
			// native member gives a null name, so Parse throws. GetFilteredObjectsWithType
			// converts the same way.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum))));
		}

		public override IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
		{
			List<Type> list = new List<Type>();
			string subNamespace = string.Empty;
			// Any exception, such as one from a null TypeFilter, ends the loop and is swallowed,
			// so the native query runs with the types gathered so far, possibly none.
			try
			{
				string fullName = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;
				foreach (Type type in TypeFilter)
				{
					string typeName = type.Name;
					subNamespace = string.Empty;
					string targetNamespace = StringTable.TargetNamespace();
					if (type.FullName.Contains(StringTable.WrapperNamespace()))
					{
						// The "@" is stripped only for types in the wrapper namespace; other names
						// are looked up as they are.
						if (typeName.Substring(0, 1) == "@")
						{
							typeName = typeName.Substring(1, typeName.Length - 1);
						}
						// The part of the full name between the wrapper namespace and the type
						// name becomes the sub-namespace. For "<wrapper>.Model.TBeam" that leaves
						// "Model", its leading dot trimmed.
						subNamespace = type.FullName;
						subNamespace = subNamespace.Replace(StringTable.WrapperNamespace(), string.Empty);
						subNamespace = subNamespace.Replace("." + type.Name, string.Empty).TrimStart('.');
					}
					// subNamespace is reset for each filter type, so a type outside the wrapper
					// namespace has none.
					Type targetType = null;
					if (string.IsNullOrEmpty(subNamespace))
					{
						// The assembly-qualified name, such as "<target>.Model.TBeam, <assembly>",
						// looks only in the native selector's assembly, and Type.GetType returns
						// null for a missing type, which is then skipped.
						targetType = Type.GetType(targetNamespace + "." + typeName + "," + fullName);
					}
					else
					{
						targetType = Type.GetType(targetNamespace + "." + subNamespace + "." + typeName + "," + fullName);
					}
					if (targetType != null)
					{
						list.Add(targetType);
					}
				}
			}
			catch
			{
			}
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType(list.ToArray()));
		}

		public override IModelObjectEnumerator GetEnumerator()
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetEnumerator());
		}

		public override IModelObjectEnumerator GetFilteredObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetFilteredObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum)), FilterName));
		}

		public override IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint)
		{
			// Both corners must wrap native Point instances (ContourPoint included); any other
			// wrapped object fails the cast.
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByBoundingBox((global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
		}

		public override IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression)
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj));
		}

		public override IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
		{
			return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilterName(FilterName));
		}
	}
}
