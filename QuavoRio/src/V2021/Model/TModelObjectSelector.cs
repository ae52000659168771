/*
 * Wraps a Tekla ModelObjectSelector held in obj and exposes its queries through the Api.Model
 * selector interface. Each query casts obj to the Tekla selector and converts any wrapper argument
 * into its Tekla counterpart. It then runs the Tekla call and wraps the returned enumerator in a
 * V2021 TModelObjectEnumerator. Enum arguments are converted by member name. The Type[] overload
 * rebuilds each requested type name so it resolves inside the Tekla model assembly. The class
 * declares no state of its own beyond what the base keeps in obj.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TModelObjectSelector : Api.Model.TModelObjectSelector {
    #region TModelObjectSelector

    /// <summary>
    /// Adopts an existing object instead of creating one, so obj must already be a Tekla
    /// ModelObjectSelector for any query below to succeed.
    /// </summary>
    public TModelObjectSelector(object obj) : base(obj) { }

    public override Api.Model.IModelObjectEnumerator GetAllObjects() {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetAllObjects());
    }

    /// <summary>
    /// The wrapper enum value is mapped by name. GetName yields its member name and Parse finds the
    /// Tekla member with the same name, so both enums must share member names. A value with no
    /// name, or a name Tekla lacks, makes Parse throw.
    /// </summary>
    public override Api.Model.IModelObjectEnumerator GetAllObjectsWithType(
                               Api.Model.TModelObject.ModelObjectEnum Enum) {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetAllObjectsWithType(
                         (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(
                         typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(
                         typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum))));
    }

    /// <summary>
    /// Maps wrapper types to Tekla types by reshaping each type's name and loading it from the
    /// assembly that defines Tekla's ModelObjectSelector. Types that cannot be resolved are left
    /// out of the filter rather than reported.
    /// </summary>
    public override Api.Model.IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter) {
      Type[] _TypeFilter;
      int    i;
      Type   _Type;
      string _Prefix;

      List<Type> _NewTypeFilter = new List<Type>();
      string     s              = string.Empty;
      string     t              = string.Empty;
      try {
        // Full name of the Tekla model assembly. It is appended after a separator so Type.GetType
        // receives an assembly-qualified name and searches that assembly rather than the calling
        // one.
        string      n = typeof(global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;
        _TypeFilter = TypeFilter;
        for (i = 0; i < _TypeFilter.Length; i++) {
          _Type = _TypeFilter[i];
          s = _Type.Name;
          t = string.Empty;
          _Prefix = av.ti(12943);
          // Only when the full name contains the marker string is a namespace remainder built in
          // t, by stripping the marker and the separator-plus-short-name. Otherwise t stays empty
          // and the short name is used alone.
          if (_Type.FullName.Contains(av.ti(12925)))
          {
            // The leading character is dropped only when it equals the given single-character
            // string; other names keep their first letter.
            if (s.Substring(0, 1) == av.ti(12958))
              s = s.Substring(1, s.Length - 1);//First letter was removed.
            t = _Type.FullName;
            t = t.Replace(av.ti(12925), string.Empty);
            t = t.Replace(av.ti(12956) + _Type.Name, string.Empty);
          }
          Type    _TestType = null;
          if (string.IsNullOrEmpty(t)) {
            _TestType = Type.GetType(_Prefix + av.ti(12956) + s + av.ti(12954) + n);
          }//Namespace is empty, so just use type name to make new type name.
          else {
            _TestType = Type.GetType(_Prefix + av.ti(12956) + t + av.ti(12956) + s + av.ti(12954) + n);
          }//Namespace is not empty, so add type name and namespace to make new type name.
          // Type.GetType returns null rather than throwing when a name does not resolve, so this
          // check is what silently drops unmatched types.
          if (_TestType != null) {
            _NewTypeFilter.Add(_TestType);
          }//At end add type to list.
        }
      }
      catch { }
      // Any exception inside the loop is swallowed, including one from a null TypeFilter. The
      // query then runs with whatever types were collected up to that point, possibly an empty
      // array.
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetAllObjectsWithType(
                         _NewTypeFilter.ToArray()));
    }

    public override Api.Model.IModelObjectEnumerator GetEnumerator() {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetEnumerator());
    }

    /// <summary>
    /// Uses the same name-based enum mapping as GetAllObjectsWithType. FilterName is passed to
    /// Tekla unchanged.
    /// </summary>
    public override Api.Model.IModelObjectEnumerator GetFilteredObjectsWithType(
                               Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName) {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetFilteredObjectsWithType(
                         (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum)System.Enum.Parse(
                         typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(
                         typeof(global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), Enum)), FilterName));
    }

    /// <summary>
    /// Both corner points must wrap Tekla Point objects, or the cast throws.
    /// </summary>
    public override Api.Model.IModelObjectEnumerator GetObjectsByBoundingBox(
                               Api.Geometry3d.IPoint MinPoint, Api.Geometry3d.IPoint MaxPoint) {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetObjectsByBoundingBox(
                           (global::Tekla.Structures.Geometry3d.Point)MinPoint.Obj,
                             (global::Tekla.Structures.Geometry3d.Point)MaxPoint.Obj));
    }

    /// <summary>
    /// FilterExpression.Obj must hold a Tekla FilterExpression, otherwise the cast throws before
    /// any query runs.
    /// </summary>
    public override Api.Model.IModelObjectEnumerator GetObjectsByFilter(
                                                      Api.Filtering.IFilterExpression FilterExpression) {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetObjectsByFilter((
                           global::Tekla.Structures.Filtering.FilterExpression)(FilterExpression.Obj)));
    }

    public override Api.Model.IModelObjectEnumerator GetObjectsByFilterName(string FilterName) {
      return new QuavoRio.V2021.Model.TModelObjectEnumerator(
                         ((global::Tekla.Structures.Model.ModelObjectSelector)(obj)).GetObjectsByFilterName(
                                                                                                     FilterName));
    }

    #endregion
  }
}
