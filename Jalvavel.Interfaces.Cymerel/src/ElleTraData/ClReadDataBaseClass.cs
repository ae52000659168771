#region Using directives

using System.Collections.Generic;

using NormeLin;
using Jalvavel.Interfaces.Cymerel.Utilities;

#endregion

namespace Jalvavel.Interfaces.Cymerel.ElleTraData {
   /// <summary>
   /// Caches maximum column lengths per table so repeated lookups skip the schema.
   /// </summary>
   internal class ClReadDataBaseClass {

      private Dictionary<string, int> dctMaxLenFields =
          new Dictionary<string, int>();

      /// <summary>
      /// liefert die maximale Feldlänge des Feldes in der Datenbanktabelle
      /// </summary>
      /// <param name="row">Datensatz</param>
      /// <param name="fName">Name des Datenbankfeldes</param>
      /// <returns></returns>
      public int GetFieldLen(Row row, string fName) {
         try {
            // Key is table name joined directly to field name, so "AB"+"C" and "A"+"BC" share one
            // entry.
            string fn = row.DataRow.Table.TableName + fName;
            if (!dctMaxLenFields.ContainsKey(fn)) {
               dctMaxLenFields.Add(fn, row.DataRow.Table.Columns[fName].MaxLength);
            }

            return dctMaxLenFields[fn];
         } catch {
            return 10;
         }
      }


   }
}
