namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    /// <summary>
    /// The piece that the girder CAM export's orientation stage (Export.LoadPartEntities, another version) reads its hidden log texts
    /// through (keys such as "13"). No part holds it; it decodes nothing and hands its input on unchanged.
    /// </summary>
    internal static class Process
    {
        public static string sf(string key) => key;
    }
}
