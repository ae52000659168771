// PlateInfoKey: the names of a plate's XID tags, in no part; written from its caller (the plate nesting manager, .Nesting_InteropForms_Service_OnBarSyncEvent, reads a
// bar's XID tag for its barcode). The tag name is in no part (the nesting's own tag name is a hidden string), so reading it throws.
using System;

namespace Jalvavel.Forms.Plm.Nesting
{
    public static class PlateInfoKey
    {
        public static string XIDPlato => throw new NotSupportedException("PlateInfoKey.XIDPlato: tag name in no part");
    }
}
