// Written from its one caller (Export's LinkObjectInfo attribute, which takes an int); no piece holds it.
namespace Jalvavel.Interfaces.Ralnenex.Export
{
    internal static class LinkObjectType
    {
        /// <summary>The link identifier of the project export, the only one of its link type in this DLL (chosen).</summary>
        public const int Export = 0;
    }
}
