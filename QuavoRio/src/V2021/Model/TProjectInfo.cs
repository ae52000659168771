/*
 * Exposes a library ProjectInfo, kept in the inherited obj field, through the API project-info
 * type. The string properties read through to the library object; while obj is null they fall back
 * to an empty string and ignore writes. The user-property methods and Modify forward directly with
 * no null check, so they need a wrapped object. Only the constructor taking an object exists, so
 * an instance only wraps an object the caller supplies, which may be null.
 */
using System;
using System.Collections;
using System.IO;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TProjectInfo : QuavoRio.Api.Model.TProjectInfo
  {
    public override string Address
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Address : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Address = value;
      }
    }

    public override string Builder
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Builder : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Builder = value;
      }
    }

    public override string Description
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Description : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Description = value;
      }
    }

    public override string Designer
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Designer : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Designer = value;
      }
    }

    /// <summary>
    /// StartDate and EndDate are plain strings here and are passed through without any parsing or
    /// format check.
    /// </summary>
    public override string EndDate
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).EndDate : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).EndDate = value;
      }
    }

    public override string Info1
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Info1 : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Info1 = value;
      }
    }

    public override string Info2
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Info2 : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Info2 = value;
      }
    }

    public override DirectoryInfo ModelSharingLocalPath
    {
      get
      {
        return (DirectoryInfo) null;
      }
      set
      {
      }
    }

    public override Uri ModelSharingServerPath
    {
      get
      {
        return (Uri) null;
      }
      set
      {
      }
    }

    public override string Name
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Name : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Name = value;
      }
    }

    public override string Object
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Object : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Object = value;
      }
    }

    public override string ProjectNumber
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).ProjectNumber : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).ProjectNumber = value;
      }
    }

    public override string StartDate
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ProjectInfo) this.obj).StartDate : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ProjectInfo) this.obj).StartDate = value;
      }
    }

    /// <summary>
    /// No cast happens here. A wrapped object of another type only fails, with
    /// InvalidCastException, when a member casts it to ProjectInfo.
    /// </summary>
    public TProjectInfo(object obj)
      : base(obj)
    {
    }

    /// <summary>
    /// The Hashtable is passed by reference, so the library may fill it or replace it with a new
    /// table; the bool result is returned unchanged.
    /// </summary>
    public override bool GetDoubleUserProperties(ref Hashtable Values)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetDoubleUserProperties(ref Values);
    }

    public override bool GetIntegerUserProperties(ref Hashtable Values)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetIntegerUserProperties(ref Values);
    }

    public override bool GetStringUserProperties(ref Hashtable Values)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetStringUserProperties(ref Values);
    }

    /// <summary>
    /// The three GetUserProperty overloads differ only in the ref type, which picks the library
    /// overload: a double, int or string variable selects the matching kind of property.
    /// </summary>
    public override bool GetUserProperty(string Name, ref double Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetUserProperty(Name, ref Value);
    }

    public override bool GetUserProperty(string Name, ref int Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetUserProperty(Name, ref Value);
    }

    public override bool GetUserProperty(string Name, ref string Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).GetUserProperty(Name, ref Value);
    }

    /// <summary>
    /// Forwards to the library's Modify and returns its bool as is. Unlike the property getters,
    /// this throws NullReferenceException if nothing is wrapped.
    /// </summary>
    public override bool Modify()
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).Modify();
    }

    /// <summary>
    /// The SetUserProperty overloads are chosen by the Value type, so an int literal stores an
    /// integer property, not a double. For example, SetUserProperty("W", 5) goes to the int
    /// overload.
    /// </summary>
    public override bool SetUserProperty(string Name, double Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).SetUserProperty(Name, Value);
    }

    public override bool SetUserProperty(string Name, int Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).SetUserProperty(Name, Value);
    }

    public override bool SetUserProperty(string Name, string Value)
    {
      return ((global::Tekla.Structures.Model.ProjectInfo) this.obj).SetUserProperty(Name, Value);
    }
  }
}
