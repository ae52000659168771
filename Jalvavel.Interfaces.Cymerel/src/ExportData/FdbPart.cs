/*
 * Describes one part inside an exported element, adding export values to those inherited from
 * PartInfo. Each property is plain get and set storage with no checks, and the constructor gives
 * every value a start.
 */
#region Using directives

using Jalvavel.Psr;

#endregion

namespace Jalvavel.Interfaces.Cymerel.ExportData {
   public class FdbPart: PartInfo {
      private string code;
      private string projectRef;
      private double length;
      private double weight;
      private int qty;
      private int time;
      private string heatNumber;
      private string heatNumberEst;
      private string nestingName;

      public string Code {
         get => code;
         set => code = value;
      }

      public string ProjectRef {
         get => projectRef;
         set => projectRef = value;
      }

      public double Length {
         get => length;
         set => length = value;
      }

      public double Weight {
         get => weight;
         set => weight = value;
      }

      public int Qty {
         get => qty;
         set => qty = value;
      }

      public int Time {
         get => time;
         set => time = value;
      }

      public string HeatNumber {
         get => heatNumber;
         set => heatNumber = value;
      }

      public string HeatNumberEst {
         get => heatNumberEst;
         set => heatNumberEst = value;
      }

      public string NestingName {
         get => nestingName;
         set => nestingName = value;
      }
      /// <summary>
      /// Project, Drawing, Assembly and Part are not declared in this class and come from its base
      /// type. Setting them together with the own fields gives each of these text values an empty
      /// string and each number zero, so none of them starts as null.
      /// </summary>
      public FdbPart() {
         Project = "";
         ProjectRef = "";
         Drawing = "";
         Assembly = "";
         Part = "";
         Code = "";
         Length = 0;
         Weight = 0;
         Qty = 0;
         Time = 0;
         HeatNumber = "";
         HeatNumberEst = "";
         NestingName = "";
      }
   }
}
