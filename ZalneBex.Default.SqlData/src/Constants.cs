/*
 * Groups named integer sizes in one internal class so code in this assembly can share a single
 * definition of each length instead of repeating literals.
 */
namespace ZalneBex.Default.SqlData;

/// <summary>
/// Each constant's value equals the number in its name, so choosing a different length means
/// choosing a different constant rather than editing one.
/// </summary>
internal static class Constants {
    public const Int32 ColumnLength8 = 8;
    public const Int32 ColumnLength15 = 15;
    public const Int32 ColumnLength16 = 16;
    public const Int32 ColumnLength30 = 30;
    public const Int32 ColumnLength31 = 31;
    public const Int32 ColumnLength32 = 32;
    public const Int32 ColumnLength34 = 34;
    public const Int32 ColumnLength40 = 40;
    public const Int32 ColumnLength50 = 50;
    public const Int32 ColumnLength60 = 60;
    public const Int32 ColumnLength64 = 64;
    public const Int32 ColumnLength90 = 90;
    public const Int32 ColumnLength100 = 100;
    public const Int32 ColumnLength128 = 128;
    public const Int32 ColumnLength160 = 160;
    public const Int32 ColumnLength250 = 250;
    public const Int32 ColumnLength256 = 256;
    public const Int32 ColumnLength500 = 500;
}
