using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Palletizing.Interface
{
  /// <summary>
  /// Représentation conceptuelle d'un conteneur de type List&lt;GenericConfigParams&gt;
  /// </summary>
  public class GenericConfigParamsList : System.Collections.Generic.List<GenericConfigParams>
  {
  }
}
