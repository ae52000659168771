// PartTyp1Std: another version's standard first types of a part (TYP_ID_1), which the base nesting manager's stock update
// (FormNestingManager.BeforeClose) compares a part's type with; in no part, written from that caller. No piece shows the stored
// number; the call form (ToEnumType<PartTyp1Std>) needs an enum, so the value is chosen.
namespace Jalvavel.Forms.Plm.Nesting
{
    internal enum PartTyp1Std
    {
        Irump = 320, // chosen
    }
}
