// The handler of another version that exports the package files of a plate nesting's added bars, written from its
// caller (FormPlateNestingManager's saving tasks): only the routine it queues; its work is in no piece, so it throws.
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NestBarPkgFileHandler
    {
        // The bars' GUIDs and the nesting's code.
        public void CreateExport(IEnumerable<string> barUids, int nestingCode) => throw new NotImplementedException("NestBarPkgFileHandler.CreateExport: its work is in no piece");
    }
}
