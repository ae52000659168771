// PalettizingCleaner (the class made partial): another version's delete action, which 053's bar nesting screen reads after a
// cleaner is made for a removed nesting job (FormImbrication.Manager: the nesting ids removed, and the installer named in the
// message it posts). Written from that caller. This version's cleaner deletes the pallet folder and CN files in OnRun and keeps
// no such result, so reading it throws. The member types are chosen from the uses (an array of ids, a text).
using System;

namespace Jalvavel.Processes.Plm.Met
{
    partial class PalettizingCleaner
    {
        internal DeleteAction deleteAction => throw new NotSupportedException("PalettizingCleaner.deleteAction: the nesting ids a palletizing cleanup removes are in no part");

        internal sealed class DeleteAction
        {
            public int[] nestingIdList;
            public string nestingInstaller;
        }
    }
}
