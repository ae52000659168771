/*
 * Wraps a Tekla model object selector and exposes its queries through the QuavoRio API. Each
 * method casts obj to the Tekla selector, runs the matching Tekla query and wraps the enumerator
 * it gets back in a new TModelObjectEnumerator. API enums and types are converted to their Tekla
 * counterparts before the call. Enums are converted through a member-name lookup. Types are
 * converted by rebuilding their names under the Tekla.Structures prefix and resolving them in the
 * Tekla model assembly. Point and filter arguments are unwrapped through their Obj property.
 */
using System;
using System.Collections.Generic;

namespace QuavoRio.V2022.Model
{
    [Serializable]
    public class TModelObjectSelector : QuavoRio.Api.Model.TModelObjectSelector
    {
        #region Constructor and Destructor

        /// <summary>
        /// The methods below read the wrapped object back through obj and cast it to the Tekla
        /// selector, so any other object type fails with an InvalidCastException on the first
        /// query.
        /// </summary>
        public TModelObjectSelector(object obj) : base(obj)
        {
        }

        #endregion

        #region Methods

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetAllObjects()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetAllObjects());
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator
            GetAllObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum)
        {
            // The lookup uses the Tekla enum type with the incoming API value, so it picks the
            // Tekla member whose underlying number matches. Parse then turns that name into the
            // Tekla value. If no member matches, GetName returns null and Parse throws.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj)
                .GetAllObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum) System.Enum.Parse(
                    typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum))));
        }

        /// <summary>
        /// Maps each requested type to a type of the same name under the Tekla.Structures
        /// prefix, resolved against the Tekla model assembly, and passes the resulting list on.
        /// </summary>
        public override QuavoRio.Api.Model.IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
        {
            // Holds only the Tekla types that resolved, so a filter entry with no Tekla
            // counterpart is left out rather than failing the query.
            List<Type> bradavan_types = new List<Type>();

            // Declared outside the loop and reset for each type in the filter.
            string name = string.Empty;
            string name_space = string.Empty;

            // Any exception in the loop, including a null TypeFilter, ends the mapping. The query
            // below still runs with the types collected up to that point, which may be none.
            try
            {
                // Each rebuilt name is qualified with this assembly name. Without it, Type.GetType
                // would search only the calling assembly and the core library.
                string assembly_name = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;

                foreach (Type type in TypeFilter)
                {
                    name = type.Name;
                    name_space = string.Empty;
                    string name_prefix = "Tekla.Structures";

                    // Only types whose full name contains "QuavoRio.Api" get the leading "I"
                    // stripped and a namespace derived; other types keep their plain Name.
                    if (type.FullName.Contains("QuavoRio.Api"))
                    {
                        // Drops one leading I, so IBeam becomes Beam. The namespace step below
                        // still cuts using the original type.Name.
                        if (name.Substring(0, 1) == "I")
                            name = name.Substring(1, name.Length - 1);

                        name_space = type.FullName;
                        // Example: "QuavoRio.Api.Model.IBeam" becomes ".Model.IBeam" here and
                        // "Model" after the next step.
                        name_space = name_space.Replace("QuavoRio.Api", string.Empty);
                        name_space = name_space.Replace("." + type.Name, string.Empty).TrimStart('.');
                    }

                    Type new_type = null;

                    // Example: QuavoRio.Api.Model.IBeam is looked up as
                    // Tekla.Structures.Model.Beam in the Tekla assembly. A type outside
                    // QuavoRio.Api, such as System.String, is tried as Tekla.Structures.String.
                    if (string.IsNullOrEmpty(name_space))
                        new_type = Type.GetType(name_prefix + "." + name + ", " + assembly_name);
                    else
                        new_type = Type.GetType(name_prefix + "." + name_space + "." + name + ", " +
                                                assembly_name);

                    // Type.GetType returns null when a name does not resolve, and such entries are
                    // skipped.
                    if (new_type != null)
                        bradavan_types.Add(new_type);
                }
            }
            catch
            {
            }

            // The Tekla selector receives the resolved types in filter order.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj)
                .GetAllObjectsWithType(bradavan_types.ToArray()));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetEnumerator()
        {
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetEnumerator());
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator
            GetFilteredObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
        {
            // Uses the same number-matched enum conversion as the other ModelObjectEnum overload
            // and passes FilterName through unchanged.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj)
                .GetFilteredObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum) System.Enum.Parse(
                    typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum),
                    System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum)), FilterName));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByBoundingBox(
            QuavoRio.Api.Geometry3d.IPoint MinPoint, QuavoRio.Api.Geometry3d.IPoint MaxPoint)
        {
            // Both corners are unwrapped through Obj and cast to Tekla points, so a null argument
            // throws a NullReferenceException before Tekla is called.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj)
                .GetObjectsByBoundingBox((global::Tekla.Structures.Geometry3d.Point) MinPoint.Obj,
                    (global::Tekla.Structures.Geometry3d.Point) MaxPoint.Obj));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByFilter(
            QuavoRio.Api.Filtering.IFilterExpression FilterExpression)
        {
            // The filter expression is unwrapped through Obj and must hold a Tekla
            // FilterExpression.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj)
                .GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression) FilterExpression.Obj));
        }

        public override QuavoRio.Api.Model.IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
        {
            return new TModelObjectEnumerator(
                ((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetObjectsByFilterName(FilterName));
        }

        #endregion
    }
}
