#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace Jalvavel.Interfaces.Cymerel.ExportData {
   /// <summary>
   /// Root object of an export file; holds a header, a creation time stamp and the elements.
   /// </summary>
   [Serializable()]
   public class FdbExportData {
      private string header;
      private string timeStamp;
      private List<FdbElement> elements;

      public string Header {
         get => header;
         set => header = value;
      }

      public string TimeStamp {
         get => timeStamp;
         set => timeStamp = value;
      }

      public List<FdbElement> Elements {
         get => elements;
         set => elements = value;
      }

      public FdbExportData() {
         Header = "Export";
         // Local time at construction, in a sortable text form such as "2024-03-05 14:07:09".
         TimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
         Elements = new List<FdbElement>();
      }

      /// <summary>
      /// checks, if elements list has been created and includes at least one element. if that is not the case the 
      /// json should not be exported. Nevertheless it may serve to pass information to the receiving application
      /// </summary>
      /// <returns>true if data is aviailable</returns>
      public bool HasValidData() {
         // Throws if Elements has been set to null.
         if (Elements.Count == 0) { return false; }
         return true;
      }
   }
}
