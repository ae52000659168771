/*
 * Holds one bar's values for the exported JSON, with one private field behind each public
 * property. The constructor fills every string with an empty string and every number with zero. It
 * also stores a flag that decides, through Newtonsoft.Json's ShouldSerialize naming convention,
 * whether Waste appears in the output.
 */
#region Using directives

using System;

using Newtonsoft.Json;
#endregion

namespace Jalvavel.Interfaces.Cymerel.ExportData {
   [Serializable]
   public class FdbBar {
      /// <summary>
      /// The flag only steers whether Waste is written and is never itself part of the JSON.
      /// </summary>
      [JsonIgnore]
      private bool tData;

      private string nestingName;
      private string machineName;
      private string machineProgram;
      private double length;
      private double weight;
      private string heatNumber;
      private string heatNumberEst;
      private string code;
      private string profile;
      private string quality;
      private int qty;
      private int waste;
      private int wgtCalcMethod;

      public string NestingName {
         get => nestingName;
         set => nestingName = value;
      }

      public string MachineName {
         get => machineName;
         set => machineName = value;
      }

      public string MachineProgram {
         get => machineProgram;
         set => machineProgram = value;
      }

      public double Length {
         get => length;
         set => length = value;
      }

      public double Weight {
         get => weight;
         set => weight = value;
      }

      public string HeatNumber {
         get => heatNumber;
         set => heatNumber = value;
      }

      public string HeatNumberEst {
         get => heatNumberEst;
         set => heatNumberEst = value;
      }

      public string Code {
         get => code;
         set => code = value;
      }

      public string Profile {
         get => profile;
         set => profile = value;
      }

      public string Quality {
         get => quality;
         set => quality = value;
      }

      public int Qty {
         get => qty;
         set => qty = value;
      }

      public int Waste {
         get => waste;
         set => waste = value;
      }

      public int WgtCalcMethod {
         get => wgtCalcMethod;
         set => wgtCalcMethod = value;
      }
      /// <summary>
      /// Strings start as empty rather than null, so a new bar writes every text field as an empty
      /// string.
      /// </summary>
      public FdbBar(bool tData) {
         this.tData = tData;
         NestingName = "";
         MachineName = "";
         MachineProgram = "";
         Length = 0;
         Weight = 0;
         HeatNumber = "";
         HeatNumberEst = "";
         Code = "";
         Profile = "";
         Quality = "";
         Qty = 0;
         Waste = 0;
         WgtCalcMethod = 0;
      }

      /// <summary>
      /// Newtonsoft.Json finds this method by its name for the Waste property; when it returns
      /// false, Waste is left out of the JSON, so only bars created with true carry it.
      /// </summary>
      public bool ShouldSerializeWaste() {
         return tData;
      }
   }
}
