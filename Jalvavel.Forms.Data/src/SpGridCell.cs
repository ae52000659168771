/*
 * Derives from SuperGrid's GridCell, adding only a parameterless base-calling constructor.
 */
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Data {
   public class SpGridCell : GridCell {

      public SpGridCell():base() {
      }
   }
}
