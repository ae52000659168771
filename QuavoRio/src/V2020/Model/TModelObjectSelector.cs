/*
 * Adapts a Tekla Structures ModelObjectSelector, held in the inherited obj field, to the Api
 * selector contract. Each query casts obj to TSM.ModelObjectSelector and forwards the call with
 * its arguments unwrapped to their Tekla forms. It then wraps the Tekla enumerator it gets back in
 * a TModelObjectEnumerator. Api enum values pass through Enum.GetName and Enum.Parse to reach the
 * Tekla enum. The Type[] overload instead rebuilds each Api type name as a Tekla Structures Model
 * type name and resolves it by reflection before querying.
 */
using QuavoRio.Api;
using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;
using System.Collections.Generic;
using TS = Tekla.Structures;
using TSM = Tekla.Structures.Model;
namespace QuavoRio.V2020.Model
{ 
    [System.Serializable]
    public class TModelObjectSelector : Api.Model.TModelObjectSelector
    {
        /// <summary>
        /// Takes a Tekla selector that already exists. obj must be a TSM.ModelObjectSelector,
        /// because otherwise the 'as' casts in the query methods give null and the call throws
        /// NullReferenceException.
        /// </summary>
        public TModelObjectSelector(object obj):base(obj)
        {
        }
        public override IModelObjectEnumerator GetAllObjects()
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetAllObjects());
        }
        public override IModelObjectEnumerator GetAllObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum)
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetAllObjectsWithType((TSM.ModelObject.ModelObjectEnum)
                System.Enum.Parse(typeof(TSM.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(TSM.ModelObject.ModelObjectEnum), Enum))));
        }
        /// <summary>
        /// Maps each Api type onto its Tekla counterpart by name. For QuavoRio.Api.Model.IBeam,
        /// typeName becomes "Beam" and typeNamespace reduces to empty, so the lookup is
        /// "Tekla.Structures.Model.Beam, &lt;assembly&gt;". Types that resolve to nothing are
        /// dropped, so the array sent to Tekla may be shorter than TypeFilter, or empty.
        /// </summary>
        public override IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
        {
            var arr = TypeFilter;
            var j = 0;
            Type type;

            var result = new List<Type>();

            string typeName = string.Empty;
            string typeNamespace = string.Empty;

            try
            {


                // Building assembly-qualified names from this makes Type.GetType search the Tekla
                // model assembly, not only the calling assembly and mscorlib.
                var topLevel = typeof(TS.Model.ModelObjectSelector).Assembly.FullName;

                //Collect types in based on input array
                while (j < arr.Length)
                {
                    type = arr[j];
                    typeName = type.Name;
                    typeNamespace = string.Empty;

                    // Only types whose full name contains the Api model namespace get a name
                    // rewrite; any other type keeps its plain name and no namespace.
                    if (type.FullName.Contains("QuavoRio.Api.Model"))
                    {

                        //Strip the interface prefix from the type name
                        if (typeName.Substring(0, 1) == "I")
                        {
                            typeName = typeName.Substring(1, typeName.Length - 1);
                        }

                        // Leaves only the part between the Api namespace and the type name, e.g.
                        // "QuavoRio.Api.Model.UI.IPicker" gives ".UI" after both replacements.
                        typeNamespace = type.FullName;
                        typeNamespace = typeNamespace.Replace("QuavoRio.Api.Model", string.Empty);
                        // Uses type.Name, which still carries its leading I, because that is the
                        // text that appears in FullName.
                        typeNamespace = typeNamespace.Replace("." + type.Name, string.Empty);
                    }


                    //Generate the Tekla Type
                    Type newType = null;
                    // A type outside the Api model namespace, such as System.String, arrives here
                    // with an empty namespace and is tried as Tekla.Structures.Model.String.
                    if (string.IsNullOrEmpty(typeNamespace))
                    {
                        //Just use typename
                        newType = Type.GetType("Tekla.Structures.Model." + typeName + ", " + topLevel);
                    }
                    else
                    {
                        //Use namespace
                        newType = Type.GetType("Tekla.Structures.Model" + typeNamespace + "." + typeName + ", " + topLevel);
                    }


                    // Type.GetType returns null for a name it cannot resolve, so unmatched types
                    // are skipped rather than passed on.
                    if (newType != null)
                    {
                        //Add to api
                        result.Add(newType);
                    }

                    ++j;
                }
            }
            catch
            {

            }

            // Any exception in the loop, including one from a null TypeFilter, ends collection
            // early, and the types gathered up to that point are still sent to Tekla.
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetAllObjectsWithType(result.ToArray()));
        }
        public override IModelObjectEnumerator GetEnumerator()
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetEnumerator());
        }
        /// <summary>
        /// FilterName goes to Tekla unchanged, together with the object type converted by member
        /// name.
        /// </summary>
        public override IModelObjectEnumerator GetFilteredObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetFilteredObjectsWithType((TSM.ModelObject.ModelObjectEnum)
                System.Enum.Parse(typeof(TSM.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(TSM.ModelObject.ModelObjectEnum), Enum)), FilterName));
        }
        /// <summary>
        /// The point wrappers must hold Point objects (ContourPoint included).
        /// </summary>
        public override IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint)
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetObjectsByBoundingBox((TS.Geometry3d.Point)MinPoint.Obj, (TS.Geometry3d.Point)MaxPoint.Obj));
        }
        public override IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression)
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetObjectsByFilter((TS.Filtering.FilterExpression)FilterExpression.Obj));
        }
        public override IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
        {
            return new TModelObjectEnumerator((obj as TSM.ModelObjectSelector).GetObjectsByFilterName(FilterName));
        }
    }
}
