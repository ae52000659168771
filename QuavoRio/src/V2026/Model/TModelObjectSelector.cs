using QuavoRio.Api.Filtering;
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  /// <summary>
  /// Wraps a release ModelObjectSelector held in obj, returning every result as a version-neutral
  /// enumerator.
  /// </summary>
  [Serializable]
  public class TModelObjectSelector : QuavoRio.Api.Model.TModelObjectSelector
  {
    public TModelObjectSelector(object obj)
      : base(obj)
    {
    }

    public override IModelObjectEnumerator GetAllObjects()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetAllObjects());
    }

    /// <summary>
    /// Enum values cross between the neutral and release enums by name, not by number, so a member
    /// missing on the release side makes Enum.Parse throw.
    /// </summary>
    public override IModelObjectEnumerator GetAllObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum)
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetAllObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum) System.Enum.Parse(typeof (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), (object) Enum))));
    }

    /// <summary>
    /// Maps each neutral type to the release type of the same short name less its "I", found by
    /// name in the release assembly. Types that cannot be resolved are silently dropped.
    /// </summary>
    public override IModelObjectEnumerator GetAllObjectsWithType(Type[] TypeFilter)
    {
      System.Collections.Generic.List<Type> typeList = new System.Collections.Generic.List<Type>();
      string name = string.Empty;
      string str2 = string.Empty;
      try
      {
        // The release assembly's full name qualifies every lookup, so Type.GetType resolves
        // against that assembly only.
        string fullName = typeof (global::Tekla.Structures.Model.ModelObjectSelector).Assembly.FullName;
        int index = 0;
        while (index < TypeFilter.Length)
        {
          Type type = TypeFilter[index];
          string str1 = "Tekla.Structures";
          name = type.Name;
          str2 = string.Empty;
          // Only types under the neutral namespace have a leading "I" stripped and a sub-namespace
          // taken. Other types keep their plain name and no sub-namespace.
          if (type.FullName.Contains("QuavoRio"))
          {
            if (name.Substring(0, 1) == "I")
              name = name.Substring(1, name.Length - 1);
            // For example, QuavoRio.Api.Model.IBeam gives the name "Beam" and str2
            // "Model". The candidate type, Tekla.Structures.Model.Beam, is then built from that
            // sub-namespace and the stripped name.
            str2 = type.FullName;
            str2 = str2.Replace("QuavoRio.Api.", string.Empty);
            str2 = str2.Replace("." + type.Name, string.Empty);
          }
          // str2 is reset for each entry, so a type without the neutral prefix has no
          // sub-namespace.
          Type type2 = string.IsNullOrEmpty(str2) ? System.Type.GetType(str1 + "." + name + ", " + fullName) : System.Type.GetType(str1 + "." + str2 + "." + name + ", " + fullName);
          if (type2 != (Type) null)
            typeList.Add(type2);
          ++index;
        }
      }
      catch
      {
      }
      // Any exception ends the mapping early, and the call goes ahead with whatever types were
      // collected so far, which may be none.
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetAllObjectsWithType(typeList.ToArray()));
    }

    public override IModelObjectEnumerator GetEnumerator()
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetEnumerator());
    }

    public override IModelObjectEnumerator GetFilteredObjectsWithType(QuavoRio.Api.Model.TModelObject.ModelObjectEnum Enum, string FilterName)
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetFilteredObjectsWithType((global::Tekla.Structures.Model.ModelObject.ModelObjectEnum) System.Enum.Parse(typeof (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), System.Enum.GetName(typeof (global::Tekla.Structures.Model.ModelObject.ModelObjectEnum), (object) Enum)), FilterName));
    }

    /// <summary>
    /// Each corner is cast to Point, so the wrapped objects must be points (contour points
    /// included) or the cast throws.
    /// </summary>
    public override IModelObjectEnumerator GetObjectsByBoundingBox(IPoint MinPoint, IPoint MaxPoint)
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetObjectsByBoundingBox((global::Tekla.Structures.Geometry3d.Point) MinPoint.Obj, (global::Tekla.Structures.Geometry3d.Point) MaxPoint.Obj));
    }

    public override IModelObjectEnumerator GetObjectsByFilter(IFilterExpression FilterExpression)
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetObjectsByFilter((global::Tekla.Structures.Filtering.FilterExpression) FilterExpression.Obj));
    }

    public override IModelObjectEnumerator GetObjectsByFilterName(string FilterName)
    {
      return (IModelObjectEnumerator) new TModelObjectEnumerator(((global::Tekla.Structures.Model.ModelObjectSelector) this.obj).GetObjectsByFilterName(FilterName));
    }
  }
}
