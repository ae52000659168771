/*
 * Wraps a library Profile and passes its ProfileString through; it reads as an empty string and
 * ignores writes while no object is wrapped.
 */
using System;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TProfile : QuavoRio.Api.Model.TProfile
  {
    public override string ProfileString
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.Profile) this.obj).ProfileString : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Profile) this.obj).ProfileString = value;
      }
    }

    public TProfile()
    {
      // Creates a new library Profile so the string can be set at once.
      this.obj = (object) new global::Tekla.Structures.Model.Profile();
    }

    public TProfile(object obj)
      : base(obj)
    {
    }
  }
}
