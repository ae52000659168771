using QuavoRio.Api.Filtering;
using QuavoRio.Api.Model;
using System;
using System.Collections.Generic;

namespace QuavoRio.V2019i.Model
{
    /// <summary>
    /// Clase entorno de tekla.
    /// </summary>
    [Serializable]
    public class TModelObjectSelector : Api.Model.TModelObjectSelector
    {
        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="obj">Objeto del entorno de tekla.</param>
        public TModelObjectSelector(object obj)
            : base(obj)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo.
        /// </summary>
        /// <returns>Enumeración de todos los objetos del selector del modelo.</returns>
        public override IModelObjectEnumerator GetAllObjects()
        {
            // Requires a wrapped ModelObjectSelector; a null or different wrapped object throws
            // here. The native enumerator is wrapped so callers only ever see the version-neutral
            // interface.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjects());
        }

        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo de un tipo determinado.
        /// </summary>
        /// <param name="Enum">Enumeración de objetos del modelo.</param>
        /// <returns>Enumeración de todos los objetos del selector del modelo de un tipo determinado.</returns>
        public override IModelObjectEnumerator GetAllObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum)
        {
            // The neutral enum value is mapped to the native one by member name, not by number.
            // This keeps the mapping right even if the two enums order their members differently.
            // A neutral member with no native member of the same name makes GetName return null,
            // and Parse then throws.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(Api.Model.TModelObject.ModelObjectEnum), Enum))));
        }

        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo de un tipo determinado.
        /// </summary>
        /// <param name="TypeFilter">Array de tipos del objeto.</param>
        /// <returns>Enumeración de todos los objetos del selector del modelo de un tipo determinado.</returns>
        public override IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
        {
            // Collects only the native types that could be resolved. Anything that cannot be
            // resolved is dropped, not reported.
            List<Type> ListTypeFilter = new List<Type>();
            // Name and NameSpace are declared outside the loop and are reset at the start of
            // each pass.
            string Name = string.Empty;
            string NameSpace = string.Empty;

            // Any exception ends the loop at once. The types resolved up to that point are still
            // used.
            try
            {
                // Native types are looked up in the same assembly that defines
                // ModelObjectSelector. This makes the assembly-qualified names resolve against the
                // Tekla version this adapter is built for.
                String AssemblyName = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;

                for (int i = 0; i < TypeFilter.Length; i++)
                {
                    Type TypeInArray = TypeFilter[i];
                    Name = TypeInArray.Name;
                    NameSpace = string.Empty;
                    // Only types whose full name contains the Api model namespace get their
                    // leading "I" removed and a sub-namespace worked out. Other types keep their
                    // own short name.
                    if (TypeInArray.FullName.Contains(@"QuavoRio.Api.Model"))
                    {
                        // Api interfaces put an "I" in front of the native name. For example, a
                        // short name of "IBeam" becomes "Beam".
                        if (Name.Substring(0, 1) == "I")
                            Name = Name.Substring(1, Name.Length - 1);
                        // Removes the root namespace and then the type's short name, leaving only
                        // the part in between.
                        NameSpace = TypeInArray.FullName;
                        NameSpace = NameSpace.Replace(@"QuavoRio.Api.Model", string.Empty);
                        NameSpace = NameSpace.Replace(@"." + TypeInArray.Name, string.Empty).TrimStart('.');
                    }
                    // Type.GetType returns null when the type is not found, so unknown names fall
                    // through to the null check instead of throwing.
                    Type Type = null;
                    if (string.IsNullOrEmpty(NameSpace))
                        Type = Type.GetType(@"Tekla.Structures.Model." + Name + @", " + AssemblyName);
                    else
                        Type = Type.GetType(@"Tekla.Structures.Model." + NameSpace + @"." + Name + @", " + AssemblyName);
                    // A null or empty TypeFilter gives an empty array. A null array throws inside
                    // the try block and also ends up as an empty array.
                    if (Type != null)
                        ListTypeFilter.Add(Type);
                }
            }
            catch { }

            // The native selector receives only the resolved native types, never the types the
            // caller passed in.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetAllObjectsWithType(ListTypeFilter.ToArray()));
        }

        /// <summary>
        /// Obtiene enumeración de todos los objetos del selector del modelo.
        /// </summary>
        /// <returns>Enumeración de todos los objetos.</returns>
        public override IModelObjectEnumerator GetEnumerator()
        {
            // Enumerates every object the wrapped selector exposes, with no type or filter
            // applied.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetEnumerator());
        }

        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo de un tipo determinado.
        /// </summary>
        /// <param name="Enum">Enumeración de objetos del modelo.</param>
        /// <param name="FilterName">Nombre del filtro.</param>
        /// <returns>Enumeración de todos los objetos del selector del modelo de un tipo determinado.</returns>
        public override IModelObjectEnumerator GetFilteredObjectsWithType(Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
        {
            // Uses the same name-based enum mapping as GetAllObjectsWithType. FilterName is passed
            // to the native selector unchanged.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetFilteredObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum)), FilterName));
        }

        /// <summary>
        /// Obtiene los de objetos por una caja delimitadora.
        /// </summary>
        /// <param name="MinPoint">Punto mínimo de la caja delimitadora.</param>
        /// <param name="MaxPoint">Punto máximo de la caja delimitadora.</param>
        /// <returns>Enumeración de los objetos.</returns>
        public override IModelObjectEnumerator GetObjectsByBoundingBox(Api.Geometry3d.IPoint MinPoint, Api.Geometry3d.IPoint MaxPoint)
        {
            // Both corners must wrap native points (contour points included). A null argument
            // throws here.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByBoundingBox(((global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj), (global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
        }

        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo que cumplen los criterios de filtrado.
        /// </summary>
        /// <param name="FilterExpression">Expresión del filtro.</param>
        /// <returns>Enumeración de todos los objetos que cumplen los criterios de filtrado.</returns>
        public override IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression)
        {
            // The expression must wrap a native FilterExpression. A null FilterExpression throws
            // before the native call is made.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression)FilterExpression.Obj));
        }

        /// <summary>
        /// Obtiene la enumeración de todos los objetos del selector del modelo que cumplen los criterios de filtrado.
        /// </summary>
        /// <param name="FilterName">Nombre del filtro.</param>
        /// <returns>Enumeración de todos los objetos que cumplen los criterios de filtrado.</returns>
        public override IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
        {
            // The filter name is passed straight to the native selector. Its result for an unknown
            // name is whatever that call returns.
            return new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector)obj).GetObjectsByFilterName(FilterName));
        }
        #endregion
    }
}
