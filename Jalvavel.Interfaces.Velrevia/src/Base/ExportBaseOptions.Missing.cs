using System;

namespace Jalvavel.Interfaces.Velrevia.Base
{
    /// <summary>
    /// Options of the exports, as ImportBaseOptions is of the imports: the connection and the site that
    /// FormExportBaseOptionsManager binds; no piece holds more of it.
    /// </summary>
    [Serializable()]
    public class ExportBaseOptions : BaseOptions
    {
    }
}
