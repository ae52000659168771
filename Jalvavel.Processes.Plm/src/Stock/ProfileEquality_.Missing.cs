// NormeLin.Base.ProfileEquality.ProfileEquality_: column names of another version that StockImport reads a profile equality
// row's two profiles by; in no part, written from that caller: ProfileEquality_Table's two profile columns (chosen).
namespace NormeLin.Base.ProfileEquality
{
    internal static class ProfileEquality_
    {
        public const string Pre = "PRF_ID1";
        public const string Next = "PRF_ID2";
    }
}
