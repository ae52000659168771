// Written from its one caller (ExportTrumpf's LinkObjectInfo attribute, which takes an int); no piece holds it.
namespace Jalvavel.Interfaces.Sysaro.Export.Trumpf
{
    internal static class LinkObjectType
    {
        /// <summary>The link identifier of the Trumpf project export, the only one of its link type in this DLL (chosen).</summary>
        public const int Export = 0;
    }
}
