// The nesting type column the supervisor filters its nesting view on (another version's COL class, in no part),
// written from its caller (FormSupervisorManager.btnZSizeControlClic): its own name (chosen).
namespace Jalvavel.Forms.Plm
{
    internal static class COL
    {
        public const string NTG_TYP = "NTG_TYP";
    }
}
