/******************************************************************************
 * QuavoRio.Api.Model -  QuavoRio.Api.Model/TLogicalWeld.cs
 ******************************************************************************/
namespace QuavoRio.Api.Model;

[Serializable]
public partial class TLogicalWeld : TBaseWeld, ILogicalWeld
    {
  // Constructors 

public TLogicalWeld(IBaseWeld MainWeld)
        {
        }

   /// <summary>
   /// Hands obj to the TBaseWeld base constructor that takes an object, so any wrapping happens in
   /// the base class rather than here.
   /// </summary>
   public TLogicalWeld(object obj):
        base(obj)
        {
    }
}
