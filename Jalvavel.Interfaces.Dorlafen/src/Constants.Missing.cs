// Written from its one caller (Xml3DConverter names the project, drawing and assembly it builds with it); no piece holds it.
namespace Jalvavel.Interfaces.Dorlafen
{
    internal static class Constants
    {
        /// <summary>The empty name the converter gives the single project, drawing and assembly of an imported file.</summary>
        public const string DefaultId_Empty = "";
    }
}
