/*
 * Adapts a Tekla.Structures.Model.ModelObjectSelector, held in the inherited obj field, to the
 * QuavoRio selector API. Each query casts obj back to that selector, forwards the call and wraps
 * the returned enumerator in a new TModelObjectEnumerator. Enum arguments are converted by name,
 * and wrapped points or filters are unwrapped through their Obj property. Only the Type[] overload
 * of GetAllObjectsWithType adds logic of its own: it rebuilds each filter type's name against the
 * loaded API assembly before forwarding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuavoRio.Api;
using QuavoRio.Api.Forming;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Model;
using ValvoNia.Base;

namespace QuavoRio.V2019.Model
{
	[ Serializable ]
	public class TModelObjectSelector : QuavoRio.Api.Model.TModelObjectSelector
	{
		/// <summary>
		/// obj must be a ModelObjectSelector. No method here checks it for null or for its type, so
		/// a wrong value shows up as an exception at the first query.
		/// </summary>
		public
		TModelObjectSelector (System.Object obj)
		: base (obj)
		{
			return;
		}

		public
		override IModelObjectEnumerator GetAllObjects ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjects ());
		}

		public
		override IModelObjectEnumerator GetAllObjectsWithType (QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum)
		{
			// The QuavoRio enum value is converted by getting its name from the Tekla enum type
			// with Enum.GetName and parsing that name with Enum.Parse. If GetName finds no name it
			// returns null, and Enum.Parse then throws.
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjectsWithType ((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse (typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),System.Enum.GetName (typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),Enum))));
		}

		public
		override IModelObjectEnumerator GetAllObjectsWithType (System.Type[] TypeFilter)
		{
			System.Type[] filtersOld = default (System.Type[]);
			int i = default (int);
			System.Type filter = default (System.Type);
			string filterName = default (string);
			List<System.Type> filters = new System.Collections.Generic.List<System.Type> ();

			string assemblyCommand = string.Empty;
			string assemblyFilter = string.Empty;

			try
			{
				// This full name is appended last to every type name built below, so Type.GetType
				// looks each type up in the assembly that defines ModelObjectSelector.
				String assemblyVersion = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;
				filtersOld = TypeFilter;
				for (i = 0; i < filtersOld.Length; i++)
				{
					filter = filtersOld[i];
					// Only types whose full name matches this pattern set filterName,
					// assemblyCommand and assemblyFilter; a type that does not match is skipped.
					if (filter.FullName.Contains (av.ti (15440)))
					{
						filterName = av.ti (15475);
						assemblyCommand = filter.Name;
						// When the type's Name begins with the given one-character string, that
						// character is dropped, so a Name of length n becomes its last n - 1
						// characters.
						if (assemblyCommand.Substring (0, 1) == av.ti (15490))
						{
							assemblyCommand = assemblyCommand.Substring (1, assemblyCommand.Length - 1);
						}
						assemblyFilter = filter.FullName;
						// Removing the pattern, then the separator plus Name, from the full name
						// leaves only the segment between them. That segment is empty when nothing
						// lies between.
						assemblyFilter = assemblyFilter.Replace (av.ti (15440), string.Empty);
						assemblyFilter = assemblyFilter.Replace (av.ti (15488) + filter.Name, string.Empty);
					}
					else
					{
						continue;
					}

					System.Type resolved = null;
					// An empty middle segment gives the shorter name. Otherwise the segment is
					// kept between filterName and assemblyCommand.
					if (string.IsNullOrEmpty (assemblyFilter))
					{
						resolved = System.Type.GetType (filterName + av.ti (15488) + assemblyCommand + av.ti (15502) + assemblyVersion);
					}
					else
					{
						resolved = System.Type.GetType (filterName + av.ti (15488) + assemblyFilter + av.ti (15488) + assemblyCommand + av.ti (15502) + assemblyVersion);
					}
					// This overload of Type.GetType returns null rather than throwing when a name
					// does not resolve, so such a type is left out of the filter without notice.
					if (resolved != null)
					{
						filters.Add (resolved);
					}
				}
			}
			catch
			{
			}
			// Any exception ends the loop, including the one a null TypeFilter raises at Length.
			// The types resolved so far are still passed, and an empty array is passed when none
			// were.
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjectsWithType (filters.ToArray ()));
		}

		public
		override IModelObjectEnumerator GetEnumerator ()
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetEnumerator ());
		}

		public
		override IModelObjectEnumerator GetFilteredObjectsWithType (QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum, System.String FilterName)
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetFilteredObjectsWithType ((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse (typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),System.Enum.GetName (typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),Enum)),FilterName));
		}

		/// <summary>
		/// Both points must wrap a Point (a ContourPoint included).
		/// </summary>
		public
		override IModelObjectEnumerator GetObjectsByBoundingBox (IPoint MinPoint, IPoint MaxPoint)
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByBoundingBox ((global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj,(global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
		}

		public
		override IModelObjectEnumerator GetObjectsByFilter (IFilterExpression FilterExpression)
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByFilter ((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj));
		}

		public
		override IModelObjectEnumerator GetObjectsByFilterName (System.String FilterName)
		{
			return new TModelObjectEnumerator (((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByFilterName (FilterName));
		}
	}
}
