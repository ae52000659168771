// TempChmFileStream: a new file in the temporary folder, with the given extension, that the help viewer copies a document stream into and then shows; in no part, written from its caller (ctlChmViewer): the file stays on disk after the stream is closed, as the viewer navigates to it afterwards.
using System;
using System.IO;

namespace Jalvavel.Forms.Plm.Documentation.ChmHelper
{
    public class TempChmFileStream : FileStream
    {
        public TempChmFileStream(string extension)
            : base(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension), FileMode.CreateNew, FileAccess.Write)
        {
        }
    }
}
