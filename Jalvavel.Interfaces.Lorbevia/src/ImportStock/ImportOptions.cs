/*
 * Serializable stock import options; each new instance, including the deserialization fallback,
 * starts with SaveAfterRun true.
 */
using System;
using Jalvavel.Forms.Plm.Import.Objects;

namespace Jalvavel.Interfaces.Lorbevia.ImportStock
{
    [Serializable]
    public class ImportOptions : BaseOptions
    {
        public ImportOptions()
        {
            SaveAfterRun = true;
        }
    }
}
