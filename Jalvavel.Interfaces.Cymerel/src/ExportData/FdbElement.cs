/*
 * Groups two bars and a list of parts for one exported element; the constructor creates all three,
 * so none of them is null on a new element.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Jalvavel.Interfaces.Cymerel.ExportData {
   [Serializable()]
   public class FdbElement {
      private FdbBar spBarSca;
      private FdbBar spBarCar;
      private List<FdbPart> spParts;

      public FdbBar SpSca {
         get => spBarSca;
         set => spBarSca = value;
      }

      public FdbBar SpCar {
         get => spBarCar;
         set => spBarCar = value;
      }

      public List<FdbPart> SpParts {
         get => spParts;
         set => spParts = value;
      }
      public FdbElement() {
         // Only SpCar is built with true, so Waste is written for it and left out for SpSca.
         SpSca = new FdbBar(false);
         SpParts = new List<FdbPart>();
         SpCar = new FdbBar(true);
      }
   }
}
