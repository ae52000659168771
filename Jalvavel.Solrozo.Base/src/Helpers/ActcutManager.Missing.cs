// ActcutManager: the hardlock version that 053's plate nesting manager (.OnNestdetAdded) compares the detected version with
// (ActcutManager.HardlockVersion.PlateNesting), another version's member written from that caller. No piece shows which
// version the plate nesting hardlock is, so reading it throws.
namespace Jalvavel.Solrozo.Base.Helpers
{
    public static partial class ActcutManager
    {
        public static class HardlockVersion
        {
            public static ValvoNia.Base.Enums.ActcutVersion PlateNesting => throw new System.NotSupportedException("value in no part");
        }
    }
}
