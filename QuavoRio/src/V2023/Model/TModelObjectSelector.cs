/*
 * Wraps an existing Tekla ModelObjectSelector, held in the inherited obj field, behind the
 * QuavoRio selector API. Each query casts obj back to the Tekla selector, calls the matching Tekla
 * method and wraps the returned enumerator in a new TModelObjectEnumerator. Enum arguments are
 * carried across by member name with Enum.GetName and Enum.Parse. The Type[] overload instead
 * rebuilds each requested type's name as a string, resolves it with Type.GetType against the Tekla
 * model assembly, and passes on only the types that resolve.
 */
using System;
using System.Collections.Generic;

#region Extended

using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;

#endregion

namespace QuavoRio.V2023.Model
{
    [Serializable]
    public class TModelObjectSelector : QuavoRio.Api.Model.TModelObjectSelector
    {
        #region Constructors

        /// <summary>
        /// The only constructor takes an already created selector; no query here checks obj, so a
        /// null or non-selector obj fails on the first call.
        /// </summary>
        public TModelObjectSelector(Object obj) : base(obj)
        {
        }

        #endregion

        #region TModelObjectSelector Members

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetAllObjects()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjects());
        }

        /// <summary>
        /// The wrapper enum value is turned into a name and then parsed as the Tekla enum; if no
        /// name is found, GetName returns null and Enum.Parse throws ArgumentNullException before
        /// any query is made.
        /// </summary>
        public override QuavoRio.Api.Model.IModelObjectEnumerator GetAllObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum)
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum))));
        }

        /// <summary>
        /// Translates each wrapper type into a Tekla type by assembling its name from pieces; types
        /// that do not resolve are left out silently rather than reported.
        /// </summary>
        public override QuavoRio.Api.Model.IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
        {
            System.Type[] ari = TypeFilter;
            Type type;
            string ns = string.Empty;
            string td = string.Empty;
            string tn = string.Empty;

            List<Type> lt = new List<Type>();

            try
            {
                // The full name of the assembly holding the Tekla selector is appended as the last
                // part of every name given to Type.GetType, so each lookup is made against that
                // assembly.
                string an = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;

                // A null TypeFilter or a null entry throws inside the try; the empty catch then
                // ends the loop, and the types resolved before that point are still passed on.
                for (int i = 0; i < ari.Length; i++)
                {
                    type = ari[i];
                    td = type.Name;
                    tn = string.Empty;
                    // ns is reset on every pass, so a prefix set for one type never carries over
                    // to the next.
                    ns = av.ti(11612);

                    // Only types whose full name contains this string get the first-character trim
                    // and a middle segment in tn; others are looked up with ns and the simple name
                    // alone.
                    if (type.FullName.Contains(av.ti(11627)))
                    {
                        if (td.Substring(0, 1) == av.ti(11645))
                        {
                            td = td.Substring(1, td.Length - 1);
                        }

                        // tn keeps what remains of the full name after removing the matched string
                        // and the separator plus the simple name; that removal uses the untrimmed
                        // type.Name, not td.
                        tn = type.FullName;
                        tn = tn.Replace(av.ti(11627), string.Empty);
                        tn = tn.Replace(av.ti(11643) + type.Name, string.Empty);
                    }

                    Type ty = null;

                    // tn is reset per iteration, so a type that does not match the namespace test
                    // has no sub-namespace.
                    if (string.IsNullOrEmpty(tn))
                    {
                        // Type.GetType with a plain string returns null when no type is found,
                        // which the null check below relies on to drop the entry.
                        ty = Type.GetType(ns + av.ti(11643) + td + av.ti(11641) + an);
                    }
                    else
                    {
                        ty = Type.GetType(ns + av.ti(11643) + tn + av.ti(11643) + td + av.ti(11641) + an);
                    }

                    // Because unresolved entries are skipped, a filter where nothing resolves
                    // reaches the Tekla call as an empty array.
                    if (ty != null)
                    {
                        lt.Add(ty);
                    }
                }
            }
            catch
            {
            }

            // This call lies outside the try, so exceptions from the Tekla selector reach the
            // caller.
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetAllObjectsWithType(lt.ToArray()));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetEnumerator()
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetEnumerator());
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetFilteredObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetFilteredObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum)), FilterName));
        }

        /// <summary>
        /// Both corners must wrap application points, contour points included.
        /// </summary>
        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByBoundingBox(QuavoRio.Api.Geometry3d.IPoint MinPoint, QuavoRio.Api.Geometry3d.IPoint MaxPoint)
        {
            // A null corner, or one whose Obj is not a Tekla Point, throws before the Tekla query
            // runs.
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByBoundingBox((global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj, (global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByFilter(QuavoRio.Api.Filtering.IFilterExpression FilterExpression)
        {
            // FilterExpression.Obj must hold a Tekla FilterExpression; the cast throws otherwise,
            // and a null argument throws on reading Obj.
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
        {
            return new QuavoRio.V2023.Model.TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)this.obj).GetObjectsByFilterName(FilterName));
        }


        #endregion
    }
}
