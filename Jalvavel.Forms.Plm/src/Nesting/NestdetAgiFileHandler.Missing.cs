// The handler of another version that makes and deletes the AGI files of a plate nesting's parts, written from its
// caller (FormPlateNestingManager's saving tasks): only the two routines it queues, with the forms its calls show; their work
// is in no piece, so each throws.
using System;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    internal class NestdetAgiFileHandler
    {
        // The files of the added or changed parts (their GUIDs) of the manager's nesting.
        public void Create(IEnumerable<string> nestdetUids, FormPlateNestingManager manager) => throw new NotImplementedException("NestdetAgiFileHandler.Create: its work is in no piece");

        // The files of the deleted parts (their GUIDs).
        public void Delete(IEnumerable<string> nestdetUids, FormPlateNestingManager manager) => throw new NotImplementedException("NestdetAgiFileHandler.Delete: its work is in no piece");
    }
}
