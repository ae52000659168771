/*
 * Typed list of WsAuto items that adds no behavior to List<WsAuto>.
 */
using System.Collections.Generic;

namespace NormeLin.Plm.LinearAuto
{
    public class WsAutoCollection : List<WsAuto>
    {
       
    }
}
