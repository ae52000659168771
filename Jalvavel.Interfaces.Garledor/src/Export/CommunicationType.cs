using System;

namespace Jalvavel.Interfaces.Garledor.Export
{
    /// <summary>
    /// How the export talks to its web service (the options screen's list; ExportOptions.CommType, whose
    /// field starts at 0). Values chosen: Web is the default.
    /// </summary>
    [Serializable]
    public enum CommunicationType
    {
        Web = 0,
        WebApi = 1,
    }
}
